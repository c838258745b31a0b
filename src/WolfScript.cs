/*
 * Drives one wolf each frame from the shared AppLevelData.ShotPlayed flag, following the same plan
 * as the rhino script with its own animations. Before a shot, a wolf within 45 units of the
 * "Player" object charges it, and others wander or idle. After a shot, each wolf rolls one
 * reaction (charge, flee, or stand and animate) and holds it until some reaction clears
 * ShotPlayed. Once is_bullet_hit is true, it plays getHit once, counts a kill and calls Death 1.5
 * seconds later. Start makes each wolf ignore collisions with the others.
 */
using UnityEngine;
public class WolfScript : MonoBehaviour
{
	
	/// <summary>
	/// Base move rate in units per second: Walk uses 1.5×, RunTowards 3×, and Run and RunAway 5×.
	/// </summary>
	public float speed=0.25f;
	private Vector3 targetPosition;
	/// <summary>
	/// Lowered by 0.25 per call rather than by elapsed time, so a roll of 100–499 lasts about
	/// 400–2000 frames.
	/// </summary>
	private float timethink;
	public bool is_bullet_hit;
	public bool is_death_animation_played;

	private int rand;
	/// <summary>
	/// Rolled 0–9 on a shot: 0–4 runs Run, 5–7 runs RunAway, and 8–9 runs IdleLookAround.
	/// </summary>
	private int randomActionSelect;

