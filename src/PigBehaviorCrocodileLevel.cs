/*
 * Drives a pig in crocodile levels 7, 8 and 9. Start places it at a random point near the object
 * named PigRelativePos, and Update then runs the same per-frame state machine for each of those
 * levels. The pig walks at half speed toward finalPos. Whenever isCrocodileNearby is set, it runs
 * at full speed back to initialPos, and restCounter counts each such flight. At initialPos it
 * rests, switching between walk and idle clips every 4 seconds, until its 5-second window ends and
 * either the crocodile is gone or four flights are counted. Running home after the fourth flight
 * is counted raises FPSInputController.LevelFailedDialog.
 */
using UnityEngine;

public class PigBehaviorCrocodileLevel : MonoBehaviour
{
	
	
	AnimationClip death;
	AnimationClip getHit;
	AnimationClip idle1;
	AnimationClip idle2;
	AnimationClip run;
	AnimationClip walk;
	
	/// <summary>
	/// Set once in Start and read every frame by Update to pick the behavior.
	/// </summary>
	int currentLevel;
	
	public bool is_bullet_hit;
	public bool is_death_animation_played;
	
	/// <summary>
	/// Flee speed in units per second. The walk toward finalPos uses half of it, so the default 15
	/// gives 7.5.
	/// </summary>
	public float runSpeed=15;
	GameObject PigRelativePos;
	
	bool isStateChange;
	/// <summary>
	/// Time after which a pig standing on initialPos may pick a new clip. It starts at 0, so the
	/// first rest picks a clip at once.
	/// </summary>
	float waitToChange;
	
	AnimationClip currentAnimation;
	public bool isCrocodileNearby;
	public bool inSensitiveRegion;
	
	/// <summary>
	/// Pushed to now plus 5 on every running frame. The flee-and-rest branch therefore stays open
	/// for 5 seconds after the last step home, even if the crocodile has left.
	/// </summary>
	float restAndWaitTime;
	/// <summary>
	/// Both transforms must be assigned, because every behavior frame reads their positions.
	/// </summary>
	public Transform initialPos;
	public Transform finalPos;
	
	/// <summary>
	/// Latch that lets restCounter rise only once per flight. It is cleared when the pig stands on
	/// initialPos, so the next flight counts again.
	/// </summary>
	bool isCounterUpdated;
	int restCounter; 
	
	// Use this for initialization
	void Start () {
		
		LoadAnimationClips();
		
		if(!AppLevelData.Instance.VolumeOn){
			GetComponent<AudioSource>().volume = 0;
		}
		
		// Reads "CurrentCrocodileLevel" with a default of 1; any level other than 7, 8 or 9 leaves
		// the pig where the scene put it and it never moves.
		currentLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel",1);
		
		if(currentLevel==7){
			StartLevelSevenBehavior();
		}
		
		if(currentLevel==8){
			StartLevelEightBehavior();
		}
		
		if(currentLevel==9){
			StartLevelNineBehavior();
		}

	}
	
	/// <summary>
	/// Only levels 7, 8 and 9 do anything per frame. For any other level the pig keeps its scene
	/// position and its current animation.
	/// </summary>
	void Update () {
		
		if(currentLevel==7){
			LevelSevenBehavior();
		}
		
		if(currentLevel==8){
			LevelEightBehavior();
		}
		
		if(currentLevel==9){
			LevelNineBehavior();
		}
		
	}
	
	/// <summary>
	/// GetClip yields null for a missing clip name, and reading death.name would then throw.
	/// </summary>
	void Death(){
		GetComponent<Animation>().Play(death.name);
	}
	
	
	/// <summary>
	/// Clips are looked up by name once. Every later Play call passes one of these clips' names
	/// back, so each clip used must exist on the Animation under exactly these names.
	/// </summary>
	void LoadAnimationClips(){
		idle1 = GetComponent<Animation>().GetClip("idle1");
		idle2 = GetComponent<Animation>().GetClip("idle2");
		walk = GetComponent<Animation>().GetClip("walk");
		run = GetComponent<Animation>().GetClip("run");
		getHit = GetComponent<Animation>().GetClip("getHit");
		death = GetComponent<Animation>().GetClip("death");
	}
	
	/// <summary>
	/// Picks x in [x, x+30], keeps y, and picks z in [z-50, z+50] around PigRelativePos. With the
	/// anchor at (100, 0, 200), the pig lands in x 100–130, y 0, z 150–250. If no object has that
	/// name, Find returns null and reading its transform throws.
	/// </summary>
	void StartLevelSevenBehavior(){
		PigRelativePos = GameObject.Find("PigRelativePos");
	
		float initialXPosition = Random.Range(PigRelativePos.transform.position.x, PigRelativePos.transform.position.x+30);
		float initialYPosition = PigRelativePos.transform.position.y;
		
		float initialZPosition = Random.Range(PigRelativePos.transform.position.z-50,PigRelativePos.transform.position.z+50);
	
		transform.position = new Vector3(initialXPosition,initialYPosition,initialZPosition);
	}
	
