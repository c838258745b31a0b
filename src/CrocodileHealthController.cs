/*
 * Tracks a crocodile's health from player hits, draws a timed on-screen health bar, and runs the
 * hit, recovery and death sequence. Another component raises isShootbyPlayer, and Update consumes
 * it each frame. It subtracts a level-dependent, frame-scaled amount through HealthDecrease and
 * calls DeathAnimation once health reaches zero. HealthDecrease starts a two-stage coroutine chain
 * that plays the hit reaction and, if the crocodile survives six seconds, clears the behaviour's
 * hit flag and resumes running. Health is measured in screen pixels so that it doubles as the
 * width of the bar.
 */
using UnityEngine;
using System.Collections;

public class CrocodileHealthController : MonoBehaviour
{
	public bool isShootbyPlayer;
	public float  maxHeath = 5f;
	public float currentHealth;
	private float healthBarShowTime;
	private float SW;
	private float SH;
	public Rect healthBarBGRect;
	public Rect healthBarSliderRect;
	public GUIStyle healthBarSlider;
	public GUIStyle healthBarBG;
	public bool isDeath;
	private bool isInjured;
	public GUIStyle fontStyle;
	public GameObject spawnCrocodile;
	// Use this for initialization
	void Start () 
	{
		SW = Screen.width;
		SH = Screen.height;
		// Health equals the bar's full pixel width. At a 1000-pixel-wide screen maxHeath is 230,
		// and OnGUI draws the slider currentHealth pixels wide, so it shrinks to nothing at zero.
		maxHeath = SW * 0.23f;
		currentHealth = maxHeath;
		healthBarBGRect = new Rect (SW * 0.23f, SH * 0.05f, SW * 0.25f, SW * 0.04f);

		fontStyle.font = Resources.Load("cambriab") as Font;
		fontStyle.fontSize = 15;
		fontStyle.normal.textColor = Color.yellow;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isShootbyPlayer)
		{
			// Each hit frame keeps the bar visible until two seconds after the most recent hit.
			healthBarShowTime = Time.time + 2.0f;
			if(Application.loadedLevelName.Equals("Crocodile") && currentHealth > 0)
			{
				// The int overload of Random.Range excludes the upper bound, so the scene named
				// Crocodile takes 35 to 39 per second and every other scene 20 to 24.
				HealthDecrease(Random.Range(35,40));
			}
			else if(Application.loadedLevelName.Equals("2") && currentHealth > 0)
			{
				HealthDecrease(Random.Range(20,25));
			}
			else if(Application.loadedLevelName.Equals("3") && currentHealth > 0)
			{
				HealthDecrease(Random.Range(20,25));
			}
			else if(Application.loadedLevelName.Equals("4") && currentHealth > 0)
			{
				HealthDecrease(Random.Range(20,25));
			}
			else if(Application.loadedLevelName.Equals("5") && currentHealth > 0)
			{
				HealthDecrease(Random.Range(20,25));
			}
			else if(currentHealth > 0)
			{
				HealthDecrease(Random.Range(20,25));
			}
			// isDeath limits the death sequence to one run even though hit flags can still arrive
			// afterwards.
			if(currentHealth <= 0 && !isDeath)
			{
				DeathAnimation();
			}
			// The flag is consumed here, so damage is dealt only on frames in which it was set
			// again.
			isShootbyPlayer = false;
		}
		// Clamping after the death check keeps the drawn bar width from going negative.
		if(currentHealth < 0)
		{
			currentHealth = 0;
		}
	}
	
	void OnGUI()
	{
		if(healthBarShowTime > Time.time && !Application.isLoadingLevel)
		{
			GUI.Label (new Rect (SW * 0.26f, SH * 0.01f, SW * 0.25f, SW * 0.04f), "Croco Health", fontStyle);
			GUI.Label (healthBarBGRect, string.Empty, healthBarBG);
			GUI.Label (new Rect (SW * 0.23f , SH * 0.06f, currentHealth, SW * 0.028f), string.Empty, healthBarSlider);
		}
	}
	
	void HealthDecrease(float damageFactor)
	{
		if(currentHealth > 0)
		{
			// Damage is scaled by Time.deltaTime: CrocodileBehaviorManager sets the hit flag again
			// every frame until the crocodile moves on, so a hit takes 35–40 a second for 6 seconds.
			currentHealth -= Time.deltaTime * damageFactor; 
		}
		// isInjured stops a second reaction chain from starting while one is running. Only
		// AgainMoveForward clears it, and only if the crocodile is still alive.
		if(!isInjured)
		{
			StartCoroutine(WaitInjuredTime());
			isInjured = true;
		}
	}
	
	public void DeathAnimation()
	{
		GetComponent<Animation>().Play("death");
		AppLevelData.Instance.ShotPlayed = false;	
		StartCoroutine(IncreaseKilled());
		// The stored cash total rises by 100 at once. The kill count rises two seconds later,
		// which is still before the object is destroyed at five seconds.
		PlayerPrefs.SetInt(AppLevelData.CASH_EARNED, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED, 0) + 100);
		isDeath = true;
		// Handing the body to physics lets it fall under gravity while the death clip plays.
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().useGravity = true;
		Destroy(gameObject, 5.0f);
		
		// Reads the level being played: on level 2 the first death brings the second crocodile.
		int crocodileLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel", 1);
		
		if(crocodileLevel == 2)
		{
			Instantiate(spawnCrocodile, Vector3.zero, Quaternion.identity);		
		}
	}
	
	/// <summary>
	/// Plays the hit reaction, then waits three seconds. If the crocodile is still alive, it bites
	/// and hands over to AgainMoveForward for a further three seconds.
	/// </summary>
	IEnumerator WaitInjuredTime()
	{
		GetComponent<Animation>().Play("getHit");
		yield return new WaitForSeconds(3);
		if(currentHealth > 0)
		{
			GetComponent<Animation>().Play("biteLow");
			StartCoroutine(AgainMoveForward());
		}
	}
	
	IEnumerator AgainMoveForward()
	{
		yield return new WaitForSeconds(3);
		if(currentHealth > 0)
		{
			// Clearing the behaviour's hit flag lets it move again.
			gameObject.GetComponent<CrocodileBehaviorManager>().is_bullet_hit = false;
			GetComponent<Animation>().Play("run");
			isInjured = false;
		}
	}
	
	IEnumerator IncreaseKilled()
	{
		yield return new WaitForSeconds(2);
		AppLevelData.Instance.Killed++;
	}
	
}
