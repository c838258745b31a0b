/*
 * Drives one animal that wanders, charges a nearby player, reacts to a shot and dies when hit.
 * Each frame Update picks one path: with is_bullet_hit set it runs the hit and death sequence
 * once; while the shared AppLevelData.Instance.ShotPlayed is true it runs one rolled reaction;
 * otherwise RunTowards charges when the object named Player is within 45 units, and Walk wanders
 * when it is farther. Because ShotPlayed is shared, the first instance to finish its reaction ends
 * it for every instance.
 */
using UnityEngine;

public class ElephantScript : MonoBehaviour
{
    /// <summary>
    /// Base rate: Walk moves at speed × 1.5, RunTowards × 3, Run and RunAway × 5. At the default
    /// 0.25 that gives 0.375, 0.75 and 1.25 units per second.
    /// </summary>
    public float speed = 0.25f;
    private Vector3 targetPosition;
    /// <summary>
    /// Countdown shared by Walk and IdleLookAround. It drops by 0.25 per call, not by elapsed time,
    /// so a roll of 200 lasts 800 frames at any frame rate.
    /// </summary>
    private float timethink;
    /// <summary>
    /// Set from outside this class; once true, all movement stops and the death sequence runs.
    /// </summary>
    public bool is_bullet_hit = false;
    public bool is_death_animation_played = false;
    private GameObject[] Rhinos;
    private BoxCollider[] Colliders_Rhinos;
    private BoxCollider[] Colliders;
    private int rand;
    /// <summary>
    /// Locks the destination that Run or RunAway chose for the current reaction; cleared when the
    /// reaction ends.
    /// </summary>
    private bool Is_Opposit_destination_Set = false;
    private bool Is_LookAround_Set = false;
    private int randomActionSelect;