	/// <summary>
	/// Same placement as the level 7 setup.
	/// </summary>
	void StartLevelEightBehavior(){
		PigRelativePos = GameObject.Find("PigRelativePos");
	
		float initialXPosition = Random.Range(PigRelativePos.transform.position.x, PigRelativePos.transform.position.x+30);
		float initialYPosition = PigRelativePos.transform.position.y;
		
		float initialZPosition = Random.Range(PigRelativePos.transform.position.z-50,PigRelativePos.transform.position.z+50);
	
		transform.position = new Vector3(initialXPosition,initialYPosition,initialZPosition);
	}
	
	/// <summary>
	/// Same placement as the level 7 setup.
	/// </summary>
	void StartLevelNineBehavior(){
		PigRelativePos = GameObject.Find("PigRelativePos");
	
		float initialXPosition = Random.Range(PigRelativePos.transform.position.x, PigRelativePos.transform.position.x+30);
		float initialYPosition = PigRelativePos.transform.position.y;
		
		float initialZPosition = Random.Range(PigRelativePos.transform.position.z-50,PigRelativePos.transform.position.z+50);
	
		transform.position = new Vector3(initialXPosition,initialYPosition,initialZPosition);
	}
	
	
	/// <summary>
	/// Trace of the failure case: a flight that starts with restCounter at 3 passes the &lt;4 test
	/// and raises the counter to 4 on its first frame. From the next frame on, only the 5-second
	/// window keeps this branch open, and restCounter&gt;=4 sets LevelFailedDialog on every frame
	/// until the pig reaches initialPos.
	/// </summary>
	void LevelSevenBehavior(){
		
		if((isCrocodileNearby && restCounter<4) || restAndWaitTime > Time.time ){
			if(transform.position!=initialPos.position){
				
				if(restCounter>=4){
					FPSInputController.LevelFailedDialog=true;
				}
				
				transform.LookAt(initialPos.position);
				// MoveTowards never overshoots, so the pig lands exactly on initialPos and the !=
				// test turns false.
				transform.position = Vector3.MoveTowards(transform.position,initialPos.position,runSpeed * Time.deltaTime);
				GetComponent<Animation>().Play(run.name);
				restAndWaitTime = Time.time+5;
				if(!isCounterUpdated){
					restCounter++;
					isCounterUpdated = true;
				}
			}else {
				isCounterUpdated = false;
				// waitToChange is not reset on arrival. If the pig arrives within 4 seconds of its
				// last pick, the run clip keeps playing until that time passes.
				if(Time.time>waitToChange){
					waitToChange = Time.time+4;
					int ran = Random.Range(0,4);
					
					// 0 walks, 2 rests on idle2, and 1 and 3 rest on idle1, so idle1 comes half
					// the time.
					if(ran==0){
						currentAnimation = walk;
					}else if(ran==1){
						currentAnimation = idle1;
					}else if(ran==2){
						currentAnimation=idle2;
					}
					else{
						currentAnimation = idle1;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
					
				}
				
			}
			
		}else{
			// Walk branch. The pig goes at half speed to finalPos and then idles there until the
			// crocodile pulls it back.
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
	/// Same state machine as LevelSevenBehavior, with the same limit of 4 flights.
	/// </summary>
	void LevelEightBehavior(){
		
		if((isCrocodileNearby && restCounter<4) || restAndWaitTime > Time.time ){
			if(transform.position!=initialPos.position){
				
				if(restCounter>=4){
					FPSInputController.LevelFailedDialog=true;
				}
				
				transform.LookAt(initialPos.position);
				transform.position = Vector3.MoveTowards(transform.position,initialPos.position,runSpeed * Time.deltaTime);
				GetComponent<Animation>().Play(run.name);
				restAndWaitTime = Time.time+5;
				if(!isCounterUpdated){
					restCounter++;
					isCounterUpdated = true;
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
						currentAnimation = idle1;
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
	/// Same state machine as LevelSevenBehavior, with the same limit of 4 flights.
	/// </summary>
	void LevelNineBehavior(){
		
		if((isCrocodileNearby && restCounter<4) || restAndWaitTime > Time.time ){
			if(transform.position!=initialPos.position){
				
				if(restCounter>=4){
					FPSInputController.LevelFailedDialog=true;
				}
				
				transform.LookAt(initialPos.position);
				transform.position = Vector3.MoveTowards(transform.position,initialPos.position,runSpeed * Time.deltaTime);
				GetComponent<Animation>().Play(run.name);
				restAndWaitTime = Time.time+5;
				if(!isCounterUpdated){
					restCounter++;
					isCounterUpdated = true;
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
						currentAnimation = idle1;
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
	
	
}
