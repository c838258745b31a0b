using UnityEngine;
using System;
using System.Collections;
using GoogleMobileAds.Api;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour {
	
	//FPS body mouvement
	private GunHanddle gunHanddle;
	private FPSController FPSmotor;

	//Touch Zones
	private TouchScreenVal touchMove;
	private TouchScreenVal touchAim;
	private TouchScreenVal touchShoot;
	private TouchScreenVal touchZoom;
	private TouchScreenVal touchBreath;

    private InterstitialAd interstitial;

	//GUI
    public GUIStyle MainGUI;
	public bool blnShoot = false;
    private bool blnZoom = false;
    public GUIStyle ShootBtnStyle;
	public GUIStyle ZoomBtnStyle;
	public GUIStyle BreathBtnStyle;
    public GUIStyle PauseBtnStyle;

    public GUIStyle SliderStyle;
    public GUIStyle SliderThumbStyle;
    public GUISkin SliderSkin;

    private int w;
    private int h;
    private Rect KillsRect;
    private Rect lblKilledRect;
    private Rect TimerRect;
    private Rect lblTimerRect;
    private Rect MissedRect;
    private Rect lblMissedRect;
    private Rect SliderRect;
    private Rect SliderStyleRect;
    private Rect PauseImageRect;

    private Texture2D KillsTex;
    private Texture2D MissedTex;
    private Texture2D TimerTex;

    //Zoom Slider Attributes
    private bool ShowZoomSlider;
    private bool GameOver = false;
    private float vSliderValue = -1.0f;

    public static bool LevelFailedDialog = false;
    private AppLevelData AppLData;
    private int startTime;
    private int pauseTime;
    private bool showHud = true;

    public bool GameOverDialog = false;
    public bool LevelCompletedDialog = false;
    public bool GamePauseDialog = false;
    private bool GamePlayerDialog = false;

    private Texture texGameOverDialog;
    private Texture texLevelCompletedDialog;
    private Texture texLevelFailedDialog;
    private Texture texPauseDialog;
    private Texture texPlayerDialog;

    public GUIStyle MenuBtnStyle;
    public GUIStyle PDNextBtnStyle;
    public GUIStyle RestartBtnStyle;
    public GUIStyle PDMenuBtnStyle;
    public GUIStyle PDRestartBtnStyle;
    public GUIStyle PDResumeBtnStyle;

    public GUIStyle SubmitBtnStyle;
    public GUIStyle SkipBtnStyle;
    public GUIStyle NameTfStyle;

    private string strPlayerName = "Player 1";
    private string strTitleLabel = "Enter Your Name";
    private int HeadShots;
    private int Accuracy;
    private bool invokeHeadShotsBonus = true;

    private int timeDuration = 200;
    private float FontSize = 16;

    private int target = 13;
    private bool is_chartboost_shown;
    private bool is_heyzap_shown;

    void Start() 
	{
	    w = Screen.width;
	    h = Screen.height;

        is_chartboost_shown = false;
        is_heyzap_shown = false;

        AppLData = AppLevelData.Instance;
        AppLData.ResetData();
        target = AppLData.target;
        timeDuration = AppLData.timeDuration;
	    LevelFailedDialog = false;

        Time.timeScale = 1.0f;
        AppLevelData.UnlockLevels = PlayerPrefs.GetInt(AppLevelData.HuntingAnimalSelected, 1);
        AppLData.ShotPlayed = false;
        AppLData.SetPlayerPos(transform.position);

	    StartCoroutine(GetOverallBestScore());

	    if (AppLData.VolumeOn) {
            AudioListener.pause = false;
	    }
	    else {
            AudioListener.pause = true;
	    }

        ShootBtnStyle.normal.background = Resources.Load("FireOff") as Texture2D;
        ShootBtnStyle.hover.background = Resources.Load("FireOn") as Texture2D;
        ShootBtnStyle.active.background = Resources.Load("FireOn") as Texture2D;

        ZoomBtnStyle.normal.background = Resources.Load("ZoomOff") as Texture2D;
        ZoomBtnStyle.hover.background = Resources.Load("ZoomOn") as Texture2D;
        ZoomBtnStyle.active.background = Resources.Load("ZoomOn") as Texture2D;

        BreathBtnStyle.normal.background = Resources.Load("HoldBreathOff") as Texture2D;
        BreathBtnStyle.hover.background = Resources.Load("HoldBreathOn") as Texture2D;
        BreathBtnStyle.active.background = Resources.Load("HoldBreathOn") as Texture2D;

        PauseBtnStyle.normal.background = Resources.Load("PauseOff") as Texture2D;
        PauseBtnStyle.hover.background = Resources.Load("PauseOn") as Texture2D;
        PauseBtnStyle.active.background = Resources.Load("PauseOn") as Texture2D;
        
        KillsRect = new Rect(w * 0.01f,h * 0.01f,w * 0.2f,w * 0.08f);
        TimerRect = new Rect(w - w*0.21f,h * 0.01f,w * 0.2f,w * 0.08f);
        MissedRect = new Rect(w - (w *0.40f),h * 0.01f,w * 0.17f,w * 0.08f);

        lblMissedRect = new Rect(w * 0.7f,h * 0.055f,w * 0.17f,w * 0.1f);
        lblKilledRect = new Rect(w * 0.1f, h * 0.055f, w * 0.2f, w * 0.1f);
        lblTimerRect = new Rect(w * 0.8f,h * 0.055f,w * 0.2f,w * 0.1f);
        SliderRect = new Rect(w * 0.9f,h * 0.3f,w * 0.1f,h * 0.3f);
        SliderStyleRect = new Rect(w * 0.9f,h * 0.3f,w * 0.04f,h * 0.3f);
        
        PauseImageRect = new Rect(w * 0.01f,h * 0.15f,w * 0.07f,w * 0.07f);

        KillsTex = Resources.Load("kills") as Texture2D;
        MissedTex = Resources.Load("missed") as Texture2D;
        TimerTex = Resources.Load("time") as Texture2D;

        SliderStyle.normal.background = Resources.Load("SliderBar") as Texture2D;
        SliderThumbStyle.normal.background = Resources.Load("SliderThumb") as Texture2D;

        texGameOverDialog = Resources.Load("GameOverBg") as Texture;
        texLevelCompletedDialog = Resources.Load("LevelCompletedBg") as Texture;
        texPauseDialog = Resources.Load("PauseDlgBg") as Texture;
        texPlayerDialog = Resources.Load("PopupNameBg") as Texture;
        texLevelFailedDialog = Resources.Load("LevelFailedBg") as Texture;

        MenuBtnStyle.normal.background = Resources.Load("MenuOff") as Texture2D;
        MenuBtnStyle.hover.background = Resources.Load("MenuOn") as Texture2D;
        MenuBtnStyle.active.background = Resources.Load("MenuOn") as Texture2D;

        RestartBtnStyle.normal.background = Resources.Load("RestartOff") as Texture2D;
        RestartBtnStyle.hover.background = Resources.Load("RestartOn") as Texture2D;
        RestartBtnStyle.active.background = Resources.Load("RestartOn") as Texture2D;

        PDMenuBtnStyle.normal.background = Resources.Load("PDMenuOff") as Texture2D;
        PDMenuBtnStyle.hover.background = Resources.Load("PDMenuOn") as Texture2D;
        PDMenuBtnStyle.active.background = Resources.Load("PDMenuOn") as Texture2D;

        PDNextBtnStyle.normal.background = Resources.Load("NextOff") as Texture2D;
        PDNextBtnStyle.hover.background = Resources.Load("NextON") as Texture2D;
        PDNextBtnStyle.active.background = Resources.Load("NextON") as Texture2D;

        PDRestartBtnStyle.normal.background = Resources.Load("PDRestartOff") as Texture2D;
        PDRestartBtnStyle.hover.background = Resources.Load("PDRestartOn") as Texture2D;
        PDRestartBtnStyle.active.background = Resources.Load("PDRestartOn") as Texture2D;

        PDResumeBtnStyle.normal.background = Resources.Load("PDResumeOff") as Texture2D;
        PDResumeBtnStyle.hover.background = Resources.Load("PDResumeOn") as Texture2D;
        PDResumeBtnStyle.active.background = Resources.Load("PDResumeOn") as Texture2D;

        NameTfStyle.normal.background = Resources.Load("TextBg") as Texture2D;

        SubmitBtnStyle.normal.background = Resources.Load("SubmitOff") as Texture2D;
        SubmitBtnStyle.hover.background = Resources.Load("SubmitOn") as Texture2D;
        SubmitBtnStyle.active.background = Resources.Load("SubmitOn") as Texture2D;

        SkipBtnStyle.normal.background = Resources.Load("SkipOff") as Texture2D;
        SkipBtnStyle.hover.background = Resources.Load("SkipOn") as Texture2D;
        SkipBtnStyle.active.background = Resources.Load("SkipOn") as Texture2D;

        Application.targetFrameRate = 60;

        touchMove = new TouchScreenVal(new Rect(0,h * 0.2f,(Screen.width / 2),Screen.height - (h * 0.2f)));
		touchAim = new TouchScreenVal( new Rect(Screen.width / 2,0,Screen.width,Screen.height));
		touchShoot = new TouchScreenVal(new Rect(w * 0.87f,h * 0.8f,w * 0.1f,w * 0.1f));
		touchZoom = new TouchScreenVal(new Rect(w * 0.87f,h* 0.6f,w * 0.1f,w * 0.1f));
		touchBreath = new TouchScreenVal(new Rect(w * 0.03f,h* 0.81f,h * 0.18f,h * 0.18f));

        //Inisitalize when game launch
        RequestInterstitial();
	}
	void Awake()
	{
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();

        PlayerPrefs.SetInt("isFirstFire", 0);
	}
	void Update() 
	{
        if (Application.isLoadingLevel)
        {
            Loading();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Levels");
        }
        if (!GameOver)
        {
            //MOVE AXES AXES
            Vector2 MoveAxes = touchMove.OnDragDirection(true);
            FPSmotor.Aim(MoveAxes);

            //JUMP
            Vector2 JumpAxes = touchMove.OnTouchDirection(false);

            FPSmotor.Jump(Input.GetButton("Jump"));

            //SHOOTING
            if (touchShoot.OnTouchPress())
            {
                blnShoot = true;
                gunHanddle.Shoot();
                AppLData.ShotPlayed = true;
                PlayerPrefs.SetInt("isFirstFire", 1);
            }
            else if (!touchShoot.OnTouchPress())
            {
                blnShoot = false;
            }
            if (touchZoom.OnTouchPress())
            {
                if (ShowZoomSlider)
                {
                    ShowZoomSlider = false;
                }
                else
                {
                    ShowZoomSlider = true;
                }
                gunHanddle.Zoom();
            }
            FPSmotor.Holdbreath(1);
            if (touchBreath.OnTouchPress())
            {
                FPSmotor.Holdbreath(0);
            }

            if (AppLData.Killed == AppLevelData.AnimalCount)
            {
                PlayerPrefs.SetInt(AppLevelData.HuntingAnimalSelected,AppLevelData.UnlockLevels + 1);
                PlayerPrefs.Save();
                StartCoroutine(LevelCompleteWait());
            }
            if (AppLevelData.Missed == AppLevelData.Max_Missed_Fire)
            {
                LevelFailedDialog = true;
            }
        }
    }
    void OnGUI()
    {
        GUI.depth = -100;
        if (showHud)
        {
            ShowHud();
        }
        if (AppLData.Killed >= target || startTime >= timeDuration)
        {
            if (!GameOver)
            {
                GameOver = true;
                showHud = false;
                if (AppLData.Killed >= target)
                {
                    int levelStatus = PlayerPrefs.GetInt(AppLevelData.GAME_INDEX, 1);
                    levelStatus++;
                    PlayerPrefs.SetInt(AppLevelData.GAME_INDEX, levelStatus);
                    PlayerPrefs.Save();
                    if (PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY, "false").Equals("true"))
                    {
                        GameOverDialog = true;
                    }
                    else
                    {
                        if (LeaderBoards.CheckInternet())
                        {
                            GamePlayerDialog = true;
                        }
                        else
                        {
                            GameOverDialog = true;

                        }
                    }
                }
                else
                {
                    LevelFailedDialog = true;
                }
            }
        }
        if (GameOverDialog)
        {
            if (!is_chartboost_shown)
            {
                loadIntertisial();
                is_chartboost_shown = true;
            }
            ShowGameOverDialog();   
        }
        if (GamePauseDialog)
        {
            if (!is_heyzap_shown)
            {
                is_heyzap_shown = true;
            }
            ShowPauseDialog();
        }
        if (GamePlayerDialog)
        {
            ShowPlayerNameDialog();
        }
        if (LevelCompletedDialog)
        {
            ShowLevelCompletedDialog();
        }
        if (LevelFailedDialog)
        {
            if (!is_chartboost_shown)
            {
                loadIntertisial();
                is_chartboost_shown = true;
            }

            ShowLevelFailedDialog();
        }
    }

    private void RequestInterstitial()
    {
#if UNITY_EDITOR
        string adUnitId = "unused";
#elif UNITY_ANDROID
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
#elif UNITY_IPHONE
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
#else
        string adUnitId = "unexpected_platform";
#endif

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    //SHOW LOADED INTERSTITIAL
    private void loadIntertisial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
  
   void ShowHud()
    {
        //HUD
        GUI.depth = -100;
        GUI.DrawTexture(KillsRect, KillsTex);
        GUI.DrawTexture(TimerRect, TimerTex);
        GUI.DrawTexture(MissedRect, MissedTex);
        MainGUI.fontSize = 35;
        MainGUI.fontStyle = FontStyle.Bold;
        MainGUI.normal.textColor = Color.white;
        MainGUI.fontSize = GetFontSize(22);
        if (!GamePauseDialog && !GameOverDialog && !LevelFailedDialog && !LevelCompletedDialog && !Application.isLoadingLevel)
        {
            GUI.Label(lblKilledRect, AppLData.Killed.ToString() + "/" + AppLevelData.AnimalCount, MainGUI);
            GUI.Label(lblMissedRect, AppLevelData.Missed + "/" + AppLevelData.Max_Missed_Fire, MainGUI);
        }

        startTime = (int)Time.timeSinceLevelLoad + 1;

        if (AppLData.Killed < target && startTime < timeDuration && !LevelFailedDialog && !GameOverDialog && !LevelCompletedDialog && !Application.isLoadingLevel)
        {
                TimeSpan t = TimeSpan.FromSeconds((timeDuration) - startTime);
                string timeText = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
                MainGUI.fontSize = GetFontSize(22);
                GUI.Label(lblTimerRect, timeText, MainGUI);
            }
        if (ShowZoomSlider)
        {
            vSliderValue = GUI.VerticalSlider(SliderRect, vSliderValue, 1f, -1f);

            GUI.Label(SliderStyleRect, string.Empty, SliderStyle);
            GUI.Label(new Rect(w * 0.9f, Screen.height * 0.42f - vSliderValue * 50 , w * 0.04f, h*0.07f), string.Empty, SliderThumbStyle);
            gunHanddle.ZoomAdjust((int)vSliderValue);
        }
		
        if (GUI.Button(PauseImageRect, string.Empty, PauseBtnStyle))
        {
            GamePauseDialog = true;
            pauseTime = (int)Time.timeSinceLevelLoad;
        }

        if (!GamePauseDialog && !GameOverDialog && !LevelFailedDialog && !LevelCompletedDialog && !Application.isLoadingLevel)
        {
            GUI.Button(touchShoot.AreaTouch, string.Empty, ShootBtnStyle);
            GUI.Button(touchZoom.AreaTouch, string.Empty, ZoomBtnStyle);
        }
    }

    void ShowPlayerNameDialog()
    {
        //Player Name dialog
        Rect nameDialogRect = new Rect((0.5f * w) - (0.5f * w * 0.5f), (0.5f * h) - (0.5f * w * 0.5f), 0.5f * w, 0.5f * w);
        float dialogW = nameDialogRect.width;
        float dialogH = nameDialogRect.height;
        GUI.BeginGroup(nameDialogRect);

        GUI.DrawTexture(new Rect(0, 0, dialogW, dialogW), texPlayerDialog);
        MainGUI.normal.textColor = Color.white;
        MainGUI.fontSize = 20;
        MainGUI.fontStyle = FontStyle.BoldAndItalic;
        MainGUI.fontSize = GetFontSize(20);
        GUI.Label(new Rect(0.10f * dialogW, 0.36f * dialogH, 0.2f * dialogW, 0.1f * dialogW), strTitleLabel, MainGUI);
        NameTfStyle.alignment = TextAnchor.MiddleLeft;
        strPlayerName = GUI.TextField(new Rect(0.08f * dialogW, 0.45f * dialogH, 0.85f * dialogW, 0.1f * dialogW), strPlayerName, NameTfStyle);
        bool pressed = GUI.Button(new Rect(0.5f * dialogW, 0.7f * dialogH, 0.47f * dialogW, 0.2f * dialogW), string.Empty, SubmitBtnStyle);
        if (pressed)
        {

            pressed = false;
            if (!LeaderBoards.CreatePlayer(strPlayerName))
            {
                strTitleLabel = "Username already exists enter another name";
            }
            else
            {
                PlayerPrefs.SetString(AppLevelData.PLAYER_EXISTS_KEY,"true");
                PlayerPrefs.SetString(AppLevelData.PLAYER_NAME_KEY,strPlayerName);
                PlayerPrefs.Save();
                GamePlayerDialog = false;
                GameOverDialog = true;
            }

        }
        if (GUI.Button(new Rect(0.05f* dialogW, 0.7f*dialogH, 0.47f * dialogW, 0.2f*dialogW), string.Empty, SkipBtnStyle))
        {
            GamePlayerDialog = false;
            GameOverDialog = true;
        }
        GUI.EndGroup();
    }

    void ShowLevelFailedDialog()
    {
        Rect GameOverDialogRect = new Rect(w * 0.5f - (0.5f * w * 0.6f), h * 0.5f - (0.5f * w * 0.6f), w * 0.6f, w * 0.57f);
        float dialogW = GameOverDialogRect.width;
        float dialogH = GameOverDialogRect.height;

        GUI.BeginGroup(GameOverDialogRect);

        GUI.DrawTexture(new Rect(0, 0, dialogW, dialogW), texGameOverDialog);

        MainGUI.normal.textColor = Color.white;
        MainGUI.fontStyle = FontStyle.Bold;
        MainGUI.fontSize = 35;
        MainGUI.alignment = TextAnchor.MiddleLeft;
        GUI.Label(new Rect(dialogW * 0.54f, dialogH * 0.27f, dialogW * 0.2f, dialogW * 0.1f), AppLData.OverAllTopScore.ToString(), MainGUI);
        if (invokeHeadShotsBonus)
        {
            invokeHeadShotsBonus = false;
            HeadShots = AppLData.HeadShots;
            AppLData.score = (int)AppLData.Killed * 100;
            AppLData.coins = 0;
            //Coins
            int SavedScore = PlayerPrefs.GetInt(AppLevelData.COINS_KEY, 0);
            int NewScore = AppLData.score + (HeadShots * 20);
            int LastBestScore = PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY, 0);
            StartCoroutine(CreateScore());
            if (NewScore > LastBestScore)
            {
                PlayerPrefs.SetInt(AppLevelData.BEST_SCORE_KEY, AppLData.score + (HeadShots * 20));
            }
            PlayerPrefs.Save();
            InvokeRepeating("HeadShotsBonus", 2.0f, 0.3f);
        }
        MainGUI.fontSize = 20;
        GUI.Label(new Rect(dialogW * 0.35f, dialogH * 0.42f, dialogW * 0.2f, dialogW * 0.1f), AppLData.HeadShots.ToString(), MainGUI);
        GUI.Label(new Rect(dialogW * 0.35f, dialogH * 0.5f, dialogW * 0.2f, dialogW * 0.1f), AppLData.Killed.ToString(), MainGUI);
        int Accuracy = (AppLData.Killed + AppLevelData.Missed) > 0 ? (int)((AppLData.Killed / (AppLData.Killed + AppLevelData.Missed)) * 100) : 0;

        GUI.Label(new Rect((dialogW * 0.35f), dialogH * 0.58f, dialogW * 0.2f, dialogW * 0.1f), Accuracy + "%", MainGUI);
        GUI.Label(new Rect(dialogW * 0.75f, dialogH * 0.43f, dialogW * 0.2f, dialogW * 0.1f), AppLData.score.ToString(), MainGUI);
        GUI.Label(new Rect(dialogW * 0.75f, dialogH * 0.54f, dialogW * 0.2f, dialogW * 0.1f), AppLData.coins.ToString(), MainGUI);
        if (GUI.Button(new Rect(dialogW * 0.08f, dialogH * 0.75f, dialogW * 0.45f, dialogW * 0.19f), string.Empty, MenuBtnStyle))
        {
            LevelFailedDialog = false;
            AppLData.ResetData();
            Application.LoadLevel("MainMenu");
        }
        if (GUI.Button(new Rect(dialogW * 0.5f, dialogH * 0.75f, dialogW * 0.45f, dialogW * 0.19f), string.Empty, RestartBtnStyle))
        {
            AppLData.ResetData();
            LevelFailedDialog = false;
            Application.LoadLevel(Application.loadedLevelName);
        }

        GUI.EndGroup();
    }

    int getAccuracy()
    {
        if (AppLData.Killed == 0)
        {
            AppLData.Accuracy = 0;
       }
        else
        {
                if (AppLevelData.AnimalCount >= AppLevelData.Max_Missed_Fire)
                {
                    AppLData.Accuracy = (int)((System.Math.Abs(AppLData.Killed - AppLevelData.Missed) / AppLevelData.AnimalCount) * 100);
                }
                else
                {
                    AppLData.Accuracy = (int)((System.Math.Abs(AppLData.Killed - AppLevelData.Missed) / AppLevelData.Missed) * 100);
                }
        }
        return AppLData.Accuracy;

    }

    void ShowLevelCompletedDialog()
    {
        Time.timeScale = 0;
        Rect LevelCompletedDialogRect = new Rect(w * 0.5f - (0.5f * w * 0.6f), h * 0.5f - (0.5f * w * 0.6f), w * 0.6f, w * 0.57f);

        float dialogW = LevelCompletedDialogRect.width;
        float dialogH = LevelCompletedDialogRect.height;

        GUI.BeginGroup(LevelCompletedDialogRect);

        GUI.DrawTexture(new Rect(0, 0, dialogW, dialogW), texLevelCompletedDialog);
        MainGUI.normal.textColor = Color.white;
        MainGUI.fontStyle = FontStyle.Bold;
        MainGUI.fontSize = 35;
        MainGUI.alignment = TextAnchor.MiddleLeft;
        GUI.Label(new Rect(dialogW * 0.54f, dialogH * 0.27f, dialogW * 0.2f, dialogW * 0.1f), AppLData.OverAllTopScore.ToString(), MainGUI);
        if (invokeHeadShotsBonus)
        {
            invokeHeadShotsBonus = false;
            HeadShots = AppLData.HeadShots;
            AppLData.score = (int)AppLData.Killed * 100;
            AppLData.coins = 0;
            //Coins
            int SavedScore = PlayerPrefs.GetInt(AppLevelData.COINS_KEY, 0);
            int NewScore = AppLData.score + (HeadShots * 20);
            int LastBestScore = PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY, 0);
            StartCoroutine(CreateScore());
            if (NewScore > LastBestScore)
            {
                PlayerPrefs.SetInt(AppLevelData.BEST_SCORE_KEY, AppLData.score + (HeadShots * 20));
            }
            PlayerPrefs.Save();
            InvokeRepeating("HeadShotsBonus", 2.0f, 0.3f);
        }
        MainGUI.fontSize = 20;
        GUI.Label(new Rect(dialogW * 0.35f, dialogH * 0.42f, dialogW * 0.2f, dialogW * 0.1f), AppLData.HeadShots.ToString(), MainGUI);
        GUI.Label(new Rect(dialogW * 0.35f, dialogH * 0.5f, dialogW * 0.2f, dialogW * 0.1f), AppLData.Killed.ToString(), MainGUI);
        int Accuracy = (int)((AppLData.Killed / (AppLData.Killed + AppLevelData.Missed)) * 100);

        GUI.Label(new Rect((dialogW * 0.35f), dialogH * 0.58f, dialogW * 0.2f, dialogW * 0.1f), Accuracy + "%", MainGUI);
        GUI.Label(new Rect(dialogW * 0.75f, dialogH * 0.43f, dialogW * 0.2f, dialogW * 0.1f), AppLData.score.ToString(), MainGUI);
        GUI.Label(new Rect(dialogW * 0.75f, dialogH * 0.54f, dialogW * 0.2f, dialogW * 0.1f), AppLData.coins.ToString(), MainGUI);
        if (GUI.Button(new Rect(dialogW * 0.08f, dialogH * 0.63f, dialogW * 0.45f, dialogW * 0.19f), string.Empty, MenuBtnStyle))
        {
            LevelCompletedDialog = false;
            AppLData.ResetData();
            Application.LoadLevel("MainMenu");
        }
        if (GUI.Button(new Rect(dialogW * 0.5f, dialogH * 0.63f, dialogW * 0.45f, dialogW * 0.19f), string.Empty, RestartBtnStyle))
        {
            Time.timeScale = 1.0f;
            AppLData.ResetData();
            LevelCompletedDialog = false;
            Application.LoadLevel(Application.loadedLevelName);
        }
        if (GUI.Button(new Rect(dialogW * 0.25f, dialogH * 0.76f, dialogW * 0.45f, dialogW * 0.19f), string.Empty, PDNextBtnStyle))
        {
            Time.timeScale = 1.0f;
            AppLData.ResetData();
            LevelCompletedDialog = false;
            if (AppLevelData.HuntingAnimalSelected != "Crocodile" && AppLevelData.HuntingAnimalSelected != "Bear")
            {
                LoadNextLevel();
            }
            else
            {
                if (AppLevelData.HuntingAnimalSelected == "Crocodile")
                {
                    int CurrentCrocodileLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel", 1);
                    PlayerPrefs.SetInt("CurrentCrocodileLevel", CurrentCrocodileLevel + 1);
                    PlayerPrefs.SetInt("CrocodileLevel", CurrentCrocodileLevel + 1);
                    Application.LoadLevel(Application.loadedLevel);
                }
                if (AppLevelData.HuntingAnimalSelected == "Bear")
                {
                    int CurrentBearLevel = PlayerPrefs.GetInt("CurrentBearLevel", 1);
                    PlayerPrefs.SetInt("CurrentBearLevel", CurrentBearLevel + 1);
                    PlayerPrefs.SetInt("BearLevel", CurrentBearLevel + 1);
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }
        GUI.EndGroup();
    }

    void ShowGameOverDialog()
    {
        Time.timeScale = 0;

        Rect GameOverDialogRect = new Rect(w * 0.5f - (0.5f * w * 0.6f), h * 0.5f - (0.5f * w * 0.6f), w * 0.6f, w * 0.57f);
        float dialogW = GameOverDialogRect.width;
        float dialogH = GameOverDialogRect.height;
        GUI.BeginGroup(GameOverDialogRect);

        GUI.DrawTexture(new Rect(0, 0, dialogW, dialogW),texLevelFailedDialog);
        if (GUI.Button(new Rect(dialogW * 0.2f,dialogH*0.4f,0.62f * dialogW, 0.1f*dialogW), string.Empty, PDMenuBtnStyle))
        {
            Time.timeScale = 1.0f;
            AppLData.ResetData();
            LevelFailedDialog = false;
            Application.LoadLevel("MainMenu");
        }
        if (GUI.Button(new Rect(dialogW * 0.2f, dialogH*0.66f, 0.62f*dialogW, 0.1f*dialogW), string.Empty, PDRestartBtnStyle))
        {
            Time.timeScale = 1.0f;
            AppLData.ResetData();
            LevelFailedDialog = false;
            Application.LoadLevel(Application.loadedLevelName);
        }
        GUI.EndGroup();

    }

    void ShowPauseDialog()
    {
        showHud = false;
        Rect PauseDialogRect = new Rect(0.5f * w - (0.45f * w * 0.6f), 0.5f * h - (0.53f * w * 0.57f), w * 0.6f, w * 0.57f);

        GUI.BeginGroup(PauseDialogRect);

        float dialogW = PauseDialogRect.width;
        float dialogH = PauseDialogRect.height;

        GUI.DrawTexture(new Rect(0, 0, dialogW, dialogH), texPauseDialog);
        if (GUI.Button(new Rect(dialogW * 0.2f, dialogH * 0.3f, 0.62f * dialogW, 0.1f * dialogW), string.Empty, PDResumeBtnStyle))
        {
            Time.timeScale = 1.0f;
            GamePauseDialog = false;
            showHud = true;
            is_heyzap_shown = false;
            timeDuration = timeDuration + (int)(Time.timeSinceLevelLoad - pauseTime);
        }
        if (GUI.Button(new Rect(dialogW * 0.2f, dialogH * 0.5f, 0.62f * dialogW, 0.1f * dialogW), string.Empty, PDMenuBtnStyle))
        {
            Time.timeScale = 1.0f;
            GamePauseDialog = false;
            showHud = true;
            AppLData.ResetData();
            Application.LoadLevel("MainMenu");
        }
        if (GUI.Button(new Rect(dialogW * 0.2f, dialogH * 0.7f, 0.62f * dialogW, 0.1f * dialogW), string.Empty, PDRestartBtnStyle))
        {
            GamePauseDialog = false;
            Time.timeScale = 1.0f;
            AppLData.ResetData();
            Application.LoadLevel(Application.loadedLevelName);
        }
        GUI.EndGroup();
        if (GamePauseDialog)
        {
            Time.timeScale = 0;

        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void HeadShotsBonus()
    {
    }
    IEnumerator CreateScore()
    {
        if (PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY, "false").Equals("true"))
        {
            string Name = PlayerPrefs.GetString(AppLevelData.PLAYER_NAME_KEY, string.Empty);
            int LastBestScore = PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY, 0);
            if (LastBestScore < AppLData.score)
            {
                LeaderBoards.CreateScore(Name, AppLData.score);
            }
        }
        yield return null;
    }
    IEnumerator GetOverallBestScore()
    {
        if (LeaderBoards.CheckInternet())
        {
            AppLData.OverAllTopScore = LeaderBoards.GetBestScore();
        }
        yield return null;
    }
    int GetFontSize(int Ratio)
    {
        return Mathf.Min(w, h) / Ratio;
    }
    void LoadNextLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);

    }

    void Loading()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
    IEnumerator LevelCompleteWait()
    {
        yield return new WaitForSeconds(3f);
        LevelCompletedDialog = true;
    }
}
