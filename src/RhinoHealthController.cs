/*
 * Tracks the predator's health and draws it as an on-screen bar whose pixel width is the health
 * value. RhinoBehaviorManager sets isShootbyPlayer each frame while its animal is hit. Update then
 * drains health at a per-level rate and clears the flag; at zero it plays the death clip, pays out
 * cash and sets isDeath, which halts the behavior manager. A hit also plays a flinch, and after
 * six seconds, if the animal is still alive, it clears the manager's is_bullet_hit so the chase
 * resumes.
 */
using UnityEngine;
using System.Collections;

public class RhinoHealthController : MonoBehaviour
{
	public float maxHeath = 5f;
	public bool isShootbyPlayer;
	public float currentHealth;
	private float healthBarShowTime;
	private float SW, SH;
	public Rect healthBarBGRect;
	public Rect healthBarSliderRect;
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
		// Max health equals the bar width: on a 1000-pixel-wide screen it is 230, drawn as a
		// 230-pixel slider.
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
			if (Application.loadedLevelName.Equals("1") && currentHealth > 0)
			{
				// Random.Range with ints excludes the upper bound, so the drain is 35 to 39 health
				// per second of hit, scaled by deltaTime in HealthDecrease.
				HealthDecrease (Random.Range (35, 40));
			}
			else if (Application.loadedLevelName.Equals("2") && currentHealth > 0)
			{
				HealthDecrease (Random.Range (20, 25));
			}
			else if (Application.loadedLevelName.Equals("3") && currentHealth > 0)
			{
				HealthDecrease (Random.Range (20, 25));
			}
			else if (Application.loadedLevelName.Equals("4") && currentHealth > 0)
			{
				HealthDecrease (Random.Range (20, 25));
			}
			else if (Application.loadedLevelName.Equals("5") && currentHealth > 0)
			{
				HealthDecrease (Random.Range (20, 25));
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
            GUI.Label (new Rect (SW*0.3f, SH*0.01f, SW*0.25f, SW*0.04f), "Rhino Health",fontStyle);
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
			// Starts the flinch sequence only once per hit; AgainMoveForward clears isInjured once
			// it has resumed the run.
			StartCoroutine (WaitInjuredTime ());
			isInjured = true;
		}
	}

	public void DeathAnimation ()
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
			gameObject.GetComponent<RhinoBehaviorManager>().is_bullet_hit = false;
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
