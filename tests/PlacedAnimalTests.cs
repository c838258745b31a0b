using System.Linq;
using UnityEngine;
using Xunit;

public class PlacedAnimalTests
{
    static readonly string[] Hunts = { "Hippo", "Elephant", "Wolf" };

    // Opens a level of the hunt as the menus do and returns its animals, nearest first.
    static GameObject[] Hunt(string tag, string level = "1")
    {
        AppLevelData.HuntingAnimalSelected = tag;
        AppLevelData.Instance.SetTarget(13);
        AppLevelData.Instance.SetTimeDuration(360);
        Game.Start(level);
        return GameObject.FindGameObjectsWithTag(tag).OrderBy(a => a.transform.position.magnitude).ToArray();
    }

    // Turns the player (facing +z) toward the animal by a drag in the aim zone, then taps the shoot button.
    static void Shoot(GameObject animal)
    {
        Vector3 p = animal.transform.position;
        Engine.Drag(320, 400, 320 + Mathf.Atan2(p.x, p.z) * Mathf.Rad2Deg * 10, 400, 0.2f);
        Game.Press("ShootBtnStyle");
    }

    [Fact]
    public void HitKillsAndCounts()
    {
        foreach (string tag in Hunts)
        {
            GameObject[] animals = Hunt(tag);
            Shoot(animals[0]);
            Assert.Equal(1f, AppLevelData.Instance.Killed);
            Assert.Equal(0f, AppLevelData.Missed);
            Engine.Wait(1.6f);
            Assert.True(animals[0].GetComponent<Animation>().IsPlaying("death"), tag);
            Game.Press("ShootBtnStyle");
            Assert.Equal(1f, AppLevelData.Instance.Killed);
            Assert.Equal(0f, AppLevelData.Missed);
            Assert.False(FPSInputController.LevelFailedDialog, tag);
        }
    }

    [Fact]
    public void ChargeReachingThePlayerFailsTheLevel()
    {
        foreach (string tag in Hunts)
        {
            GameObject[] animals = Hunt(tag);
            for (int i = 0; i < 40 * 50 && !FPSInputController.LevelFailedDialog; i++)
            {
                Engine.Step();
            }
            Assert.True(animals[0].transform.position.magnitude < 5f, tag);
            Engine.Step();
            Assert.Contains(Engine.Drawn, e => e.style == "RestartBtnStyle");
        }
    }

    // Each level holds as many of the hunted animal as Spawner counts, none where its case objects
    // serve instead, and no placed animal in another hunt.
    [Fact]
    public void PlacedPerSpawnersTable()
    {
        foreach ((string tag, string level, int count) in new[] { ("Hippo", "2", 3), ("Hippo", "3", 0), ("Elephant", "9", 9), ("Wolf", "3", 0), ("Rhino", "6", 6), ("Rhino", "1", 0) })
        {
            Assert.Equal(count, Hunt(tag, level).Count(a => a.GetComponents<MonoBehaviour>().Any(m => m.GetType().Name == tag + "Script")));
            if (count > 0)
            {
                Assert.Equal(count, AppLevelData.AnimalCount);
            }
        }
        Hunt("Stag");
        Assert.Null(Object.FindObjectOfType(typeof(HippoScript)) ?? Object.FindObjectOfType(typeof(ElephantScript)) ?? Object.FindObjectOfType(typeof(WolfScript)) ?? Object.FindObjectOfType(typeof(RhinoScript)));
    }
}
