using UnityEngine;
using System.Collections;

/// <summary>
/// The elephant on a crocodile level: it walks out to finalPos, flees back to initialPos while the
/// crocodile is near, and is caught on its last allowed flight.
/// </summary>
public class ElephantBehaviorCrocodile : MonoBehaviour
{
	public float runSpeed = 5f;
	public bool is_bullet_hit;
	public bool isCrocodileNearby;
	public bool inSensitiveRegion;
	public Transform initialPos;
	public Transform finalPos;
	float waitToChange;
	float restAndWaitTime;
	bool isCounterUpdated;
	int restCounter;
	bool isCameraAnimate;
	float maxCounter;

	// Use this for initialization
	void Start () 
	{
		// Int overload of Random.Range excludes the upper bound, so 2 or 3 flights.
		maxCounter = Random.Range(2, 4);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Trailer.isCameraAnim || isCameraAnimate)
		{
			return;
		}
		if((isCrocodileNearby && restCounter < maxCounter) || restAndWaitTime > Time.time)
		{
			if(transform.position != initialPos.position)
			{
				if(restCounter >= maxCounter)
				{
					if(!FPSInputController.LevelFailedDialog)
					{
						Trailer.isAnimalCatch = true;
					}
					StartCoroutine(LevelFailWait());
					isCameraAnimate = true;
					GetComponent<Animation>().Play("death");
					GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
				}
				else
				{
					transform.LookAt(initialPos.position);
					transform.position = Vector3.MoveTowards(transform.position, initialPos.position, runSpeed * Time.deltaTime);
					GetComponent<Animation>().Play("run");
					restAndWaitTime = Time.time + 5.0f;
					// One flight counts once.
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
					waitToChange = Time.time + 4.0f;
					if(Random.Range(0, 2) == 0)
					{
						GetComponent<Animation>().Play("idleEat");
					}
					else
					{
						GetComponent<Animation>().Play("idleLookAround");
					}
				}
			}
		}
		else
		{
			if(transform.position != finalPos.position)
			{
				transform.LookAt(finalPos.position);
				transform.position = Vector3.MoveTowards(transform.position, finalPos.position, (runSpeed * 0.5f) * Time.deltaTime);
				GetComponent<Animation>().Play("walk");
			}
			else
			{
				GetComponent<Animation>().Play("idleEat");
			}
		}
	}
	
	IEnumerator LevelFailWait()
	{
		yield return new WaitForSeconds(5);
		FPSInputController.LevelFailedDialog = true;
	}
}
