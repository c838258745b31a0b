/*
 * Walks the animal, weapon and level menus by pressing their controls and then reading back drawn
 * labels, stored prefs and the loaded scene. Open reloads a scene after a test has changed prefs,
 * Drawn finds a control by style or a label by text, and Asked tells whether a hunt scene was
 * requested. A locked entry is recognised by its refusal: the scene stays, a pref stays unset, or
 * no load is asked for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    // Loads a scene after prefs were set, so its Start reads them.
    static void Open(string scene)
    {
        Application.LoadLevel(scene);
        // The two steps let the new scene run before the test reads what it drew.
        Engine.Step();
        Engine.Step();
    }

    static bool Drawn(string styleOrText)
    {
        // Matching either field lets one helper find buttons by style and labels such as animal
        // names by text.
        return Engine.Drawn.Any(e => e.style == styleOrText || e.text == styleOrText);
    }

    // A hunt scene was asked for: loaded once it is built, refused by name until then.
    static bool Asked(string scene)
    {
        string output = Game.Output.ToString();
        // The scene name is quoted in both messages, so asking for '2' cannot match a line about
        // '12'.
        return output.Contains("loading '" + scene + "'") || output.Contains("Scene '" + scene + "' couldn't");
    }

    [Fact]
    public void AnimalChoiceBrowsesSelectsAndGoesBack()
    {
        Game.Start("Hunting-Selection");
        Game.Press("NextStyle");
        Assert.True(Drawn("Lion"));
        Assert.Null(GameObject.Find("Stag"));
        Assert.True(GameObject.Find("Lion").GetComponent<Animation>().IsPlaying("idle"));
        Engine.Wait(3.1f);
        Assert.True(GameObject.Find("Lion").GetComponent<Animation>().IsPlaying("walk"));
        Game.Press("PreviousStyle");
        // Two presses back from the lion still show the stag, so Previous stops at the first
        // animal instead of wrapping.
        Game.Press("PreviousStyle");
        Assert.True(Drawn("Stag"));
        Game.Press("NextStyle");
        Game.Press("SelectStyle");
        Assert.Equal("Lion", AppLevelData.HuntingAnimalSelected);
        Assert.Equal("WeaponSelection", Application.loadedLevelName);

        Open("Hunting-Selection");
        Game.Press("BackStyle");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void AnimalOpensOncePredecessorClearedAllLevels()
    {
        Game.Start("Hunting-Selection");
        for (int i = 0; i < 4; i++)
        {
            Game.Press("NextStyle");
        }
        // Four presses reach the elephant, which is shown locked, with its price and no select
        // button.
        Assert.True(Drawn("Elephant : Price $1000"));
        Assert.True(Drawn("lock"));
        Assert.False(Drawn("SelectStyle"));

        foreach (int hippoLevels in new[] { 9, 10 })
        {
            // Both 9 and 10 stored for the hippo unlock the elephant; a single step redraws
            // without a reload, so the menu reads this pref as it draws.
            PlayerPrefs.SetInt("Hippo", hippoLevels);
            Engine.Step();
            Assert.True(Drawn("Elephant"));
            Assert.False(Drawn("lock"));
            Assert.True(Drawn("SelectStyle"));
        }
    }

    [Fact]
    public void RifleChoiceWrapsRefusesCrossbowAndOpensLevels()
    {
        AppLevelData.HuntingAnimalSelected = "Lion";
        Game.Start("WeaponSelection");
        Game.Press("Previous");
        // Previous from the first weapon wraps to the crossbow, which shows a price, and selecting
        // it neither leaves the scene nor stores a weapon.
        Assert.True(Drawn("Crossbow-C1"));
        Assert.True(Drawn("1000$"));
        Game.Press("Select");
        Assert.Equal("WeaponSelection", Application.loadedLevelName);
        Assert.Equal(-1, PlayerPrefs.GetInt("selectedWeapon", -1));

        Game.Press("Next");
        Assert.True(Drawn("Blaser R931"));
        // Next from the crossbow wraps back to the first weapon, and one more Next reaches the
        // weapon stored as index 1.
        Game.Press("Next");
        Game.Press("Select");
        Assert.Equal(1, PlayerPrefs.GetInt("selectedWeapon"));
        Assert.Equal("Levels", Application.loadedLevelName);

        Open("WeaponSelection");
        Game.Press("Back");
        Assert.Equal("Hunting-Selection", Application.loadedLevelName);
    }

    [Fact]
    public void RifleSelectOpensCrocodileAndBearMenus()
    {
        foreach (string animal in new[] { "Crocodile", "Bear" })
        {
            AppLevelData.HuntingAnimalSelected = animal;
            Game.Start("WeaponSelection");
            // Select on the first weapon sends each of these animals to its own level menu instead
            // of Levels.
            Game.Press("Select");
            Assert.Equal(animal + "Levels", Application.loadedLevelName);
        }
    }

    [Fact]
    public void LevelMenuOpensOnlyUnlockedLevels()
    {
        AppLevelData.HuntingAnimalSelected = "Lion";
        Game.Start("Levels");
        // On fresh prefs two locks are drawn; level 2 is refused and level 1 is asked for.
        Assert.Equal(2, Engine.Drawn.Count(e => e.text == "lock"));
        Game.Press("mLevel_2_Style");
        Assert.False(Asked("2"));
        Game.Press("mLevel_1_Style");
        Assert.True(Asked("1"));

        Open("Levels");
        Engine.Key(KeyCode.Escape);
        Assert.Equal("WeaponSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LevelMenuPagesStayWithinThree()
    {
        AppLevelData.HuntingAnimalSelected = "Lion";
        // The default scene is started before 8 is stored, and Open then loads Levels so that it
        // reads that value.
        Game.Start();
        PlayerPrefs.SetInt("Lion", 8);
        Open("Levels");
        // Previous on the first chapter stays there, and three Nexts stop at the third, so paging
        // is clamped at both ends.
        Game.Press("PreviousStyle");
        Assert.True(Drawn("Chapter1"));
        for (int i = 0; i < 3; i++)
        {
            Game.Press("NextStyle");
        }
        Assert.True(Drawn("Chapter3"));
        Assert.Equal(1, Engine.Drawn.Count(e => e.text == "lock"));
        // With 8 stored, level 8 opens and level 9 is refused, its lock being the only one on that
        // page.
        Game.Press("mLevel_9_Style");
        Assert.False(Asked("9"));
        Game.Press("mLevel_8_Style");
        Assert.True(Asked("8"));
    }

    [Fact]
    public void BearAndCrocodileMenusOpenUnlockedLevels()
    {
        foreach (string animal in new[] { "Bear", "Crocodile" })
        {
            Game.Start(animal + "Levels");
            Game.Press("Level-2");
            // A refused level leaves the Current key unset, which the -1 default detects; an
            // opened one stores its number there.
            Assert.Equal(-1, PlayerPrefs.GetInt("Current" + animal + "Level", -1));
            Assert.False(Asked(animal));
            Game.Press("Level-1");
            Assert.Equal(1, PlayerPrefs.GetInt("Current" + animal + "Level"));
            Assert.True(Asked(animal));

            PlayerPrefs.SetInt(animal + "Level", 3);
            Open(animal + "Levels");
            Game.Press("Level-3");
            Assert.Equal(3, PlayerPrefs.GetInt("Current" + animal + "Level"));

            Open(animal + "Levels");
            Game.Press("Back");
            Assert.Equal("WeaponSelection", Application.loadedLevelName);
        }
    }
}
