// The scenes' contents, built in code because the Unity scene files are not in the repository:
// each builder makes the objects and sets the inspector fields the scripts expect
// (../shared/SCENES.md), and Register lists the scenes in build order.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    static bool registered;

    public static void Register()
    {
        if (registered)
        {
            return;
        }
        registered = true;
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Hunting-Selection", HuntingSelection);
        Engine.AddScene("WeaponSelection", WeaponSelection);
        Engine.AddScene("Levels", Levels);
        Engine.AddScene("CrocodileLevels", CrocodileLevels);
        Engine.AddScene("BearLevels", BearLevels);
        Engine.AddScene("Crocodile", Crocodile);
        Engine.AddScene("Bear", Bear);
        for (int level = 1; level <= 9; level++)
        {
            Engine.AddScene(level.ToString(), Land);
        }
    }

    // A scene object, optionally tagged, placed and parented.
    static GameObject Obj(string name, string tag = "Untagged", Vector3 position = default(Vector3), Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    // An Animation holding clips of the given names; the first is the default clip.
    static Animation Clips(GameObject go, params string[] names)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (string name in names)
        {
            animation.AddClip(new AnimationClip(), name);
        }
        return animation;
    }

    static void MainMenu()
    {
        GameObject menu = Obj("MainMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MainMenu>().BackgroundTexture = Obj("Background").AddComponent<GUITexture>();
        Obj("ScreenShot").AddComponent<takeScreenShot>();
    }

    // The rig every hunt shares: "Player" with its scripts, its camera (tagged MainCamera, with the
    // blood overlay) and 7 rifles holding "Fire" and "Reload"; "PlayerPosition"; and the Trailer
    // with its two cameras around the given centre. Returns the trailer camera.
    static GameObject PlayerRig(Vector3 position, GameObject center)
    {
        GameObject player = Obj("Player", "Player", position);
        player.AddComponent<AudioSource>();
        GameObject camera = Obj("PlayerCamera", "MainCamera", position + Vector3.up * 1.6f, player.transform);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<BleedBehavior>();
        GameObject[] rifles = new GameObject[7];
        for (int i = 0; i < rifles.Length; i++)
        {
            rifles[i] = Obj("Rifle" + (i + 1), "Untagged", camera.transform.position, camera.transform);
            Clips(rifles[i], "Fire", "Reload");
            rifles[i].SetActive(false);
        }
        player.AddComponent<WeaponController>().weaponList = rifles;
        player.AddComponent<GunHanddle>();
        player.AddComponent<FPSInputController>();
        Obj("PlayerPosition", "Untagged", position);
        GameObject trailerCamera = Obj("TrailerCamera", "Untagged", center.transform.position);
        trailerCamera.AddComponent<Camera>();
        trailerCamera.SetActive(false);
        Trailer trailer = Obj("Trailer").AddComponent<Trailer>();
        trailer.playerCamera = camera;
        trailer.trailerCamera = trailerCamera;
        trailer.center = center;
        return trailerCamera;
    }

    // A menu object with the AudioSource its buttons click with.
    static GameObject Menu(string name)
    {
        GameObject menu = Obj(name);
        menu.AddComponent<AudioSource>();
        return menu;
    }

    // A GUISkin whose customStyles carry the given names, in order.
    static GUISkin Skin(params string[] names)
    {
        return new GUISkin { customStyles = names.Select(n => new GUIStyle { name = n }).ToArray() };
    }

    // Animal choice: the huntable animals in the order offered, each tagged and cycling a few clips.
    static void HuntingSelection()
    {
        string[] tags = { "Stag", "Lion", "Rhino", "Hippo", "Elephant", "Wolf", "Crocodile", "Bear" };
        AnimalSelection selection = Menu("AnimalSelection").AddComponent<AnimalSelection>();
        selection.font = Resources.Load("cambriab") as Font;
        selection.Animals = tags.Select(t => Obj(t, t, new Vector3(0f, 0f, 5f))).ToArray();
        foreach (GameObject animal in selection.Animals)
        {
            Clips(animal, "idle", "walk", "run");
        }
    }

    // Rifle choice: 8 hidden rifles (index 7 the crossbow) and the skin of its five buttons.
    static void WeaponSelection()
    {
        WeaponSelection selection = Menu("WeaponSelection").AddComponent<WeaponSelection>();
        selection.weaponList = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            selection.weaponList[i] = Obj(i == 7 ? "Crossbow" : "Rifle" + (i + 1), "Untagged", new Vector3(0f, 0f, 2f));
            selection.weaponList[i].SetActive(false);
        }
        selection.ButtonSkin = Skin("Next", "Previous", "Back", "Select", "PriceTag");
    }

    // The level menu of the land hunts: three pages of three over a chapter picture each.
    static void Levels()
    {
        LevelsScript levels = Menu("Levels").AddComponent<LevelsScript>();
        levels.TextureChep1 = new Texture2D { name = "Chapter1" };
        levels.TextureChep2 = new Texture2D { name = "Chapter2" };
        levels.TextureChep3 = new Texture2D { name = "Chapter3" };
        levels.mFont = Resources.Load("cambriab") as Font;
    }

    // The skin of the crocodile and bear level menus: 2 back, 4 lock, 5 level buttons, 6 and 7 backgrounds.
    static GUISkin LevelSkin()
    {
        return Skin("Unused0", "Unused1", "Back", "Unused3", "Lock", "Level", "Background", "Background");
    }

    // The crocodile hunt's level menu.
    static void CrocodileLevels()
    {
        Menu("CrocodileLevels").AddComponent<CrocodileLevels>().ButtonSkin = LevelSkin();
    }

    // The bear hunt's level menu.
    static void BearLevels()
    {
        Menu("BearLevels").AddComponent<BearLevels>().ButtonSkin = LevelSkin();
    }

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

    // The placed hunts: tag, script, the first one's distance (inside its charge range; the rest stand
    // 58 to 79 out), the clips it plays, its count per level "1".."9" by Spawner (0: case objects serve).
    static readonly (string tag, Type script, float near, string[] clips, int[] counts)[] PlacedHunts =
    {
        ("Hippo", typeof(HippoScript), 45f, new[] { "walk", "run", "idle1", "idle2", "bite", "getHit", "death" }, new[] { 2, 3, 0, 0, 0, 6, 7, 8, 9 }),
        ("Elephant", typeof(ElephantScript), 25f, new[] { "walk", "run", "amble", "ambleComboAttack", "ambleTuskAttack", "TuskComboAttack", "idleLookAround", "idleEat", "getHit", "death" }, new[] { 2, 3, 3, 4, 5, 6, 7, 8, 9 }),
        ("Wolf", typeof(WolfScript), 25f, new[] { "walk", "run", "howl", "idleLookAround", "idleNormal", "standBite", "getHit", "death" }, new[] { 2, 3, 0, 0, 0, 0, 0, 0, 0 }),
        ("Rhino", typeof(RhinoScript), 25f, new[] { "walk", "run", "Take 001", "idleEat", "2HitAttack", "simpleAttack", "getHit", "death" }, new[] { 0, 0, 0, 0, 0, 6, 7, 8, 9 }),
    };

    // The hunted animals Spawner expects in the scene already (no others: they would charge the player).
    static void PlacedAnimals(string level)
    {
        foreach (var hunt in PlacedHunts.Where(h => h.tag == AppLevelData.HuntingAnimalSelected))
        {
            for (int i = 0; i < hunt.counts[int.Parse(level) - 1]; i++)
            {
                float angle = (i % 2 == 0 ? 1 : -1) * (8 + 12 * (i / 2)) * Mathf.Deg2Rad;
                float distance = i == 0 ? hunt.near : 55 + 3 * i;
                GameObject animal = Obj(hunt.tag + (i + 1), hunt.tag, new Vector3(Mathf.Sin(angle), 0f, Mathf.Cos(angle)) * distance);
                Clips(animal, hunt.clips);
                animal.AddComponent<Rigidbody>();
                animal.AddComponent<AudioSource>();
                Box<BoxCollider>(animal, new Vector3(0f, 1.2f, 0f), new Vector3(2.5f, 2.4f, 4f));
                Box<BoxCollider>(animal, new Vector3(0f, 1.8f, 2.4f), new Vector3(1.2f, 1.2f, 1.2f));
                animal.AddComponent(hunt.script);
            }
        }
    }

    // Crocodiles per level (Spawner's count; level 2 gets its second from spawnCrocodile) and the prey.
    static readonly string[] CrocodileLevelTable = { "1", "1", "2 Stag", "2 Zebra", "4 Stag Zebra", "4 Hippo", "4 Pig", "5 Hippo Pig", "6 Stag Zebra Hippo Pig Elephant" };

    // Prey of the crocodile levels: script, clips, rest point (initialPos, outside the CloseCheck zone),
    // drinking point on the near shore (finalPos, inside it, off the lines of fire to the crocodiles), placement marker
    // ("...RelativePos", off to the side), body.
    static readonly (string tag, Type script, string clips, Vector3 rest, Vector3 drink, Vector3 marker, Vector3 size)[] CrocodilePrey =
    {
        ("Stag", typeof(StagBehaviorCrocodileLevel), "idle1 idle2 walk run hornAttack1 hornAttack2 getHit death", new Vector3(-56, 0, 18), new Vector3(-30, 0, 18), new Vector3(-90, 0, 18), new Vector3(1.5f, 2, 2.5f)),
        ("Zebra", typeof(ZebraBehaviorCrocodileLevel), "idleBreathe idleEat walk walkEat galop idleLookAround trot getHit death", new Vector3(56, 0, 18), new Vector3(30, 0, 18), new Vector3(60, 0, 18), new Vector3(1.5f, 2, 2.5f)),
        ("Hippo", typeof(HippoBehaviorManagerCrocodile), "idle1 idle2 walk bite run swim getHit death", new Vector3(-58, 0, 26), new Vector3(-40, 0, 26), new Vector3(-90, 0, 26), new Vector3(3, 2, 4)),
        ("Pig", typeof(PigBehaviorCrocodileLevel), "idle1 idle2 walk run getHit death", new Vector3(58, 0, 26), new Vector3(40, 0, 26), new Vector3(60, 0, 26), new Vector3(1, 1, 1.5f)),
        ("Elephant", typeof(ElephantBehaviorCrocodile), "idleEat idleLookAround walk run death", new Vector3(-58, 0, 10), new Vector3(-28, 0, 10), Vector3.zero, new Vector3(3, 3.5f, 5)),
    };

    // Bear yaws per level (degrees from +z); bear i starts 50 + 30 i ahead, its prey 60 further on.
    static readonly string[] BearLevelTable = { "-20", "20", "-30", "30", "-20 20", "-20 20", "-30 30", "-10 25", "-30 0 30" };

    // "Crocodile": a pond ahead; crocodiles swim between "Outer" on the near bank, in the CloseCheck zone where the prey drink
    // to the sides, and "Surface" out in the pond, outside the zone.
    static void Crocodile()
    {
        GameObject water = Obj("Water", "Untagged", new Vector3(0, 0, 55));
        Transform[] wayPoints = { Obj("Outer", "Untagged", new Vector3(0, 0, 10)).transform, Obj("Surface", "Untagged", new Vector3(0, 0, 55)).transform };
        GameObject[] levels = HuntRig(water, wayPoints[0]);
        // Levels 2-9 place their crocodiles 0-100 right of and 110-150 ahead of PlayerPosition: in the pond, at least 40 beyond the zone.
        GameObject.Find("PlayerPosition").transform.position = new Vector3(-50, 0, -35);
        GameObject zone = Obj("CloseCheck", "Untagged", new Vector3(0, 0, 17.5f));
        zone.layer = 2;
        BoxCollider trigger = zone.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(100, 6, 25);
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
