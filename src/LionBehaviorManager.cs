/*
 * Drives one predator for scene names "1" to "9". On Start it picks a random pose index, caches
 * its animation clips, mutes its audio when the volume setting is off and, for levels two to nine,
 * moves itself to a random point along +z from the object named PlayerPosition. Each frame, unless
 * LionHealthController reports death, it branches on the scene name to a level method. That method
 * runs it toward its target, or toward the player in level one. Inside a catch radius it starts an
 * attack and the two-second LevelFail coroutine once, guarded by the isLevelFail latch. Once
 * is_bullet_hit is set, the chase stops and LionHealthController.isShootbyPlayer is set instead.
 * While Trailer.isGameTrailer is true, only the roar clip plays.
 */
using UnityEngine;
using System.Collections;
public class LionBehaviorManager : MonoBehaviour
{
    /// <summary>
    /// Filled by name from the Animation on the lion transform in LoadAnimationClips. Update and
    /// the level methods read their names, so Start must run LoadAnimationClips before any of them.
    /// </summary>
    private AnimationClip idle;
	private AnimationClip walk;
	private AnimationClip run;
	private AnimationClip jump;
	private AnimationClip jumpAttack;
	private AnimationClip bite;
	private AnimationClip roar;
	private AnimationClip clawsAttackCombo;
	private AnimationClip getHit;
	private AnimationClip death;
	/// <summary>
	/// Its Animation component supplies every clip and plays the run, idle and roar loops. The
	/// catch attacks are cross-faded on this GameObject's own Animation instead.
	/// </summary>
	public Transform lion;
    /// <summary>
    /// Public and never set in this class; once true, the chase stops, and every frame spent
    /// outside the catch radius marks the health controller as shot by the player.
    /// </summary>
    public bool is_bullet_hit;
    public bool is_death_animation_played;
    /// <summary>
    /// Latched on the first frame inside the catch radius, so the attack and LevelFail start only
    /// once. OnGUI also skips its distance work once this is set.
    /// </summary>
    private bool isLevelFail;
    /// <summary>
    /// Set only by the level-one catch. Update then raises BleedBehavior.BloodAmount by half of
    /// deltaTime per frame while it is below 0.6, so from 0 it takes about 1.2 seconds (0.6 / 0.5).
    /// </summary>
    private bool isDeathBlood;
    /// <summary>
    /// World units per second passed to Vector3.MoveTowards, so at 5 the predator covers 5 units
    /// each second whatever the frame rate.
    /// </summary>
    public float runSpeed = 5;
    /// <summary>
    /// Targets found by name or tag in the Start and level methods. OnGUI reads Player, Deer and
    /// Zebra in levels one to three, so these must be set by then; Update sets Deer and Zebra each
    /// frame before OnGUI runs.
    /// </summary>
    private GameObject Player;
    private GameObject Deer;
    private GameObject Zebra;
    private GameObject Cow;
    private GameObject Prey;
    public GameObject playerCamera;
    public GameObject trailerCamera;
    
    /// <summary>
    /// Picked once in Start from 0, 1 or 2, because the integer overload of Random.Range excludes
    /// its upper bound. It selects the idle, bite or roar loop that level one plays before the
    /// first shot.
    /// </summary>
    int random;
	void Start () {
        // Resets the first-shot flag for this scene, so level one starts in its waiting pose until
        // the stored value reads 1.
        PlayerPrefs.SetInt("isFirstFire", 0);
        random=Random.Range(0,3);
        // Must run before Update reads any clip name.
        LoadAnimationClips();
        if(!AppLevelData.Instance.VolumeOn)
        {
            GetComponent<AudioSource>().volume = 0;
        }

        // Scenes are matched by their exact name. In any other scene, Start leaves the predator
        // where the scene placed it, and Update runs no level logic.
        if (Application.loadedLevelName.Equals("1")) {
			StartLevelOneBehavior();
            
		} else if (Application.loadedLevelName.Equals("2")) {
			StartLevelTwoBehavior();
            
		} else if (Application.loadedLevelName.Equals("3")) {
			StartLevelThreeBehavior();
            
		}
        else if (Application.loadedLevelName.Equals("4"))
        {
            StartLevelFourBehavior();
        }
        else if (Application.loadedLevelName.Equals("5"))
        {
            StartLevelFiveBehavior();
        }
        else if (Application.loadedLevelName.Equals("6"))
        {
            StartLevelSixBehavior();
        }
        else if (Application.loadedLevelName.Equals("7"))
        {
            StartLevelSevenBehavior();
        }
        else if (Application.loadedLevelName.Equals("8"))
        {
            StartLevelEightBehavior();
        }
        else if (Application.loadedLevelName.Equals("9"))
        {
            StartLevelNineBehavior();
        }
	}
	