	GameObject[] Wolves;
	BoxCollider[] BoxCollider_Wolves;
	BoxCollider[] BoxColliders;
	bool Is_Opposit_destination_Set=false;
	bool Is_LookAround_Set=false;
	// Use this for initialization
	void Start ()
	{
		rand = UnityEngine.Random.Range (0, 5);
		transform.GetComponent<Animation>().Play("walk");
		Wolves = GameObject.FindGameObjectsWithTag("Wolf");
		BoxColliders = GetComponents<BoxCollider>();
		foreach(GameObject wolf in Wolves)
		{
			BoxCollider_Wolves = wolf.GetComponents<BoxCollider>();
			// Indexes 0 and 1 assume that each wolf, this one included, carries at least two
			// BoxColliders; all four pairs between them are ignored.
			for(int i=0;i<2;i++)
			{
				if( wolf != gameObject)
				{
					Physics.IgnoreCollision(BoxColliders[0], BoxCollider_Wolves[i]); 
					Physics.IgnoreCollision(BoxColliders[1], BoxCollider_Wolves[i]); 
				}
			}
		}
		if(AppLevelData.Instance.VolumeOn == false)
		{
			GetComponent<AudioSource>().volume = 0;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!is_bullet_hit) {
			if(AppLevelData.Instance.ShotPlayed == true)
			{
				// A shot starts one reaction, rolled when none is under way and kept until it ends.
				if(!Is_Opposit_destination_Set && !Is_LookAround_Set)
				{
					randomActionSelect = UnityEngine.Random.Range(0, 10);
				}
				if(randomActionSelect < 5)
				{
					Run();
				}
				else if(randomActionSelect >=5 && randomActionSelect <=7)
				{
					RunAway();
				}
				else if(randomActionSelect >7)
				{
					IdleLookAround();
				}
			}
			else{
				// A reaction that another wolf ended is dropped, so the next shot rolls anew.
				Is_Opposit_destination_Set = false;
				Is_LookAround_Set = false;
				if(Vector3.Distance(transform.position , GameObject.Find("Player").transform.position) <45 )
				{
					// Zeroing the timer makes Walk choose a new wander target once the player is
					// beyond 45 units.
					timethink =0;
					RunTowards();
					
				}
				else{
					Walk();
				}
			}
		} 
		else {
			if (!is_death_animation_played) {
				transform.GetComponent<Animation>().Play("getHit");				
				// Death is called by name, so renaming that method breaks this call.
				Invoke("Death", 1.5F);
				is_death_animation_played = true;
				AppLevelData.Instance.Killed++;
			}
		}
	}
	/// <summary>
	/// Heads for where the player stood on the first call. Arriving ends the reaction by clearing
	/// ShotPlayed, and coming within 1 unit of the player fails the level; unlike RunAway, distance
	/// from the player never ends it.
	/// </summary>
	void Run()
	{	
		if (!Is_Opposit_destination_Set) {
			targetPosition = GameObject.Find("Player").transform.position;
			Is_Opposit_destination_Set = true;
		}
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);		
		transform.GetComponent<Animation> ().CrossFade ("run", .4f);
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*5);
		// Clearing the shared flag ends the reaction for every animal reading it.
		if (Vector3.Distance (transform.position, targetPosition) < 1f) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) < 1f) {
			
					FPSInputController.LevelFailedDialog = true;
		}
		
	}
	void RunAway()
	{	
		if (!Is_Opposit_destination_Set) {
			// A third of the wolf's distance from the player further away. Wolf at (30,0,0) and
			// player at (90,0,0) gives (10,0,0).
			targetPosition = (transform.position+(transform.position-GameObject.Find("Player").transform.position)/3);
			
			Is_Opposit_destination_Set = true;
		}
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);		
		transform.GetComponent<Animation> ().CrossFade ("run", .4f);
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*5);
		if (Vector3.Distance (transform.position, targetPosition) < 1f) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}
		// A wolf more than 200 units from the player also gives up.
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) > 200f) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}
		
	}
	/// <summary>
	/// The timer and the roll are set on the first call of each look-around. rand 0–3 plays
	/// standBite, 4–5 plays idleNormal, and 6–7 plays howl.
	/// </summary>
	void IdleLookAround(){
		if (!Is_LookAround_Set) {
			Is_LookAround_Set = true;
			timethink = UnityEngine.Random.Range (100, 500);
			rand = UnityEngine.Random.Range (0, 8);
		}
		// When the timer runs out, ShotPlayed is cleared, which ends reactions for all animals.
		if (timethink <= 0) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_LookAround_Set = false;
		} else {
			timethink -= .25f;
		}
		
		if(rand<4)
		{
			transform.GetComponent<Animation> ().CrossFade( "standBite", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		}
		else if(rand>=4 && rand<=5)
		{
			transform.GetComponent<Animation> ().CrossFade( "idleNormal", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		}
		else
		{
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			transform.GetComponent<Animation> ().CrossFade( "howl", .1f);
		}
		
	}
	/// <summary>
	/// Re-aims at the player every frame at 3× speed; within 5 units the level fails.
	/// </summary>
	void RunTowards()
	{
		targetPosition = GameObject.Find("Player").transform.position;
		transform.GetComponent<Animation>().CrossFade("run",.4f);
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);		
		GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed*3);
		if(Vector3.Distance(transform.position , GameObject.Find("Player").transform.position) <5 )
		{
			FPSInputController.LevelFailedDialog = true;
		}
	}
	/// <summary>
	/// When the timer runs out, picks a point with x and z in -400..399, a new timer and rand 0–7:
	/// 0–3 plays howl, 4–5 plays idleLookAround and 6–7 plays walk. Only walking moves, and in
	/// every case the wolf turns to face the target and fails the level within 5 units of the
	/// player.
	/// </summary>
	void Walk() {
		
		
		if (timethink <= 0) {
			targetPosition = new Vector3 (UnityEngine.Random.Range (- 400, 400), 0, UnityEngine.Random.Range (- 400, 400));
			timethink = UnityEngine.Random.Range (100, 500);
			rand = UnityEngine.Random.Range (0, 8);
		} else {
			timethink -= .25f;
		}
		targetPosition.y = transform.position.y;			
		transform.LookAt (targetPosition);
		if(rand<4)
		{
			transform.GetComponent<Animation> ().CrossFade( "howl", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			
		}
		else if(rand>=4 && rand<=5)
		{
			transform.GetComponent<Animation> ().CrossFade( "idleLookAround", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			
		}
		else
		{
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			transform.GetComponent<Animation> ().CrossFade( "walk", .1f);
			// Arriving within 5 units zeroes the timer, so the next call rerolls the target and
			// animation.
			if (Vector3.Distance (targetPosition, transform.position) < 5) {
				timethink = 0;
			} else {					
				transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*1.5f);
			}
		}
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) < 5f) {
					FPSInputController.LevelFailedDialog = true;
			print("Level Failed");
		}

	}
	/// <summary>
	/// Runs once via Invoke; clearing ShotPlayed here also ends reactions other animals are
	/// running.
	/// </summary>
	void Death(){
		transform.GetComponent<Animation>().Play("death");
		GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		AppLevelData.Instance.ShotPlayed = false;
		BoxCollider[] boxColliders = GetComponent<Rigidbody>().GetComponents<BoxCollider>();
		foreach(BoxCollider boxCollider in boxColliders)
		{
		}
		
	}
}
