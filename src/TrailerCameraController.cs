/*
 * Moves the camera through a short trailer and then clears Trailer.isGameTrailer. In any scene but
 * "1" it drifts sideways around the animal for five seconds, flies to lionPoint at 30 units per
 * second, drifts around the lion for five seconds and ends; in scene "1" it only drifts around the
 * lion. The bool flags hold the current phase, and lookTime holds the end of the current drift.
 */
using UnityEngine;

public class TrailerCameraController : MonoBehaviour
{

    public Transform animalPoint;

    public Transform lionPoint;

    public Transform targetAnimal;

    public Transform targetLion;

    float lookTime;

    bool isAnimalLook = false;
    bool isLionLook = false;
    bool isLerpToAnimal = false;
    bool isLerpToLion = false;
    float lerpSpeed = 30f;



    /// <summary>
    /// Places the camera before the first frame; the five-second drift timer starts here.
    /// </summary>
    void Awake()
    {
	
		if (!Application.loadedLevelName.Equals ("1")) {
            transform.position = animalPoint.position;
            isAnimalLook = true;
            transform.LookAt(targetAnimal);
            lookTime = Time.time + 5f;
        } else {
            transform.position = lionPoint.position;
            transform.LookAt(targetLion);
            lookTime = Time.time + 5f;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
		if (!Application.loadedLevelName.Equals ("1")) {
						if (isLerpToAnimal) {
								transform.LookAt (targetAnimal);
								transform.position = Vector3.MoveTowards (transform.position, animalPoint.position, lerpSpeed * Time.deltaTime);
								// Exact equality works because MoveTowards lands exactly on the
								// target once the remaining distance is shorter than one step.
								if (transform.position == animalPoint.transform.position) {
										isLerpToAnimal = false;
										isAnimalLook = true;
										lookTime = Time.time + 5f;
								}
						}
			
						if (isAnimalLook) {
								transform.LookAt (targetAnimal);
								// Moving along local right while re-aiming each frame circles the
								// camera around the target at 3 units per second.
								transform.Translate (Vector3.right * Time.deltaTime * 3f);
				
								if (Time.time > lookTime) {
										isAnimalLook = false;
										isLerpToLion = true;
										transform.LookAt (targetLion);
								}
						}
			
						if (isLerpToLion) {
								transform.LookAt (targetLion);
								transform.position = Vector3.MoveTowards (transform.position, lionPoint.position, lerpSpeed * Time.deltaTime);
								if (transform.position == lionPoint.transform.position) {
										isLerpToLion = false;
										isLionLook = true;
										lookTime = Time.time + 5f;
								}
						}
			
			
						if (isLionLook) {
								transform.LookAt (targetLion);
								transform.Translate (Vector3.right * Time.deltaTime * 3f);
								if (Time.time > lookTime) {
										isLionLook = false;
										Trailer.isGameTrailer = false;
								}
						}
				} else {
			transform.LookAt(targetLion);
			transform.Translate (Vector3.right * Time.deltaTime * 3f);
				
			if (Time.time > lookTime) {
				Trailer.isGameTrailer = false;
			}
			
		}	
    }
}
