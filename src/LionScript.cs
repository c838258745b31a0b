/*
 * Drives one lion each frame as a small state machine: it wanders, charges when the player is
 * within 50 units, and after a shot (the shared AppLevelData.Instance.ShotPlayed flag) runs one
 * rolled reaction until it finishes. Reactions end by clearing ShotPlayed, which every lion reads,
 * and the two Is_*_Set flags keep a reaction's target or timer fixed across frames. Coming within
 * a set distance of the object named Player sets FPSInputController.LevelFailedDialog. Once
 * is_bullet_hit is set from outside, Update plays the hit animation once, counts the kill, pays
 * 100 cash and schedules Death.
 */
using UnityEngine;

public class LionScript : MonoBehaviour
{

    /// <summary>
    /// Current destination; every mover flattens its y to the lion's own height before LookAt, so
    /// the lion turns only about the vertical axis.
    /// </summary>
    Vector3 targetPosition;
    /// <summary>
    /// Countdown shared by Walk (time until a new wander target) and IdleLookAround (length of the
    /// attack display); it drops 0.25 per frame, so a roll of 100–499 lasts 400–1996 frames.
    /// </summary>
    float timethink;
    public float speed = 0.25f;
    /// <summary>
    /// Rolled in Start; replaced the first time Walk or IdleLookAround picks a new action.
    /// </summary>
    int rand;
    /// <summary>
    /// Once true, Update stops all movement and runs the death sequence; nothing in this class sets
    /// it true.
    /// </summary>
    public bool is_bullet_hit;
    /// <summary>
    /// Latches the death sequence so the kill count and cash are added only once.
    /// </summary>
    public bool is_death_animation_played;
    GameObject[] Lions;
    BoxCollider[] Colliders_Lions;
    BoxCollider[] Colliders;
    /// <summary>
    /// True while a Run or RunAway target is fixed; it also blocks rerolling randomActionSelect
    /// mid-reaction.
    /// </summary>
    bool Is_Opposit_destination_Set = false;
    /// <summary>
    /// True while IdleLookAround's timer runs; like the flag above, it blocks a reroll.
    /// </summary>
    bool Is_LookAround_Set = false;
    int randomActionSelect;

    // Use this for initialization
    void Start()
    {
        rand = Random.Range(0, 5);

        transform.GetComponent<Animation>().Play("walk");

        is_bullet_hit = false;

        Is_Opposit_destination_Set = false;

        // Ignoring collision with other lions
        Lions = GameObject.FindGameObjectsWithTag("Lion");

        // This lion's first two BoxColliders are kept from colliding with the first two on every
        // other lion, so lions pass through one another.
        Colliders = GetComponents<BoxCollider>();

        foreach (GameObject lion in Lions)
        {

            Colliders_Lions = lion.GetComponents<BoxCollider>();

            // Assumes every lion, this one included, has at least two BoxColliders; with fewer,
            // the index lookups throw.
            for (int i = 0; i < 2; i++)
            {

                if (lion != gameObject)
                {
                    Physics.IgnoreCollision(Colliders[0], Colliders_Lions[i]);
                    Physics.IgnoreCollision(Colliders[1], Colliders_Lions[i]);
                }

            }

        }

        // Muting happens once here; a later change to VolumeOn is not picked up.
        if(!AppLevelData.Instance.VolumeOn)
        {

            GetComponent<AudioSource>().volume = 0;

        }

    }

    // Update is called once per frame
    void Update()
    {

        // Branches are checked in order: a shot reaction outranks chasing, which outranks
        // wandering.
        if (!is_bullet_hit)
        {

            if (AppLevelData.Instance.ShotPlayed)
            {

                // A shot starts one reaction, rolled when none is under way and kept until it
                // ends. Rolls 0–3 (40%) charge, 4–6 (30%) flee, and 7–9 (30%) hold and attack in
                // place.
                if (!Is_Opposit_destination_Set && !Is_LookAround_Set)
                {
                    randomActionSelect = Random.Range(0, 10);
                }

                // Example: a roll of 5 goes to RunAway, a roll of 8 to IdleLookAround.
                if (randomActionSelect < 4)
                {
                    Run();
                }

                else if (randomActionSelect > 3 && randomActionSelect <= 6)
                {
                    RunAway();
                }

                else if (randomActionSelect > 6)
                {
                    IdleLookAround();
                }

            }

            else if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 50F)
            {
                // Clearing timethink makes Walk pick a fresh wander target once the charge ends.
                // A reaction that another lion ended is dropped, so the next shot rolls anew.
                timethink = 0;
                Is_Opposit_destination_Set = false;
                Is_LookAround_Set = false;
                RunTowards();
            }

            else
            {
                Is_Opposit_destination_Set = false;
                Is_LookAround_Set = false;
                Walk();
            }

        }

