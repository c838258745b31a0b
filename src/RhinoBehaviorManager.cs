/*
 * Drives one predator animal through levels "1" to "9", chosen by the loaded scene name. At start
 * it loads its animation clips, mutes its audio when the app volume is off, and moves to a random
 * spot 100 to 220 units along +z from the player. Each frame it runs toward that level's target
 * until close, then plays the eat clip once and schedules the level-failed dialog. While
 * is_bullet_hit is set it stands still and passes the hit to RhinoHealthController. That
 * controller's isDeath flag stops all of this, and trailer mode replaces it with the attack clip.
 */
using System;
using System.Collections;
using UnityEngine;

public class RhinoBehaviorManager : MonoBehaviour
{
	/// <summary>
	/// Clips are fetched by name from the child Animation component in LoadAnimationClips; the rest
	/// of the class only uses their names to call Play.
	/// </summary>
	private AnimationClip idleEat;

	private AnimationClip idleBreathe;

	private AnimationClip walk;

	private AnimationClip run;

	private AnimationClip getHit;

	private AnimationClip death;

	private AnimationClip simpleAttack;

	private AnimationClip hitAttack;

	private AnimationClip walk2HitAttack;

	/// <summary>
	/// Chase speed in world units per second, since MoveTowards advances runSpeed * Time.deltaTime
	/// each frame; at the default 5, a still target 150 units away is reached in about 30 seconds.
	/// </summary>
	public float runSpeed = 5f;

	public Transform rhino;

	/// <summary>
	/// Set by the shooting side; while true the animal stops chasing and each frame hands a hit to
	/// RhinoHealthController, which clears it after the flinch delay if still alive.
	/// </summary>
	public bool is_bullet_hit;

	public bool is_death_animation_played;

	/// <summary>
	/// Latches when the animal first reaches its target, so the eat clip and the LevelFail
	/// coroutine start only once; it also stops OnGUI's distance measurement.
	/// </summary>
	private bool isLevelFail;

	/// <summary>
	/// Set only in level one, together with isLevelFail; from then on Update raises
	/// BleedBehavior.BloodAmount toward 0.6.
	/// </summary>
	private bool isDeathBlood;

	/// <summary>
	/// Player is set by the Start placement methods; Deer, Zebra, Cow and Prey are set by the
	/// per-level chase methods, which look them up again every frame.
	/// </summary>
	private GameObject Player;

	private GameObject Deer;

	private GameObject Zebra;

	private GameObject Cow;

	private GameObject Prey;

	public GameObject playerCamera;

	public GameObject trailerCamera;

	private void Start()
	{
		// Clips must be loaded before any Update plays them by name.
		LoadAnimationClips();
        if (!AppLevelData.Instance.VolumeOn)
            GetComponent<AudioSource>().volume = 0;
		// Only scene names "1" to "9" get a placement; any other scene keeps the position set in
		// the editor and leaves Player unassigned.
		if (Application.loadedLevelName.Equals("1"))
		{
			StartLevelOneBehavior();
		}
		else if (Application.loadedLevelName.Equals("2"))
		{
			StartLevelTwoBehavior();
		}
		else if (Application.loadedLevelName.Equals("3"))
		{
			StartLevelThreeBehavior();
		}
		else if (Application.loadedLevelName.Equals("4"))
		{
			StartLevelFourBehavior();
		}
		else if (Application.loadedLevelName.Equals("5"))
		{
			StartLevelFiveBehavior();
		}
		else if (Application.loadedLevelName.Equals("6"))
		{
			StartLevelSixBehavior();
		}
		else if (Application.loadedLevelName.Equals("7"))
		{
			StartLevelSevenBehavior();
		}
		else if (Application.loadedLevelName.Equals("8"))
		{
			StartLevelEightBehavior();
		}
		else if (Application.loadedLevelName.Equals("9"))
		{
			StartLevelNineBehavior();
		}
	}

