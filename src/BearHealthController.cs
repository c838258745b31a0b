/*
 * Holds the bear's health, drains it for every frame in which isShootbyPlayer is set, and draws a
 * health bar for one second after the latest hit. Maximum health equals 23% of the screen width,
 * so the bar's pixel width can be currentHealth itself. Each hit starts at most one reaction
 * chain: WaitInjuredTime leads to AgainMoveForward, which clears BearController.is_bullet_hit so
 * the bear charges again. Reaching zero plays the death animation, awards cash and schedules the
 * bear and its prey for destruction.
 */
using UnityEngine;
using System.Collections;

public class BearHealthController : MonoBehaviour
{
	public bool isShootbyPlayer = false;
	public float maxHeath=5f;
	public float currentHealth;
	private float healthBarShowTime;
	private float SW, SH;
	public Rect healthBarBGRect;
	public Rect healthBarSliderRect;
	public GUIStyle healthBarSlider;
	public GUIStyle healthBarBG ;
	public bool isDeath;
	private bool isInjured;
	public GUIStyle fontStyle;
	public GameObject spawnCrocodile;
	public GameObject prey;
	private int level;
	
	void Start ()
	{
		SW = Screen.width; SH = Screen.height;
		// On a screen 1280 pixels wide, this is 294.4, which is also the full bar width.
		maxHeath=SW*0.23f;
		currentHealth = maxHeath;
		healthBarBGRect = new Rect(SW*0.23f, SH*0.05f, SW*0.25f,SW*0.04f);
		fontStyle.font = Resources.Load ("cambriab") as Font;
		fontStyle.fontSize=15;
		fontStyle.normal.textColor =Color.yellow;
		level=PlayerPrefs.GetInt("CurrentBearLevel",1);
	}

	void Update ()
	{
		if(isShootbyPlayer)
		{
			// Keeps the bar visible until one second after the last damaging frame.
			healthBarShowTime = Time.time + 1f;
			if(level==1)
			{
				// Random.Range with ints excludes the upper bound, giving 35–44. HealthDecrease
				// scales the result by deltaTime, so it is damage per second: at 40, a 294.4 bar
				// empties in about 7.4 s of continuous hits.
				HealthDecrease(Random.Range(35, 45));
			}
			else if(level==5)
			{
				HealthDecrease(Random.Range(20, 30));
			}
			else
			{
				HealthDecrease(Random.Range(15, 20));
			}			
		 	// isDeath makes DeathAnimation run only once, even if hits continue after health
		 	// reaches zero.
		 	if (currentHealth <= 0 && !isDeath)
			{
				DeathAnimation();
			}
			isShootbyPlayer = false;
		}
		// Clamps any overshoot below zero so the slider never gets a negative width.
		if(currentHealth < 0)
		{
			isShootbyPlayer = false;
			currentHealth = 0;
		}
	}

	void OnGUI () 
	{
		if(healthBarShowTime > Time.time && !Application.isLoadingLevel)
		{
			GUI.Label(new Rect (SW*0.26f, SH*0.01f, SW*0.25f, SW*0.04f),"Bear Health",fontStyle);
			GUI.Label(healthBarBGRect, string.Empty, healthBarBG);
			GUI.Label(new Rect(SW*0.23f, SH*0.06f, currentHealth, SW*0.028f), string.Empty, healthBarSlider);
		}
	}
	
	// Health decreasing on Shooting
	void HealthDecrease(float damageFactor) 
	{
		// The drain stops at zero, but the hit-reaction check below still runs.
		if(currentHealth > 0)
		{
			currentHealth -= Time.deltaTime * damageFactor;
		}
		// isInjured lets only one reaction chain run at a time. It is cleared only by
		// AgainMoveForward, and only while the bear is alive.
		if(!isInjured)
		{
			StartCoroutine(WaitInjuredTime());
			isInjured = true;
		}
		
	}

	// Making Death Animation of an Attacker
	public void DeathAnimation()
	{
		// The 2-second kill count in IncreaseKilled finishes before the 5-second destroy. Prey is
		// removed after 1 second.
		GetComponent<Animation>().Play("4LegsDeath");
		AppLevelData.Instance.ShotPlayed=false;
		StartCoroutine(IncreaseKilled());
		PlayerPrefs.SetInt(AppLevelData.CASH_EARNED,PlayerPrefs.GetInt(AppLevelData.CASH_EARNED,0)+100);
		isDeath=true;
		Destroy(gameObject,5f);
		Destroy(prey,1f);
	}

	// Plays the hit reaction and waits before moving again
	IEnumerator WaitInjuredTime()
	{
		GetComponent<Animation>().Play("getHitL");
		yield return new WaitForSeconds(2f);
		// A bear killed during the wait skips the resume chain, so it stays halted.
		if(currentHealth>0)
		{
			GetComponent<Animation>().Play("getHitL");
			StartCoroutine(AgainMoveForward());
		}
	} 

	// After Attach is back from getting bullets then it attack again.
	IEnumerator AgainMoveForward()
	{
		yield return new WaitForSeconds(1f);
		if(currentHealth>0)
		{
			// Releases BearController's halt, so its next Update moves the bear again.
			gameObject.GetComponent<BearController>().is_bullet_hit=false;
			GetComponent<Animation>().Play("run");
			isInjured = false;
		}
	}

	// Increasing killed count if play will kill bear
	IEnumerator IncreaseKilled()
	{
		yield return new WaitForSeconds(2f);
		AppLevelData.Instance.Killed++;
	}
}
