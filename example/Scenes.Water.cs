using System;
using UnityEngine;

public static partial class Scenes
{
    // Crocodiles per level (Spawner's count; level 2 gets its second from spawnCrocodile) and the prey.
    static readonly string[] CrocodileLevelTable = { "1", "1", "2 Stag", "2 Zebra", "4 Stag Zebra", "4 Hippo", "4 Pig", "5 Hippo Pig", "6 Stag Zebra Hippo Pig Elephant" };

    // Prey of the crocodile levels: script, clips, rest point (initialPos, outside the CloseCheck zone),
    // drinking point on the near shore (finalPos, inside it), placement marker ("...RelativePos"), body.
    static readonly (string tag, Type script, string clips, Vector3 rest, Vector3 drink, Vector3 marker, Vector3 size)[] CrocodilePrey =
    {
        ("Stag", typeof(StagBehaviorCrocodileLevel), "idle1 idle2 walk run hornAttack1 hornAttack2 getHit death", new Vector3(-56, 0, 25), new Vector3(-30, 0, 25), new Vector3(-65, 0, 30), new Vector3(1.5f, 2, 2.5f)),
        ("Zebra", typeof(ZebraBehaviorCrocodileLevel), "idleBreathe idleEat walk walkEat galop idleLookAround trot getHit death", new Vector3(56, 0, 25), new Vector3(30, 0, 25), new Vector3(35, 0, 30), new Vector3(1.5f, 2, 2.5f)),
        ("Hippo", typeof(HippoBehaviorManagerCrocodile), "idle1 idle2 walk bite run swim getHit death", new Vector3(-58, 0, 45), new Vector3(-20, 0, 40), new Vector3(-65, 0, 40), new Vector3(3, 2, 4)),
        ("Pig", typeof(PigBehaviorCrocodileLevel), "idle1 idle2 walk run getHit death", new Vector3(58, 0, 45), new Vector3(20, 0, 40), new Vector3(35, 0, 40), new Vector3(1, 1, 1.5f)),
        ("Elephant", typeof(ElephantBehaviorCrocodile), "idleEat idleLookAround walk run death", new Vector3(-58, 0, 8), new Vector3(-12, 0, 20), Vector3.zero, new Vector3(3, 3.5f, 5)),
    };

    // Bear yaws per level (degrees from +z); bear i starts 50 + 30 i ahead, its prey 60 further on.
    static readonly string[] BearLevelTable = { "-20", "20", "-30", "30", "-20 20", "-20 20", "-30 30", "-10 25", "-30 0 30" };

    // "Crocodile": a pond ahead; crocodiles swim between the bank "Outer" and "Surface", both in the CloseCheck zone where the prey drink.
    static void Crocodile()
    {
        GameObject water = Obj("Water", "Untagged", new Vector3(0, 0, 55));
        Transform[] wayPoints = { Obj("Outer", "Untagged", new Vector3(0, 0, 25)).transform, Obj("Surface", "Untagged", new Vector3(0, 0, 45)).transform };
        GameObject[] levels = HuntRig(water, wayPoints[0]);
        // Levels 2-9 place their crocodiles 0-100 right of and 110-150 ahead of PlayerPosition: in the pond.
        GameObject.Find("PlayerPosition").transform.position = new Vector3(-50, 0, -55);
        GameObject zone = Obj("CloseCheck", "Untagged", new Vector3(0, 0, 33));
        zone.layer = 2;
        BoxCollider trigger = zone.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(100, 6, 36);
        zone.AddComponent<CloseCheck>();
        foreach (var p in CrocodilePrey)
        {
            if (p.marker != Vector3.zero)
            {
                Obj(p.tag + "RelativePos", "Untagged", p.marker);
            }
        }
        // Level 2's second crocodile, from a prefab whose own spawnCrocodile is another prefab (an
        // instance's reference to its own prefab would point back at the dying instance).
        GameObject last = Engine.Prefab(CrocodileAt("Crocodile", null, wayPoints, null));
        last.GetComponent<CrocodileHealthController>().spawnCrocodile = last;
        GameObject spawn = Engine.Prefab(CrocodileAt("Crocodile", null, wayPoints, last));
        for (int level = 0; level < 9; level++)
        {
            string[] what = CrocodileLevelTable[level].Split(' ');
            for (int i = 1; i <= int.Parse(what[0]); i++)
            {
                CrocodileAt("Crocodile" + i, levels[level].transform, wayPoints, spawn);
            }
            foreach (var p in CrocodilePrey)
            {
                if (Array.IndexOf(what, p.tag) > 0)
                {
                    GameObject prey = Obj(p.tag, "Untagged", p.rest, levels[level].transform);
                    Clips(prey, p.clips.Split(' '));
                    prey.AddComponent<AudioSource>();
                    Component script = prey.AddComponent(p.script);
                    // Quick enough to flee and come back a few times in a first round (36 s).
                    p.script.GetField("runSpeed").SetValue(script, 10f);
                    p.script.GetField("initialPos").SetValue(script, Obj(p.tag + "Rest", "Untagged", p.rest, levels[level].transform).transform);
                    p.script.GetField("finalPos").SetValue(script, Obj(p.tag + "Drink", "Untagged", p.drink, levels[level].transform).transform);
                    Body(prey, p.tag, p.size, 0f);
                }
            }
        }
        Spawner spawner = Obj("Spawner").AddComponent<Spawner>();
        spawner.Animals = new GameObject[0];
        spawner.crocodileLevels = levels;
    }