	// Update is called once per frame.
	void Update () {
        // After death nothing below runs, so the predator stops where it is and no catch can
        // start.
        if (gameObject.GetComponent<LionHealthController>().isDeath)
        {
            return;
        }
        // Trailer mode takes precedence over all level logic and loops the roar on the lion
        // transform.
        if (Trailer.isGameTrailer)
        {
            lion.GetComponent<Animation>().Play(roar.name);
        }
        else if (Application.loadedLevelName.Equals("1"))
        {
            LevelOneBehavior();
            // Checked after LevelOneBehavior, so the bleed begins in the same frame as the catch.
            if(isDeathBlood)
            {
                if(BleedBehavior.BloodAmount<0.6f)
                BleedBehavior.BloodAmount += Time.deltaTime/2;
            }
		} else if (Application.loadedLevelName.Equals("2"))
        {
            LevelTwoBehavior();
           
		} else if (Application.loadedLevelName.Equals("3"))
        {
            LevelThreeBehavior();
            
		}
        else if (Application.loadedLevelName.Equals("4"))
        {
            LevelFourBehavior();
        }
        else if (Application.loadedLevelName.Equals("5"))
        {
            LevelFiveBehavior();
        }
        else if (Application.loadedLevelName.Equals("6"))
        {
            LevelSixBehavior();
        }
        else if (Application.loadedLevelName.Equals("7"))
        {
            LevelSevenBehavior();
        }
        else if (Application.loadedLevelName.Equals("8"))
        {
            LevelEightBehavior();
        }
        else if (Application.loadedLevelName.Equals("9"))
        {
            LevelNineBehavior();
        }
	}
    /// <summary>
    /// The lion's Animation must hold clips with exactly these names; a missing one leaves its
    /// field null, and the first read of its name fails.
    /// </summary>
    void LoadAnimationClips()
    {
        idle = lion.GetComponent<Animation>().GetClip("idle");
        walk = lion.GetComponent<Animation>().GetClip("walk");
        run = lion.GetComponent<Animation>().GetClip("run");
        jump = lion.GetComponent<Animation>().GetClip("jump");
        jumpAttack = lion.GetComponent<Animation>().GetClip("jumpAttack");
        bite = lion.GetComponent<Animation>().GetClip("bite");
        roar = lion.GetComponent<Animation>().GetClip("roar");
        clawsAttackCombo = lion.GetComponent<Animation>().GetClip("clawsAttackCombo");
        getHit = lion.GetComponent<Animation>().GetClip("getHit");
        death = lion.GetComponent<Animation>().GetClip("death");
    }
    /// <summary>
    /// Waits two seconds after the catch, while the attack clip keeps playing, then sets the static
    /// FPSInputController.LevelFailedDialog flag.
    /// </summary>
    IEnumerator LevelFail()
    {
        yield return new WaitForSeconds(2);
        FPSInputController.LevelFailedDialog=true;
    }
    /// <summary>
    /// Starts the level one behavior.
    /// </summary>
    void StartLevelOneBehavior()
    {
		// Only Player is stored here, and the predator keeps its scene position in level one.
		Player = GameObject.Find("PlayerPosition");
		float x = Random.Range(Player.transform.position.x-10,Player.transform.position.x+10);
		float z = Random.Range(Player.transform.position.z+100,Player.transform.position.z+150);
	}
    /// <summary>
    /// Starts the level two behavior.
    /// </summary>
    void StartLevelTwoBehavior()
    {
		Player = GameObject.Find("PlayerPosition");
		// Picks x within 30 units either side of the player and z 110 to 150 units along +z,
		// keeping the current height. For example, a player at x 0, z 0 puts the lion between x
		// -30 and 30 and between z 110 and 150.
		float x = Random.Range(Player.transform.position.x-30,Player.transform.position.x+30);
		float y = transform.position.y;
		float z = Random.Range(Player.transform.position.z+110,Player.transform.position.z+150);
		transform.position = new Vector3(x,y,z);
	}
    /// <summary>
    /// Starts the level three behavior.
    /// </summary>
    void StartLevelThreeBehavior()
    {
		Player = GameObject.Find("PlayerPosition");
		// The x window here is lopsided, from 60 below the player's x to 30 above, and z sits 200
		// to 220 units ahead.
		float x = Random.Range(Player.transform.position.x-60,Player.transform.position.x+30);
		float y = transform.position.y;
		float z = Random.Range(Player.transform.position.z+200,Player.transform.position.z+220);
		transform.position = new Vector3(x,y,z);
	}

