/*
 * Shows a three-by-three level-select grid over a full-screen background, with a back button to
 * weapon selection. Levels unlock from the saved CrocodileLevel value, which defaults to 1.
 * Picking an unlocked level stores its number under CurrentCrocodileLevel and loads the Crocodile
 * scene, where other components read it. Start computes a normal and an enlarged rectangle for
 * each button, and OnGUI calls HoverControl before drawing so that each button uses the rectangle
 * chosen that frame. While a scene is loading, Update shows the device activity indicator.
 */
using UnityEngine;

public class CrocodileLevels : MonoBehaviour
{
	
	public GUISkin ButtonSkin;
	public GUIStyle fontStyle;
	
	private Rect backStyleRect;
	private Rect backStyleRectNormal;
	private Rect backStyleRectHover;		
	private Rect level1Rect;
	private Rect level1Normal;
	private Rect level1Hover;		
	private Rect level2Rect;
	private Rect level2Normal;
	private Rect level2Hover;		
	private Rect level3Rect;
	private Rect level3Normal;
	private Rect level3Hover;		
	private Rect level4Rect;
	private Rect level4Normal;
	private Rect level4Hover;		
	private Rect level5Rect;
	private Rect level5Normal;
	private Rect level5Hover;	
	private Rect level6Rect;
	private Rect level6Normal;
	private Rect level6Hover;		
	private Rect level7Rect;
	private Rect level7Normal;
	private Rect level7Hover;		
	private Rect level8Rect;
	private Rect level8Normal;
	private Rect level8Hover;		
	private Rect level9Rect;
	private Rect level9Normal;
	private Rect level9Hover;		
	
	// Use this for initialization
	void Start () 
	{
		// All sizes and both coordinates scale from Screen.width alone, so buttons keep their
		// shape on any aspect ratio.
		backStyleRectNormal = new Rect(Screen.width*0.02f,Screen.width*0.50f,Screen.width*0.19f, Screen.width*0.07f);
		backStyleRectHover = new Rect(Screen.width*0.01f,Screen.width*0.49f,Screen.width*0.2f, Screen.width*0.08f);

		// Grid columns sit at 22, 50 and 78 percent of the width and rows at 3, 20 and 38 percent.
		// Each hover rect starts one percent further left and up and is one percent larger, so it
		// grows only toward the top-left. At a width of 1000, level 1 is (220, 30, 150, 150)
		// normally and (210, 20, 160, 160) while pressed, with the right and bottom edges both
		// staying at 370.
		level1Normal = new Rect(Screen.width * 0.22f,Screen.width * 0.03f,Screen.width * 0.15f, Screen.width * 0.15f);
		level1Hover = new Rect(Screen.width * 0.21f,Screen.width * 0.02f,Screen.width * 0.16f, Screen.width * 0.16f);

		level2Normal = new Rect(Screen.width * 0.50f,Screen.width * 0.03f,Screen.width * 0.15f, Screen.width * 0.15f);
		level2Hover = new Rect(Screen.width * 0.49f,Screen.width * 0.02f,Screen.width * 0.16f, Screen.width * 0.16f);

		level3Normal = new Rect(Screen.width * 0.78f,Screen.width * 0.03f,Screen.width * 0.15f, Screen.width * 0.15f);
		level3Hover = new Rect(Screen.width * 0.77f,Screen.width * 0.02f,Screen.width * 0.16f, Screen.width * 0.16f);

		level4Normal = new Rect(Screen.width * 0.22f,Screen.width * 0.2f,Screen.width * 0.15f, Screen.width * 0.15f);
		level4Hover = new Rect(Screen.width * 0.21f,Screen.width * 0.19f,Screen.width * 0.16f, Screen.width * 0.16f);

		level5Normal = new Rect(Screen.width*0.5f,Screen.width*0.2f,Screen.width * 0.15f, Screen.width * 0.15f);
		level5Hover = new Rect(Screen.width*0.49f,Screen.width*0.19f,Screen.width * 0.16f, Screen.width * 0.16f);

		level6Normal = new Rect(Screen.width * 0.78f,Screen.width * 0.2f,Screen.width * 0.15f, Screen.width * 0.15f);
		level6Hover = new Rect(Screen.width * 0.77f,Screen.width * 0.19f,Screen.width * 0.16f, Screen.width * 0.16f);

		level7Normal = new Rect(Screen.width*0.22f,Screen.width*0.38f,Screen.width * 0.15f, Screen.width * 0.15f);
		level7Hover = new Rect(Screen.width*0.21f,Screen.width*0.37f,Screen.width * 0.16f, Screen.width * 0.16f);

		level8Normal = new Rect(Screen.width*0.50f,Screen.width*0.38f,Screen.width * 0.15f, Screen.width * 0.15f);
		level8Hover = new Rect(Screen.width*0.49f,Screen.width*0.37f,Screen.width * 0.16f, Screen.width * 0.16f);

		level9Normal = new Rect(Screen.width*0.78f,Screen.width*0.38f,Screen.width * 0.15f, Screen.width * 0.15f);
		level9Hover = new Rect(Screen.width*0.77f,Screen.width*0.37f,Screen.width * 0.16f, Screen.width * 0.16f);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// StartActivityIndicator is called on every frame for as long as the load lasts.
		if(Application.isLoadingLevel)
		{
			Loading();
		}
	}
	
