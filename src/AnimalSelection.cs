/*
 * Shows one animal at a time from Animals for the player to pick as a hunting target. Update calls
 * showHideAnimals, which acts on the is_animal_changed flag that OnGUI raises: it swaps the active
 * object and rebuilds the list of clip names. wait then steps through those clips every three
 * seconds. OnGUI draws cash, the lock state and the Previous, Next, Select and Back buttons each
 * pass, then the overlay that ActionState names. Cash is kept in PlayerPrefs and copied into the
 * cash field.
 */
using UnityEngine;

public class AnimalSelection : MonoBehaviour {

	enum Action
	{
		Normal,
		Loading,
		Purcahse,
		PurchaseSuccessfull,
		InsufficientFunds
	};

	/// <summary>
	/// Each entry needs an Animation component with at least one clip, because getAnimationList and
	/// wait index its clip names. Its tag is also the PlayerPrefs key for its unlock flag and the
	/// value handed to the next scene.
	/// </summary>
	public GameObject[] Animals;
	int w, h;
	private int selected_index;
	private int index;
	private int cash;
	private int Animal_Active_Status;
	private int animal_price;
	private float wait_timer;
	/// <summary>
	/// Start sets this flag, so the first Update activates animal 0. showHideAnimals clears it once
	/// the swap is done.
	/// </summary>
	private bool is_animal_changed;
	private bool isLoading;
	private string[] animation_names;
	private AnimationClip clip;
	private AnimationState anim_state;
	private Texture TextureLock, LoadingTex, PurchaseDialogTexture, SuccessfullyPurchaseDialogTexture, InsufficientDialogTexture;

	public GUIStyle NextStyle, PreviousStyle, SelectStyle, mFontStyle, BuyStyle, BackStyle, MainGUI, YesStyle, NoStyle, OkStyle;
	private Rect EarningRect, PreviousRect, NextRect, SelectRect, PriceRect, LockRect, BackRect, PurchaseDialogRect, PurchaseTextRect, YesRect, NoRect;
	public Rect OkRect;
	public Font font;

	Action ActionState;
    AppLevelData AppLData;
    static bool id_ad_shown = false;
    string last_animal_tag = string.Empty;
	/// <summary>
	/// Every rectangle is a fraction of the screen size read once here, so the layout does not
	/// follow later resolution changes. On a 1920x1080 screen, for example, NextRect starts at x =
	/// 1920 * 0.83 = 1593.6 and y = 1080 * 0.45 = 486.
	/// </summary>
	void Start () 
	{
		Time.timeScale = 1.0f;
        AppLData = AppLevelData.Instance;
        id_ad_shown = false;
		cash = PlayerPrefs.GetInt (AppLevelData.CASH_EARNED, 0);
		isLoading = false;
		is_animal_changed = true;
		Animal_Active_Status = 0;

		h = Screen.height;
		w = Screen.width;
		selected_index = 0;

		ActionState = Action.Normal;
		
		TextureLock = Resources.Load ("lock") as Texture;
		PurchaseDialogTexture = Resources.Load ("purchase") as Texture;
		SuccessfullyPurchaseDialogTexture = Resources.Load ("purchase sucessfully") as Texture;
		InsufficientDialogTexture = Resources.Load ("InSufficient Funds") as Texture;
		LoadingTex = Resources.Load ("LoadingBg") as Texture;
		
		EarningRect = new Rect (w * 0.66f, h * 0.07f, w * 0.15f, h * 0.12f);
		PreviousRect = new Rect (w * 0.0f, h * 0.45f, w * 0.16f, h * 0.12f);
		NextRect = new Rect (w * 0.83f, h * 0.45f, w * 0.16f, h * 0.12f);
		SelectRect = new Rect (w * 0.79f, h * 0.86f, w * 0.20f, h * 0.12f);
		PriceRect = new Rect (w * 0.01f, h * 0.02f, w * 0.25f, h * 0.1f);
		LockRect = new Rect (w * 0.4f, h * 0.4f, w * 0.20f, h * 0.25f);
		BackRect = new Rect (w * 0.00f, h * 0.86f, w * 0.20f, h * 0.12f);

		PurchaseDialogRect = new Rect (w * 0.15f, h * 0.1f, w * 0.7f, h * 0.8f);
		PurchaseTextRect = new Rect (w * 0.22f, h * 0.3f, w * 0.3f, h * 0.25f);
		YesRect = new Rect (w * 0.3f, h * 0.65f, w * 0.1f, h * 0.12f);
		NoRect = new Rect (w * 0.6f, h * 0.65f, w * 0.1f, h * 0.12f);
		OkRect =  new Rect (w * 0.5f, h * 0.65f, w * 0.18f, h * 0.14f);

		mFontStyle.font = font;
		mFontStyle.fontSize = 35;
		mFontStyle.normal.textColor = Color.yellow;

		if (AppLevelData.Instance.VolumeOn == false)
       		GetComponent<AudioSource> ().Pause ();
	}
	
