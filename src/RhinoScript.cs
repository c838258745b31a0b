/*
 * Drives one rhino each frame from the shared AppLevelData.ShotPlayed flag. Before a shot, a rhino
 * within 45 units of the object named "Player" charges it, and any other rhino wanders or idles.
 * After a shot, each rhino rolls one reaction (charge, flee, or stand and animate) and keeps it
 * until some reaction clears ShotPlayed, which sends every script reading the flag back to its
 * pre-shot behaviour. Once is_bullet_hit is true, it plays getHit once, counts a kill and calls
 * Death 1.5 seconds later. Coming close enough to the player sets
 * FPSInputController.LevelFailedDialog.
 */
using UnityEngine;
using System;
public class RhinoScript : MonoBehaviour
{

	/// <summary>
	/// Base move rate in units per second: Walk uses 1.5×, RunTowards 3×, and Run and RunAway 5×,
	/// so the default 0.25 gives 0.375, 0.75 and 1.25.
	/// </summary>
	public float speed=0.25f;
	private Vector3 targetPosition;
	/// <summary>
	/// Countdown shared by Walk and IdleLookAround, lowered by 0.25 per call rather than by elapsed
	/// time, so a roll of 100 lasts about 400 frames and a roll of 499 about 2000.
	/// </summary>
	private float timethink;
	/// <summary>
	/// Not set in this class; once it is true, Update runs only the hit-and-death branch.
	/// </summary>
	public bool is_bullet_hit;
	public bool is_death_animation_played;

	/// <summary>
	/// Rolled in Start; the integer Random.Range excludes its maximum, so this starts at 0–4. Walk
	/// and IdleLookAround later re-roll it to 0–7.
	/// </summary>
	private int rand;
	/// <summary>
	/// Rolled 0–9 on a shot: 0–4 runs Run (half the rolls), 5–7 runs RunAway, and 8–9 runs
	/// IdleLookAround.
	/// </summary>
	private int randomActionSelect;

