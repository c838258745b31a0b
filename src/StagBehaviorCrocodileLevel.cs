/*
 * Drives a stag in crocodile levels 3, 5 and 9 with a flee, rest and wander cycle. Start places it
 * at a random point near StagRelativePos. It walks at half speed toward finalPos and runs at full
 * speed back to initialPos whenever isCrocodileNearby is set. The number of flights is limited by
 * maxCounter, which Start picks at random as 2 or 3. The flight that brings restCounter to
 * maxCounter ends in a catch on its next frame. The catch sets Trailer.isAnimalCatch, plays the
 * death clip with a sound one second later, stops Update for good, and raises
 * FPSInputController.LevelFailedDialog after 5 seconds through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class StagBehaviorCrocodileLevel : MonoBehaviour
{
	
	
	AnimationClip idle1;
	AnimationClip idle2;
	AnimationClip walk;
	AnimationClip run;
	AnimationClip hornAttack1;
	AnimationClip hornAttack2;
	AnimationClip getHit;
	AnimationClip death;
	public AudioClip deathSound;
	
	int currentLevel;
	
	public bool is_bullet_hit;
	public bool is_death_animation_played;
	
	/// <summary>
	/// Flee speed in units per second. The walk toward finalPos uses half of it, 2.5 by default.
	/// </summary>
	public float runSpeed=5;
	GameObject StagRelativePos;
	
	bool isStateChange;
	/// <summary>
	/// Time after which a resting stag may pick a new clip. It starts at 0, so the first rest picks
	/// one at once.
	/// </summary>
	float waitToChange;
	
	AnimationClip currentAnimation;
	public bool isCrocodileNearby;
	public bool inSensitiveRegion;
	
	/// <summary>
	/// Pushed to now plus 5 on every running frame, so the flee branch stays open for 5 seconds
	/// after the last running frame.
	/// </summary>
	float restAndWaitTime;
	public Transform initialPos;
	public Transform finalPos;
	
	/// <summary>
	/// Latch that lets restCounter rise only once per flight. It is cleared whenever the stag
	/// stands on initialPos.
	/// </summary>
	bool isCounterUpdated;
	
	int restCounter; 
	
	/// <summary>
	/// Set only by the catch and never cleared in this class.
	/// </summary>
	bool isCameraAnimate;
	
	float maxCounter;
	
	void Start () {
		
		LoadAnimationClips();
		
		// Random.Range with int arguments excludes the upper bound, so the value is 2 or 3. It is
		// stored as a float for the comparisons with restCounter.
		maxCounter = Random.Range(2,4);
		
		if(!AppLevelData.Instance.VolumeOn){
			GetComponent<AudioSource>().volume = 0;
		}
		
		// Replaces any value assigned in the inspector. The 'as' cast leaves deathSound null if
		// the resource is missing or is not an AudioClip.
		deathSound = Resources.Load("Deer-hit") as AudioClip;
		
		// Same prefs key and default as the pig. Only levels 3, 5 and 9 give the stag a spawn
		// point and per-frame behavior.
		currentLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel",1);
		
		if(currentLevel==3){
			StartLevelThreeBehavior();
		}
		
		if(currentLevel==5){
			StartLevelFiveBehavior();
		}
		
		if(currentLevel==9){
			StartLevelNineBehavior();
		}
		
		// Looping is set here and switched to ClampForever only when the stag dies, so the death
		// clip does not repeat and holds its last pose.
		GetComponent<Animation>().wrapMode = WrapMode.Loop;

	}
	
	void Update () {
		// While the camera animation runs, or once it is caught, the stag neither moves nor
		// changes its animation.
		if(Trailer.isCameraAnim || isCameraAnimate) return;
		
		if(currentLevel==3){
			LevelThreeBehavior();
		}
		
		if(currentLevel==5){
			LevelFiveBehavior();
		}
		
		if(currentLevel==9){
			LevelNineBehavior();
		}
		
	}
	
	/// <summary>
	/// The death clip starts now. WaitToPlaySound plays the hit sound one second later.
	/// </summary>
	void Death(){
		GetComponent<Animation>().Play(death.name);
		StartCoroutine(WaitToPlaySound());
	}
	
	
	void LoadAnimationClips(){
		idle1 = GetComponent<Animation>().GetClip("idle1");
		idle2 = GetComponent<Animation>().GetClip("idle2");
		walk = GetComponent<Animation>().GetClip("walk");
		run = GetComponent<Animation>().GetClip("run");
		hornAttack1 = GetComponent<Animation>().GetClip("hornAttack1");
		hornAttack2 = GetComponent<Animation>().GetClip("hornAttack2");
		getHit = GetComponent<Animation>().GetClip("getHit");
		death = GetComponent<Animation>().GetClip("death");
	}
	
	/// <summary>
	/// Picks x in [x, x+30], keeps y, and picks z in [z-50, z+50] around StagRelativePos. With the
	/// anchor at (0, 5, 0), the stag lands in x 0–30, y 5, z -50–50. A missing anchor makes Find
	/// return null, and the transform read then throws.
	/// </summary>
	void StartLevelThreeBehavior(){
		StagRelativePos = GameObject.Find("StagRelativePos");
	
		float initialXPosition = Random.Range(StagRelativePos.transform.position.x, StagRelativePos.transform.position.x+30);
		float initialYPosition = StagRelativePos.transform.position.y;
		
		float initialZPosition = Random.Range(StagRelativePos.transform.position.z-50,StagRelativePos.transform.position.z+50);
	
		transform.position = new Vector3(initialXPosition,initialYPosition,initialZPosition);
	}
	
	/// <summary>
	/// Same placement as the level 3 setup.
	/// </summary>
	void StartLevelFiveBehavior(){
		StagRelativePos = GameObject.Find("StagRelativePos");
	
		float initialXPosition = Random.Range(StagRelativePos.transform.position.x, StagRelativePos.transform.position.x+30);
		float initialYPosition = StagRelativePos.transform.position.y;
		
		float initialZPosition = Random.Range(StagRelativePos.transform.position.z-50,StagRelativePos.transform.position.z+50);
	
		transform.position = new Vector3(initialXPosition,initialYPosition,initialZPosition);
	}
	
	/// <summary>
	/// Same placement as the level 3 setup.
	/// </summary>
	void StartLevelNineBehavior(){
		StagRelativePos = GameObject.Find("StagRelativePos");
	
		float initialXPosition = Random.Range(StagRelativePos.transform.position.x, StagRelativePos.transform.position.x+30);
		float initialYPosition = StagRelativePos.transform.position.y;
		
		float initialZPosition = Random.Range(StagRelativePos.transform.position.z-50,StagRelativePos.transform.position.z+50);
	
		transform.position = new Vector3(initialXPosition,initialYPosition,initialZPosition);
	}
	
	
	/// <summary>
	/// Trace with maxCounter 2: the first flight raises restCounter to 1, and the second raises it
	/// to 2 on its first frame. On the next frame the nearby crocodile no longer opens the branch,
	/// but the 5-second window does. restCounter&gt;=maxCounter then holds, so the catch runs
	/// instead of another step.
	/// </summary>
	void LevelThreeBehavior(){
		
		if((isCrocodileNearby && restCounter<maxCounter) || restAndWaitTime > Time.time ){
			if(transform.position!=initialPos.position){
				
				// isCameraAnimate makes the catch happen once; afterwards Update returns early.
				if(restCounter>=maxCounter && !isCameraAnimate){
					if(!FPSInputController.LevelFailedDialog){
						// The catch flag is raised only while the failure dialog is not yet
						// showing.
						Trailer.isAnimalCatch = true;
					}
					// The dialog therefore comes 5 seconds after the catch, after the death sound
					// at 1 second.
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					Death();
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}else {
					transform.LookAt(initialPos.position);
					transform.position = Vector3.MoveTowards(transform.position,initialPos.position,runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play(run.name);
					restAndWaitTime = Time.time+5;
					if(!isCounterUpdated){
						restCounter++;
						isCounterUpdated = true;
					}
				}
				
			}else {
				isCounterUpdated = false;
				// As with the pig, a stag arriving within 4 seconds of its last pick keeps the run
				// clip until waitToChange passes.
				if(Time.time>waitToChange){
					waitToChange = Time.time+4;
					int ran = Random.Range(0,4);
					
					// 0 walks, 1 rests on idle1, and 2 and 3 rest on idle2.
					if(ran==0){
						currentAnimation = walk;
					}else if(ran==1){
						currentAnimation = idle1;
					}else if(ran==2){
						currentAnimation=idle2;
					}
					else{
						currentAnimation = idle2;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
					
				}
				
			}
			
		}else{
			// Once restCounter reaches maxCounter, a nearby crocodile alone no longer opens the
			// flee branch. Only the 5-second window does.
			if(transform.position!=finalPos.position){
				transform.LookAt(finalPos.position);
				transform.position = Vector3.MoveTowards(transform.position,finalPos.position,(runSpeed/2) * Time.deltaTime);
				GetComponent<Animation>().Play(walk.name);
			}else {
				GetComponent<Animation>().Play(idle1.name);
			}
		}
	}
	
	/// <summary>
	/// Same state machine as LevelThreeBehavior, including the catch after maxCounter flights.
	/// </summary>
	void LevelFiveBehavior(){
		
		if((isCrocodileNearby && restCounter<maxCounter) || restAndWaitTime > Time.time ){
			if(transform.position!=initialPos.position){
				
				if(restCounter>=maxCounter && !isCameraAnimate){
					if(!FPSInputController.LevelFailedDialog){
						Trailer.isAnimalCatch = true;
					}
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					Death();
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}else {
					transform.LookAt(initialPos.position);
					transform.position = Vector3.MoveTowards(transform.position,initialPos.position,runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play(run.name);
					restAndWaitTime = Time.time+5;
					if(!isCounterUpdated){
						restCounter++;
						isCounterUpdated = true;
					}
				}
				
			}else {
				isCounterUpdated = false;
				if(Time.time>waitToChange){
					waitToChange = Time.time+4;
					int ran = Random.Range(0,4);
					
					if(ran==0){
						currentAnimation = walk;
					}else if(ran==1){
						currentAnimation = idle1;
					}else if(ran==2){
						currentAnimation=idle2;
					}
					else{
						currentAnimation = idle2;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
					
				}
				
			}
			
		}else{
			if(transform.position!=finalPos.position){
				transform.LookAt(finalPos.position);
				transform.position = Vector3.MoveTowards(transform.position,finalPos.position,(runSpeed/2) * Time.deltaTime);
				GetComponent<Animation>().Play(walk.name);
			}else {
				GetComponent<Animation>().Play(idle1.name);
			}
		}
	}
	
	/// <summary>
	/// Same state machine as LevelThreeBehavior, including the catch after maxCounter flights.
	/// </summary>
	void LevelNineBehavior(){
		
		if((isCrocodileNearby && restCounter<maxCounter) || restAndWaitTime > Time.time ){
			if(transform.position!=initialPos.position){
				
				if(restCounter>=maxCounter && !isCameraAnimate){
					if(!FPSInputController.LevelFailedDialog){
						Trailer.isAnimalCatch = true;
					}
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					Death();
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}else {
					transform.LookAt(initialPos.position);
					transform.position = Vector3.MoveTowards(transform.position,initialPos.position,runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play(run.name);
					restAndWaitTime = Time.time+5;
					if(!isCounterUpdated){
						restCounter++;
						isCounterUpdated = true;
					}
				}
				
			}else {
				isCounterUpdated = false;
				if(Time.time>waitToChange){
					waitToChange = Time.time+4;
					int ran = Random.Range(0,4);
					
					if(ran==0){
						currentAnimation = walk;
					}else if(ran==1){
						currentAnimation = idle1;
					}else if(ran==2){
						currentAnimation=idle2;
					}
					else{
						currentAnimation = idle2;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
					
				}
				
			}
			
		}else{
			if(transform.position!=finalPos.position){
				transform.LookAt(finalPos.position);
				transform.position = Vector3.MoveTowards(transform.position,finalPos.position,(runSpeed/2) * Time.deltaTime);
				GetComponent<Animation>().Play(walk.name);
			}else {
				GetComponent<Animation>().Play(idle1.name);
			}
		}
	}
	
	
	/// <summary>
	/// Waits 5 seconds of scaled game time. The coroutine belongs to this component, so
	/// deactivating or destroying the stag's GameObject before then stops it and the dialog is
	/// never raised here.
	/// </summary>
	IEnumerator LevelFailWait(){
		yield return new WaitForSeconds(5);
			FPSInputController.LevelFailedDialog=true;
	}
	
	/// <summary>
	/// The sound plays through the AudioSource on Camera.main rather than the stag's own.
	/// Camera.main needs a camera tagged MainCamera, and that camera needs an AudioSource.
	/// PlayOneShot layers the clip over anything that source is already playing.
	/// </summary>
	IEnumerator WaitToPlaySound(){
		yield return new WaitForSeconds(1);
		((Component)Camera.main).GetComponent<AudioSource>().PlayOneShot(deathSound);
		print("Audio Played...!!!");
	}
	
}
