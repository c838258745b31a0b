/*
 * Draws a three-page level select screen with IMGUI, three slots per page for levels 1–9. A slot
 * loads its level by number as a scene name only when the saved unlock count allows it. The count
 * is read from PlayerPrefs under the key AppLevelData.HuntingAnimalSelected with a default of 1,
 * so level n needs UnlockIndex ≥ n. Each OnGUI pass first runs CheckMouseTouch, which swaps each
 * slot between its normal and hover rect under the first touch. It then draws the current page,
 * with lock icons over the locked slots from right to left. Escape returns to WeaponSelection.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour
{
	public GUIStyle mLevel_1_Style;
	public GUIStyle mLevel_2_Style; 
	public GUIStyle mLevel_3_Style; 
	public GUIStyle mLevel_4_Style; 
	public GUIStyle mLevel_5_Style; 
	public GUIStyle mLevel_6_Style; 
	public GUIStyle mLevel_7_Style; 
	public GUIStyle mLevel_8_Style; 
	public GUIStyle mLevel_9_Style; 
	/// <summary>
	/// The rects actually drawn for slots 1–3 on every page; CheckMouseTouch copies the Normal or
	/// Hover rect into them each pass.
	/// </summary>
	Rect Level_1_Rect;
	Rect Level_2_Rect;
	Rect Level_3_Rect;
	Rect Level_1_Rect_Normal;
	Rect Level_2_Rect_Normal;
	Rect Level_3_Rect_Normal;
	/// <summary>
	/// Hover rects sit slightly right of and below the normal ones and are about 2% smaller.
	/// </summary>
	Rect Level_1_Rect_Hover;
	Rect Level_2_Rect_Hover;
	Rect Level_3_Rect_Hover;
	Rect PreviousRect;
	Rect NextRect;
	public GUIStyle NextStyle;
	public GUIStyle PreviousStyle;
	public GUIStyle mLevelStyle;
	public GUIStyle MainGUI;
	Texture LoadingTex;
	Texture LockTex;
	public Font mFont;
	Rect LevelDialogRect;
	public Texture TextureChep1;
	public Texture TextureChep2;
	public Texture TextureChep3;
	bool IsLoading;
	Vector3 touchPos = Vector3.zero;
	/// <summary>
	/// Highest unlocked level number, read only once in Start.
	/// </summary>
	int UnlockIndex;
	/// <summary>
	/// Current page, kept in 1..3 by the Previous and Next buttons.
	/// </summary>
	int Page = 1;
	  
	int w;
	int h;
	#region Unity Functions
	void Start()
	{
		// Screen size is captured once; the rects built from it are not rebuilt if the screen
		// changes.
		w = Screen.width;
		h = Screen.height;
		UnlockIndex = PlayerPrefs.GetInt (AppLevelData.HuntingAnimalSelected, 1);
		IsLoading = false;
		LevelDialogRect = new Rect (0, 0, w, h);
		mLevelStyle.font = mFont;
		mLevelStyle.normal.textColor = Color.white;
		mLevelStyle.alignment = TextAnchor.MiddleCenter;
		mLevelStyle.fontSize = 30;
		LoadingTex = Resources.Load ("LoadingBg") as Texture;
		LockTex = Resources.Load ("lock") as Texture;
		// Slots start at 12%, 37.5% and 63% of the width, are 25% wide, and run from 32% of the
		// height for half the screen.
		Level_1_Rect_Normal = new Rect (0.12f * w, h * 0.32f, 0.25f * w, 0.5f * h);
		Level_1_Rect_Hover = new Rect (0.125f * w, h * 0.33f, 0.245f * w, 0.49f * h);

		Level_2_Rect_Normal = new Rect (0.375f * w, h * 0.32f, 0.25f * w, 0.5f * h);
		Level_2_Rect_Hover = new Rect (0.38f * w, h * 0.33f, 0.245f * w, 0.49f * h);

		Level_3_Rect_Normal = new Rect (0.63f * w, h * 0.32f, 0.25f * w, 0.5f * h);
		Level_3_Rect_Hover = new Rect (0.635f * w, h * 0.33f, 0.245f * w, 0.49f * h);

		PreviousRect = new Rect (w * 0f, h * 0.5f, w * 0.12f, h * 0.1f);
		NextRect = new Rect (w * 0.88f, h * 0.5f, w * 0.12f, h * 0.1f);
		touchPos = Vector3.zero;
	}
	void Update()
	{
		// Shows the native large activity indicator while a scene is loading.
		if (Application.isLoadingLevel)
		{
			Loading ();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GetComponent<AudioSource>().Play();
			Application.LoadLevel("WeaponSelection");
		}
	}

	void OnGUI()
	{
		// Runs before the pages draw, so the slot rects reflect this pass's touch.
		CheckMouseTouch ();
		switch (Page) 
		{
		case 1:
			{
				LoadPage1();
				break;}
		case 2:
			{
				LoadPage2();
				break;}
		case 3:
			{
				LoadPage3();
				break;}

		}
		if(GUI.Button (PreviousRect,string.Empty,PreviousStyle))
		{
			GetComponent<AudioSource>().Play();
			if(Page > 1)
			{
				Page --;
			}	
		}
		if(GUI.Button(NextRect,string.Empty,NextStyle))
		{
			GetComponent<AudioSource>().Play();
			if(Page < 3)
			{
				Page ++;
			}
		}
	}
	#endregion
	void ShowLoading()
	{
	}
	void Loading() 
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	public void CheckMouseTouch()
	{
		if (Input.touchCount > 0) 
		{
			// Touch y counts up from the bottom while GUI rects count down from the top.
			touchPos = new Vector3 (Input.GetTouch (0).position.x, Screen.height - Input.GetTouch (0).position.y);
		} 
		else 
		{
			// With no touch the point is (0,0), which lies outside every slot rect, so all slots
			// show their normal rect.
			touchPos = Vector3.zero;		
		}	
		// The test uses the rect chosen on the previous pass, so a finger at the edge of a slot
		// can flip it between hover and normal.
		if(Level_1_Rect.Contains(touchPos))
		{
			Level_1_Rect = Level_1_Rect_Hover;
		}
		else
		{
			Level_1_Rect = Level_1_Rect_Normal;		
		}
		
		if(Level_2_Rect.Contains(touchPos))
		{
			Level_2_Rect= Level_2_Rect_Hover;
		}	
		else
		{
			Level_2_Rect= Level_2_Rect_Normal;		
		}
		
		if(Level_3_Rect.Contains(touchPos))
		{
			Level_3_Rect= Level_3_Rect_Hover;
		}	
		else
		{
			Level_3_Rect= Level_3_Rect_Normal;		
		}
	}


	void LoadPage1()
	{

		GUI.DrawTexture (LevelDialogRect, TextureChep1);
		
		if (GUI.Button (Level_1_Rect, string.Empty, mLevel_1_Style)) 
		{
			// Level 1 needs UnlockIndex above 0, which the default of 1 meets.
			if(UnlockIndex>0)
			{
				Application.LoadLevel("1");
				IsLoading = true;
			}		
		}
		if (GUI.Button (Level_2_Rect, string.Empty, mLevel_2_Style)) 
		{
			if(UnlockIndex>1)
			{
				Application.LoadLevel("2");
				IsLoading = true;
			}		
		}		
		if (GUI.Button (Level_3_Rect, string.Empty, mLevel_3_Style)) 
		{
			if(UnlockIndex>2)
			{
				Application.LoadLevel("3");
				IsLoading = true;
			}		
		}
		float xPos=0.78f;
		float yPos=0.34f;
		// Page 1 draws one lock per slot numbered from UnlockIndex+1 to 3, starting at x=0.78w and
		// moving 0.25w left each time. With UnlockIndex 1, the locks fall on slots 3 and 2.
		int i= UnlockIndex;
		while(i<3)
		{
			GUI.DrawTexture(new Rect(w*xPos,h*yPos,w*0.1f,h*0.12f),LockTex);
			xPos -=0.25f;	
			i++;
		}
	}	
	void LoadPage2()
	{

		GUI.DrawTexture (LevelDialogRect, TextureChep2);
		
		
		if (GUI.Button (Level_1_Rect, string.Empty, mLevel_4_Style)) 
		{
			if(UnlockIndex>3)
			{
				Application.LoadLevel("4");
				IsLoading = true;
			}		
		}	
		if (GUI.Button (Level_2_Rect, string.Empty, mLevel_5_Style)) 
		{
			if(UnlockIndex>4)
			{
				Application.LoadLevel("5");
				IsLoading = true;
			}		
		}	
		if (GUI.Button (Level_3_Rect, string.Empty, mLevel_6_Style)) 
		{
			if(UnlockIndex>5)
			{
				Application.LoadLevel("6");
				IsLoading = true;
			}		
		}
		float xPos=0.78f;
		float yPos=0.34f;
		// Counts down from 6 while above UnlockIndex and stops below 4. With UnlockIndex 4 it
		// locks slots 6 and 5; with 1 it locks all three.
		int i= 6;
		while(i>UnlockIndex)
		{
			if(i<4)
				break;
			GUI.DrawTexture(new Rect(w*xPos,h*yPos,w*0.1f,h*0.12f),LockTex);
			xPos -=0.25f;	
			i--;
		}
	
	}
	void	LoadPage3 ()
	{

		GUI.DrawTexture (LevelDialogRect, TextureChep3);
		
		if (GUI.Button (Level_1_Rect, string.Empty, mLevel_7_Style)) 
		{
			if(UnlockIndex>6)
			{
				Application.LoadLevel("7");
				IsLoading = true;
			}		
		}	
		
		if (GUI.Button (Level_2_Rect, string.Empty, mLevel_8_Style)) 
		{
			if(UnlockIndex>7)
			{
				Application.LoadLevel("8");
				IsLoading = true;
			}	
		}	
		if (GUI.Button (Level_3_Rect, string.Empty, mLevel_9_Style)) 
		{
			if(UnlockIndex>8)
			{
				Application.LoadLevel("9");
				IsLoading = true;
			}	
		}
		float xPos=0.78f;
		float yPos=0.34f;
		// Same countdown for levels 9..7; the break keeps it from drawing more than three locks.
		int i= 9;
		while(i>UnlockIndex)
		{
			if(i<7)
				break;
			GUI.DrawTexture(new Rect(w*xPos,h*yPos,w*0.1f,h*0.12f),LockTex);
			xPos -=0.25f;	
			i--;
		}	


	}
	void createLevelItems(int level , float start_w , float start_h)
	{
		
	}
}