	GameObject[] Rhinos;
	BoxCollider[] BoxCollider_Rhinos;
	BoxCollider[] BoxColliders;
	/// <summary>
	/// Set while Run or RunAway holds a latched destination; it also tells Update that a reaction
	/// is under way.
	/// </summary>
	bool Is_Opposit_destination_Set=false;
	bool Is_LookAround_Set=false;
	// Use this for initialization
	void Start ()
	{
		rand = UnityEngine.Random.Range (0, 5);
		transform.GetComponent<Animation>().Play("walk");
		Rhinos = GameObject.FindGameObjectsWithTag("Rhino");
		BoxColliders = GetComponents<BoxCollider>();
		foreach(GameObject rhino in Rhinos)
		{
			BoxCollider_Rhinos = rhino.GetComponents<BoxCollider>();
			for(int i=0;i<2;i++)
			{
				if( rhino != gameObject)
				{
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
			if(AppLevelData.Instance.ShotPlayed == false)
			{
				// A reaction that another animal ended is dropped, so the next shot rolls anew.
				Is_Opposit_destination_Set = false;
				Is_LookAround_Set = false;
				if(Vector3.Distance(transform.position , GameObject.Find("Player").transform.position) <45 )
				{
					// Zeroing the timer makes Walk pick a fresh wander target as soon as the
					// player is beyond 45 units.
					timethink =0;
					RunTowards();

				}
				else {
				Walk();
				}
			}
			else{
						// A shot starts one reaction, rolled when none is under way and kept
						// until it ends.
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
		} 
		else {
			if (!is_death_animation_played) {
				transform.GetComponent<Animation>().Play("getHit");				
				// Death is called by name, so renaming that method breaks this Invoke.
				Invoke("Death", 1.5F);
				is_death_animation_played = true;
				AppLevelData.Instance.Killed++;
			}
		}
	}
	/// <summary>
	/// Charges toward a destination fixed on the first call: the player's position if within 100
	/// units, otherwise the midpoint, so a rhino at (0,0,0) with the player at (150,0,0) heads for
	/// (75,0,0). Reaching it, or being more than 200 units from the player, ends the reaction;
	/// coming within 1 unit of the player fails the level.
	/// </summary>
	void Run()
	{	
		if (!Is_Opposit_destination_Set) {
			float distance = Vector3.Distance(transform.position,GameObject.Find("Player").transform.position);
			
			if(distance < 100)
			{
				targetPosition = GameObject.Find("Player").transform.position;
			}
			else{
				targetPosition = (transform.position + GameObject.Find("Player").transform.position)/2;
			}
			Is_Opposit_destination_Set = true;
		}
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);		
		transform.GetComponent<Animation> ().CrossFade ("run", .4f);
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*5);
		if (Vector3.Distance (transform.position, targetPosition) < 1f) {
			// Clearing the shared flag ends the reaction for every animal, not just this one.
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) < 1f) {
			
					FPSInputController.LevelFailedDialog = true;
		}
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) > 200f) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}
	}
	/// <summary>
	/// Re-aims at the player every frame at 3× speed, unlike Run's latched destination; within 5
	/// units the level fails.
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
						print("GameOver");
			

		}
	}
	/// <summary>
	/// When the timer runs out, picks a point with x and z in -400..399, a new timer and rand 0–7:
	/// 0–1 plays "Take 001", 2–4 plays idleEat and 5–7 plays walk. Only the walk case moves, though
	/// the rhino faces the target in all three, and any case fails the level within 5 units of the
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
		if(rand<2)
		{
			transform.GetComponent<Animation> ().CrossFade( "Take 001", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;

		}
		else if(rand>=2 && rand<=4)
		{
			transform.GetComponent<Animation> ().CrossFade( "idleEat", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;

		}
		else
		{
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		transform.GetComponent<Animation> ().CrossFade( "walk", .1f);
		// Arriving within 5 units zeroes the timer, so the next call picks a new target and
		// animation.
		if (Vector3.Distance (targetPosition, transform.position) < 5) {
			timethink = 0;
		} else {					
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*1.5f);
		}
		}
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) < 5f) {
				FPSInputController.LevelFailedDialog = true;
				print("GameOver");
		}



	}
	void RunAway()
	{	
		if (!Is_Opposit_destination_Set) {
			// A third of the rhino's distance from the player further away. Rhino at (30,0,0) and
			// player at (90,0,0) gives (10,0,0).
			targetPosition = (transform.position+(transform.position-GameObject.Find("Player").transform.position)/3);
		
			Is_Opposit_destination_Set = true;
		}
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);		
		transform.GetComponent<Animation> ().CrossFade ("run", .4f);
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*5);
		// Unlike Run, fleeing never checks for contact with the player.
		if (Vector3.Distance (transform.position, targetPosition) < 1f) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}
		if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) > 200f) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
		}

	}
	/// <summary>
	/// The timer and the roll are set on the first call of each look-around. Once timethink
	/// reaches 0, ShotPlayed is cleared.
	/// </summary>
	void IdleLookAround(){
		if (!Is_LookAround_Set) {
			Is_LookAround_Set = true;
			timethink = UnityEngine.Random.Range (100, 500);
			rand = UnityEngine.Random.Range (0, 8);
		}
		if (timethink <= 0) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_LookAround_Set = false;

		} else {
			timethink -= .25f;
		}

		// rand 0–3 plays 2HitAttack, 4–5 plays idleEat and 6–7 plays simpleAttack; the rhino stays
		// in place.
		if(rand<4)
		{
			transform.GetComponent<Animation> ().CrossFade( "2HitAttack", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		}
		else if(rand>=4 && rand<=5)
		{
			transform.GetComponent<Animation> ().CrossFade( "idleEat", .3f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		}
		else
		{
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			transform.GetComponent<Animation> ().CrossFade( "simpleAttack", .1f);
		}

	}
	/// <summary>
	/// Runs once via Invoke; clearing ShotPlayed here also ends any reaction other animals are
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
