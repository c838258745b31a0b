/*
 * Moves a hippo only when the saved CurrentCrocodileLevel is 6, 8 or 9; on other levels it only
 * loads clips and sets its volume. Start places it at a random point near the scene object
 * HippoRelativePos, and each Update runs that level's behaviour. The hippo walks toward finalPos,
 * flees back to initialPos whenever isCrocodileNearby is set by another component, and idles there
 * for at least five seconds. Each flight adds to restCounter; at a random limit of two or three,
 * the hippo is caught. It then plays its death clip, raises Trailer.isAnimalCatch and, five
 * seconds later, sets the level-failed flag.
 */
using UnityEngine;
using System.Collections;

public class HippoBehaviorManagerCrocodile : MonoBehaviour
{
	private AnimationClip bite;
	private AnimationClip death;
	private AnimationClip getHit;
	private AnimationClip idle1;
	private AnimationClip idle2;
	private AnimationClip run;
	private AnimationClip swim;
	private AnimationClip walk;

	private int currentLevel;
	public float runSpeed = 5f;
	public bool is_bullet_hit;
	public bool  is_death_animation_played;
	GameObject HippoRelativePos;
	bool isStateChange;
	float waitToChange;
	AnimationClip currentAnimation;
	public bool isCrocodileNearby;
	public bool inSensitiveRegion;
	float restAndWaitTime;
	public Transform initialPos;
	public Transform finalPos;
	bool isCounterUpdated;
	int restCounter;
	bool isCameraAnimate;
	float maxCounter;
	// Use this for initialization
	void Start () 
	{
		LoadAnimationClips();
		// The int overload of Random.Range excludes the upper bound, so maxCounter is 2 or 3 and
		// the hippo is caught on its second or third flight.
		maxCounter = Random.Range(2, 4);
		if(!AppLevelData.Instance.VolumeOn)
		{
			// The hippo's audio is silenced when the game's volume setting is off.
			GetComponent<AudioSource>().volume = 0.0f;
		}
		currentLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel", 1);
		if(currentLevel == 6)
		{
			StartLevelSixBehavior();
		}
		if(currentLevel == 8)
		{
			StartLevelEightBehavior();
		}
		if(currentLevel == 9)
		{
			StartLevelNineBehavior();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// All hippo logic pauses while the camera animation plays, and stops once it is caught.
		if(Trailer.isCameraAnim || isCameraAnimate)
		{
			return;
		}
		if(currentLevel == 6)
		{
			LevelSixBehavior();
		}
		if(currentLevel == 8)
		{
			LevelEightBehavior();
		}
		if(currentLevel == 9)
		{
			LevelNineBehavior();
		}
	}


	void Death()
	{
		GetComponent<Animation>().Play(death.name);
	}
	
	/// <summary>
	/// Clips are looked up by name on the Animation component, and the level methods later play
	/// them through their names.
	/// </summary>
	void LoadAnimationClips()
	{
		idle1 = GetComponent<Animation>().GetClip("idle1");
		idle2 = GetComponent<Animation>().GetClip("idle2");
		walk = GetComponent<Animation>().GetClip("walk");
		bite = GetComponent<Animation>().GetClip("bite");
		run = GetComponent<Animation>().GetClip("run");
		swim = GetComponent<Animation>().GetClip("swim");
		getHit = GetComponent<Animation>().GetClip("getHit");
		death = GetComponent<Animation>().GetClip("death");
	}
	
	void StartLevelSixBehavior()
	{	
		HippoRelativePos = GameObject.Find("HippoRelativePos");
		// The spawn point lies within 30 units along positive x and 50 either side on z, at the
		// reference object's height. From (0, 2, 0), for example, the hippo lands anywhere in x 0
		// to 30 and z -50 to 50 at y 2.
		float randomX = Random.Range(HippoRelativePos.transform.position.x, HippoRelativePos.transform.position.x + 30.0f);
		float yPos = HippoRelativePos.transform.position.y;
		float randomZ = Random.Range(HippoRelativePos.transform.position.z - 50.0f, HippoRelativePos.transform.position.z + 50.0f);
		transform.position = new Vector3(randomX, yPos, randomZ);
	}
	
	void StartLevelEightBehavior()
	{	
		HippoRelativePos = GameObject.Find("HippoRelativePos");
		float randomX = Random.Range(HippoRelativePos.transform.position.x, HippoRelativePos.transform.position.x + 30.0f);
		float yPos = HippoRelativePos.transform.position.y;
		float randomZ = Random.Range(HippoRelativePos.transform.position.z - 50.0f, HippoRelativePos.transform.position.z + 50.0f);
		transform.position = new Vector3(randomX, yPos, randomZ);
	}
	
	void StartLevelNineBehavior()
	{	
		HippoRelativePos = GameObject.Find("HippoRelativePos");
		float randomX = Random.Range(HippoRelativePos.transform.position.x, HippoRelativePos.transform.position.x + 30.0f);
		float yPos = HippoRelativePos.transform.position.y;
		float randomZ = Random.Range(HippoRelativePos.transform.position.z - 50.0f, HippoRelativePos.transform.position.z + 50.0f);
		transform.position = new Vector3(randomX, yPos, randomZ);
	}
	
	void LevelSixBehavior()
	{ 
		// Flee mode holds while a crocodile is nearby and flights remain, and for five seconds
		// after the last running frame. restAndWaitTime is what keeps the final flight in this
		// branch once restCounter has reached the limit.
		if((isCrocodileNearby && restCounter < maxCounter )|| restAndWaitTime > Time.time)
		{
			if(transform.position != initialPos.position)
			{
				// Take maxCounter as 2. The first flight raises restCounter to 1, and the first
				// running frame of the second flight raises it to 2 and sets restAndWaitTime, so
				// the next frame lands here. isCameraAnimate then stops Update from running any
				// behaviour again.
				if(restCounter >= maxCounter && !isCameraAnimate)
				{
					// isAnimalCatch is raised only if the failure dialog is not already showing.
					if(!FPSInputController.LevelFailedDialog)
					{
						Trailer.isAnimalCatch = true;
					}
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					GetComponent<Animation>().Play(death.name);
					// ClampForever holds the last frame of the death clip instead of replaying it.
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}
				else
				{
					transform.LookAt(initialPos.position);
					// MoveTowards never overshoots, so the hippo lands exactly on initialPos and
					// the arrival branch can be reached.
					transform.position = Vector3.MoveTowards(transform.position,initialPos.position, runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play(run.name);
					// This is renewed on every running frame, so flee mode lasts five seconds
					// beyond the arrival home.
					restAndWaitTime = Time.time + 5.0F;
					// isCounterUpdated limits the count to one per flight. It is reset only on
					// reaching initialPos, so a flight cut short still counts once.
					if(!isCounterUpdated)
					{
						restCounter++;
						isCounterUpdated = true;
					}
				}
			}
			else
			{
				isCounterUpdated = false;
				if(Time.time > waitToChange)
				{
					waitToChange = Time.time + 4.0F;
					// A new clip is picked every four seconds: 0 gives walk, 1 or 3 give idle1,
					// and 2 gives idle2, so idle1 is twice as likely as either of the others.
					int randomIndex = Random.Range(0, 4);
					if(randomIndex == 0)
					{
						currentAnimation = walk ;	
					}
					else if(randomIndex == 1)
					{
						currentAnimation = idle1;
					}
					else if(randomIndex == 2)
					{
						currentAnimation = idle2;
					}
					else
					{
						currentAnimation = idle1;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
				}
			}	
		}
		else 
		{
			if(transform.position != finalPos.position)
			{
				transform.LookAt(finalPos.position);
				// When not fleeing, the hippo moves at half runSpeed and switches to idle2 on
				// arriving at finalPos.
				transform.position = Vector3.MoveTowards(transform.position ,finalPos.position, (runSpeed * 0.5f) * Time.deltaTime); 		
				GetComponent<Animation>().Play(walk.name);
			}
			else
			{
				GetComponent<Animation>().Play(idle2.name);
			}	
		}
	}
	
	/// <summary>
	/// This is identical to LevelSixBehavior line for line, so the same trace applies, and a change
	/// to one copy has to be repeated in all three.
	/// </summary>
	void LevelEightBehavior()
	{ 
		if((isCrocodileNearby && restCounter < maxCounter )|| restAndWaitTime > Time.time)
		{
			if(transform.position != initialPos.position)
			{
				if(restCounter >= maxCounter && !isCameraAnimate)
				{
					if(!FPSInputController.LevelFailedDialog)
					{
						Trailer.isAnimalCatch = true;
					}
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					GetComponent<Animation>().Play(death.name);
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}
				else
				{
					transform.LookAt(initialPos.position);
					transform.position = Vector3.MoveTowards(transform.position,initialPos.position, runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play(run.name);
					restAndWaitTime = Time.time + 5.0F;
					if(!isCounterUpdated)
					{
						restCounter++;
						isCounterUpdated = true;
					}
				}
			}
			else
			{
				isCounterUpdated = false;
				if(Time.time > waitToChange)
				{
					waitToChange = Time.time + 4.0F;
					int randomIndex = Random.Range(0, 4);
					if(randomIndex == 0)
					{
						currentAnimation = walk ;	
					}
					else if(randomIndex == 1)
					{
						currentAnimation = idle1;
					}
					else if(randomIndex == 2)
					{
						currentAnimation = idle2;
					}
					else
					{
						currentAnimation = idle1;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
				}
			}	
		}
		else 
		{
			if(transform.position != finalPos.position)
			{
				transform.LookAt(finalPos.position);
				transform.position = Vector3.MoveTowards(transform.position ,finalPos.position, (runSpeed * 0.5f) * Time.deltaTime); 		
				GetComponent<Animation>().Play(walk.name);
			}
			else
			{
				GetComponent<Animation>().Play(idle2.name);
			}	
		}
	}
	
	/// <summary>
	/// This is a third identical copy of LevelSixBehavior, used on level 9.
	/// </summary>
	void LevelNineBehavior()
	{ 
		if((isCrocodileNearby && restCounter < maxCounter )|| restAndWaitTime > Time.time)
		{
			if(transform.position != initialPos.position)
			{
				if(restCounter >= maxCounter && !isCameraAnimate)
				{
					if(!FPSInputController.LevelFailedDialog)
					{
						Trailer.isAnimalCatch = true;
					}
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					GetComponent<Animation>().Play(death.name);
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}
				else
				{
					transform.LookAt(initialPos.position);
					transform.position = Vector3.MoveTowards(transform.position,initialPos.position, runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play(run.name);
					restAndWaitTime = Time.time + 5.0F;
					if(!isCounterUpdated)
					{
						restCounter++;
						isCounterUpdated = true;
					}
				}
			}
			else
			{
				isCounterUpdated = false;
				if(Time.time > waitToChange)
				{
					waitToChange = Time.time + 4.0F;
					int randomIndex = Random.Range(0, 4);
					if(randomIndex == 0)
					{
						currentAnimation = walk ;	
					}
					else if(randomIndex == 1)
					{
						currentAnimation = idle1;
					}
					else if(randomIndex == 2)
					{
						currentAnimation = idle2;
					}
					else
					{
						currentAnimation = idle1;
					}
					GetComponent<Animation>().Play(currentAnimation.name);
				}
			}	
		}
		else 
		{
			if(transform.position != finalPos.position)
			{
				transform.LookAt(finalPos.position);
				transform.position = Vector3.MoveTowards(transform.position ,finalPos.position, (runSpeed * 0.5f) * Time.deltaTime); 		
				GetComponent<Animation>().Play(walk.name);
			}
			else
			{
				GetComponent<Animation>().Play(idle2.name);
			}	
		}
	}
	
	/// <summary>
	/// The level-failed flag is set five seconds after the catch, while the death clip holds its
	/// last frame.
	/// </summary>
	IEnumerator LevelFailWait()
	{
		yield return new WaitForSeconds(5);
		FPSInputController.LevelFailedDialog = true;
	}
}
