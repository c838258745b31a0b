/*
 * Drives a prey animal in levels two, four and six. Start caches clips, mutes audio when the
 * volume setting is off and places it 50 to 100 units along +z from PlayerPosition. Each frame,
 * the level method measures the distance to its predator: between 4 and 70 units it runs toward
 * movableObject; at 4 or closer it plays the hit clip once and plays death 1.5 seconds later. When
 * the Hunter's lion or rhino health controller reports death, the object is destroyed after a
 * 3-second delay.
 */
using UnityEngine;

public class StagBehaviorManager : MonoBehaviour
{
    public GameObject Hunter;
	 private AnimationClip idle1;
	 private AnimationClip idle2;
	 private AnimationClip walk;
	 private AnimationClip run;
	 private AnimationClip hornAttack1;
	 private AnimationClip hornAttack2;
	 private AnimationClip getHit;
    private AnimationClip death;
    public bool is_bullet_hit;
    public bool is_death_animation_played;
	/// <summary>
	/// The point the stag runs toward. Its position is read afresh each frame, so a moving target
	/// gives a moving flee path.
	/// </summary>
	public Transform movableObject;
    private GameObject Player;
    public float runSpeed = 5;
    /// <summary>
    /// This field is not read; the flee range is written in the level methods as 70.
    /// </summary>
    public float thresholdDist = 20;

	void Start () {
		LoadAnimationClips();
        if (!AppLevelData.Instance.VolumeOn)
        {
            GetComponent<AudioSource>().volume = 0;
        }
		if(Application.loadedLevelName.Equals("2")) {
			StartLevelTwoBehavior();
		} 
        if (Application.loadedLevelName.Equals("4")) {
			StartLevelFourBehavior();
		} 
        if (Application.loadedLevelName.Equals("6")) {
			StartLevelSixBehavior();
		} 
	}
	
	// Update is called once per frame
	void Update () {
        // Either predator type is accepted; the component check avoids reading isDeath from a
        // controller that Hunter lacks.
        if (Hunter.GetComponent<LionHealthController>() && Hunter.GetComponent<LionHealthController>().isDeath)
        {
            Destroy(gameObject, 3);
        }
        if (Hunter.GetComponent<RhinoHealthController>() && Hunter.GetComponent<RhinoHealthController>().isDeath)
        {
            Destroy(gameObject, 3);
        }

		// Unlike the checks in Start, these branches are exclusive. In other scenes, this script
		// moves and animates nothing.
		if(Application.loadedLevelName.Equals("2"))
			LevelTwoBehavior();
		else if(Application.loadedLevelName.Equals("4"))
			LevelFourBehavior();
		else if(Application.loadedLevelName.Equals("6"))
			LevelSixBehavior();
	}
    void Death()
    {
        GetComponent<Animation>().Play(death.name);
    }

	void LoadAnimationClips() {
		idle1 = GetComponent<Animation>().GetClip("idle");
		idle2 = GetComponent<Animation>().GetClip("idle2");
		walk = GetComponent<Animation>().GetClip("walk");
		run = GetComponent<Animation>().GetClip("run");
		hornAttack1 =  GetComponent<Animation>().GetClip("hornAttack1");
		hornAttack2 = GetComponent<Animation>().GetClip("hornAttack2");
		getHit = GetComponent<Animation>().GetClip("getHit");
		death = GetComponent<Animation>().GetClip("death");
	}
	//Stag behavior level two.
	void StartLevelTwoBehavior(){
		Player = GameObject.Find ("PlayerPosition");
		float x = Random.Range(Player.transform.position.x-30,Player.transform.position.x+30);
		float y = transform.position.y;
		float z = Random.Range(Player.transform.position.z+50,Player.transform.position.z+100);
		transform.position = new Vector3(x,y,z);
	}
	void StartLevelFourBehavior(){
		Player = GameObject.Find ("PlayerPosition");
		float x = Random.Range(Player.transform.position.x-30,Player.transform.position.x+30);
		float y = transform.position.y;
		float z = Random.Range(Player.transform.position.z+50,Player.transform.position.z+100);
		transform.position = new Vector3(x,y,z);
	}
	void StartLevelSixBehavior(){
		Player = GameObject.Find ("PlayerPosition");
		// Level six narrows x to between 5 below and 30 above the player's x.
		float x = Random.Range(Player.transform.position.x-5,Player.transform.position.x+30);
		float y = transform.position.y;
		float z = Random.Range(Player.transform.position.z+50,Player.transform.position.z+100);
		transform.position = new Vector3(x,y,z);
	}
	//Level two bahaviour.
	void LevelTwoBehavior(){
		// Level two uses whichever predator is present: the Lion tag first, and the Rhino tag if
		// none is found.
		GameObject lionObj = GameObject.FindGameObjectWithTag("Lion");
        if (!lionObj)
        {
            lionObj = GameObject.FindGameObjectWithTag("Rhino");
        }

		float dist = Vector3.Distance(lionObj.transform.position,transform.position);
		// The run happens only strictly between 4 and 70 units, and only before the hit. For
		// example, at 80 units nothing is played or moved, at 30 it runs, and at 3 the hit
		// sequence starts.
		if(dist < 70 && dist > 4 && !is_death_animation_played) {
			transform.LookAt(movableObject.position);
			GetComponent<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
		} else {
			if(dist <= 4) {
                if (!is_death_animation_played)
                {
                    GetComponent<Animation>().Play(getHit.name);
                    // Invoke calls Death by name after 1.5 seconds, so the hit clip plays first.
                    // The flag set next keeps later frames from restarting the sequence or the
                    // run.
                    Invoke("Death", 1.5f);
                    is_death_animation_played = true;
                }
			}
		}
	}
	//Level 4 bahaviour.
	void LevelFourBehavior(){
		// Level four looks only for the Lion tag.
		GameObject lionObj = GameObject.FindGameObjectWithTag("Lion");
		float dist = Vector3.Distance(lionObj.transform.position,transform.position);
		if(dist < 70 && dist > 4 && !is_death_animation_played) {
			transform.LookAt(movableObject.position);
			GetComponent<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
		} else {
			if(dist <= 4) {
                if (!is_death_animation_played)
                {
                    GetComponent<Animation>().Play(getHit.name);
                    Invoke("Death", 1.5f);
                    is_death_animation_played = true;
                }
			}
		}
	}
	//Level 6 bahaviour.
	void LevelSixBehavior(){
		// Level six tracks the object named LIONESS rather than a tag.
		GameObject lionObj = GameObject.Find("LIONESS");
		float dist = Vector3.Distance(lionObj.transform.position,transform.position);
		if(dist < 70 && dist > 4 && !is_death_animation_played) {
			transform.LookAt(movableObject.position);
			GetComponent<Animation>().Play(run.name);
			transform.position = Vector3.MoveTowards(transform.position, movableObject.position, runSpeed * Time.deltaTime);
		} else {
			if(dist <= 4) {
                if (!is_death_animation_played)
                {
                    GetComponent<Animation>().Play(getHit.name);
                    Invoke("Death", 1.5f);
                    is_death_animation_played = true;
                }
			}
		}
	}
}
