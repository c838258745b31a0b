/*
 * Places a zebra at a random spot ahead of the PlayerPosition object when the scene starts and,
 * each frame, makes it gallop toward movableObject while its lion is near. Behavior exists only
 * for scenes "3", "4", "6", "8" and "9"; other scenes leave the zebra untouched. Levels 3, 4 and 6
 * track the object tagged Lion, while 8 and 9 pick a lion by the zebra's name. When the lion comes
 * within 4 units the zebra plays its hit animation and dies 1.5 seconds later, and once the
 * Hunter's LionHealthController reports isDeath the zebra is destroyed three seconds on.
 */
using UnityEngine;

public class ZebraBehaviorManager : MonoBehaviour {

    private AnimationClip idleBreathe;
    private AnimationClip idleEat;
    private AnimationClip idleLookAround;
    private AnimationClip trot;
    private AnimationClip walk;
    private AnimationClip walkEat;
    private AnimationClip galop;
    private AnimationClip getHit;
    private AnimationClip death;
    private GameObject Player;
    public GameObject Hunter;
    public bool is_bullet_hit;
    /// <summary>
    /// Latched by the catch so getHit and Death run once and the zebra never moves again.
    /// </summary>
    public bool is_death_animation_played;
    /// <summary>
    /// Gallop speed in units per second toward movableObject.
    /// </summary>
    public float runSpeed = 5f;
    public float thresholdDist = 20f;
    /// <summary>
    /// Flee destination; the zebra stops on reaching it because MoveTowards does not overshoot.
    /// </summary>
    public Transform movableObject;

	// Use this for initialization
	void Start () {

        LoadAnimationClips();

        if (!AppLevelData.Instance.VolumeOn)
        {
            GetComponent<AudioSource>().volume = 0;
        }

        if (Application.loadedLevelName.Equals("3"))
        {
            StartLevelThreeBehavior();
        }

        if (Application.loadedLevelName.Equals("4"))
        {
            StartLevelFourBehavior();
        }

        if (Application.loadedLevelName.Equals("6"))
        {
            StartLevelSixBehavior();
        }

        if (Application.loadedLevelName.Equals("8"))
        {
            StartLevelEightBehavior();
        }

        if (Application.loadedLevelName.Equals("9"))
        {
            StartLevelNineBehavior();
        }

	}
	
	// Update is called once per frame
	void Update () {

        // Requires Hunter to carry a LionHealthController; the zebra is removed three seconds
        // after the hunter's death is flagged.
        if (Hunter.GetComponent<LionHealthController>().isDeath)
        {
            Destroy(gameObject, 3f);
        }

        // Scene names pick the per-frame behavior, matching the spawn step chosen in Start.
        if (Application.loadedLevelName.Equals("3"))
        {
            LevelThreeBehavior();
        }

        if (Application.loadedLevelName.Equals("4"))
        {
            LevelFourBehavior();
        }

        if (Application.loadedLevelName.Equals("6"))
        {
            LevelSixBehavior();
        }

        if (Application.loadedLevelName.Equals("8"))
        {
            LevelEightBehavior();
        }

        if (Application.loadedLevelName.Equals("9"))
        {
            LevelNineBehavior();
        }
	
	}

    /// <summary>
    /// Caches clips by name. The behaviors later read the names of galop, getHit and death, so
    /// those three must exist on the Animation component or the name lookup throws.
    /// </summary>
    private void LoadAnimationClips()
    {

        idleBreathe = GetComponent<Animation>().GetClip("idleBreathe");
        idleEat = GetComponent<Animation>().GetClip("idleEat");
        idleLookAround = GetComponent<Animation>().GetClip("idleLookAround");
        trot = GetComponent<Animation>().GetClip("trot");
        walk = GetComponent<Animation>().GetClip("walk");
        walkEat = GetComponent<Animation>().GetClip("walkEat");
        galop = GetComponent<Animation>().GetClip("galop");
        getHit = GetComponent<Animation>().GetClip("getHit");
        death = GetComponent<Animation>().GetClip("death");

    }

    /// <summary>
    /// Random x from 60 left to 30 right of the player and z 60–100 ahead, keeping the zebra's own
    /// height. Example: a player at x 0, z 0 gives x in [-60, 30] and z in [60, 100].
    /// </summary>
    private void StartLevelThreeBehavior()
    {

        Player = GameObject.Find("PlayerPosition");

        float xPos = Random.Range(Player.transform.position.x - 60, Player.transform.position.x + 30);
        float yPos = transform.position.y;
        float zPos = Random.Range(Player.transform.position.z + 60, Player.transform.position.z + 100);

        transform.position = new Vector3(xPos, yPos, zPos);  
        
    }

    /// <summary>
    /// Same x band as level three, but the zebra starts further out, 100–300 ahead.
    /// </summary>
    private void StartLevelFourBehavior()
    {

        Player = GameObject.Find("PlayerPosition");

        float xPos = Random.Range(Player.transform.position.x - 60, Player.transform.position.x + 30);
        float yPos = transform.position.y;
        float zPos = Random.Range(Player.transform.position.z + 100, Player.transform.position.z + 300);

        transform.position = new Vector3(xPos, yPos, zPos);

    }

