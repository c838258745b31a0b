using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // Per level "1".."9": the predators of lionCaseObjects and rhinoCaseObjects, each as
    // NAME (it charges the player) or NAME:PreyTag[:PREYNAME] (it chases that prey).
    static readonly string[] LionCases = { "LION LIONESS", "LION:Stag", "LION:Zebra", "LION:Cow", "LION:Goat", "LION:Zebra LIONESS:Stag", "LION:Cow LIONESS:Goat",
        "LION1:Zebra:ZEBRA1 LION2:Zebra:ZEBRA2 LIONESS:Cow:COW", "LION:Zebra:ZEBRA1 LIONESS1:Zebra:ZEBRA2 LIONESS2:Cow:COW" };
    static readonly string[] RhinoCases = { "RHINO", "RHINO:Stag", "RHINO:Zebra", "RHINO:Cow", "RHINO:Goat" };

    static readonly Dictionary<string, (Type script, string[] clips)> Prey = new Dictionary<string, (Type, string[])>
    {
        ["Stag"] = (typeof(StagBehaviorManager), new[] { "idle", "idle2", "walk", "run", "hornAttack1", "hornAttack2", "getHit", "death" }),
        ["Zebra"] = (typeof(ZebraBehaviorManager), new[] { "idleBreathe", "idleEat", "idleLookAround", "trot", "walk", "walkEat", "galop", "getHit", "death" }),
        ["Cow"] = (typeof(CowBehaviorManager), new[] { "idle1", "idle2", "idle3", "walk", "run", "pawL", "pawR", "getHit", "death" }),
        ["Goat"] = (typeof(GoatBehaviorManager), new[] { "idleEat", "idleBreathe", "walk", "run", "getHit", "death" }),
    };

    static readonly string[] LionClips = { "idle", "walk", "run", "jump", "jumpAttack", "bite", "roar", "clawsAttackCombo", "getHit", "death" };
    static readonly string[] RhinoClips = { "idleEat", "idleBreathe", "walk", "run", "simpleAttack", "getHit", "death", "2HitAttack", "walk2HitAttack" };

    // A land hunt "1".."9": player at the origin facing +z, intro sweep, Spawner, case objects, placed animals, scenery.
    static void Land()
    {
        string level = Application.loadedLevelName;
        int index = int.Parse(level);
        UnityEngine.Random.InitState(index); // the same typed session replays the same hunt
        GameObject ground = Obj("Terrain");
        ground.AddComponent<Terrain>();
        Box<BoxCollider>(ground, new Vector3(0, -0.5f, 0), new Vector3(2000, 1, 2000));
        GameObject center = Obj("Center", "Untagged", new Vector3(0, 0, 60));
        TrailerCameraController sweep = PlayerRig(Vector3.zero, center).AddComponent<TrailerCameraController>();
        sweep.animalPoint = Obj("AnimalPoint", "Untagged", new Vector3(-40, 10, 20)).transform;
        sweep.targetAnimal = center.transform;
        sweep.lionPoint = Obj("LionPoint", "Untagged", new Vector3(40, 10, 30)).transform;
        sweep.targetLion = Obj("LionView", "Untagged", new Vector3(0, 0, 120)).transform;

        Spawner spawner = Obj("Spawner", "Untagged", new Vector3(0, 0, 50)).AddComponent<Spawner>();
        spawner.radiun = 25;
        spawner.Animals = new[] { StagPrefab(), Tagged("Wolf"), Tagged("Hippo"), Tagged("Rhino"), Tagged("Bear"), Tagged("Elephant"), Tagged("Lion") };
        spawner.lionCaseObjects = CaseObjects("LionCase", LionCases[index - 1], false);
        spawner.rhinoCaseObjects = CaseObjects("RhinoCase", index <= RhinoCases.Length ? RhinoCases[index - 1] : "", true);
        PlacedAnimals(level);
        Scenery();
    }

    static T Box<T>(GameObject go, Vector3 center, Vector3 size) where T : Collider
    {
        T box = go.AddComponent<T>();
        box.center = center;
        box.size = size;
        return box;
    }

    static GameObject Tagged(string tag)
    {
        return Engine.Prefab(Obj(tag, tag));
    }

    // The stag Spawner copies: it stands 1 above the ground, its hit box from the ground to 2.4.
    static GameObject StagPrefab()
    {
        GameObject stag = Obj("Stag", "Stag");
        StagScript script = stag.AddComponent<StagScript>();
        script.mClips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        Clips(stag, "walk", "run", "idle1", "idle2", "getHit", "death");
        stag.AddComponent<AudioSource>();
        stag.AddComponent<Rigidbody>();
        Box<MeshCollider>(Obj("StagBody", "Untagged", Vector3.zero, stag.transform), new Vector3(0, 0.2f, 0), new Vector3(1.5f, 2.4f, 2.5f));
        return Engine.Prefab(stag);
    }

    // An inactive group of predators, each with its prey and the object the prey flees toward,
    // which circles a pivot. Predators stand on the ground with a hit box up to 2.4.
    static GameObject CaseObjects(string name, string cases, bool rhino)
    {
        GameObject group = Obj(name);
        string[] predators = cases.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < predators.Length; i++)
        {
            string[] p = predators[i].Split(':');
            // Zebra, cow and goat flee the first "Lion" and watch their Hunter's
            // LionHealthController, so a rhino chasing them carries both.
            bool asLion = !rhino || (p.Length > 1 && p[1] != "Stag");
            GameObject predator = Obj(p[0], asLion ? "Lion" : "Rhino", new Vector3(-10 + 20 * i, 0, 60 + 10 * i), group.transform);
            predator.AddComponent<AudioSource>();
            Box<BoxCollider>(predator, new Vector3(0, 1.2f, 0), new Vector3(2, 2.4f, 3));
            Clips(predator, rhino ? RhinoClips : LionClips);
            if (rhino)
            {
                predator.AddComponent<RhinoBehaviorManager>().rhino = predator.transform;
                predator.AddComponent<RhinoHealthController>();
            }
            else
            {
                predator.AddComponent<LionBehaviorManager>().lion = predator.transform;
            }
            if (asLion)
            {
                predator.AddComponent<LionHealthController>();
            }
            if (p.Length > 1)
            {
                Vector3 at = new Vector3(-20 + 30 * i, 0, 90);
                GameObject prey = Obj(p.Length > 2 ? p[2] : p[1].ToUpper(), p[1], at, group.transform);
                prey.AddComponent<AudioSource>();
                Clips(prey, Prey[p[1]].clips);
                Component manager = prey.AddComponent(Prey[p[1]].script);
                GameObject pivot = Obj(prey.name + "Pivot", "Untagged", at + new Vector3(0, 0, 20), group.transform);
                MovableObject mover = Obj(prey.name + "Runaway", "Untagged", at + new Vector3(20, 0, 20), group.transform).AddComponent<MovableObject>();
                mover.pivot = pivot.transform;
                Prey[p[1]].script.GetField("Hunter").SetValue(manager, predator);
                Prey[p[1]].script.GetField("movableObject").SetValue(manager, mover.transform);
            }
        }
        group.SetActive(false);
        return group;
    }

    // Animals that only set the scene, away from the shooting lanes and with no colliders: four
    // that graze during the intro and then run off, placed at random points; a runner on a loop of
    // waypoints; a stag that bolts after 11 s; and a campfire whose trigger touches the ground.
    static void Scenery()
    {
        string[][] others =
        {
            new[] { "otherStag", "idle1", "idle2", "run", "walk", "hornAttack1", "hornAttack2", "getHit", "death" },
            new[] { "otherZebra", "idleBreathe", "idleEat", "galop", "walk", "getHit", "death" },
            new[] { "otherCow", "idle1", "idle2", "run", "walk", "getHit", "death" },
            new[] { "otherGoat", "idleBreathe", "idleEat", "run", "walk", "getHit", "death" },
        };
        GameObject away = Obj("HerdDestination", "Untagged", new Vector3(-400, 0, 150));
        RandomAnimalGenerator herd = Obj("HerdGenerator").AddComponent<RandomAnimalGenerator>();
        herd.Animals = new GameObject[others.Length];
        herd.randomPoints = new Transform[others.Length + 1];
        for (int i = 0; i < others.Length; i++)
        {
            herd.Animals[i] = Obj(others[i][0], "Untagged", new Vector3(-70, 0, 40 + 15 * i));
            Clips(herd.Animals[i], others[i][1..]);
            herd.Animals[i].AddComponent<AnimalBehavior>().animalsDestination = away;
        }
        for (int i = 0; i < herd.randomPoints.Length; i++)
        {
            herd.randomPoints[i] = Obj("HerdPoint" + i, "Untagged", new Vector3(-60 - 5 * i, 0, 30 + 12 * i)).transform;
        }
        ThirdPersonMove runner = Obj("Runner", "Untagged", new Vector3(80, 3, 60)).AddComponent<ThirdPersonMove>();
        Clips(runner.gameObject, "idle", "run");
        runner.runSpeed = 8;
        runner.wayPoints = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            runner.wayPoints[i] = Obj("WayPoint" + i, "Untagged", new Vector3(i == 1 || i == 2 ? 120 : 80, 0, i < 2 ? 60 : 100)).transform;
        }
        StagMove bolter = Obj("BoltingStag", "Untagged", new Vector3(70, 0, 20)).AddComponent<StagMove>();
        Clips(bolter.gameObject, "run");
        bolter.speed = 6;
        bolter.destination = Obj("BoltDestination", "Untagged", new Vector3(300, 0, 40)).transform;
        GameObject fire = Obj("Campfire", "Untagged", new Vector3(-6, 0, -8));
        fire.AddComponent<SimpleFire>();
        Box<BoxCollider>(fire, new Vector3(0, 0.5f, 0), new Vector3(2, 1, 2)).isTrigger = true;
    }
}
