/*
 * Drives one crocodile through a level-specific routine chosen by the CurrentCrocodileLevel value
 * saved in PlayerPrefs. Start caches the animation clips, mutes the audio when volume is off, and
 * places the crocodile. Update then calls the matching per-level behavior each frame, unless a
 * trailer flag or the first second of play forces a fixed animation. Each behavior walks the
 * WayPoints array in order, wraps back to the first entry, and picks swim, run or bite animations
 * from the current waypoint's name. Dives are tracked by isYMove and downTime, pauses by
 * waitToMove, and while is_bullet_hit is set the crocodile stops moving and the health component
 * is marked as shot.
 */
using UnityEngine;
using System.Collections;

public class CrocodileBehaviorManager : MonoBehaviour
{
	/// <summary>
	/// Filled once by LoadAnimationClips; the behaviors only pass these clips' names to
	/// Animation.Play.
	/// </summary>
	AnimationClip biteLow;
	AnimationClip biteHigh;
	AnimationClip death;
	AnimationClip getHit;
	AnimationClip idleRest;
	AnimationClip idleStand;
	AnimationClip run;
	AnimationClip runBite;
	AnimationClip swim;
	AnimationClip walk;
	AnimationClip walkBite;

	public bool is_bullet_hit;
	public bool is_death_animation_played;
	bool isLevelFail;
	bool isDeathBlood;
	public static bool isDialogueShow = false;
	/// <summary>
	/// Found by name in the StartLevel methods and used only as the reference point for the
	/// starting position.
	/// </summary>
	GameObject Player;
	public GameObject playerCamera;
	public GameObject trailerCamera;
	/// <summary>
	/// Distance per second, used for waypoint travel, sinking and rising, and scaled by 2 for
	/// sideways drift in levels three to nine.
	/// </summary>
	public float runSpeed = 5f;
	/// <summary>
	/// Visited in array order and wrapped back to index 0. It must hold at least one entry, because
	/// WayPoints[WPIndex] is read every frame. The names "Outer" and "Surface" switch on bites,
	/// pauses and dives.
	/// </summary>
	public Transform[] WayPoints;
	/// <summary>
	/// Index of the waypoint currently being approached; Start resets it to 0, whatever the
	/// inspector holds.
	/// </summary>
	public int WPIndex;
	/// <summary>
	/// Time.time at which a dive stops sinking and starts rising.
	/// </summary>
	float downTime;
	/// <summary>
	/// True while the crocodile is diving or resurfacing. While it is set, travel toward the
	/// waypoint pauses (levels three to nine) and colliders are turned off (levels one and four to
	/// nine).
	/// </summary>
	public bool isYMove = false;
	int NextRunCounter;
	/// <summary>
	/// Read once in Start; Start and Update dispatch on it, and values outside 1 to 9 run no
	/// behavior at all.
	/// </summary>
	int currentLevel;
	/// <summary>
	/// Time.time before which levels two to nine skip their whole movement block. Its default of 0
	/// means no pause at the start.
	/// </summary>
	float waitToMove;
	/// <summary>
	/// Start loads its font from Resources and OnGUI sets its size and colour each GUI pass.
	/// </summary>
	public GUIStyle fontStyle;
	public bool inSensitiveRegion;
	
	void Start ()
	{
		// Resetting here means every level starts from the first waypoint, and
		// StartLevelOneBehavior reads WayPoints[0].
		WPIndex=0;
		// Must run before Update, because every branch of Update reads a clip's name.
		LoadAnimationClips();
		if (AppLevelData.Instance.VolumeOn==false)
			GetComponent<AudioSource>().volume = 0;
		// If no Font asset is found under that name, the as-cast leaves the font null.
		fontStyle.font = Resources.Load("cambriab") as Font;
		
		// Defaults to level 1 when nothing has been saved yet.
		currentLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel", 1);
		if (currentLevel == 1)
		    StartLevelOneBehavior();
		else if (currentLevel == 2)
		    StartLevelTwoBehavior();
		else if (currentLevel == 3)
		    StartLevelThreeBehavior();
		else if (currentLevel == 4)
		    StartLevelFourBehavior();
		else if (currentLevel == 5)
		    StartLevelFiveBehavior();
		else if (currentLevel == 6)
		    StartLevelSixBehavior();
		else if (currentLevel == 7)
			StartLevelSevenBehavior();
		else if (currentLevel == 8)
			StartLevelEightBehavior();
		else if (currentLevel == 9)
			StartLevelNineBehavior();

	}
	
