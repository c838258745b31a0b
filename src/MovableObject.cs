using UnityEngine;
/// <summary>
/// Circles a pivot: it moves sideways each frame and then turns to face the pivot, so the sideways
/// step bends into an orbit.
/// </summary>
public class MovableObject : MonoBehaviour {

	public Transform pivot;
	public float moveSpeed = 30f;
	// Use this for initialization
	void Start () {
		// Range(0,2) gives 0 or 1, so the orbit direction is chosen with even odds.
		if(Random.Range(0,2)==0) {
			moveSpeed = -moveSpeed;
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * moveSpeed *Time.deltaTime);
		transform.LookAt(pivot.position);
	}
}
