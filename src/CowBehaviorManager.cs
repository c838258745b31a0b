/*
 * Controls a prey cow in levels named 4, 7, 8 and 9, branching on Application.loadedLevelName in
 * both Start and Update. Start caches the legacy Animation clips, mutes the AudioSource when
 * AppLevelData reports volume off, and moves the cow to a random spot ahead of the PlayerPosition
 * object. Each frame, the current level's method measures the distance to that level's predator
 * object. Inside a distance band the cow runs toward movableObject, and once close enough it plays
 * getHit and schedules Death. The is_death_animation_played flag makes the catch happen only once.
 */
using UnityEngine;

public class CowBehaviorManager : MonoBehaviour {

    // Animation clips
    private AnimationClip idle1;
    private AnimationClip idle2;
    private AnimationClip idle3;
    private AnimationClip walk;
    private AnimationClip run;
    private AnimationClip pawL;
    private AnimationClip pawR;
    private AnimationClip getHit;
    private AnimationClip death;

    public bool is_bullet_hit;
    /// <summary>
    /// Set true when the catch sequence starts; while true the catch branch cannot run again, and
    /// in levels 4, 8 and 9 the run branch is skipped too.
    /// </summary>
    public bool is_death_animation_played;
    /// <summary>
    /// The cow turns to face and moves toward this transform, not toward the predator it measures
    /// distance to.
    /// </summary>
    public Transform movableObject;
    /// <summary>
    /// Its LionHealthController.isDeath flag is polled every Update to schedule this cow's removal.
    /// </summary>
    public GameObject Hunter;

    private GameObject Player;

    public float runSpeed = 5;

    // Use this for initialization
    void Start()
    {
        LoadAnimationClips();
        
        if(!AppLevelData.Instance.VolumeOn)
        {
			GetComponent<AudioSource>().volume = 0f;
        }

        // Each level check is independent; a level name matching none of them leaves the cow where
        // it was placed in the scene.
        if (Application.loadedLevelName.Equals("4"))
        {
            StartLevelFourBehavior();
        }

        if (Application.loadedLevelName.Equals("7"))
        {
            StartLevelSevenBehavior();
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
    void Update()
    {
        if (Hunter.GetComponent<LionHealthController>().isDeath)
        {
            // The delayed Destroy removes the cow 3 seconds later, and the level behavior below
            // still runs during that time.
            Destroy(gameObject, 3.0f);
        }


        if (Application.loadedLevelName.Equals("4"))
        {
            LevelFourBehavior();
        }

        if (Application.loadedLevelName.Equals("7"))
        {
            LevelSevenBehavior();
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

    void Death()
    {
        GetComponent<Animation>().Play(death.name);
    }

    void LoadAnimationClips()
    {
        idle1 = GetComponent<Animation>().GetClip("idle1");
        idle2 = GetComponent<Animation>().GetClip("idle2");
        idle3 = GetComponent<Animation>().GetClip("idle3");
        walk = GetComponent<Animation>().GetClip("walk");
        run = GetComponent<Animation>().GetClip("run");
        pawL = GetComponent<Animation>().GetClip("pawL");
        pawR = GetComponent<Animation>().GetClip("pawR");
        getHit = GetComponent<Animation>().GetClip("getHit");
        death = GetComponent<Animation>().GetClip("death");
    }


    void StartLevelFourBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        // With the player at x 0, z 0 this spawns the cow at an x between -30 and 30 and a z
        // between 50 and 100, keeping its own height.
        float randomPositionX = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float randomPositionY = transform.position.y;
        float randomPositionZ = Random.Range(Player.transform.position.z + 50, Player.transform.position.z + 100);
        transform.position = new Vector3(randomPositionX, randomPositionY, randomPositionZ);

    }

    void StartLevelSevenBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float randomPositionX = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float randomPositionY = transform.position.y;
        // Levels 7, 8 and 9 use a farther, narrower band of z 90 to 110 ahead of the player.
        float randomPositionZ = Random.Range(Player.transform.position.z + 90, Player.transform.position.z + 110);
        transform.position = new Vector3(randomPositionX, randomPositionY, randomPositionZ);
    }

    void StartLevelEightBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float randomPositionX = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float randomPositionY = transform.position.y;
        float randomPositionZ = Random.Range(Player.transform.position.z + 90, Player.transform.position.z + 110);
        transform.position = new Vector3(randomPositionX, randomPositionY, randomPositionZ);
    }

	void StartLevelNineBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float randomPositionX = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
		float randomPositionY = transform.position.y;
		float randomPositionZ = Random.Range(Player.transform.position.z + 90, Player.transform.position.z + 110);
		transform.position = new Vector3(randomPositionX, randomPositionY, randomPositionZ);
	}
    void LevelFourBehavior()
    {

        // Level 4 finds the predator by the Lion tag; the other levels look it up by exact object
        // name.
        GameObject Lion = GameObject.FindGameObjectWithTag("Lion");

        float distance = Vector3.Distance(Lion.transform.position, transform.position);

        // Between 4 and 70 units a cow not yet caught runs; beyond 70 it stays put and keeps the
        // last clip playing.
        if (distance < 70 && distance > 4 && !is_death_animation_played)
        {
            transform.LookAt(movableObject.position);
            GetComponent<Animation>().Play(run.name);
            transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
        }

        if (distance <= 4 && is_death_animation_played == false)
        {
            GetComponent<Animation>().Play(getHit.name);
            // Death is invoked by name after 1.5 s so the getHit clip plays before the death clip
            // replaces it; renaming Death breaks this call.
            Invoke("Death", 1.5f);
            // Setting the flag in the same frame keeps later frames within 4 units from replaying
            // getHit and queuing more Death calls.
            is_death_animation_played = true;
        }
    }

    void LevelSevenBehavior()
    {
        // Level 7 stops all behaviour after the catch; the other levels keep a caught cow from
        // running again.
        if (is_death_animation_played)
        {
            return;
        }

        GameObject Lion = GameObject.Find("LION");

        float distance = Vector3.Distance(Lion.transform.position, transform.position);

        if (distance < 70 && distance > 4)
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

    void LevelEightBehavior()
    {

        GameObject Lion = GameObject.Find("LIONESS");

        float distance = Vector3.Distance(Lion.transform.position, transform.position);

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

	/// <summary>
	/// LevelNineBehavior
	/// </summary>
	void LevelNineBehavior()
	{

		// Level 9 measures distance to the object named LIONESS2.
		GameObject Lion = GameObject.Find("LIONESS2");

		float distance = Vector3.Distance(Lion.transform.position, transform.position);

		// Same band as the other levels: at a distance of 50 the cow runs, at 4 or less it is
		// caught, and at 70 or more nothing happens.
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