	private void Update()
	{
		// Once the health controller marks death, no chase, catch check or animation change
		// happens here, so the death clip that controller started keeps playing.
		if (gameObject.GetComponent<RhinoHealthController>().isDeath)
		{
			return;
		}
		// In trailer mode the level logic is skipped entirely and only the attack clip is
		// requested each frame.
		if (Trailer.isGameTrailer)
		{
			gameObject.GetComponentInChildren<Animation>().Play(simpleAttack.name);
		}
		else if (Application.loadedLevelName.Equals("1"))
		{
			LevelOneBehavior();
			// Blood rises by half a unit per second: at 60 fps each frame adds about 0.0083, so
			// from 0 it passes 0.6 after roughly 1.2 seconds. The check comes before the add, so
			// the last step can go slightly past 0.6.
			if (isDeathBlood && BleedBehavior.BloodAmount < 0.6f)
			{
				BleedBehavior.BloodAmount += Time.deltaTime / 2f;
			}
		}
		else if (Application.loadedLevelName.Equals("2"))
		{
			LevelTwoBehavior();
		}
		else if (Application.loadedLevelName.Equals("3"))
		{
			LevelThreeBehavior();
		}
		else if (Application.loadedLevelName.Equals("4"))
		{
			LevelFourBehavior();
		}
		else if (Application.loadedLevelName.Equals("5"))
		{
			LevelFiveBehavior();
		}
		else if (Application.loadedLevelName.Equals("6"))
		{
			LevelSixBehavior();
		}
		else if (Application.loadedLevelName.Equals("7"))
		{
			LevelSevenBehavior();
		}
		else if (Application.loadedLevelName.Equals("8"))
		{
			LevelEightBehavior();
		}
		else if (Application.loadedLevelName.Equals("9"))
		{
			LevelNineBehavior();
		}
	}

	private void LoadAnimationClips()
	{
		idleEat = gameObject.GetComponentInChildren<Animation>().GetClip("idleEat");
		idleBreathe = gameObject.GetComponentInChildren<Animation>().GetClip("idleBreathe");
		walk = gameObject.GetComponentInChildren<Animation>().GetClip("walk");
		run = gameObject.GetComponentInChildren<Animation>().GetClip("run");
		simpleAttack = gameObject.GetComponentInChildren<Animation>().GetClip("simpleAttack");
		getHit = gameObject.GetComponentInChildren<Animation>().GetClip("getHit");
		death = gameObject.GetComponentInChildren<Animation>().GetClip("death");
		hitAttack = gameObject.GetComponentInChildren<Animation>().GetClip("2HitAttack");
		walk2HitAttack = gameObject.GetComponentInChildren<Animation>().GetClip("walk2HitAttack");
	}

	/// <summary>
	/// Waits two seconds after the animal reaches its target, then sets the static
	/// FPSInputController.LevelFailedDialog flag.
	/// </summary>
	private IEnumerator LevelFail()
	{
		yield return new WaitForSeconds(2f);
		FPSInputController.LevelFailedDialog = true;
	}

