/*
 * Runs the main menu scene. It resets the time scale, loads saved progress and textures, lays out
 * the buttons as screen fractions, and draws them through OnGUI, which shows panels according to
 * boolean flags. The sound toggle writes VolumeOn to AppLevelData and pauses the AudioListener;
 * HippoScript reads VolumeOn when a hippo spawns. Play writes the level target and time from
 * GameIndex before loading Hunting-Selection. On first launch it saves a first-start marker and
 * zero coins; later launches copy the saved coins into AppLevelData. It also requests a display ad
 * from AdController at start and again after a module failure.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	bool mapMenu = true ;
	int w;
	int h;
	/// <summary>
	/// Saved game progress, default 1. It picks the button layout and feeds SetGameLevel.
	/// </summary>
	int GameIndex = 1;

	public GUITexture BackgroundTexture;
	AppLevelData AppLData ;
	Texture AboutTex ;
	Texture TitleTex ;
	Texture LoadingTex ;
	Texture ConfirmationTex;
	LTRect AboutWindowRect ;
	bool isLoading = false ;
	bool showAbout = false ;
	bool ConfirmationDialog;

	public GUIStyle MainGUI ;
	public GUIStyle AboutMoreAppsStyle ;
	public GUIStyle BackButtonStyle ;
	public GUIStyle NoBtnStyle ;
	public GUIStyle YesBtnStyle ;
	public GUIStyle PlayBtnStyle;
	public GUIStyle ContinueBtnStyle ;
	public GUIStyle AboutBtnStyle ;
	public GUIStyle RateBtnStyle ;
	public GUIStyle MoreAppsStyle ;
	public GUIStyle ExitBtnStyle ;
	public GUIStyle SoundBtnStyle ;
	LTRect SoundBtnRect ;
	LTRect LevelButton;
	LTRect TileBtnRect ;
	LTRect PlayBtnRect ;
	LTRect ContinueBtnRect ;
	LTRect AboutBtnRect ;
	LTRect RateBtnRect ;
	LTRect MoreAppsBtnRect ;
	LTRect ExitBtnRect ;
	/// <summary>
	/// Vertical offset added to every button row: 0.1 when GameIndex is above 1, which moves the
	/// column down by 10% of the height.
	/// </summary>
	float yPos=0;
	Texture2D SoundOn;
	Texture2D SoundOff;
	
	bool sound = true ;
	#region Unity Functions
	void Start ()
	{
		// Sets the time scale to 1, so the menu runs at normal speed whatever value an earlier
		// scene left.
		Time.timeScale = 1 ;
		w = Screen.width;
		h = Screen.height ;
		AppLData = AppLevelData.Instance ;

		GameIndex = PlayerPrefs.GetInt (AppLevelData.GAME_INDEX , 1);
		if (GameIndex > 1)
		{
			yPos = 0.1f ;
		}
		// A missing key does not equal "false", so the first launch takes the else branch and
		// writes the marker and zero coins.
		if (PlayerPrefs.GetString (AppLevelData.FIRST_START_KEY) == "false") 
		{
			AppLevelData.Instance.coins = PlayerPrefs.GetInt (AppLevelData.COINS_KEY, 0);
		} 
		else 
		{
			PlayerPrefs.SetString (AppLevelData.FIRST_START_KEY, "false");
			PlayerPrefs.SetInt (AppLevelData.COINS_KEY,0);
			PlayerPrefs.Save();
		}

		AboutTex = Resources.Load ("aboutus") as Texture ;		
		TitleTex = Resources.Load("Title") as Texture;
		LoadingTex = Resources.Load ("LoadingBg") as Texture;
		ConfirmationTex = Resources.Load ("DialogBg") as Texture;
		SoundOn = Resources.Load("SoundOn") as Texture2D;
		SoundOff = Resources.Load("SoundOff") as Texture2D;
		AboutMoreAppsStyle.normal.background = Resources.Load("MoreAppOff") as Texture2D;
		AboutMoreAppsStyle.hover.background = Resources.Load("MoreAppOn") as Texture2D;
		AboutMoreAppsStyle.active.background = Resources.Load("MoreAppOn") as Texture2D;
		
		BackButtonStyle.normal.background = Resources.Load("BackOff") as Texture2D;
		BackButtonStyle.hover.background = Resources.Load("BackOn") as Texture2D;
		BackButtonStyle.active.background = Resources.Load("BackOn") as Texture2D;
		SoundBtnStyle.normal.background = Resources.Load("SoundOff") as Texture2D;
		
		YesBtnStyle.normal.background = Resources.Load("YesOff") as Texture2D;
		YesBtnStyle.hover.background = Resources.Load("YesOn") as Texture2D;
		YesBtnStyle.active.background = Resources.Load("YesOn") as Texture2D;
		NoBtnStyle.normal.background = Resources.Load("NoOff") as Texture2D;
		NoBtnStyle.hover.background = Resources.Load("NoOn") as Texture2D;
		NoBtnStyle.active.background = Resources.Load("NoOn") as Texture2D;
		AboutWindowRect = new LTRect (0, 0, w, h) ;
		// Button heights are fractions of the width, so buttons keep their shape on any aspect
		// ratio.
		SoundBtnRect 	= new LTRect (0.90f * w , 0.9f * h , 0.06f * w, 0.046f * w);
		TileBtnRect 	= new LTRect (0 * w , 0.05f * h , 0.9f * w, 0.3f * h);	
		// Rows sit at 22%, 39%, 56% and 73% of the height plus yPos, with x alternating between 1%
		// and 6%.
		PlayBtnRect 	= new LTRect (0.01f * w, (yPos + 0.22f) * h , 0.17f * w, 0.09f * w);
		RateBtnRect 	= new LTRect (0.06f * w, (yPos + 0.39f) * h , 0.17f * w, 0.09f * w);
		MoreAppsBtnRect = new LTRect (0.01f * w, (yPos + 0.56f) * h , 0.17f * w, 0.09f * w);
		ExitBtnRect 	= new LTRect (0.06f * w, (yPos + 0.73f) * h , 0.17f * w, 0.09f * w);
		// Sets the exit button rect's alpha to 0 with a duration of 0, so it takes effect at once.
		LeanTween.alpha (ExitBtnRect, 0f, 0f).setEase (LeanTweenType.easeOutQuad);
		loadDisplayAd ();
	}
	
	void Update ()
	{
		if (Application.isLoadingLevel) 
		{
			Loading ();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();	
		}
	}
	void onModuleFailedEvent()
	{
		loadDisplayAd ();
	}
	/// <summary>
	/// Initialises the display ad, caches it, then loads it, in that order.
	/// </summary>
	void loadDisplayAd()
	{
		AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache ();
		AdController.loadAd ();
	}
	void OnGUI ()
	{
		// Resizes the background to the current screen on every GUI pass.
		BackgroundTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);

		if (mapMenu) 
		{
			MapMenu();
		}
		
		if (showAbout) 
		{
			ShowAboutWindow();
		}
		
		if (isLoading) 
		{
			ShowLoading();
		}
		if (ConfirmationDialog) {
			ShowConfirmationDialog ();
		}

	}
	#endregion	
	void MapMenu ()
	{
		// The toggle's state sets the texture, VolumeOn and the listener pause on every pass, not
		// only when it changes.
		sound = GUI.Toggle (SoundBtnRect.rect, sound, string.Empty, SoundBtnStyle);
		if(sound)
		{
			SoundBtnStyle.normal.background = SoundOn;
			AppLevelData.Instance.VolumeOn = true;
			AudioListener.pause = false ;
		}
		else 
		{
			SoundBtnStyle.normal.background = SoundOff;
			AppLevelData.Instance.VolumeOn = false;
			AudioListener.pause = true ;
		}
		
		if(GUI.Button (ExitBtnRect.rect, string.Empty, ExitBtnStyle))
		{
			this.GetComponent<AudioSource>().Play();
			Application.Quit();
		}
		// Resets the GUI tint to opaque white for the buttons drawn after this.
		GUI.color = new Color (1.0f , 1.0f , 1.0f , 1.0f);
		if (GUI.Button (PlayBtnRect.rect, string.Empty, PlayBtnStyle)) 
		{
			this.GetComponent<AudioSource>().Play();
			// The target and time are written to AppLevelData before the scene loads.
			SetGameLevel ();
			isLoading = true;
			Application.LoadLevel("Hunting-Selection");

		}
		if (GUI.Button (RateBtnRect.rect, string.Empty, RateBtnStyle)) 
		{
			this.GetComponent<AudioSource>().Play();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.safarihunting");
		}
		if (GUI.Button (MoreAppsBtnRect.rect, string.Empty, MoreAppsStyle)) 
		{
			this.GetComponent<AudioSource>().Play();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
	}
	void ShowConfirmationDialog()
	{
		
		// The dialog is 0.65w wide and 0.57w tall, centred horizontally. With w=1000 and h=600 it
		// sits at x=175, y≈88 and is 650×570.
		Rect ConfirmationRect = new Rect (0.5f * w - 0.5f * w * 0.65f, 0.65f * h - 0.53f * w * 0.57f, 0.65f * w, 0.57f * w);

		GUI.BeginGroup (ConfirmationRect) ;

		float width = ConfirmationRect.width ;
		float height = ConfirmationRect.height ;
		GUI.DrawTexture (new Rect (0, 0, width, height), ConfirmationTex);
		if (GUI.Button (new Rect(0.13f * width, 0.35f * height ,0.18f * width, 0.18f * width), string.Empty, YesBtnStyle)) 
		{
			this.GetComponent<AudioSource>().Play();
			// Yes resets progress to 1, saves it, then loads the scene at build index 1.
			GameIndex = 1;
			SetGameLevel ();
			PlayerPrefs.SetInt (AppLevelData.GAME_INDEX, GameIndex);
			PlayerPrefs.Save ();
			ConfirmationDialog = false ;
			isLoading = true;			
			Application.LoadLevel(1);
		}
		if(GUI.Button (new Rect(0.7f * width, 0.35f * height ,0.18f * width, 0.18f * width), string.Empty, NoBtnStyle) )
		{
			this.GetComponent<AudioSource>().Play();
			mapMenu = true ;
			ConfirmationDialog = false ;
		}
		GUI.EndGroup ();
	}
	
	void SetGameLevel ()
	{
		// The target is GameIndex×4.8, truncated: 4 for index 1 and 9 for index 2. The duration is
		// GameIndex×40×0.9, truncated.
		AppLData.SetTarget ((int)(GameIndex * 3 * 1.6f));
		AppLData.SetTimeDuration ((int)(GameIndex * 40 * 0.9f));
	}
	void ShowAboutWindow ()
	{
		// Draws the about texture over the full screen, with a more-apps link and a Back button
		// that hides the panel.
		GUI.BeginGroup (AboutWindowRect.rect) ;
		GUI.DrawTexture (AboutWindowRect.rect, AboutTex);
		if(GUI.Button (new Rect(0.7f * w , 0.8f * h , 0.25f *w , 0.05f * w), string.Empty, AboutMoreAppsStyle))
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
		}
		if(GUI.Button (new Rect(0.05f * w , 0.91f * h , 0.18f *w , 0.06f * w), string.Empty, BackButtonStyle ))
		{
			this.GetComponent<AudioSource>().Play();
			showAbout = false ;
		}
		GUI.EndGroup () ;
	
	}
	void ShowLoading () 
	{
	}
	void Loading() 
	{
		// Shows the native large activity indicator while a scene is loading.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

}
