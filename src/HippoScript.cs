/*
 * Drives one hippo each frame from shared level state. While unhurt it wanders, charges a player
 * who is nearby, or reacts to a shot in one of three ways; once hit it plays a hit animation and
 * schedules Death. Run, RunAway and IdleLookAround keep a reaction going through two flags, which
 * Update clears when no shot is pending. The shot flag lives on AppLevelData and is shared by
 * every hippo, so the first hippo to finish its reaction ends it for all. Coming within 5 units of
 * "Player" in Run, RunTowards or Walk raises the level-failed flag on FPSInputController.
 */
using UnityEngine;

public class HippoScript : MonoBehaviour
{
	/// <summary>
	/// Base speed, scaled per mode and multiplied by Time.deltaTime: ×10 in Run and RunTowards, ×5
	/// in RunAway, ×1.5 in Walk. At 0.25 and 60 fps, running covers about 0.042 units per frame.
	/// </summary>
	public float speed = 0.25f;
	/// <summary>
	/// The point the current mode steers to. Its y is overwritten with the hippo's own height
	/// before LookAt and MoveTowards, so the hippo turns and moves level.
	/// </summary>
	private Vector3 targetPosition;
	/// <summary>
	/// A countdown in calls, not seconds. Walk and IdleLookAround set it to 100..499 and take 0.25
	/// off per call, so 200 lasts 800 frames.
	/// </summary>
	private float timethink;
	/// <summary>
	/// Once true, Update skips every movement branch and runs the hit sequence instead; nothing in
	/// this class sets it back.
	/// </summary>
	public bool is_bullet_hit = false;
	/// <summary>
	/// Makes the hit animation, the Death invoke and the kill count happen once per hippo.
	/// </summary>
	public bool is_death_animation_played = false;
	/// <summary>
	/// Starting mode for Walk, rolled in Start; Walk and IdleLookAround reroll it in 0..7.
	/// </summary>
	int rand;
	/// <summary>
	/// Rolled in 0..9: 0–4 picks Run, 5–7 RunAway and 8–9 IdleLookAround, which gives 50/30/20
	/// odds.
	/// </summary>
	int randomActionSelect;
	#region Unity Functions
	void Start ()
	{
		rand = Random.Range (0, 5);
		transform.GetComponent<Animation> ().Play ("walk");
		// The loop below indexes entries 0 and 1, so this hippo and every Hippo-tagged object need
		// at least two BoxColliders.
		Colliders = GetComponents<BoxCollider> ();
		GameObject[] Hippos = GameObject.FindGameObjectsWithTag ("Hippo");
		foreach (GameObject Hippo in Hippos) 
		{
			Colliders_Hippos = Hippo.GetComponents <BoxCollider> ();
			for (int i=0; i<2; i++) 
			{
				// Skips itself. For each other hippo, the four pairs between its two colliders and
				// this hippo's two are set to ignore each other, so hippos pass through one
				// another.
				if (Hippo != gameObject) 
				{
					Physics.IgnoreCollision (Colliders [0], Colliders_Hippos [i]);
					Physics.IgnoreCollision (Colliders [1], Colliders_Hippos [i]);
				}
			}
		}
		// Mutes this hippo only when it spawns; a later change to VolumeOn does not reach it.
		if(!AppLevelData.Instance.VolumeOn)
		{
			GetComponent<AudioSource>().volume = 0 ;
		}
	}
	
