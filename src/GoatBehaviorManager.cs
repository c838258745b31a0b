/*
 * Controls a prey goat in levels named 5 and 7 and follows the cow's pattern. Start caches clips,
 * mutes audio when volume is off and spawns the goat at a random point ahead of PlayerPosition.
 * Each Update then checks the distance to the level's predator: inside the band the goat runs
 * toward movableObject, and once caught it plays getHit and then Death.
 */
using UnityEngine;

public class GoatBehaviorManager : MonoBehaviour
{

    // Animation clips
    private AnimationClip idleEat;
    private AnimationClip idleBreathe;
    private AnimationClip walk;
    private AnimationClip run;
    private AnimationClip getHit;
    private AnimationClip death;

    public bool is_bullet_hit;
    public bool is_death_animation_played;
    public Transform movableObject;
    public GameObject Hunter;

    private GameObject Player;

    public float runSpeed = 5;

    // Use this for initialization
    void Start()
    {
        LoadAnimationClips();

        if (!AppLevelData.Instance.VolumeOn)
        {
			GetComponent<AudioSource>().volume = 0f;
        }

        if (Application.loadedLevelName.Equals("5"))
        {
            StartLevelFiveBehavior();
        }

        if (Application.loadedLevelName.Equals("7"))
        {
            StartLevelSevenBehavior();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // When the hunter's isDeath is true, the goat is destroyed 3 seconds later.
        if (Hunter.GetComponent<LionHealthController>().isDeath)
        {
            Destroy(gameObject, 3.0f);
        }

        if (Application.loadedLevelName.Equals("5"))
        {
            LevelFiveBehavior();
        }

        if (Application.loadedLevelName.Equals("7"))
        {
            LevelSevenBehavior();
        }
    }

    void Death()
    {
        GetComponent<Animation>().Play(death.name);
    }

    void LoadAnimationClips()
    {
        idleEat = GetComponent<Animation>().GetClip("idleEat");
        idleBreathe = GetComponent<Animation>().GetClip("idleBreathe");
        walk = GetComponent<Animation>().GetClip("walk");
        run = GetComponent<Animation>().GetClip("run");
        getHit = GetComponent<Animation>().GetClip("getHit");
        death = GetComponent<Animation>().GetClip("death");
    }


    void StartLevelFiveBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float randomPositionX = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float randomPositionY = transform.position.y;
        // Level 5 spreads spawns deepest: with the player at z 0 the goat lands between z 60 and
        // 120, and within 30 units of the player's x.
        float randomPositionZ = Random.Range(Player.transform.position.z + 60, Player.transform.position.z + 120);
        transform.position = new Vector3(randomPositionX, randomPositionY, randomPositionZ);

    }

    void StartLevelSevenBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float randomPositionX = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float randomPositionY = transform.position.y;
        // Level 7 narrows the depth band to z 90 to 110.
        float randomPositionZ = Random.Range(Player.transform.position.z + 90, Player.transform.position.z + 110);
        transform.position = new Vector3(randomPositionX, randomPositionY, randomPositionZ);
    }

    void LevelFiveBehavior()
    {

        // Level 5 locates the predator by the Lion tag, while level 7 uses the object named
        // LIONESS.
        GameObject Lion = GameObject.FindGameObjectWithTag("Lion");

        float distance = Vector3.Distance(Lion.transform.position, transform.position);

        // Distance band is 4 to 70 units. Closer than 4 counts as caught, and a caught goat runs
        // no more; farther than 70 the goat is left idle.
        if (distance < 70 && distance > 4 && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(run.name);
            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        if (distance <= 4 && is_death_animation_played == false)
        {
            GetComponent<Animation>().Play(getHit.name);
            // The 1.5 s delay lets getHit play before Death switches to the death clip; Invoke
            // calls Death by its name string, so renaming that method breaks it.
            Invoke("Death", 1.5f);
            // The flag is set at once so the catch runs only once and, together with the check in
            // the run branch, the goat stops running.
            is_death_animation_played = true;
        }
    }

    void LevelSevenBehavior()
    {

        GameObject Lion = GameObject.Find("LIONESS");

        float distance = Vector3.Distance(Lion.transform.position, transform.position);

        // Unlike the cow's level 7 handler, this one keeps measuring distance after the catch, but
        // the flag blocks both branches.
        if (distance < 70 && distance > 4 && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(run.name);
            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        if (distance <= 4 && is_death_animation_played == false)
        {
            GetComponent<Animation>().Play(getHit.name);
            Invoke("Death", 1.5f);
            is_death_animation_played = true;
        }
    }
}
