/*
 * Places each of Animals on a different random point from randomPoints. Start copies the points
 * into a list, and each pick removes its point, so the points must number at least as many as the
 * animals.
 */
using UnityEngine;
using System.Collections;
public class RandomAnimalGenerator : MonoBehaviour {
	
	public GameObject[] Animals;
	public Transform[] randomPoints;
	ArrayList randomList = new ArrayList(15);
	
	// Use this for initialization.
	void Start () {
		for(int i =0; i< randomPoints.Length; i++) {
			randomList.Add(randomPoints[i]);
		}
		SpawnAtRandomPoints();
	}
	
	// Update is called once per frame.
	void Update () {
	}
	void SpawnAtRandomPoints(){
		for(int i =0; i< Animals.Length; i++) {
			int ind = Random.Range(0,randomList.Count);
			Transform trans = (Transform) randomList[ind];
			Animals[i].transform.position = trans.position;
			randomList.RemoveAt(ind);
		}
	}
}