    /// <summary>
    /// Narrower x band, from 5 left to 30 right, with z 50–100 ahead.
    /// </summary>
    private void StartLevelSixBehavior()
    {

        Player = GameObject.Find("PlayerPosition");

        float xPos = Random.Range(Player.transform.position.x - 5, Player.transform.position.x + 30);
        float yPos = transform.position.y;
        float zPos = Random.Range(Player.transform.position.z + 50, Player.transform.position.z + 100);

        transform.position = new Vector3(xPos, yPos, zPos);

    }

    /// <summary>
    /// x within 30 either side and z 90–110 ahead, a tight band; level nine uses the same ranges.
    /// </summary>
    private void StartLevelEightBehavior()
    {

        Player = GameObject.Find("PlayerPosition");

        float xPos = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float yPos = transform.position.y;
        float zPos = Random.Range(Player.transform.position.z + 90, Player.transform.position.z + 110);

        transform.position = new Vector3(xPos, yPos, zPos);

    }

    private void StartLevelNineBehavior()
    {

        Player = GameObject.Find("PlayerPosition");

        float xPos = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float yPos = transform.position.y;
        float zPos = Random.Range(Player.transform.position.z + 90, Player.transform.position.z + 110);

        transform.position = new Vector3(xPos, yPos, zPos);

    }


    /// <summary>
    /// The zebra flees only while a lion is between 4 and 70 units away and it is not caught.
    /// Beyond 70 it stands still, and within 4 it is caught.
    /// </summary>
    private void LevelThreeBehavior()
    {

        // Runs every frame; with no object tagged Lion the lookup returns null and the next line
        // throws.
        GameObject lion = GameObject.FindGameObjectWithTag("Lion");
        float distance = Vector3.Distance(lion.transform.position, transform.position);
        
        
        // Example: a lion 30 units away makes the zebra gallop, at 80 it stands still, and at
        // exactly 4 it is caught.
        if (distance < 70f && distance > 4f && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(galop.name);

            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        else if (distance <= 4f && !is_death_animation_played)
        {
            GetComponent<Animation>().Play(getHit.name);
            // Death follows 1.5 seconds later so getHit can play first.
            Invoke("Death", 1.5f);
            is_death_animation_played = true;            
        }

    }

    /// <summary>
    /// Same flee-and-catch rule as level three; only the spawn band in Start differs.
    /// </summary>
    private void LevelFourBehavior()
    {

        GameObject lion = GameObject.FindGameObjectWithTag("Lion");
        float distance = Vector3.Distance(lion.transform.position, transform.position);


        if (distance < 70f && distance > 4f && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(galop.name);

            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        else if (distance <= 4f && !is_death_animation_played)
        {
            GetComponent<Animation>().Play(getHit.name);
            Invoke("Death", 1.5f);
            is_death_animation_played = true;
        }

    }

    private void LevelSixBehavior()
    {

        GameObject lion = GameObject.FindGameObjectWithTag("Lion");
        float distance = Vector3.Distance(lion.transform.position, transform.position);


        if (distance < 70f && distance > 4f && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(galop.name);

            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        else if (distance <= 4f && !is_death_animation_played)
        {
            GetComponent<Animation>().Play(getHit.name);
            Invoke("Death", 1.5f);
            is_death_animation_played = true;
        }

    }

    private void LevelEightBehavior()
    {

        GameObject lion;

        // ZEBRA1 is chased by LION1 and every other zebra by LION2, so each zebra reacts only to
        // its own lion.
        if (gameObject.name == "ZEBRA1")
        {
            lion = GameObject.Find("LION1");
        }
        else 
        {
            lion = GameObject.Find("LION2");
        }

        float distance = Vector3.Distance(lion.transform.position, transform.position);


        if (distance < 70f && distance > 4f && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(galop.name);

            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        else if (distance <= 4f && !is_death_animation_played)
        {
            GetComponent<Animation>().Play(getHit.name);
            Invoke("Death", 1.5f);
            is_death_animation_played = true;
        }

    }

    private void LevelNineBehavior()
    {

        GameObject lion;

        // ZEBRA1 pairs with LION and any other zebra with LIONESS1.
        if (gameObject.name == "ZEBRA1")
        {
            lion = GameObject.Find("LION");
        }
        else
        {
            lion = GameObject.Find("LIONESS1");
        }

        float distance = Vector3.Distance(lion.transform.position, transform.position);


        if (distance < 70f && distance > 4f && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(galop.name);

            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        else if (distance <= 4f && !is_death_animation_played)
        {
            GetComponent<Animation>().Play(getHit.name);
            Invoke("Death", 1.5f);
            is_death_animation_played = true;
        }

    }

    /// <summary>
    /// Runs via Invoke 1.5 seconds after the catch and only switches to the death animation.
    /// </summary>
    private void Death()
    {
        GetComponent<Animation>().Play(death.name);
    }

}