        else if (!is_death_animation_played)
        {
            // Invoke delays Death by 1.5 seconds so getHit plays before the death animation.
            transform.GetComponent<Animation>().Play("getHit");
            Invoke("Death", 1.5f);
            is_death_animation_played = true;

            AppLevelData.Instance.Killed++;
            // Adds 100 to the stored cash total; a missing key counts as 0.
            PlayerPrefs.SetInt(AppLevelData.CASH_EARNED, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED, 0) + 100);
        }

    }

    /// <summary>
    /// Charge reaction. The target is fixed on the first call: the player's position if closer than
    /// 100, else the midpoint. Example: at 160 units the lion runs 80 units and stops 80 from the
    /// player, ending the reaction. The default speed of 0.25 × 3 gives 0.75 units per second.
    /// </summary>
    void Run()
    {

        if (!Is_Opposit_destination_Set)
        {

            float distance = Vector3.Distance(transform.position, GameObject.Find("Player").transform.position);

            if (distance < 100)
            {


                targetPosition = GameObject.Find("Player").transform.position;

            }
            else
            {


                // The target is the point halfway between the lion and the player.
                targetPosition = (transform.position + GameObject.Find("Player").transform.position) / 2;

            }

            Is_Opposit_destination_Set = true;

        }

        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        transform.GetComponent<Animation>().CrossFade("run", 0.4f);
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 3f);

        // Within 8 units of the player the level is failed; the lion keeps running.
        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 8f)
        {
            FPSInputController.LevelFailedDialog = true;

            print("Level Failed");

        }

        // Reaching the target or straying past 200 units clears the shared shot flag, so every
        // lion falls back to chasing or wandering next frame.
        if (Vector3.Distance(transform.position, targetPosition) < 1)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;

        }

        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) > 200)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }

    }

    /// <summary>
    /// Unlike Run, this re-aims at the player's current position every frame, so the lion tracks a
    /// moving player while it stays within 50 units.
    /// </summary>
    void RunTowards()
    {

        targetPosition = GameObject.Find("Player").transform.position;

        transform.GetComponent<Animation>().CrossFade("run", 0.4f);

        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 3f);

        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 8f)
        {
            FPSInputController.LevelFailedDialog = true;

            print("Level Failed ");

        }

    }

    /// <summary>
    /// Wander step. When timethink reaches 0 it picks a point in the ±400 square and rolls rand
    /// 0–7: 0–1 idle, 2–5 roar, 6–7 walk. Only the walk case moves the lion, at base speed; the
    /// other two only turn it toward the target.
    /// </summary>
    void Walk()
    {


        if (timethink <= 0)
        {

            targetPosition = new Vector3(Random.Range(-400, 400), 0, Random.Range(-400, 400));
            timethink = Random.Range(100, 500);
            rand = Random.Range(0, 8);
        }

        else
        {
            timethink -= 0.25f;
        }

        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        //play Animation

        if (rand < 2)
        {
            transform.GetComponent<Animation>().CrossFade("idle", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }

        else if (rand >= 2 && rand <= 5)
        {
            transform.GetComponent<Animation>().CrossFade("roar", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }


        else
        {

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            transform.GetComponent<Animation>().CrossFade("walk", 0.1f);


            // Within 5 units the lion stops, and clearing timethink makes the next call pick a new
            // target.
            if (Vector3.Distance(targetPosition, transform.position) < 5)
            {
                timethink = 0;
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed);
            }

        }

        //Level failed Code		
        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 1f)
        {
            // While wandering, the level fails only on near contact (1 unit), compared with 8
            // units when charging.
            FPSInputController.LevelFailedDialog = true;

            print("Level Failed");

        }

    }

    /// <summary>
    /// Flee reaction. Example: with the player 60 units away, the target lies 20 units further out
    /// along the same line, so the lion ends 80 units from the player.
    /// </summary>
    void RunAway()
    {

        if (!Is_Opposit_destination_Set)
        {

            // Runs on away from the player by a third of its distance, at 5× base speed compared
            // with 3× when charging.
            targetPosition = transform.position + (transform.position - GameObject.Find("Player").transform.position) / 3;

            Is_Opposit_destination_Set = true;
        }

        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        transform.GetComponent<Animation>().CrossFade("run", 0.4f);
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 5f);

        // Ends like Run: arriving, or passing 200 units from the player, clears the shared shot
        // flag.
        if (Vector3.Distance(transform.position, targetPosition) < 1)
        {

            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }

        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) > 200)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }

    }

    /// <summary>
    /// Hold-and-attack reaction in which the lion never moves. rand 0–3 plays bite, 4–5 jumpAttack
    /// and 6–7 clawsAttackCombo, for 100–499 timer units at 0.25 per frame.
    /// </summary>
    void IdleLookAround()
    {


        // The duration and animation are picked once per look-around; the flag clears when it
        // ends, so the next one picks them again.
        if (!Is_LookAround_Set)
        {

            Is_LookAround_Set = true;
            timethink = Random.Range(100, 500);
            rand = Random.Range(0, 8);

        }

        // When the timer runs out, the shot flag is cleared for all lions.
        if (timethink <= 0)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_LookAround_Set = false;
        }

        else
        {

            timethink -= 0.25f;

        }

        //play Animation

        if (rand < 4)
        {
            transform.GetComponent<Animation>().CrossFade("bite", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }

        else if (rand >= 4 && rand <= 5)
        {
            transform.GetComponent<Animation>().CrossFade("jumpAttack", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }

        else
        {

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            transform.GetComponent<Animation>().CrossFade("clawsAttackCombo", 0.1f);

        }


    }

    /// <summary>
    /// Called by Invoke 1.5 seconds after the hit; clearing ShotPlayed stops any reaction other
    /// lions are running.
    /// </summary>
    void Death()
    {

        transform.GetComponent<Animation>().Play("death");

        AppLevelData.Instance.ShotPlayed = false;

    }

}
