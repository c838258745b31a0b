/*
 * Drives a legacy Animation-based animal in one of two modes, chosen each frame by the
 * Trailer.isGameTrailer flag. While the flag is true the animal cycles at random between idle and
 * walk clips. Otherwise it plays its run clip, moves straight to animalsDestination and destroys
 * itself on arrival. Start resets the clip timer and caches clips from the attached Animation
 * component, and both modes then play those clips by name.
 */
using UnityEngine;

public class AnimalBehavior : MonoBehaviour {

    // Animation clips
    private AnimationClip idle1;
    private AnimationClip idle2;
    private AnimationClip walk;
    private AnimationClip run;
    private AnimationClip hornAttack1;
    private AnimationClip hornAttack2;
    private AnimationClip getHit;
    private AnimationClip death;

    public float runSpeed = 10;
	public GameObject animalsDestination;
	
	/// <summary>
	/// Time.time after which NormalBehavior picks a new clip; 0 makes the first Update pick one at
	/// once.
	/// </summary>
	private float timeToChangeClip = 0; 

    // Use this for initialization
    void Start () {
		timeToChangeClip = 0;
        LoadAnimationClips();
    }
	
	// Update is called once per frame
	void Update () {

        if(Trailer.isGameTrailer)
        {
            NormalBehavior();

        } else
        {
            RunningBehavior();
        }
	}

    void Death()
    {
        GetComponent<Animation>().Play(death.name);
    }

    void LoadAnimationClips()
    {
        // The idle and run clips differ per species, so the exact game object name selects which
        // clip names to fetch; the clips fetched after this chain use the same names for every
        // animal.
        if (gameObject.name == "otherStag")
        {
            idle1 = GetComponent<Animation>().GetClip("idle1");
            idle2 = GetComponent<Animation>().GetClip("idle2");
            run = GetComponent<Animation>().GetClip("run");
        
        } else if (gameObject.name == "otherZebra")
        {
            idle1 = GetComponent<Animation>().GetClip("idleBreathe");
            idle2 = GetComponent<Animation>().GetClip("idleEat");
            run = GetComponent<Animation>().GetClip("galop");

        } else if(gameObject.name == "otherCow")
        {
            idle1 = GetComponent<Animation>().GetClip("idle1");
            idle2 = GetComponent<Animation>().GetClip("idle2");
            run = GetComponent<Animation>().GetClip("run");

        } else if (gameObject.name == "otherGoat")
        {
            idle1 = GetComponent<Animation>().GetClip("idleBreathe");
            idle2 = GetComponent<Animation>().GetClip("idleEat");
            run = GetComponent<Animation>().GetClip("run");
        }

        walk = GetComponent<Animation>().GetClip("walk");
        hornAttack1 = GetComponent<Animation>().GetClip("hornAttack1");
        hornAttack2 = GetComponent<Animation>().GetClip("hornAttack2");
        getHit = GetComponent<Animation>().GetClip("getHit");
        death = GetComponent<Animation>().GetClip("death");
    }

    void NormalBehavior()
    {
        if (Time.time > timeToChangeClip)
        {
            // The integer overload of Range excludes its maximum, so this yields 0, 1 or 2, one
            // value per clip.
            int randomPosition = UnityEngine.Random.Range(0, 3);

            if (randomPosition == 0)
            {
                GetComponent<Animation>().Play(idle1.name);
            }
            else if (randomPosition == 1)
            {
                GetComponent<Animation>().Play(idle2.name);
            }
            else if (randomPosition == 2)
            {
                GetComponent<Animation>().Play(walk.name);
            }

            // The int overload gives 2, 3 or 4 seconds; at Time.time 10 with a roll of 3 the next
            // change comes at 13.
            timeToChangeClip = Time.time + UnityEngine.Random.Range(2, 5);
        }

        // Movement follows the playing clip rather than the roll, so the animal advances 2 units
        // per second only while walk is playing.
        if (GetComponent<Animation>().IsPlaying(walk.name))
        {
            // Translate works in local space by default, so this walks along the animal's own
            // backward axis whatever its rotation.
            transform.Translate(-Vector3.forward * 2 * Time.deltaTime);

        }
    }

    void RunningBehavior()
    {
        GetComponent<Animation>().Play(run.name);

        transform.LookAt(animalsDestination.transform.position);
        // MoveTowards never overshoots, so with runSpeed 10 and a 0.02 s frame the animal steps
        // 0.2 units and finally lands exactly on the target, which lets the equality test below
        // succeed.
        transform.position = Vector3.MoveTowards(transform.position, animalsDestination.transform.position, runSpeed * Time.deltaTime);

        if(transform.position == animalsDestination.transform.position)
        {
            Destroy(gameObject);
        }

    }
}
