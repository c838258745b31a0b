/*
 * Switches between the player and trailer cameras from static flags. Half a second after Start,
 * the trailer flag is raised and the trailer camera becomes active. Raising isAnimalCatch starts a
 * five-second shot: the trailer camera is placed 20 units left of and 15 above center, then
 * circles it before control returns to the player camera.
 */
using UnityEngine;
using System.Collections;

public class Trailer : MonoBehaviour {
    public GameObject playerCamera;
    public GameObject trailerCamera;
    public static bool isGameTrailer=false;
    public static bool isAnimalCatch;
    public static bool isCameraAnim;
    public GameObject center;
    float timeToAnim;
	// Use this for initialization
	void Start () {
        StartCoroutine(TrailerWait());
	}
	
	// Update is called once per frame
	void Update () {
        if (isGameTrailer && !isCameraAnim)
        {
            playerCamera.SetActive(false);
            trailerCamera.SetActive(true);
        }
        else if(!isGameTrailer && !isCameraAnim)
        {
            playerCamera.SetActive(true);
            trailerCamera.SetActive(false);
        }
        if(isAnimalCatch)
        {
            playerCamera.SetActive(false);
            trailerCamera.SetActive(true);
            trailerCamera.transform.position = center.transform.position;
            trailerCamera.transform.position -= Vector3.right * 20;
            trailerCamera.transform.position += Vector3.up * 15;
            timeToAnim = Time.time + 5;
            isCameraAnim = true;
            isAnimalCatch = false;
        }
        if(isCameraAnim)
        {
            CameraAnimation();
        }
	}
    IEnumerator TrailerWait()
    {
        yield return new WaitForSeconds(0.5f);
        isGameTrailer = true;
    }
    void CameraAnimation()
    {
        // Each frame re-aims at center, then slides 10 units per second along the camera's own
        // right axis, which bends the path into an arc.
        if(timeToAnim>Time.time)
        {
            trailerCamera.transform.LookAt(center.transform.position);
            trailerCamera.transform.Translate(Vector3.right * 10 * Time.deltaTime);
        }
        else
        {
            isCameraAnim=false;
            playerCamera.SetActive(true);
            trailerCamera.SetActive(false);
        }
    }
}
