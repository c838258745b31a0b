using System.Linq;
using UnityEngine;

public static partial class Scenes
{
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
}
