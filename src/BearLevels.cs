/*
 * Shows the level-select menu with immediate-mode GUI: a back button and nine level buttons laid
 * out in a 3×3 grid, all scaled from Screen.width. A level above 1 is playable only when the
 * "BearLevel" pref is at least its number. Locked levels get an overlay label, and clicking them
 * does nothing. Choosing a playable level writes "CurrentBearLevel", which the bear scripts read,
 * and loads the "Bear" scene. HoverControl runs at the start of every OnGUI call and swaps each
 * button between its normal and enlarged rectangle while the mouse is held on it.
 */
using UnityEngine; 

public class BearLevels : MonoBehaviour {
	
	public GUISkin ButtonSkin;
	public GUIStyle fontStyle;
	/// <summary>
	/// backStyleRect is the live rectangle that gets drawn. HoverControl copies either the Normal
	/// or the Hover variant into it.
	/// </summary>
	private Rect backStyleRect;
	private Rect backStyleRectNormal;
	private Rect backStyleRectHover;
	
	/// <summary>
	/// Each level uses the same trio: a live rect plus its normal and pressed variants.
	/// </summary>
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

	void Start()
	{
		// Both x and y scale with Screen.width, so the layout keeps its proportions by width. On a
		// 1280-wide screen the back button sits at (25.6, 640) and is 243.2 × 89.6.
		backStyleRectNormal = new Rect(Screen.width*0.02f, Screen.width*0.5f,Screen.width*0.19f, Screen.width*0.07f);
		// The pressed variant starts 1% of the width higher and further left and is 1% larger, so
		// its bottom-right corner matches the normal rect (0.02+0.19 = 0.01+0.20 = 0.21).
		backStyleRectHover = new Rect(Screen.width*0.01f, Screen.width*0.49f,Screen.width*0.20f, Screen.width*0.08f);

		// Grid columns start at x = 0.22, 0.5 and 0.78 and rows at y = 0.03, 0.2 and 0.38, each
		// cell a 0.15-wide square. The pressed squares grow up and left by 0.01 in the same way as
		// the back button.
		level1Normal = new Rect(Screen.width*0.22f, Screen.width*0.03f,Screen.width*0.15f, Screen.width*0.15f);
		level1Hover = new Rect(Screen.width*0.21f, Screen.width*0.02f,Screen.width*0.16f, Screen.width*0.16f);

		level2Normal = new Rect(Screen.width*0.5f, Screen.width*0.03f, Screen.width*0.15f, Screen.width*0.15f);
		level2Hover = new Rect(Screen.width*0.49f, Screen.width*0.02f,Screen.width*0.16f, Screen.width*0.16f);
		
		level3Normal = new Rect(Screen.width*0.78f, Screen.width*0.03f, Screen.width*0.15f, Screen.width*0.15f);
		level3Hover = new Rect(Screen.width*0.77f, Screen.width*0.02f,Screen.width*0.16f, Screen.width*0.16f);

		level4Normal = new Rect(Screen.width*0.22f, Screen.width*0.2f, Screen.width*0.15f, Screen.width*0.15f);
		level4Hover = new Rect(Screen.width*0.21f, Screen.width*0.19f,Screen.width*0.16f, Screen.width*0.16f);
		
		level5Normal = new Rect(Screen.width*0.5f, Screen.width*0.2f, Screen.width*0.15f, Screen.width*0.15f);
		level5Hover = new Rect(Screen.width*0.49f, Screen.width*0.19f,Screen.width*0.16f, Screen.width*0.16f);
		
		level6Normal = new Rect(Screen.width*0.78f, Screen.width*0.2f, Screen.width*0.15f, Screen.width*0.15f);
		level6Hover = new Rect(Screen.width*0.77f, Screen.width*0.19f,Screen.width*0.16f, Screen.width*0.16f);

		level7Normal = new Rect(Screen.width*0.22f, Screen.width*0.38f, Screen.width*0.15f, Screen.width*0.15f);
		level7Hover = new Rect(Screen.width*0.21f, Screen.width*0.37f,Screen.width*0.16f, Screen.width*0.16f);
		
		level8Normal = new Rect(Screen.width*0.5f, Screen.width*0.38f, Screen.width*0.15f, Screen.width*0.15f);
		level8Hover = new Rect(Screen.width*0.49f, Screen.width*0.37f,Screen.width*0.16f, Screen.width*0.16f);
		
		level9Normal = new Rect(Screen.width*0.78f, Screen.width*0.38f, Screen.width*0.15f, Screen.width*0.15f);
		level9Hover = new Rect(Screen.width*0.77f, Screen.width*0.37f,Screen.width*0.16f, Screen.width*0.16f);
	}

	
	// Update is called once per frame
	void Update () {
		// Shows the native spinner on each frame while a scene load is in progress.
		if(Application.isLoadingLevel)
		{
			Loading();
		}
	}
	