	/// <summary>
	/// Puts the animal within 10 units of the player on x and 100 to 150 units beyond it on z,
	/// keeping its own height; a player at (0, y, 0) gives x in [-10, 10] and z in [100, 150]. The
	/// other placement methods differ only in these ranges.
	/// </summary>
	private void StartLevelOneBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 10f, Player.transform.position.x + 10f);
		float z = UnityEngine.Random.Range(Player.transform.position.z + 100f, Player.transform.position.z + 150f);
		transform.position = new Vector3(x, transform.position.y, z);
	}

	private void StartLevelTwoBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 30f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 110f, Player.transform.position.z + 150f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelThreeBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		// This x range is lopsided: from 60 units below the player's x to 30 units above it.
		float x = UnityEngine.Random.Range(Player.transform.position.x - 60f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 200f, Player.transform.position.z + 220f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelFourBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 30f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 150f, Player.transform.position.z + 200f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelFiveBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 20f, Player.transform.position.x + 20f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 150f, Player.transform.position.z + 200f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelSixBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 20f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 150f, Player.transform.position.z + 180f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelSevenBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 30f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 150f, Player.transform.position.z + 180f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelEightBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 30f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 150f, Player.transform.position.z + 180f);
		transform.position = new Vector3(x, y, z);
	}

	private void StartLevelNineBehavior()
	{
		Player = GameObject.Find("PlayerPosition");
		float x = UnityEngine.Random.Range(Player.transform.position.x - 30f, Player.transform.position.x + 30f);
		float y = transform.position.y;
		float z = UnityEngine.Random.Range(Player.transform.position.z + 150f, Player.transform.position.z + 180f);
		transform.position = new Vector3(x, y, z);
	}

	/// <summary>
	/// Level one's target is the player, with a 5-unit catch radius; the other levels use 3 units
	/// against a prey animal. Each frame takes exactly one branch: caught, chasing or hit. While
	/// is_bullet_hit stays true the animal does not move and sets the health controller's flag
	/// again every frame.
	/// </summary>
	private void LevelOneBehavior()
	{
		GameObject player = GameObject.Find("PlayerPosition");
		if (Vector3.Distance(player.transform.position, transform.position) < 5f)
		{
			// After the first catch this branch does nothing while the player stays within 5
			// units; if the player moves farther away, the chase branch runs again.
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
				// Only level one sets this, and it starts the blood effect in Update.
				isDeathBlood = true;
			}
		}
		else if (!is_bullet_hit)
		{
			// LookAt aims at the target's full position, so a height difference also tilts the
			// animal.
			transform.LookAt(player.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			// RhinoHealthController clears isShootbyPlayer at the end of its own Update, so it
			// must be set again each frame for damage to keep accumulating.
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelTwoBehavior()
	{
		// Only the single object returned for the Stag tag is chased, and it is looked up again
		// every frame.
		Deer = GameObject.FindGameObjectWithTag("Stag");
		if (Vector3.Distance(Deer.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Deer.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Deer.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelThreeBehavior()
	{
		Zebra = GameObject.FindGameObjectWithTag("Zebra");
		if (Vector3.Distance(Zebra.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Zebra.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Zebra.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelFourBehavior()
	{
		Cow = GameObject.FindGameObjectWithTag("Cow");
		if (Vector3.Distance(Cow.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Cow.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Cow.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelFiveBehavior()
	{
		Prey = GameObject.FindGameObjectWithTag("Goat");
		if (Vector3.Distance(Prey.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Prey.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelSixBehavior()
	{
		// In level six the object named exactly LION chases a Zebra-tagged animal; any other name
		// chases a Stag.
		if (gameObject.name == "LION")
		{
			Prey = GameObject.FindGameObjectWithTag("Zebra");
		}
		else
		{
			Prey = GameObject.FindGameObjectWithTag("Stag");
		}
		if (Vector3.Distance(Prey.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Prey.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelSevenBehavior()
	{
		// Same split as level six: LION chases a Cow-tagged animal; any other name chases a Goat.
		if (gameObject.name == "LION")
		{
			Prey = GameObject.FindGameObjectWithTag("Cow");
		}
		else
		{
			Prey = GameObject.FindGameObjectWithTag("Goat");
		}
		if (Vector3.Distance(Prey.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Prey.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelEightBehavior()
	{
		// Level eight pairs predator and prey by exact object name: LION1 with ZEBRA1, LION2 with
		// ZEBRA2, and any other name with COW.
		if (gameObject.name == "LION1")
		{
			Prey = GameObject.Find("ZEBRA1");
		}
		else if (gameObject.name == "LION2")
		{
			Prey = GameObject.Find("ZEBRA2");
		}
		else
		{
			Prey = GameObject.Find("COW");
		}
		if (Vector3.Distance(Prey.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Prey.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	private void LevelNineBehavior()
	{
		// Same pairing as level eight, but keyed on LION and LIONESS1.
		if (gameObject.name == "LION")
		{
			Prey = GameObject.Find("ZEBRA1");
		}
		else if (gameObject.name == "LIONESS1")
		{
			Prey = GameObject.Find("ZEBRA2");
		}
		else
		{
			Prey = GameObject.Find("COW");
		}
		if (Vector3.Distance(Prey.transform.position, transform.position) < 3f)
		{
			if (!isLevelFail)
			{
				gameObject.GetComponentInChildren<Animation>().Play(idleEat.name);
				StartCoroutine(LevelFail());
				isLevelFail = true;
			}
		}
		else if (!is_bullet_hit)
		{
			transform.LookAt(Prey.transform.position);
			gameObject.GetComponentInChildren<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, Prey.transform.position, runSpeed * Time.deltaTime);
		}
		else if (is_bullet_hit)
		{
			gameObject.GetComponent<RhinoHealthController>().isShootbyPlayer = true;
		}
	}

	/// <summary>
	/// Draws nothing. Outside trailer mode, and until the level fails, it only measures the
	/// distance to the target in levels one to three, using the references cached by Start and the
	/// chase methods.
	/// </summary>
	private void OnGUI()
	{
		if (Trailer.isGameTrailer)
		{
			return;
		}
		float dist = 0f;
		if (!isLevelFail)
		{
			if (Application.loadedLevelName.Equals("1"))
			{
				dist = Vector3.Distance(transform.position, Player.transform.position);
			}
			else if (Application.loadedLevelName.Equals("2"))
			{
				dist = Vector3.Distance(transform.position, Deer.transform.position);
			}
			else if (Application.loadedLevelName.Equals("3"))
			{
				dist = Vector3.Distance(transform.position, Zebra.transform.position);
			}
		}
	}
}