	/// <summary>
	/// Runs once per frame. The trailer and camera checks come before the level dispatch, so while
	/// either is active, no movement or hit handling takes place.
	/// </summary>
	void Update ()
	{
		// Time.time counts from the start of play, so for roughly the first second the crocodile
		// only plays the swim clip and stays still.
		if (Trailer.isGameTrailer || Time.time < 1)
		{
			gameObject.GetComponentInChildren<Animation>().Play(swim.name);
			return;
		}
		if (Trailer.isCameraAnim)
		{
			gameObject.GetComponentInChildren<Animation>().Play(biteHigh.name);
			return;
		}
		if (currentLevel == 1)
		    LevelOneBehavior();
		else if (currentLevel == 2)
		    LevelTwoBehavior();
		else if (currentLevel == 3)
		    LevelThreeBehavior();
		else if (currentLevel == 4)
		    LevelFourBehavior();
		else if (currentLevel == 5)
		    LevelFiveBehavior();
		else if (currentLevel == 6)
		    LevelSixBehavior();
		else if (currentLevel == 7)
			LevelSevenBehavior();
		else if (currentLevel == 8)
			LevelEightBehavior();
		else if (currentLevel == 9)
			LevelNineBehavior();
	}

	/// <summary>
	/// Animation.GetClip returns null for a name the child Animation does not have. A missing clip
	/// later throws when its name is read in Update.
	/// </summary>
	void LoadAnimationClips()
	{
		biteLow = gameObject.GetComponentInChildren<Animation>().GetClip("biteLow");
		biteHigh = gameObject.GetComponentInChildren<Animation>().GetClip("biteHigh");
		death = gameObject.GetComponentInChildren<Animation>().GetClip("death");
		getHit = gameObject.GetComponentInChildren<Animation>().GetClip("getHit");
		idleRest = gameObject.GetComponentInChildren<Animation>().GetClip("idleRest");
		idleStand = gameObject.GetComponentInChildren<Animation>().GetClip("idleStand");
		run = gameObject.GetComponentInChildren<Animation>().GetClip("run");
		runBite = gameObject.GetComponentInChildren<Animation>().GetClip("runBite");
		swim = gameObject.GetComponentInChildren<Animation>().GetClip("swim");
		walk = gameObject.GetComponentInChildren<Animation>().GetClip("walk");
		walkBite = gameObject.GetComponentInChildren<Animation>().GetClip("walkBite");
	}

	IEnumerator LevelFail()
	{		
		yield return new WaitForSeconds(2.0f);
		FPSInputController.LevelFailedDialog=true;
	}

	/// <summary>
	/// The last assignment decides the starting point: WayPoints[WPIndex], which Start has just set
	/// to 0. The player object must be named "Player", or GameObject.Find returns null and the
	/// Random.Range lines throw.
	/// </summary>
	void StartLevelOneBehavior()
	{
	    Player = GameObject.Find("Player");
	        float xPos = Random.Range(Player.transform.position.x - 10, Player.transform.position.x + 10);
            float zPos = Random.Range(Player.transform.position.z + 100, Player.transform.position.z + 150);
            transform.position = new Vector3(xPos, transform.position.y, zPos);
        transform.position = WayPoints[WPIndex].position;
	}

	/// <summary>
	/// Places the crocodile ahead of the object named "PlayerPosition" and keeps its own height.
	/// The float Random.Range includes both ends, so a player at (0, 0, 0) gives x from 0 to 100
	/// and z from 110 to 150.
	/// </summary>
	void StartLevelTwoBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelThreeBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelFourBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelFiveBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelSixBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelSevenBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelEightBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Same random placement as level two.
	/// </summary>
	void StartLevelNineBehavior()
	{
	    Player = GameObject.Find("PlayerPosition");
            float xPos = Random.Range(Player.transform.position.x, Player.transform.position.x + 100f);
            float yPos = transform.position.y;
            float zPos = Random.Range(Player.transform.position.z + 110, Player.transform.position.z + 150f);
        transform.position = new Vector3(xPos, yPos, zPos);        
	}

	/// <summary>
	/// Swims around the waypoint loop. After the first five seconds of the level, each arrival at a
	/// waypoint starts a four-second dive followed by a rise back above y = 1.
	/// </summary>
	void LevelOneBehavior ()
	{
		// Colliders follow isYMove each frame, so the crocodile cannot be hit while submerged. A
		// dive started further down takes effect on colliders only on the next frame.
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}

		if (is_bullet_hit==false)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				// Facing still updates during a dive, even though forward travel is paused.
				transform.LookAt(destination);
				if (!isYMove)
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				gameObject.GetComponentInChildren<Animation>().Play(swim.name);