    // Use this for initialization
    void Start()
    {
        rand = Random.Range(0, 5);
        transform.GetComponent<Animation>().Play("walk");
        Rhinos = GameObject.FindGameObjectsWithTag("Rhino");
        Colliders = GetComponents<BoxCollider>();
        foreach (GameObject Rhino in Rhinos)
        {
            Colliders_Rhinos = Rhino.GetComponents<BoxCollider>();
            // Needs at least two BoxColliders on this object and on each tagged one. This object's
            // first two ignore the other's first two, so these animals pass through each other;
            // the self check skips this object if the tag search returns it.
            for (int i = 0; i < 2; i++)
            {
                if (Rhino != gameObject)
                {
                    Physics.IgnoreCollision(Colliders[0], Colliders_Rhinos[i]);
                    Physics.IgnoreCollision(Colliders[1], Colliders_Rhinos[i]);
                }

            }
        }
        // Volume is read only once here, so turning sound on later does not restore it.
        if (!AppLevelData.Instance.VolumeOn)
        {
            GetComponent<AudioSource>().volume = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!is_bullet_hit)
        {
            if (AppLevelData.Instance.ShotPlayed == true)
            {
                // A shot starts one reaction, rolled when none is under way and kept until it
                // ends: 0 to 4 gives Run, 5 to 7 RunAway and 8 or 9 IdleLookAround.
                if (!Is_Opposit_destination_Set && !Is_LookAround_Set)
                    randomActionSelect = Random.Range(0, 10);
                if (randomActionSelect < 5)
                    Run();
                else if (randomActionSelect >= 5 && randomActionSelect <= 7)
                    RunAway();
                else if (randomActionSelect > 7)
                    IdleLookAround();
            }
            else
            {
                // A reaction that another elephant ended is dropped, so the next shot rolls anew.
                Is_Opposit_destination_Set = false;
                Is_LookAround_Set = false;
                if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 45.0f)
                {
                    // Clearing the timer makes Walk pick a new random target as soon as the player
                    // is 45 units or more away.
                    timethink = 0;
                    RunTowards();

                }
                else
                {
                    Walk();
                }
            }
        }
        else
        {
            if (!is_death_animation_played)
            {
                // Death follows 1.5 seconds later through Invoke. The flag limits the animation,
                // the scheduling and the Killed count to once per animal.
                transform.GetComponent<Animation>().Play("getHit");
                Invoke("Death", 1.5f);
                is_death_animation_played = true;
                AppLevelData.Instance.Killed++;
            }
        }
    }

    /// <summary>
    /// Charges the player for the current reaction. The target is fixed on the first call: the
    /// player's position if closer than 100 units, otherwise the midpoint. For example, from 160
    /// units away the target lies 80 units toward the player and ignores later player movement.
    /// Arriving within 1 unit of the target, or being more than 200 units from the player, clears
    /// ShotPlayed for every instance; coming within 1 unit of the player fails the level.
    /// </summary>
    void Run()
    {
        if (!Is_Opposit_destination_Set)
        {
            float distance = Vector3.Distance(transform.position, GameObject.Find("Player").transform.position);
            if (distance < 100f)
            {
                targetPosition = GameObject.Find("Player").transform.position;
            }
            else
            {
                targetPosition = (transform.position + GameObject.Find("Player").transform.position) / 2;
            }
            Is_Opposit_destination_Set = true;
        }




        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        transform.GetComponent<Animation>().CrossFade("ambleComboAttack", 0.4f);
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 5);
        if (Vector3.Distance(transform.position, targetPosition) < 1.0f)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }
        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 1f)
        {
            FPSInputController.LevelFailedDialog = true;
        }

        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) > 200.0f)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }
    }


    /// <summary>
    /// Unlike Run, this retargets the player's current position every frame; coming within 5 units
    /// fails the level.
    /// </summary>
    void RunTowards()
    {
        targetPosition = GameObject.Find("Player").transform.position;
        transform.GetComponent<Animation>().CrossFade("ambleTuskAttack", 0.4f);
        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 3);
        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 5.0f)
        {
            FPSInputController.LevelFailedDialog = true;
            print("GameOver");
        }
    }

    /// <summary>
    /// Wanders. When the timer runs out it picks a target with x and z from -400 to 399, a timer of
    /// 100 to 499 and a roll of 0 to 7. Rolls 0–1 look around and 2–4 eat, both in place; 5–7 walk
    /// to the target. In every case the animal turns to face the target.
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
        if (rand < 2)
        {
            transform.GetComponent<Animation>().CrossFade("idleLookAround", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
        else if (rand >= 2 && rand <= 4)
        {
            transform.GetComponent<Animation>().CrossFade("idleEat", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
        else
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            transform.GetComponent<Animation>().CrossFade("walk", 0.1f);
            // Getting within 5 units ends the timer early, so the next call picks a new target.
            if (Vector3.Distance(targetPosition, transform.position) < 5.0f)
            {
                timethink = 0;
            }
            else
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 1.5f);
        }
        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) < 5.0f)
        {
            FPSInputController.LevelFailedDialog = true;
            print("GameOver");
        }
    }

    /// <summary>
    /// Flees for the current reaction; from 30 units out, the target lies 10 units farther away.
    /// The reaction ends on the same two conditions as in Run.
    /// </summary>
    void RunAway()
    {
        if (!Is_Opposit_destination_Set)
        {
            // A third of the elephant's distance from the player further away from it.
            targetPosition = transform.position + (transform.position - GameObject.Find("Player").transform.position) / 3;
            Is_Opposit_destination_Set = true;
        }
        targetPosition.y = transform.position.y;
        transform.LookAt(targetPosition);
        transform.GetComponent<Animation>().CrossFade("run", 0.4f);
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed * 5);
        if (Vector3.Distance(transform.position, targetPosition) < 1.0f)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }
        if (Vector3.Distance(transform.position, GameObject.Find("Player").transform.position) > 200.0f)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_Opposit_destination_Set = false;
        }
    }

    /// <summary>
    /// Holds position for the reaction. The first call rolls a timer of 100 to 499 and an
    /// animation: 0–3 amble, 4–5 look around, 6–7 TuskComboAttack. When the timer ends it clears
    /// ShotPlayed for every instance, and the timer left at zero makes Walk choose a new target.
    /// </summary>
    void IdleLookAround()
    {
        if (!Is_LookAround_Set)
        {
            Is_LookAround_Set = true;
            timethink = Random.Range(100, 500);
            rand = Random.Range(0, 8);
        }

        if (timethink <= 0)
        {
            AppLevelData.Instance.ShotPlayed = false;
            Is_LookAround_Set = false;
        }
        else
        {
            timethink -= 0.25f;
        }
        if (rand < 4)
        {
            transform.GetComponent<Animation>().CrossFade("amble", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
        else if (rand >= 4 && rand <= 5)
        {
            transform.GetComponent<Animation>().CrossFade("idleLookAround", 0.3f);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
        else
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            transform.GetComponent<Animation>().CrossFade("TuskComboAttack", 0.1f);
        }
    }

    /// <summary>
    /// Runs through Invoke after the hit. Clearing ShotPlayed also ends any reaction that other
    /// instances were running.
    /// </summary>
    void Death()
    {
        transform.GetComponent<Animation>().Play("death");
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        AppLevelData.Instance.ShotPlayed = false;
    }
}
