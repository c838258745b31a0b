/*
 * Moves the object round the wayPoints in order, 3 units above each, at runSpeed units per second
 * while playing run and copying the previous waypoint's rotation (the last one's when heading for
 * index 0). While Trailer.isGameTrailer is true and Trailer.isCameraAnim is false, it only plays
 * idle.
 */
using UnityEngine;

public class ThirdPersonMove : MonoBehaviour {

	public float runSpeed;
	public Transform start;
	public Transform destination;
	public Transform[] wayPoints;
	int currentWayPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Trailer.isGameTrailer == true && Trailer.isCameraAnim == false) {
			GetComponent<Animation>().Play("idle");
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, wayPoints [currentWayPoint].position+(Vector3.up*3), runSpeed * Time.deltaTime);
		GetComponent<Animation>().Play("run");
		int prevPoint;
		if (currentWayPoint > 0) {
			prevPoint = currentWayPoint - 1;
		} else {
			prevPoint = wayPoints.Length - 1;
		}
		transform.rotation = wayPoints [prevPoint].rotation;
		if (transform.position == wayPoints [currentWayPoint].position+(Vector3.up*3)) {
			if (currentWayPoint < wayPoints.Length - 1) {
				currentWayPoint = currentWayPoint + 1;
			} else {
				
				currentWayPoint = 0;
			}
		}

	}
	
}