    /// <summary>
    /// Levels four to nine repeat the level-two placement with their own windows: x spreads of ±30,
    /// ±20 or -20 to +30, and z offsets of 150 to 200 or 150 to 180.
    /// </summary>
    void StartLevelFourBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float x = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float y = transform.position.y;
        float z = Random.Range(Player.transform.position.z + 150, Player.transform.position.z + 200);
        transform.position = new Vector3(x, y, z);
    }
    void StartLevelFiveBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float x = Random.Range(Player.transform.position.x - 20, Player.transform.position.x + 20);
        float y = transform.position.y;
        float z = Random.Range(Player.transform.position.z + 150, Player.transform.position.z + 200);
        transform.position = new Vector3(x, y, z);
    }
    void StartLevelSixBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float x = Random.Range(Player.transform.position.x - 20, Player.transform.position.x + 30);
        float y = transform.position.y;
        float z = Random.Range(Player.transform.position.z + 150, Player.transform.position.z + 180);
        transform.position = new Vector3(x, y, z);
    }
    void StartLevelSevenBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float x = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float y = transform.position.y;
        float z = Random.Range(Player.transform.position.z + 150, Player.transform.position.z + 180);
        transform.position = new Vector3(x, y, z);
    }
    void StartLevelEightBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float x = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float y = transform.position.y;
        float z = Random.Range(Player.transform.position.z + 150, Player.transform.position.z + 180);
        transform.position = new Vector3(x, y, z);
    }
    void StartLevelNineBehavior()
    {
        Player = GameObject.Find("PlayerPosition");
        float x = Random.Range(Player.transform.position.x - 30, Player.transform.position.x + 30);
        float y = transform.position.y;
        float z = Random.Range(Player.transform.position.z + 150, Player.transform.position.z + 180);
        transform.position = new Vector3(x, y, z);
    }
    
    /// <summary>
    /// The level one behavior.
    /// </summary>
    void LevelOneBehavior(){
		GameObject player = GameObject.Find("PlayerPosition");
		// Level one's catch radius is 5 units, wider than the 3 used against prey in the other
		// levels. Inside it, the bite starts once, LevelFail is scheduled and the screen bleed
		// begins.
		if(Vector3.Distance(player.transform.position,transform.position)<5) {
			if(!isLevelFail){
				// Unlike the run loop, the attack is cross-faded on this GameObject's Animation
				// rather than on the lion transform's.
				GetComponent<Animation>().CrossFade(bite.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
				isDeathBlood = true;
			}

		} else {
			// Until the stored isFirstFire value reads 1, the predator stays in place looping the
			// pose chosen by random. After that it turns to the player and runs at them every
			// frame.
			if(!is_bullet_hit){
                // Read from PlayerPrefs every frame; if the key is absent, the default 0 keeps the
                // pose loop going.
                if(PlayerPrefs.GetInt("isFirstFire",0)==1)
                {
				transform.LookAt(player.transform.position);
				lion.GetComponent<Animation>().Play(run.name);
				// MoveTowards never overshoots, so the last step shrinks to the remaining gap. At
				// runSpeed 5 and 30 fps, each step is about 0.17 units.
				transform.position = Vector3.MoveTowards(transform.position, player.transform.position, runSpeed * Time.deltaTime);
				}
                else
                {
                    if(random==0)
                    lion.GetComponent<Animation>().Play(idle.name);
                    else if(random==1)
                    lion.GetComponent<Animation>().Play(bite.name);
                    else if(random==2)
                    lion.GetComponent<Animation>().Play(roar.name);
                    else
                    lion.GetComponent<Animation>().Play(roar.name);
                }
			} else if(is_bullet_hit){
				// A shot predator stands still, and this flag is set again on every frame it stays
				// outside the radius.
				gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
			}
	
		}
	}
    /// <summary>
    /// The level two behavior.
    /// </summary>
    void LevelTwoBehavior() {
		// Levels two to five follow the level-one pattern against a tagged prey (Stag, Zebra, Cow,
		// Goat), with a 3-unit catch radius, no first-shot wait and no bleed. The tag lookup runs
		// every frame and returns a single object.
		Deer = GameObject.FindGameObjectWithTag("Stag");
		if(Vector3.Distance(Deer.transform.position,transform.position)<3){
			if(!isLevelFail){
				GetComponent<Animation>().CrossFade(bite.name);
				StartCoroutine( LevelFail() );
				isLevelFail = true;
			}
		} else {
			if(!is_bullet_hit){
				transform.LookAt(Deer.transform.position);
				lion.GetComponent<Animation>().Play(run.name);
				transform.position = Vector3.MoveTowards(transform.position, Deer.transform.position, runSpeed * Time.deltaTime);
			} else if(is_bullet_hit) {
				gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
			}
			
		}
	}
    /// <summary>
    /// The level three behavior.
    /// </summary>
    void LevelThreeBehavior() {
		Zebra = GameObject.FindGameObjectWithTag("Zebra");
		if(Vector3.Distance(Zebra.transform.position,transform.position)<3){
			if(!isLevelFail){
				// Level three alone catches with the jump attack instead of the bite.
				GetComponent<Animation>().CrossFade(jumpAttack.name);
				StartCoroutine( LevelFail() );
				isLevelFail = true;
			}
		} else {
			if(!is_bullet_hit){
				transform.LookAt(Zebra.transform.position);
				lion.GetComponent<Animation>().Play(run.name);
				transform.position = Vector3.MoveTowards(transform.position, Zebra.transform.position, runSpeed * Time.deltaTime);
			} else if(is_bullet_hit){
				gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
			}
			
		}
	}

    void LevelFourBehavior() {
        Cow = GameObject.FindGameObjectWithTag("Cow");
        if (Vector3.Distance(Cow.transform.position, transform.position) < 3)
        {
            if (!isLevelFail)
            {
                GetComponent<Animation>().CrossFade(bite.name);
                StartCoroutine(LevelFail());
                isLevelFail = true;
            }
        }
        else
        {
            if (!is_bullet_hit)
            {
                transform.LookAt(Cow.transform.position);
                lion.GetComponent<Animation>().Play(run.name);
                transform.position = Vector3.MoveTowards(transform.position, Cow.transform.position, runSpeed * Time.deltaTime);
            }
            else if (is_bullet_hit)
            {
                gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
            }

        }
    }
    void LevelFiveBehavior()
    {
        Prey = GameObject.FindGameObjectWithTag("Goat");
        if (Vector3.Distance(Prey.transform.position, transform.position) < 3)
        {
            if (!isLevelFail)
            {
                GetComponent<Animation>().CrossFade(bite.name);
                StartCoroutine(LevelFail());
                isLevelFail = true;
            }
        }
        else
        {
            if (!is_bullet_hit)
            {
                transform.LookAt(Prey.transform.position);
                lion.GetComponent<Animation>().Play(run.name);
                transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
            }
            else if (is_bullet_hit)
            {
                gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
            }

        }
    }
    void LevelSixBehavior()
    {
        // Several predators share this level: the one named "LION" chases a Zebra, and any other
        // chases a Stag.
        if (gameObject.name == "LION")
            Prey = GameObject.FindGameObjectWithTag("Zebra");
        else
            Prey = GameObject.FindGameObjectWithTag("Stag");
        if (Vector3.Distance(Prey.transform.position, transform.position) < 3)
        {
            if (!isLevelFail)
            {
                GetComponent<Animation>().CrossFade(bite.name);
                StartCoroutine(LevelFail());
                isLevelFail = true;
            }
        }
        else
        {
            if (!is_bullet_hit)
            {
                transform.LookAt(Prey.transform.position);
                lion.GetComponent<Animation>().Play(run.name);
                transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
            }
            else if (is_bullet_hit)
            {
                gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
            }

        }
    }
    void LevelSevenBehavior()
    {
        // As in level six, the predator's own name picks its prey: "LION" hunts a Cow-tagged
        // object and any other predator a Goat.
        if (gameObject.name == "LION")
            Prey = GameObject.FindGameObjectWithTag("Cow");
        else
            Prey = GameObject.FindGameObjectWithTag("Goat");
        if (Vector3.Distance(Prey.transform.position, transform.position) < 3)
        {
            if (!isLevelFail)
            {
                GetComponent<Animation>().CrossFade(bite.name);
                StartCoroutine(LevelFail());
                isLevelFail = true;
            }
        }
        else
        {
            if (!is_bullet_hit)
            {
                transform.LookAt(Prey.transform.position);
                lion.GetComponent<Animation>().Play(run.name);
                transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
            }
            else if (is_bullet_hit)
            {
                gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
            }



        }
    }
    void LevelEightBehavior()
    {
        // Prey is matched by exact object names: LION1 to ZEBRA1, LION2 to ZEBRA2, and any other
        // predator to COW. Each named object must exist in the scene, or Prey has no transform to
        // read.
        if (gameObject.name == "LION1")
        {
            Prey = GameObject.Find("ZEBRA1");
        }
        else if (gameObject.name == "LION2")
        {
            Prey = GameObject.Find("ZEBRA2");
        }
        else
        {
            Prey = GameObject.Find("COW");
        }
        if (Vector3.Distance(Prey.transform.position, transform.position) < 3)
        {
            if (!isLevelFail)
            {
                GetComponent<Animation>().CrossFade(bite.name);
                StartCoroutine(LevelFail());
                isLevelFail = true;
            }
        }
        else
        {
            if (!is_bullet_hit)
            {
                transform.LookAt(Prey.transform.position);
                lion.GetComponent<Animation>().Play(run.name);
                transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
            }
            else if (is_bullet_hit)
            {
                gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
            }



        }
    }
    void LevelNineBehavior()
    {
        // Same pairing as level eight, with LION and LIONESS1 as the predator names.
        if (gameObject.name == "LION")
        {
            Prey = GameObject.Find("ZEBRA1");
        }
        else if (gameObject.name == "LIONESS1")
        {
            Prey = GameObject.Find("ZEBRA2");
        }
        else
        {
            Prey = GameObject.Find("COW");
        }
        if (Vector3.Distance(Prey.transform.position, transform.position) < 3)
        {
            if (!isLevelFail)
            {
                GetComponent<Animation>().CrossFade(bite.name);
                StartCoroutine(LevelFail());
                isLevelFail = true;
            }
        }
        else
        {
            if (!is_bullet_hit)
            {
                transform.LookAt(Prey.transform.position);
                lion.GetComponent<Animation>().Play(run.name);
                transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
            }
            else if (is_bullet_hit)
            {
                gameObject.GetComponent<LionHealthController>().isShootbyPlayer = true;
            }



        }
    }
    void OnGUI()
    {
        if (Trailer.isGameTrailer)
        {
            return;
        }
        float dist=0;
        // Distance to the level's target is measured only in levels one to three, and only before
        // the catch latch is set.
        if (!isLevelFail)
        {
            if (Application.loadedLevelName.Equals("1"))
            {
                dist = Vector3.Distance(transform.position, Player.transform.position);
            }
            else if (Application.loadedLevelName.Equals("2"))
            {
                dist = Vector3.Distance(transform.position, Deer.transform.position);
            }

            else if (Application.loadedLevelName.Equals("3"))
            {
                dist = Vector3.Distance(transform.position, Zebra.transform.position);
            }
        }
    }
}
