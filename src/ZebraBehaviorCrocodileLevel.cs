/*
 * Moves one animal between two marked points and ends the level after it has been driven back too
 * often. Start loads named clips, rolls a limit of 2 or 3 flights and reads the saved level. On
 * levels 4, 5 and 9 it places the animal at random near the object named ZebraRelativePos, and
 * Update then runs that level's behaviour, which takes the same steps on all three. On other
 * levels the animal does nothing. The public isCrocodileNearby flag, set from outside, starts a
 * gallop back to initialPos; otherwise the animal walks on to finalPos. The flight that reaches
 * the limit ends in a catch on its next frame: the animal plays its death, and the level-failed
 * dialog follows 5 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ZebraBehaviorCrocodileLevel : MonoBehaviour {

    private AnimationClip idleBreathe;
    private AnimationClip idleEat;
    private AnimationClip walk;
    private AnimationClip walkEat;
    private AnimationClip galop;
    private AnimationClip idleLookAround;
    private AnimationClip trot;
    private AnimationClip getHit;
    private AnimationClip death;
    private int currentLevel;
    public bool is_bullet_hit = false;
    public bool is_death_animation_played = false;
    /// <summary>
    /// Anchor for the random start placement, looked up by name in the level's Start step.
    /// </summary>
    private GameObject ZebraRelativePos;
    bool isStateChange = false;
    /// <summary>
    /// Time.time after which the resting animation may be rerolled; each reroll pushes it 4 seconds
    /// later.
    /// </summary>
    private float waitToChange = 0.0f;
    private AnimationClip currentAnimation;
    private GameObject[] crocodile;
    public bool isCrocodileNearby = false;
    public bool inSensitiveRegion = false;
    /// <summary>
    /// End of the rest window. Each gallop frame refreshes it to now + 5 seconds, so the flight
    /// branch keeps running for 5 seconds after arrival even if the crocodile flag clears.
    /// </summary>
    private float restAndWaitTime = 0.0f;
    /// <summary>
    /// Both transforms are read every frame: the animal gallops back to initialPos and walks on to
    /// finalPos.
    /// </summary>
    public Transform initialPos;
    public Transform finalPos;
    /// <summary>
    /// Gallop speed in units per second; the walk to finalPos uses half of it.
    /// </summary>
    public float runSpeed = 5.0f;
    /// <summary>
    /// Makes each flight count only once in restCounter; it is cleared only when the animal stands
    /// at initialPos.
    /// </summary>
    private bool isCounterUpdated = false;
    private int restCounter = 0;
    /// <summary>
    /// Set at the catch; from then on Update returns early and the animal freezes in its death
    /// pose.
    /// </summary>
    private bool isCameraAnimate = false;
    /// <summary>
    /// Flight limit of 2 or 3, because the integer Random.Range(2, 4) excludes 4.
    /// </summary>
    private float maxCounter;

    // Use this for initialization
    void Start() {
        crocodile = GameObject.FindGameObjectsWithTag("Crocodile");
        LoadAnimationClips();
        maxCounter = UnityEngine.Random.Range(2, 4);
        if (!AppLevelData.Instance.VolumeOn)
        {
            GetComponent<AudioSource>().volume = 0;
        }

        // The level comes from the PlayerPrefs key CurrentCrocodileLevel, defaulting to 1; only 4,
        // 5 and 9 get placement and behaviour.
        currentLevel = PlayerPrefs.GetInt("CurrentCrocodileLevel", 1);

        if (currentLevel == 4)
            StartLevelFourBehavior();
        if (currentLevel == 5)
            StartLevelFiveBehavior();
        if (currentLevel == 9)
            StartLevelNineBehavior();

    }
	
	// Update is called once per frame
	void Update () {

        // Every behaviour freezes while the camera animation plays, including the flight timer
        // logic, but restAndWaitTime keeps running against Time.time. A caught zebra stays dead.
        if (Trailer.isCameraAnim || isCameraAnimate)
            return;


        if (currentLevel == 4)
            LevelFourBehavior ();
        if (currentLevel == 5)
            LevelFiveBehavior ();
        if (currentLevel == 9)
            LevelNineBehavior ();

	}

    void Death()
    {
        GetComponent<Animation>().Play(death.name);
    }

    /// <summary>
    /// Looks up each clip by name on the Animation component once; the behaviours then play them
    /// through the clip's name.
    /// </summary>
    void LoadAnimationClips()
    {
        idleBreathe = GetComponent<Animation>().GetClip("idleBreathe");
        idleEat =  GetComponent<Animation>().GetClip("idleEat");
        walk =  GetComponent<Animation>().GetClip("walk");
        walkEat =  GetComponent<Animation>().GetClip("walkEat");
        galop =  GetComponent<Animation>().GetClip("galop");
        idleLookAround =  GetComponent<Animation>().GetClip("idleLookAround");
        trot =  GetComponent<Animation>().GetClip("trot");
        getHit =  GetComponent<Animation>().GetClip("getHit");
        death =  GetComponent<Animation>().GetClip("death");
    }

    /// <summary>
    /// Places the animal at random in a box beside ZebraRelativePos: x from the anchor's x to x +
    /// 30, z within 50 on either side, y equal to the anchor's. With the anchor at (100, 2, 0), the
    /// animal lands in x 100–130, z -50–50, at height 2.
    /// </summary>
    void StartLevelFourBehavior()
    {
        ZebraRelativePos = GameObject.Find("ZebraRelativePos");
        float xPos = UnityEngine.Random.Range(ZebraRelativePos.transform.position.x, ZebraRelativePos.transform.position.x + 30.0f);
        float yPos = ZebraRelativePos.transform.position.y;
        float zPos = UnityEngine.Random.Range(ZebraRelativePos.transform.position.z - 50.0f, ZebraRelativePos.transform.position.z + 50.0f);
        transform.position = new Vector3(xPos, yPos, zPos);
    }

    /// <summary>
    /// Same placement as for level four.
    /// </summary>
    void StartLevelFiveBehavior()
    {
        ZebraRelativePos = GameObject.Find("ZebraRelativePos");
        float xPos = UnityEngine.Random.Range(ZebraRelativePos.transform.position.x, ZebraRelativePos.transform.position.x + 30.0f);
        float yPos = ZebraRelativePos.transform.position.y;
        float zPos = UnityEngine.Random.Range(ZebraRelativePos.transform.position.z - 50.0f, ZebraRelativePos.transform.position.z + 50.0f);
        transform.position = new Vector3(xPos, yPos, zPos);
    }

    /// <summary>
    /// Same placement as for level four.
    /// </summary>
    void StartLevelNineBehavior()
    {
        ZebraRelativePos = GameObject.Find("ZebraRelativePos");
        float xPos = UnityEngine.Random.Range(ZebraRelativePos.transform.position.x, ZebraRelativePos.transform.position.x + 30.0f);
        float yPos = ZebraRelativePos.transform.position.y;
        float zPos = UnityEngine.Random.Range(ZebraRelativePos.transform.position.z - 50.0f, ZebraRelativePos.transform.position.z + 50.0f);
        transform.position = new Vector3(xPos, yPos, zPos);
    }

    /// <summary>
    /// Each frame picks one of three states. The flight state runs while the crocodile flag is set
    /// and fewer than maxCounter flights have been counted, or while the rest window is open. In
    /// it, the animal gallops to initialPos when away from it, and otherwise rests there, changing
    /// its clip every 4 seconds. Outside the flight state, the animal walks to finalPos, then eats.
    /// </summary>
    void LevelFourBehavior()
    {
        if ((isCrocodileNearby && restCounter<maxCounter)||restAndWaitTime > Time.time)
        {
            // MoveTowards lands exactly on the target, so this test turns false on arrival. Trace
            // with maxCounter 2: the first flight counts 1. The second flight's first frame counts
            // 2 and refreshes the rest window. On the next frame the outer test still holds
            // through that window, the animal is not home yet, and the catch below fires.
            if (transform.position != initialPos.position)
            {
                // isCameraAnimate makes the death and the level-fail coroutine start only once.
                if (restCounter >= maxCounter && !isCameraAnimate)
                {
                    if (!FPSInputController.LevelFailedDialog)
                    {
                        // The catch flag is raised only if the fail dialog is not already showing.
                        Trailer.isAnimalCatch = true;
                    }

                    // The dialog itself appears 5 seconds later through LevelFailWait.
                    StartCoroutine(LevelFailWait());

                    isCameraAnimate = true;
                    GetComponent<Animation>().Play(death.name);
                    // ClampForever holds the last death frame instead of looping.
                    GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
                }

                else
                {
                    transform.LookAt(initialPos.position);
                    transform.position = Vector3.MoveTowards(transform.position, initialPos.position, runSpeed * Time.deltaTime);
                    GetComponent<Animation>().Play(galop.name);
                    restAndWaitTime = Time.time + 5.0f;
                    if (!isCounterUpdated)
                    {
                        restCounter++;
                        isCounterUpdated = true;
                    }
                }
            }
            else
            {
                isCounterUpdated = false;
                // Resting at initialPos: Range(0, 4) yields 0 to 3, giving each of the four clips
                // an equal chance.
                if (Time.time > waitToChange)
                {
                    waitToChange = Time.time + 4.0f;
                    int random = UnityEngine.Random.Range(0, 4);
                    if (random == 0)
                        currentAnimation = walk;
                    else
                    if (random == 1)
                        currentAnimation = idleEat;
                    else
                    if (random == 2)
                        currentAnimation = idleLookAround;
                    else
                        currentAnimation = idleBreathe;
                    
                    GetComponent<Animation>().Play(currentAnimation.name);
                }
            }
        }
        else if (transform.position != finalPos.position)
        {
            transform.LookAt(finalPos.position);
            transform.position = Vector3.MoveTowards(transform.position, finalPos.position, (runSpeed / 2.0f) * Time.deltaTime);
            GetComponent<Animation>().Play(walk.name);
        }
        else
        {
            GetComponent<Animation>().Play(idleEat.name);
        }

    }

    /// <summary>
    /// Same steps as LevelFourBehavior, run on level 5.
    /// </summary>
    void LevelFiveBehavior()
    {
        if ((isCrocodileNearby && restCounter < maxCounter) || restAndWaitTime > Time.time)
        {
            if (transform.position != initialPos.position)
            {
                if (restCounter >= maxCounter && !isCameraAnimate)
                {
                    if (!FPSInputController.LevelFailedDialog)
                    {
                        Trailer.isAnimalCatch = true;
                    }

                    StartCoroutine(LevelFailWait());

                    isCameraAnimate = true;
                    GetComponent<Animation>().Play(death.name);
                    GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
                }

                else
                {
                    transform.LookAt(initialPos.position);
                    transform.position = Vector3.MoveTowards(transform.position, initialPos.position, runSpeed * Time.deltaTime);
                    GetComponent<Animation>().Play(galop.name);
                    restAndWaitTime = Time.time + 5.0f;
                    if (!isCounterUpdated)
                    {
                        restCounter++;
                        isCounterUpdated = true;
                    }
                }
            }
            else
            {
                isCounterUpdated = false;
                if (Time.time > waitToChange)
                {
                    waitToChange = Time.time + 4.0f;
                    int random = UnityEngine.Random.Range(0, 4);
                    if (random == 0)
                        currentAnimation = walk;
                    else
                    if (random == 1)
                        currentAnimation = idleEat;
                    else
                    if (random == 2)
                        currentAnimation = idleLookAround;
                    else
                        currentAnimation = idleBreathe;

                    GetComponent<Animation>().Play(currentAnimation.name);
                }
            }
        }
        else if (transform.position != finalPos.position)
        {
            transform.LookAt(finalPos.position);
            transform.position = Vector3.MoveTowards(transform.position, finalPos.position, (runSpeed / 2.0f) * Time.deltaTime);
            GetComponent<Animation>().Play(walk.name);
        }
        else
        {
            GetComponent<Animation>().Play(idleEat.name);
        }
    }

    /// <summary>
    /// Same steps as LevelFourBehavior, run on level 9.
    /// </summary>
    void LevelNineBehavior()
    {
        if ((isCrocodileNearby && restCounter < maxCounter) || restAndWaitTime > Time.time)
        {
            if (transform.position != initialPos.position)
            {
                if (restCounter >= maxCounter && !isCameraAnimate)
                {
                    if (!FPSInputController.LevelFailedDialog)
                    {
                        Trailer.isAnimalCatch = true;
                    }

                    StartCoroutine(LevelFailWait());

                    isCameraAnimate = true;
                    GetComponent<Animation>().Play(death.name);
                    GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
                }

                else
                {
                    transform.LookAt(initialPos.position);
                    transform.position = Vector3.MoveTowards(transform.position, initialPos.position, runSpeed * Time.deltaTime);
                    GetComponent<Animation>().Play(galop.name);
                    restAndWaitTime = Time.time + 5.0f;
                    if (!isCounterUpdated)
                    {
                        restCounter++;
                        isCounterUpdated = true;
                    }
                }
            }
            else
            {
                isCounterUpdated = false;
                if (Time.time > waitToChange)
                {
                    waitToChange = Time.time + 4.0f;
                    int random = UnityEngine.Random.Range(0, 4);
                    if (random == 0)
                        currentAnimation = walk;
                    else
                    if (random == 1)
                        currentAnimation = idleEat;
                    else
                    if (random == 2)
                        currentAnimation = idleLookAround;
                    else
                        currentAnimation = idleBreathe;

                    GetComponent<Animation>().Play(currentAnimation.name);
                }
            }
        }
        else if (transform.position != finalPos.position)
        {
            transform.LookAt(finalPos.position);
            transform.position = Vector3.MoveTowards(transform.position, finalPos.position, (runSpeed / 2.0f) * Time.deltaTime);
            GetComponent<Animation>().Play(walk.name);
        }
        else
        {
            GetComponent<Animation>().Play(idleEat.name);
        }
    }

    /// <summary>
    /// Waits 5 seconds of scaled game time after the catch, then raises the fail dialog.
    /// </summary>
    IEnumerator LevelFailWait()
    {
        yield return new WaitForSeconds(5.0f);
        FPSInputController.LevelFailedDialog = true;
    }
}