	void OnGUI()
	{
		// This must run first because every button rect is zero-sized until HoverControl assigns
		// it, so the first frame's buttons depend on it.
		HoverControl();
		// Style 5 is the level-button style and is recoloured and resized on every call; at a
		// width of 1000 its font size is 30.
		ButtonSkin.customStyles[5].normal.textColor = Color.red;
		ButtonSkin.customStyles[5].fontSize = (int)(Screen.width * 0.03f);
		// The full-screen label in style 6 is drawn before the buttons so that it lies behind
		// them.
		GUI.Label(new Rect(0,0,Screen.width,Screen.height),string.Empty,ButtonSkin.customStyles[6]);
		// Level 1 has no unlock check and is always playable.
		if(GUI.Button(level1Rect, "Level-1", ButtonSkin.customStyles[5]))
		{
			
			PlayerPrefs.SetInt("CurrentCrocodileLevel", 1);
			Application.LoadLevel("Crocodile");	
		}
		if(GUI.Button(level2Rect, "Level-2", ButtonSkin.customStyles[5]))
		{
			// A click on a locked level does nothing. Level n needs the saved CrocodileLevel to be
			// at least n, so the default of 1 unlocks only level 1.
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 2)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 2);
				Application.LoadLevel("Crocodile");	

			}
			
		}
		// The lock overlay in style 4 is drawn after its button so it covers it, but the button
		// still takes clicks and relies on the check above.
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 2)
		{
			GUI.Label(level2Rect , string.Empty, ButtonSkin.customStyles[4]);
		}
		
		if(GUI.Button(level3Rect, "Level-3", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 3)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 3);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 3)
		{
			GUI.Label(level3Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		
		if(GUI.Button(level4Rect, "Level-4", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 4)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 4);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 4)
		{
			GUI.Label(level4Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		
		if(GUI.Button(level5Rect, "Level-5", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 5)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 5);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 5)
		{
			GUI.Label(level5Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		
		if(GUI.Button(level6Rect, "Level-6", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 6)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 6);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 6)
		{
			GUI.Label(level6Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		
		if(GUI.Button(level7Rect, "Level-7", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 7)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 7);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 7)
		{
			GUI.Label(level7Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		
		if(GUI.Button(level8Rect, "Level-8", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 8)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 8);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 8)
		{
			GUI.Label(level8Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		
		if(GUI.Button(level9Rect, "Level-9", ButtonSkin.customStyles[5]))
		{
			if(PlayerPrefs.GetInt("CrocodileLevel", 1) >= 9)
			{
				PlayerPrefs.SetInt("CurrentCrocodileLevel", 9);
				Application.LoadLevel("Crocodile");	

			}
		}
		if(PlayerPrefs.GetInt("CrocodileLevel", 1) < 9)
		{
			GUI.Label(level9Rect, string.Empty,ButtonSkin.customStyles[4]);
		}
		
		// The back button has no text, so its whole look comes from style 2.
		if(GUI.Button(backStyleRect ,string.Empty, ButtonSkin.customStyles[2]))
		{	
			GetComponent<AudioSource>().Play();
			Application.LoadLevel("WeaponSelection");	
		}
	}
	
	
	/// <summary>
	/// Chooses each button's rect from the mouse: while the left button is held inside it, the
	/// enlarged rect is used, and otherwise the normal one. The test uses the rect chosen in the
	/// previous call, so an enlarged button stays enlarged while the press remains anywhere inside
	/// the larger area.
	/// </summary>
	void HoverControl()
	{
		// Input.mousePosition counts y up from the bottom, while GUI rects count down from the
		// top, so y is flipped before testing.
		Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if(backStyleRect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			backStyleRect = backStyleRectHover;
			
		}
		else
		{
			backStyleRect = backStyleRectNormal;
		}
		if(level1Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level1Rect = level1Hover;
			
		}
		else
		{
			level1Rect = level1Normal;
		}
		if(level2Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level2Rect = level2Hover;
			
		}
		else
		{
			level2Rect = level2Normal;
		}
		if(level3Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level3Rect = level3Hover;
			
		}
		else
		{
			level3Rect = level3Normal;
		}
		if(level4Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level4Rect = level4Hover;
			
		}
		else
		{
			level4Rect = level4Normal;
		}
		if(level5Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level5Rect = level5Hover;
			
		}
		else
		{
			level5Rect = level5Normal;
		}
		if(level6Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level6Rect = level6Hover;
			
		}
		else
		{
			level6Rect = level6Normal;
		}
		if(level7Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level7Rect = level7Hover;
			
		}
		else
		{
			level7Rect = level7Normal;
		}
		if(level8Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level8Rect = level8Hover;
			
		}
		else
		{
			level8Rect = level8Normal;
		}
		if(level9Rect.Contains(mousePos) && Input.GetMouseButton(0))
		{	
			level9Rect = level9Hover;
			
		}
		else
		{
			level9Rect = level9Normal;
		}
	
	}
	
	void Loading()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
