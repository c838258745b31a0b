// The scenes' contents, built in code because the Unity scene files are not in the repository:
// each builder makes the objects and sets the inspector fields the scripts expect
// (../shared/SCENES.md), and Register lists the scenes in build order.
using UnityEngine;

public static partial class Scenes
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
}