    // A crocodile: its scripts and clips on the root, a body collider tagged Crocodile on a child (CloseCheck reads its parent).
    static GameObject CrocodileAt(string name, Transform parent, Transform[] wayPoints, GameObject spawn)
    {
        GameObject croc = Obj(name, "Crocodile", new Vector3(0, 0, 120), parent);
        Clips(croc, "swim", "biteHigh", "biteLow", "death", "getHit", "idleRest", "idleStand", "run", "runBite", "walk", "walkBite");
        croc.AddComponent<AudioSource>();
        Rigidbody body = croc.AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.useGravity = false;
        croc.AddComponent<CrocodileBehaviorManager>().WayPoints = wayPoints;
        croc.AddComponent<CrocodileHealthController>().spawnCrocodile = spawn;
        Body(croc, "Crocodile", new Vector3(2, 2, 7), -0.5f);
        return croc;
    }

    // "Bear": per level, bears that run from the player's view out to their prey (level 5: no prey, they charge the player).
    static void Bear()
    {
        GameObject clearing = Obj("Clearing", "Untagged", new Vector3(0, 0, 70));
        GameObject[] levels = HuntRig(clearing, clearing.transform);
        for (int level = 0; level < 9; level++)
        {
            string[] yaws = BearLevelTable[level].Split(' ');
            for (int i = 0; i < yaws.Length; i++)
            {
                Vector3 line = Quaternion.Euler(0, int.Parse(yaws[i]), 0) * Vector3.forward;
                GameObject bear = Obj("Bear" + (i + 1), "Bear", line * (50 + 30 * i), levels[level].transform);
                Clips(bear, "2LegsRoar", "2LegsBiteAttack", "2LegsClawsAttackL", "2LegsClawsAttackR", "2LegsDeath", "2LegsGetHit", "2LegsTo4Legs",
                    "4LegsBiteAttack", "4LegsClawsAttackL", "4LegsClawsAttackR", "4LegsDeath", "4LegsGetHit", "4LegsRoar", "4LegsTo2Legs",
                    "getHitL", "getHitR", "idle2Legs", "idle4Legs", "paralysed", "punchFrontal", "punchL", "punchR", "run", "walk");
                BearController controller = bear.AddComponent<BearController>();
                BearHealthController health = bear.AddComponent<BearHealthController>();
                if (level != 4)
                {
                    health.prey = Obj("Deer" + (i + 1), "Untagged", line * (110 + 30 * i), levels[level].transform);
                    controller.prey = health.prey.transform;
                }
                Body(bear, "Bear", new Vector3(2, 2.4f, 3), 0f);
            }
        }
        Spawner spawner = Obj("Spawner").AddComponent<Spawner>();
        spawner.Animals = new GameObject[0];
        spawner.bearLevels = levels;
    }

    // The rig of both scenes: the player at the origin facing +z, the intro sweep over the centre and
    // then the view (TrailerCameraController alone ends it), and 9 inactive level groups.
    static GameObject[] HuntRig(GameObject center, Transform view)
    {
        GameObject trailerCamera = PlayerRig(Vector3.zero, center);
        // Camera.main must find a camera with an AudioSource while the catch view is on.
        trailerCamera.tag = "MainCamera";
        trailerCamera.AddComponent<AudioSource>();
        TrailerCameraController sweep = trailerCamera.AddComponent<TrailerCameraController>();
        sweep.animalPoint = Obj("IntroPoint1", "Untagged", center.transform.position + new Vector3(-20, 10, -45)).transform;
        sweep.targetAnimal = center.transform;
        sweep.lionPoint = Obj("IntroPoint2", "Untagged", new Vector3(-10, 4, -6)).transform;
        sweep.targetLion = view;
        GameObject[] levels = new GameObject[9];
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = Obj("Level" + (i + 1));
            levels[i].SetActive(false);
        }
        return levels;
    }

    // A child box collider tagged with the species, from the given height up.
    static void Body(GameObject animal, string tag, Vector3 size, float bottom)
    {
        BoxCollider body = Obj(animal.name + "Body", tag, animal.transform.position, animal.transform).AddComponent<BoxCollider>();
        body.size = size;
        body.center = Vector3.up * (bottom + size.y / 2);
    }
}
