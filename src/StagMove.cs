/*
 * Waits 11 seconds after Start, then each frame plays run, faces destination and moves toward it
 * at speed units per second, destroying its own GameObject on arrival.
 */
using UnityEngine;

public class StagMove : MonoBehaviour {
public Transform destination;
	float currentTime;
	public float speed = 1;
	// Use this for initialization
	void Start () {
		currentTime = Time.time + 11;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > currentTime)
		{
			GetComponent<Animation>().Play("run");
		transform.LookAt(destination.position);
		transform.position = Vector3.MoveTowards(transform.position, destination.position, speed * Time.deltaTime);

		if (transform.position == destination.position) {
			Destroy (gameObject);
		}
		}
	}
}