	// Display Levels
	void OnGUI()
	{
		// Must run before any button is drawn. The live rects are only assigned here, so skipping
		// it would leave them at their zero-size defaults.
		HoverControl();
		// Style indices used from the skin: 5 for level buttons, 7 for the full-screen backdrop, 4
		// for the lock overlay and 2 for the back button. The font is 3% of the width, for example
		// 38 px at 1280.
		ButtonSkin.customStyles[5].normal.textColor=Color.red;
		ButtonSkin.customStyles[5].fontSize=(int)(Screen.width*0.03f);
		// Drawn first so every button lies on top of the backdrop.
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), string.Empty, ButtonSkin.customStyles[7]);

		// Level 1 has no unlock check and is always playable.
		if (GUI.Button (level1Rect, "Level-1", ButtonSkin.customStyles[5])) {
			PlayerPrefs.SetInt("CurrentBearLevel",1);
			Application.LoadLevel("Bear");
		}

		if (GUI.Button (level2Rect, "Level-2", ButtonSkin.customStyles[5])) {
			// The button is still drawn and still clickable; the unlock is checked only inside the
			// click.
			if(PlayerPrefs.GetInt("BearLevel",1)>=2)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",2);
				Application.LoadLevel("Bear");
			}
		}
		// "BearLevel" defaults to 1, so with no saved progress only level 1 is open. The overlay
		// is drawn after the button, so it covers it.
		if(PlayerPrefs.GetInt("BearLevel",1)<2)
		{
			GUI.Label(level2Rect,string.Empty, ButtonSkin.customStyles[4]);
		}

		if (GUI.Button (level3Rect, "Level-3", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=3)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",3);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<3)
		{
			GUI.Label(level3Rect,string.Empty, ButtonSkin.customStyles[4]);
		}

		if (GUI.Button (level4Rect, "Level-4", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=4)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",4);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<4)
		{
			GUI.Label(level4Rect,string.Empty, ButtonSkin.customStyles[4]);
		}
		
		if (GUI.Button (level5Rect, "Level-5", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=5)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",5);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<5)
		{
			GUI.Label(level5Rect,string.Empty, ButtonSkin.customStyles[4]);
		}
		
		if (GUI.Button (level6Rect, "Level-6", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=6)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",6);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<6)
		{
			GUI.Label(level6Rect,string.Empty, ButtonSkin.customStyles[4]);
		}

		if (GUI.Button (level7Rect, "Level-7", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=7)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",7);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<7)
		{
			GUI.Label(level7Rect,string.Empty, ButtonSkin.customStyles[4]);
		}
		
		if (GUI.Button (level8Rect, "Level-8", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=8)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",8);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<8)
		{
			GUI.Label(level8Rect,string.Empty, ButtonSkin.customStyles[4]);
		}

		if (GUI.Button (level9Rect, "Level-9", ButtonSkin.customStyles[5])) {
			if(PlayerPrefs.GetInt("BearLevel",1)>=9)
			{
				PlayerPrefs.SetInt("CurrentBearLevel",9);
				Application.LoadLevel("Bear");
			}
		}
		if(PlayerPrefs.GetInt("BearLevel",1)<9)
		{
			GUI.Label(level9Rect,string.Empty, ButtonSkin.customStyles[4]);
		}

		// The scene load follows immediately after starting the click sound.
		if (GUI.Button (backStyleRect, string.Empty, ButtonSkin.customStyles[2])) {
			GetComponent<AudioSource>().Play();
			Application.LoadLevel("WeaponSelection");
		}
	}

	// On pointer hover changes button's image
	void HoverControl()
	{
		// Input.mousePosition has its origin at the bottom-left and GUI rects at the top-left. For
		// example, on a 720-high screen, mouse y 700 becomes GUI y 20.
		Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		// The test uses the current live rect. Once enlarged, a button stays enlarged while the
		// held pointer remains inside the larger area.
		if (backStyleRect.Contains(mousePos) && Input.GetMouseButton (0)) {
			backStyleRect=backStyleRectHover;
		} 
		else{
			backStyleRect=backStyleRectNormal;
		}

		if (level1Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level1Rect=level1Hover;
		} 
		else{
			level1Rect=level1Normal;
		}
		
		if (level2Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level2Rect=level2Hover;
		} 
		else{
			level2Rect=level2Normal;
		}

		if (level3Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level3Rect=level3Hover;
		} 
		else{
			level3Rect=level3Normal;
		}

		if (level4Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level4Rect=level4Hover;
		} 
		else{
			level4Rect=level4Normal;
		}
		
		if (level5Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level5Rect=level5Hover;
		} 
		else{
			level5Rect=level5Normal;
		}
		
		if (level6Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level6Rect=level6Hover;
		} 
		else{
			level6Rect=level6Normal;
		}

		if (level7Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level7Rect=level7Hover;
		} 
		else{
			level7Rect=level7Normal;
		}
		
		if (level8Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level8Rect=level8Hover;
		} 
		else{
			level8Rect=level8Normal;
		}
		
		if (level9Rect.Contains(mousePos) && Input.GetMouseButton (0)) {
			level9Rect=level9Hover;
		} 
		else{
			level9Rect=level9Normal;
		}
	}

	// Loading
	void Loading()
	{
		// Sets the Android spinner style before starting the indicator.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator(); 
	}
}
