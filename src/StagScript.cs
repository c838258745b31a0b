/*
 * Drives one stag each frame from the shared AppLevelData.ShotPlayed flag. Before a shot, a stag
 * within 15 units of the "Player" object backs away, and others wander or idle; after a shot, it
 * runs along the world z axis until it reaches its spot, which clears ShotPlayed. While alive it
 * keeps cycling ambient clips. Once is_bullet_hit is true, it plays getHit and the hit sound, adds
 * 3 to the saved CASH_EARNED value, and one second later StagDeath counts the kill and takes the
 * body out of physics. Start makes stags ignore each other's collisions.
 */
using UnityEngine;
using System.Collections;

public class StagScript : MonoBehaviour
{

	public float speed=0.25f;
	private Vector3 targetPosition;
	private float timethink;
	public bool is_bullet_hit;
	public bool is_death_animation_played;
	
	private int rand;
	/// <summary>
	/// Gate so that playAudioClip picks a new clip only after Wait has let the current one run its
	/// full length.
	/// </summary>
	bool is_audio_completed=true;
	GameObject[] Deers;
	MeshCollider Collider_Deer;
	MeshCollider Colliders;
	bool Is_Opposit_destination_Set=false;
	/// <summary>
	/// Indices 0 and 1 are ambient clips and index 2 is the hit sound, so at least three entries
	/// are needed.
	/// </summary>
	public  AudioClip[] mClips;
	// Use this for initialization
	void Start ()
	{
		rand=UnityEngine.Random.Range (0, 5);
		transform.GetComponent<Animation>().Play("walk");		
		Deers = GameObject.FindGameObjectsWithTag("Stag");
		Colliders =transform.GetComponentInChildren<MeshCollider>();
		foreach(GameObject deer in Deers)
		{
			if( deer != gameObject)
			{
				Collider_Deer = deer.GetComponentInChildren<MeshCollider>();
				Physics.IgnoreCollision(Colliders, Collider_Deer); 
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (!is_bullet_hit) {
			playAudioClip();
			if (AppLevelData.Instance.ShotPlayed == false) {
				// Before any shot, a stag within 15 units moves away. Farther away, the latched
				// destination is cleared so the next Run picks a new one.
				if (Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position) < 15f) {
					timethink = 0;
					moveAway ();
				} else {
					Is_Opposit_destination_Set = false;
					Walk ();
				}
			} else {
				Run();
			}
		} else {
			if (!is_death_animation_played) {
				transform.GetComponent<Animation>().Play("getHit");	
				GetComponent<AudioSource>().clip=mClips[2];
				if(AppLevelData.Instance.VolumeOn == true)
				{
					GetComponent<AudioSource>().volume=.2f;
					GetComponent<AudioSource>().PlayOneShot(mClips[2]);
				}
				Invoke("StagDeath", 1F);
				is_death_animation_played = true;
				// Adds 3 to the persisted total, starting from 0 when none is saved.
				PlayerPrefs.SetInt (AppLevelData.CASH_EARNED,(PlayerPrefs.GetInt(AppLevelData.CASH_EARNED,0)+3));
			}
		}
	}
	
	void playAudioClip()
	{
		if(is_audio_completed)
		{
			int r=UnityEngine.Random.Range(0,2);
			GetComponent<AudioSource>().clip = mClips[r];
			GetComponent<AudioSource>().volume=.1f;
			if(AppLevelData.Instance.VolumeOn == true)
			{
				GetComponent<AudioSource>().Play();
			}
			// Looping keeps the clip sounding; after one clip length, Wait reopens the gate, and a
			// new roll of clip 0 or 1 restarts playback.
			GetComponent<AudioSource>().loop=true;
			is_audio_completed=false;
			StartCoroutine(Wait());
		}
	}
	
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
		is_audio_completed=true;
	}
	/// <summary>
	/// The destination is fixed on the first call and ignores the player's direction: within 100
	/// units it is 50–79 units along +z, and farther away it is 50–59 units along -z. A stag at
	/// (10,0,20) rolling 70 heads for (10,0,90). Arriving within 2 units clears ShotPlayed, the
	/// latch and the timer.
	/// </summary>
	void Run() {
		if (!Is_Opposit_destination_Set) {
			float distance = Vector3.Distance (transform.position, GameObject.Find ("Player").transform.position);
			if(distance<100)
			{
				targetPosition=transform.position+Vector3.forward *UnityEngine.Random.Range(50,80);
			}
			else{			
				targetPosition =transform.position-Vector3.forward *UnityEngine.Random.Range(50,60);
			}	
			Is_Opposit_destination_Set = true;
		}
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);		
		transform.GetComponent<Animation> ().CrossFade ("run", .4f);
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*3);
		if (Vector3.Distance (transform.position, targetPosition) <2) {
			AppLevelData.Instance.ShotPlayed = false;
			Is_Opposit_destination_Set = false;
			timethink=0;
		}
		
	}
	void moveAway()
	{
		// Update zeroes timethink before each call, so in practice this branch runs every frame
		// and re-aims away from the player's current position.
		if(timethink<=0){
			// Half the stag's distance from the player further away. Stag at (40,0,0) and player at
			// (20,0,0) gives (50,0,0). Rolls under 350 show walk, others show run; the move speed
			// is speed*3 either way.
			targetPosition=transform.position+(transform.position-GameObject.Find("Player").transform.position)/2;
			timethink = 	UnityEngine.Random.Range(100,500);
			if(timethink<350)
			{
				transform.GetComponent<Animation> ().CrossFade ("walk", .4f);
			}
			else{
				transform.GetComponent<Animation> ().CrossFade ("run", .4f);
			}
		}
		else
		{
			timethink-=.25f;
		}
		targetPosition.y = transform.position.y;		
		transform.LookAt (targetPosition);
		GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed*3);
	}
	/// <summary>
	/// Picks a point in -100..99 on x and z, a timer of 100–499 and rand 0–7: 0–1 plays idle1, 2–3
	/// plays idle2 and 4–7 plays walk. Idling drains the timer by 0.525 per call and walking by
	/// 0.025, so a roll of 100 idles about 190 frames but walks up to 4000.
	/// </summary>
	void Walk() {
		if (timethink <= 0) {
			targetPosition = new Vector3 (UnityEngine.Random.Range (- 100, 100), 0, UnityEngine.Random.Range (- 100, 100));
			timethink = UnityEngine.Random.Range (100, 500);
			rand = UnityEngine.Random.Range (0, 8);
		} else {
			timethink -= .025f;
		}
		targetPosition.y = transform.position.y;			
		transform.LookAt (targetPosition);
		if (rand < 2){
			transform.GetComponent<Animation> ().CrossFade ("idle1",.1f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			timethink-=.5f;
		}
		else if(rand>=2 && rand<4){
			transform.GetComponent<Animation> ().CrossFade ("idle2",.5f);
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			timethink-=.5f;
		}
		else
		{
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
			transform.GetComponent<Animation> ().CrossFade ("walk", .1f);
			if (Vector3.Distance (targetPosition, transform.position) < 5) {
				timethink = 0;
			} else {					
				transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed*1.5f);
			}
		}
	}
	/// <summary>
	/// Called by name from Invoke; removing the MeshCollider and making the body kinematic leaves
	/// the corpse out of physics.
	/// </summary>
	void StagDeath(){
		transform.GetComponent<Animation>().Play("death");	
		AppLevelData.Instance.Killed++;
		Destroy(GetComponentInChildren<MeshCollider>());
		GetComponent<Rigidbody>().isKinematic=true;
	}
}