	void Update ()       
	{
		if(!is_bullet_hit)
		{
			// A shot starts one reaction, rolled when none is under way and kept until it ends.
			if (AppLevelData.Instance.ShotPlayed) 
			{
				if(!Is_Opposit_destination_Set && !Is_LookAround_Set)
				{
					randomActionSelect = Random.Range(0,10);
				}
				if(randomActionSelect<5)
				{
					Run ();
				}
				else if(randomActionSelect>=5 && randomActionSelect<= 7)
				{
					RunAway();
				}
				else if(randomActionSelect > 7)
				{
					IdleLookAround ();
				}
			} 
			else if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) < 50) 
			{
				// Zeroing the timer makes Walk pick a new destination and mode on its first call
				// after the player leaves the 50-unit range.
				timethink = 0 ;
				// A reaction that another hippo ended is dropped, so the next shot rolls anew.
				Is_Opposit_destination_Set = false ;
				Is_LookAround_Set = false ;
				RunTowards ();

			} 
			else 
			{
				Is_Opposit_destination_Set = false ;
				Is_LookAround_Set = false ;
					Walk ();

			}
		}
		else
			{
			if(!is_death_animation_played)
			{
					// The hit animation starts at once, Death follows 1.5 s later through Invoke,
					// and the shared kill counter rises by one.
					transform.GetComponent<Animation>().Play("getHit");
					Invoke("Death",1.5f);
					is_death_animation_played = true ;
					AppLevelData.Instance.Killed ++;
				
			}

			}
	}

	#endregion
	BoxCollider[] Colliders;
	BoxCollider[] Colliders_Hippos;
	/// <summary>
	/// True while Run or RunAway has a fixed target. It is cleared on arrival within 1 unit or when
	/// the hippo is farther than 200 from the player.
	/// </summary>
	bool Is_Opposit_destination_Set = false;
	/// <summary>
	/// True while IdleLookAround's timer is running.
	/// </summary>
	bool Is_LookAround_Set = false;
	private void Run ()
	{
		if (!Is_Opposit_destination_Set) 
		{
			
			float distance = Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position);
			// The target is fixed when the reaction starts: the player's position if closer than
			// 70, otherwise the midpoint. A hippo 100 units away heads for a point 50 units from
			// the player.
			if(distance < 70)
			{
				targetPosition = GameObject.Find ("Player").transform.position;
			}
			else
			{
				targetPosition = (transform.position + GameObject.Find ("Player").transform.position)/2 ;
				
			}
			Is_Opposit_destination_Set = true ;
		}
		targetPosition.y = transform.position.y;
		transform.LookAt (targetPosition);
		
		transform.GetComponent<Animation> ().CrossFade ("run", 0.4f);
		// MoveTowards never overshoots, so the hippo settles on the target and the arrival test
		// below can succeed.
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed * 10);
		if (	Vector3.Distance (transform.position, targetPosition ) < 1)
		{
			// Clearing the shared flag ends the shot reaction for every hippo, not just this one.
			AppLevelData.Instance.ShotPlayed = false ;
			Is_Opposit_destination_Set = false	;
		}
		
		if(Vector3.Distance(transform.position,GameObject.Find("Player").transform.position)<5)
		{
			FPSInputController.LevelFailedDialog = true ;
		}
		// Past 200 units from the player the reaction also ends, even if the target was not
		// reached.
		if(Vector3.Distance(transform.position,GameObject.Find("Player").transform.position)>200)
		{
			AppLevelData.Instance.ShotPlayed = false ;
			Is_Opposit_destination_Set = false	;
		}
	}
	
	/// <summary>
	/// Unlike Run, this re-targets the player's current position on every call.
	/// </summary>
	private void RunTowards () 
	{
		targetPosition = GameObject.Find ("Player").transform.position;
		transform.GetComponent<Animation> ().CrossFade ("run", 0.4f);
		targetPosition.y = transform.position.y;
		transform.LookAt (targetPosition);
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		transform.position = Vector3.MoveTowards (transform.position, targetPosition,  Time.deltaTime * speed * 10);
		
		if(Vector3.Distance(transform.position,GameObject.Find("Player").transform.position)<5)
		{
			FPSInputController.LevelFailedDialog = true ;
			print("GameOver");
		}

		
	}
	private void Walk ()
	{
		if (timethink <= 0)
		{
			// Picks a random point in the square −400..399 on x and z. The y value here is
			// replaced two lines below.
			targetPosition = new Vector3 (Random.Range (-400,400), 0	,Random.Range (-400,400));
			timethink = Random.Range (100,500);
			// Rolled in 0..7. Values 0 and 1 (a quarter of rolls) stand idle in place; 2..7 walk
			// toward the target.
			rand = Random.Range(0,8);
		}
		else 
		{
			timethink -= 0.25f ;
		}
		targetPosition.y = transform.position.y;
		transform.LookAt (targetPosition);
		if (rand == 0) 
		{
			transform.GetComponent<Animation> ().CrossFade ("idle1", 0.3f);
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		}
		else if (rand == 1) 
		{
			transform.GetComponent<Animation> ().CrossFade ("idle1", 0.3f);
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		}

		else 
		{
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			transform.GetComponent<Animation> ().CrossFade ("walk", 0.1f);

			if(Vector3.Distance (targetPosition ,transform.position)< 5 )
			{
				// Within 5 units of the target the timer is zeroed, so the next call picks a new
				// destination.
				timethink = 0 ; 
			}
			else 
			{
				transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed * 1.5f);
			}
		}
		if(Vector3.Distance(transform.position,GameObject.Find("Player").transform.position)<5)
		{
			FPSInputController.LevelFailedDialog = true ;
		}
		


	}
	void RunAway ()
	{
		if (!Is_Opposit_destination_Set) 
		{
			// The target is a third of the hippo's distance from the player further away from it.
			targetPosition 	 = transform.position + (transform.position - GameObject.Find("Player").transform.position) / 3; 
			Is_Opposit_destination_Set = true ;
		}
		targetPosition.y = transform.position.y;
		transform.LookAt (targetPosition);
		transform.GetComponent<Animation> ().CrossFade ("run", 0.4f);
		// Flees at half of Run's speed.
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed * 5);
		if (Vector3.Distance (transform.position, targetPosition) < 1) 
		{
			AppLevelData.Instance.ShotPlayed = false ;
			Is_Opposit_destination_Set = false	;
		}
		if(Vector3.Distance(transform.position,GameObject.Find("Player").transform.position)>200)
		{
			AppLevelData.Instance.ShotPlayed = false ;
			Is_Opposit_destination_Set = false	;
		}
	}
	private void IdleLookAround()
	{
		if(!Is_LookAround_Set)
		{
		
			Is_LookAround_Set = true ;
			timethink = Random.Range (100,500);
			rand = Random.Range(0,8);
		}
		// Once the idle timer runs out the shared shot flag is cleared, returning every hippo to
		// normal wandering or charging, and the next look-around picks a new timer.
		if(timethink<=0)
		{
			AppLevelData.Instance.ShotPlayed = false ;	
			Is_LookAround_Set = false ;
		}
		else 
		{
			timethink -= 0.25f ;
		}
		// Rolled in 0..7: 0–3 plays bite, 4–5 idle1 and 6–7 idle2.
		if (rand < 4) 
		{
			transform.GetComponent<Animation> ().CrossFade ("bite", 0.3f);
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		}
		else if (rand >= 4 && rand <= 5) 
		{
			transform.GetComponent<Animation> ().CrossFade ("idle1", 0.3f);
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		}
		else 
		{
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			transform.GetComponent<Animation> ().CrossFade ("idle2", 0.1f);
		}
	}

	void Death ()
	{
		transform.GetComponent<Animation> ().Play ("death");
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None ;
		// Clearing the shared shot flag stops the reactions of the other hippos as well.
		AppLevelData.Instance.ShotPlayed = false ;
	}
}
