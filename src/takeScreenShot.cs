/*
 * Pressing G switches to a 640 by 1136 window and saves a PNG screenshot named from the screen
 * size and a saved counter, which it then increments.
 */
using UnityEngine;

public class takeScreenShot : MonoBehaviour
{
	private string resolution;

    void Start()
    {
		

    }

    void Update()

    {

        if (Input.GetKeyDown(KeyCode.G))
        {

			Screen.SetResolution(640, 1136, false);

            resolution = string.Empty + Screen.width + "X" + Screen.height;

            UnityEngine.Application.CaptureScreenshot("ScreenShot-" + resolution + "-" + PlayerPrefs.GetInt("number", 0) + ".png");

            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);

        }

    }

}
