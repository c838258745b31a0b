using UnityEngine;
using System.Collections;

/// <summary>
/// The lion's health, its health bar, the flinch after a hit, and what happens on death. A hit
/// flagged by LionBehaviorManager drains health, and reaching zero plays death and awards cash
/// and a kill.
/// </summary>
public class LionHealthController : MonoBehaviour
{
	public float maxHeath = 5f;
	public bool isShootbyPlayer;
	public float currentHealth;
	private float healthBarShowTime;
	private float SW, SH;
	public Rect healthBarBGRect;
	public GUIStyle healthBarSlider;
	public GUIStyle healthBarBG;

	public bool isDeath;
	private bool isInjured;

	public GUIStyle fontStyle;
	// Use this for initialization
	void Start ()
	{
		SW=Screen.width;
		SH=Screen.height;
		// The bar's width is drawn from currentHealth, so health is scaled to the screen width.
		maxHeath = SW * 0.23f;
		currentHealth = maxHeath;
		healthBarBGRect = new Rect (SW*0.22f, SH*0.05f, SW*0.25f, SW*0.04f);
		fontStyle.font = Resources.Load("cambriab")as Font;
		fontStyle.fontSize = 15;
		fontStyle.normal.textColor = Color.yellow;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isShootbyPlayer)
		{
			healthBarShowTime = Time.time + 2f;
			// Level "1" sets the lions on the player, and there they take more damage.
			if (Application.loadedLevelName.Equals("1") && currentHealth > 0)
			{
				HealthDecrease (Random.Range (35, 40));
			}
			else if (currentHealth > 0)
			{
				HealthDecrease (Random.Range (20, 25));
			}
			if (currentHealth <= 0 && !isDeath)
			{
				DeathAnimation ();
			}
			isShootbyPlayer = false;
		}
		if (currentHealth < 0)
		{
			currentHealth = 0;
		}
	}

	void OnGUI ()
	{
		if (healthBarShowTime > Time.time && !Application.isLoadingLevel)
		{
			GUI.Label (new Rect (SW*0.3f, SH*0.01f, SW*0.25f, SW*0.04f), "Lion Health",fontStyle);
			GUI.Label (healthBarBGRect, string.Empty, healthBarBG);
			GUI.Label (new Rect (SW*0.23f, SH*0.06f, currentHealth, SW*0.028f), string.Empty, healthBarSlider);
		}
	}

	void HealthDecrease (float damageFactor)
	{
		if (currentHealth > 0)
		{
			currentHealth -= Time.deltaTime * damageFactor;
		}
		if (!isInjured)
		{
			StartCoroutine (WaitInjuredTime ());
			isInjured = true;
		}
	}

	void DeathAnimation ()
	{
		GetComponent<Animation>().Play ("death");
		AppLevelData.Instance.ShotPlayed = false;
		StartCoroutine (IncreaseKilled ());
		PlayerPrefs.SetInt (AppLevelData.CASH_EARNED, PlayerPrefs.GetInt (AppLevelData.CASH_EARNED, 0) + 100);
		isDeath = true;
	}

	private IEnumerator WaitInjuredTime ()
	{
		GetComponent<Animation>().Play ("getHit");
		yield return new WaitForSeconds (3f);
		if (currentHealth > 0)
		{
			GetComponent<Animation>().Play ("getHit");
			StartCoroutine (AgainMoveForward ());
		}
	}

	private IEnumerator AgainMoveForward ()
	{
		yield return new WaitForSeconds (3f);
		if (currentHealth > 0)
		{
			// Clearing the hit lets the chase resume.
			gameObject.GetComponent<LionBehaviorManager>().is_bullet_hit = false;
			GetComponent<Animation>().Play ("run");
			isInjured = false;
		}
	}

	private IEnumerator IncreaseKilled ()
	{
		yield return new WaitForSeconds (2f);
		AppLevelData.Instance.Killed++;
	}
}