				// Vector3 equality in Unity is approximate, true when the two points are within a
				// very small distance of each other.
				if (transform.position == destination)
				{
					// Time.timeSinceLevelLoad gates only the dive. Earlier arrivals still advance
					// WPIndex, just without submerging.
					if(Time.timeSinceLevelLoad > 5)
					{
						isYMove=true;
					}
					downTime = Time.time + 4;

					// With three waypoints the index goes 0, 1, 2, 0, so the route loops forever.
					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;

				}

				if (isYMove)
				{
					// The dive lasts until downTime, four seconds after the arrival that started
					// it.
					if (Time.time < downTime)
					{
						// Sinks runSpeed units per second. Each step is capped at one unit because
						// the target is one unit below.
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up, runSpeed * Time.deltaTime);
						// The integer Random.Range(-1, 2) gives -1, 0 or 1. A negative step makes
						// MoveTowards move away from the target, so each frame the crocodile
						// drifts toward +x, stays put, or drifts toward -x.
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right, Random.Range(-1,2) * runSpeed * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up, runSpeed * Time.deltaTime);
						// Ending the dive needs both the time to pass and a height above 1, so a
						// crocodile that sank deep keeps rising for several frames before travel
						// resumes.
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			// While hit, the flag is written again every frame, and movement stops until
			// CrocodileHealthController clears is_bullet_hit.
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}	
	}

	/// <summary>
	/// Runs between waypoints with no dive or collider handling. Arriving at a waypoint named
	/// exactly "Outer" plays a low bite and pauses for three seconds.
	/// </summary>
	void LevelTwoBehavior ()
	{
		// While a pause is running and the crocodile is not hit, neither branch runs, so whatever
		// animation was last played, such as the bite, keeps playing.
		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				transform.LookAt(destination);
				transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				// The clip depends on the waypoint being approached: swim toward one named
				// "Surface", run toward any other.
				if (WayPoints[WPIndex].name=="Surface")
					gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				else gameObject.GetComponentInChildren<Animation>().Play(run.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// The pause starts from this frame's time, so movement resumes a little
						// after three seconds.
						waitToMove = Time.time + 3;
					}
					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Like level two, but a "Surface" arrival triggers a dive and the bite pause is random.
	/// </summary>
	void LevelThreeBehavior ()
	{
		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				// During a dive, travel and turning toward the next waypoint both stop.
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				// Contains matches any name with "Outer" in it, while the bite below needs the
				// name to be exactly "Outer". A waypoint such as "Outer2" is run to without a
				// bite.
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// The integer Random.Range(1, 3) excludes its upper bound, so the pause is
						// 1 or 2 seconds.
						waitToMove = Time.time + Random.Range(1,3);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						// Unlike level one, a dive starts only at a waypoint named "Surface", with
						// no check on level time.
						isYMove=true;
						downTime = Time.time + 4;
					}
					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up, runSpeed * Time.deltaTime);
						// Sideways drift uses twice runSpeed. Each step is capped at one unit by
						// the one-unit offset.
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up, runSpeed * Time.deltaTime);
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Same loop as level three, plus collider switching during dives, a 2 to 4 second bite pause
	/// and a two-unit cap on each vertical or sideways step.
	/// </summary>
	void LevelFourBehavior ()
	{
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}


		// Colliders are already switched for this frame before the hit or pause check, so they
		// follow isYMove even while the crocodile is hit or paused.
		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						// Colliders go off for the bite. They stay off until the next call, whose
						// opening block turns them back on unless isYMove is set.
						foreach (Collider col in transform.GetComponentsInChildren<Collider>())
						{
						    col.enabled=false;
						}

						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// The integer Random.Range(2, 5) gives 2, 3 or 4 seconds.
						waitToMove = Time.time + Random.Range(2,5);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						isYMove=true;
						downTime = Time.time + 4;
					}

					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						// The targets sit two units away, so a step can be up to two units instead
						// of one. At normal frame times, runSpeed times deltaTime stays below
						// that, and the speed matches level three.
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up*2, runSpeed * Time.deltaTime);
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right*2, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up*2, runSpeed * Time.deltaTime);
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Same behavior as level four.
	/// </summary>
	void LevelFiveBehavior ()
	{
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}

		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						foreach (Collider col in transform.GetComponentsInChildren<Collider>())
						{
						    col.enabled=false;
						}
						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// Pause of 2, 3 or 4 seconds, as in level four.
						waitToMove = Time.time + Random.Range(2,5);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						isYMove=true;
						downTime = Time.time + 4;
					}

					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up*2, runSpeed * Time.deltaTime);
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right*2, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up*2, runSpeed * Time.deltaTime);
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Same behavior as level four.
	/// </summary>
	void LevelSixBehavior ()
	{
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}

		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						foreach (Collider col in transform.GetComponentsInChildren<Collider>())
						{
						    col.enabled=false;
						}

						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// Pause of 2, 3 or 4 seconds, as in level four.
						waitToMove = Time.time + Random.Range(2,5);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						isYMove=true;
						downTime = Time.time + 4;
					}

					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up*2, runSpeed * Time.deltaTime);
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right*2, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up*2, runSpeed * Time.deltaTime);
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Same behavior as level four.
	/// </summary>
	void LevelSevenBehavior ()
	{
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}

		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						foreach (Collider col in transform.GetComponentsInChildren<Collider>())
						{
						    col.enabled=false;
						}
						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// Pause of 2, 3 or 4 seconds, as in level four.
						waitToMove = Time.time + Random.Range(2,5);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						isYMove=true;
						downTime = Time.time + 4;
					}

					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up*2, runSpeed * Time.deltaTime);
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right*2, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up*2, runSpeed * Time.deltaTime);
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Same behavior as level four.
	/// </summary>
	void LevelEightBehavior ()
	{
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}

		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						foreach (Collider col in transform.GetComponentsInChildren<Collider>())
						{
						    col.enabled=false;
						}
						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// Pause of 2, 3 or 4 seconds, as in level four.
						waitToMove = Time.time + Random.Range(2,5);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						isYMove=true;
						downTime = Time.time + 4;
					}

					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up*2, runSpeed * Time.deltaTime);
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right*2, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up*2, runSpeed * Time.deltaTime);
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Same behavior as level four.
	/// </summary>
	void LevelNineBehavior ()
	{
		if (isYMove)
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = false;
			}
		}
		else
		{
			foreach (Collider col in transform.GetComponentsInChildren<Collider>())
			{
				col.enabled = true;
			}
		}

		if (is_bullet_hit==false && Time.time > waitToMove)
		{
			Vector3 destination = WayPoints[WPIndex].position;
	
			if (WPIndex <= WayPoints.Length - 1)
			{
				if (!isYMove)
				{
					transform.LookAt(destination);
					transform.position = Vector3.MoveTowards(transform.position, destination, runSpeed * Time.deltaTime);
				}
				if (WayPoints[WPIndex].name.Contains("Outer"))
					gameObject.GetComponentInChildren<Animation>().Play(run.name);
				else gameObject.GetComponentInChildren<Animation>().Play(swim.name);
				if (transform.position == destination)
				{
					if(WayPoints[WPIndex].name=="Outer")
					{
						foreach (Collider col in transform.GetComponentsInChildren<Collider>())
						{
						    col.enabled=false;
						}
						gameObject.GetComponentInChildren<Animation>().Play(biteLow.name);
						// Pause of 2, 3 or 4 seconds, as in level four.
						waitToMove = Time.time + Random.Range(2,5);
					}
					else if (WayPoints[WPIndex].name=="Surface")
					{
						isYMove=true;
						downTime = Time.time + 4;
					}

					if (WPIndex < WayPoints.Length-1)
						WPIndex++;
					else if (WPIndex == WayPoints.Length-1)
						WPIndex = 0;
				}

				if (isYMove)
				{
					if (Time.time < downTime)
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.up*2, runSpeed * Time.deltaTime);
						transform.position = Vector3.MoveTowards(transform.position, transform.position-Vector3.right*2, Random.Range(-1,2) * runSpeed*2 * Time.deltaTime);
					}
					else
					{
						transform.position = Vector3.MoveTowards(transform.position, transform.position+Vector3.up*2, runSpeed * Time.deltaTime);
						// The same y > 1 threshold as the other levels ends the dive once the
						// crocodile has risen back.
						if (transform.position.y > 1)
							isYMove = false;
					}
				}
			} 
		}    
		// else if last hit is by bullet
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<CrocodileHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Draws nothing itself. It only keeps the shared fontStyle scaled and coloured for whichever
	/// code draws with it.
	/// </summary>
	void OnGUI()
	{
		// The font size is three percent of the screen width, truncated. A 1920-pixel-wide screen
		// gives 57.6, stored as 57.
		fontStyle.fontSize = (int)(Screen.width * 0.03f);
		fontStyle.normal.textColor = Color.yellow;
	}
}