	// Update is called once per frame
	void Update () 
	{
        // showHideAnimals must run before wait. On the first frame animation_names is still unset
        // and wait_timer is 0, so wait would read the list before it exists.
        showHideAnimals();
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GetComponent<AudioSource> ().Play ();
			Application.LoadLevel("MainMenu");
		}

		wait ();
	} 
	
	void playAnimalAnimation()
	{
		Animals [selected_index].transform.GetComponent<Animation> () [animation_names [Random.Range (0, animation_names.Length)]].wrapMode = WrapMode.Once;
		Animals [selected_index].transform.GetComponent<Animation> ().PlayQueued (animation_names [Random.Range (0, animation_names.Length)]);
	}

	void OnGUI ()
	{
		mFontStyle.normal.textColor = Color.green;
		GUI.Label (EarningRect, "Cash : $"+ cash + string.Empty , mFontStyle);
		
		mFontStyle.normal.textColor = Color.yellow;
		// A click at either end still plays the sound but leaves the index alone, so browsing
		// stops at the first and last animal instead of wrapping.
		if (GUI.Button (PreviousRect, string.Empty, PreviousStyle)) 
		{
			GetComponent<AudioSource>().Play();
			if (selected_index > 0) 
			{
				selected_index--;
				is_animal_changed = true;
			}
		}

		if (GUI.Button (NextRect, string.Empty, NextStyle)) 
		{
			GetComponent<AudioSource>().Play();
			if (selected_index < Animals.Length-1) 
			{
				selected_index++;
				is_animal_changed = true;
			}
		}

		if (GUI.Button (BackRect, string.Empty, BackStyle))
		{
			GetComponent<AudioSource>().Play();
			Application.LoadLevel("MainMenu");
		}

		// Positions 0 to 3 are always open. From position 4 on, an animal opens only when the
		// value stored under the previous animal's tag (default 1) has reached
		// AppLevelData.Max_Levels. With Max_Levels 9, a stored 5 keeps it locked and a stored 9
		// opens it.
		if(selected_index > 3)
		{
			if(PlayerPrefs.GetInt(Animals[selected_index-1].tag, 1) < AppLevelData.Max_Levels)
			{
				Animal_Active_Status = 0;
			}
			else
			{
				Animal_Active_Status = 1;
			}
		}
		else
		{
			Animal_Active_Status = 1;
		}

		if (Animal_Active_Status == 0)
		{
			GUI.DrawTexture (LockRect, TextureLock);
			GUI.Label (PriceRect, Animals [selected_index].name + " : Price $1000", mFontStyle);

		} 
		else
		{
			GUI.Label (PriceRect, Animals[selected_index].name, mFontStyle);
			if (GUI.Button (SelectRect, string.Empty, SelectStyle)) 
			{
				GetComponent<AudioSource>().Play();
				AppLevelData.HuntingAnimalSelected = Animals[selected_index].tag;
				Application.LoadLevel("WeaponSelection");
			}
		}

		InspectGameAction ();
	}

	/// <summary>
	/// Draws the overlay for ActionState on top of the main screen. In the Purcahse state, Yes buys
	/// only when cash is strictly greater than animal_price, and No returns to Normal. Each Ok
	/// button also returns to Normal.
	/// </summary>
	private void InspectGameAction ()
	{
		if (ActionState == Action.Loading)
		{
			ShowLoading();
		} 
		else if (ActionState == Action.Purcahse)
		{
			GUI.DrawTexture (PurchaseDialogRect, PurchaseDialogTexture);
			GUI.Label (PurchaseTextRect, "Do You Want to Unlock \n" + Animals[selected_index].tag + " Hunting by paying \n Amount $"+animal_price, mFontStyle);
		
			if (GUI.Button (YesRect , string.Empty, YesStyle))
			{
				// With cash 5000 and animal_price 4000, BuyAnimal leaves 1000 stored, and the next
				// OnGUI pass draws the success dialog.
				if (cash > animal_price)
				{
						BuyAnimal();
						ActionState = Action.PurchaseSuccessfull;
				}
				else
				{
					GUI.DrawTexture (PurchaseDialogRect, InsufficientDialogTexture);
					GUI.Label (PurchaseTextRect, "You Do Not Have Sufficent \nFunds To Purchase This \nItem.", mFontStyle);
					if (GUI.Button (OkRect , string.Empty, OkStyle))
					{
						ActionState = Action.Normal;
					}
				}
			}

			if (GUI.Button (NoRect , string.Empty, NoStyle))
			{
			  ActionState = Action.Normal;
			}
		}

		else if (ActionState == Action.PurchaseSuccessfull)
		{
			GUI.DrawTexture (PurchaseDialogRect, SuccessfullyPurchaseDialogTexture);
			GUI.Label (PurchaseTextRect, "You Have Successfully \n Purchased Item.", mFontStyle);
			if (GUI.Button (OkRect , string.Empty, OkStyle))
			{
					ActionState = Action.Normal;
			}

		} 
		else if (ActionState == Action.InsufficientFunds)
		{
			GUI.DrawTexture (PurchaseDialogRect, SuccessfullyPurchaseDialogTexture);
			GUI.Label (PurchaseTextRect, "You Have Successfully \n Purchased Item.", mFontStyle);
			if (GUI.Button (OkRect , string.Empty, OkStyle))
			{
				ActionState = Action.Normal;
			}
		}

	}

	
	/// <summary>
	/// Requests the Levels scene and draws a full-screen loading image. The label box is 0.3 by 0.1
	/// of the screen width and centred, so on a 1920-wide screen it is 576 by 192 pixels.
	/// </summary>
	private void ShowLoading()
	{
		Application.LoadLevel ("Levels");
		GUI.DrawTexture (new Rect (0, 0, w, h), LoadingTex);
		MainGUI.fontSize = 76;
		MainGUI.normal.textColor = Color.white;
		GUI.Label (new Rect (0.5f * w - 0.3f * w * 0.5f, 0.5f * h - 0.1f * w * 0.5f, 0.3f * w, 0.1f * w), "Loading...", MainGUI);
	}

	/// <summary>
	/// Every three seconds, cross-fades over 0.2 seconds to the next clip, wrapping after the last.
	/// With three clips, index runs 1, 2, 0, 1 and so on.
	/// </summary>
	private void wait ()
	{
		if (Time.time > wait_timer) 
		{
			if(index < animation_names.Length-1)
			{
				index ++;
			}
			else
			{
				index = 0;
			}
			Animals[selected_index].transform.GetComponent<Animation>().CrossFade(animation_names[index], 0.2f);
			anim_state = Animals[selected_index].transform.GetComponent<Animation>()[animation_names[index]];
			clip = Animals[selected_index].transform.GetComponent<Animation>().clip;
			wait_timer = Time.time  + 3.0f;
		}
	}
	private void showHideAnimals ()
	{
		if (is_animal_changed)
		{
			for(int a=0; a<Animals.Length; a++)
			{	
				if(a == selected_index)
				{
					Animals[selected_index].SetActive(true);
					Animal_Active_Status = PlayerPrefs.GetInt(Animals[selected_index].tag, 0);
					if(Animal_Active_Status == 0)
					{
						animal_price = getAnimalPrice(Animals[selected_index].tag);
					}
					getAnimationList();
				}
				else
				{
					Animals[a].SetActive(false);
				}
			}
			is_animal_changed = false;
		}
	}
	/// <summary>
	/// Sizes the array with GetClipCount and fills it by enumerating the component's states, using
	/// index as the fill counter. It then resets index, starts the first clip and sets wait's first
	/// switch three seconds later.
	/// </summary>
	private void getAnimationList ()
	{
		index = 0;
		animation_names = new string[Animals[selected_index].transform.GetComponent<Animation>().GetClipCount()];
		foreach (AnimationState animState in Animals[selected_index].transform.GetComponent<Animation>()) 
		{
			animation_names[index] = animState.clip.name;
			index++;
		}
		index = 0;

		Animals[selected_index].transform.GetComponent<Animation>().CrossFade(animation_names[index] , 0.2f );
		anim_state = Animals[selected_index].transform.GetComponent<Animation>()[animation_names[index]];
		clip = Animals[selected_index].transform.GetComponent<Animation>().clip;
		wait_timer  = Time.time + 3.0f;
	}

	/// <summary>
	/// Any tag not listed in the switch falls through and costs 0, as Stag does.
	/// </summary>
	private int getAnimalPrice (string tag)
	{
		int price = 0;
		switch (tag)
		{
		case "Stag": price = 0;break;
		case "Lion": price = 4000;break;
		case "Rhino": price = 3000;break;
		case "Hippo": price = 5000;break;
		}
		return price;
	}

	/// <summary>
	/// Subtracts the price from the stored cash and writes 1 under the animal's tag. It then
	/// re-reads both, so the cash field and Animal_Active_Status match what PlayerPrefs now holds.
	/// </summary>
	private void BuyAnimal ()
	{
		PlayerPrefs.SetInt (AppLevelData.CASH_EARNED, PlayerPrefs.GetInt (AppLevelData.CASH_EARNED, 0) - animal_price);
		PlayerPrefs.SetInt(Animals [selected_index].tag, 1);
		Animal_Active_Status = PlayerPrefs.GetInt(Animals[selected_index].tag, 0);
		cash = PlayerPrefs.GetInt (AppLevelData.CASH_EARNED, 0);
	}
}
