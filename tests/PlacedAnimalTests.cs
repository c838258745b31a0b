using System.Linq;
using UnityEngine;
using Xunit;

public class PlacedAnimalTests
{
    static readonly string[] Hunts = { "Hippo", "Elephant", "Wolf" };

    // Opens a level of the hunt as the menus do and returns its animals, nearest first.
    static GameObject[] Hunt(string tag, string level = "1")
    {
        Game.Hunt(tag, level);
        return GameObject.FindGameObjectsWithTag(tag).OrderBy(a => a.transform.position.magnitude).ToArray();
    }

    [Fact]
    public void HitKillsAndCounts()
    {
        foreach (string tag in Hunts)
        {
            GameObject[] animals = Hunt(tag);
            Game.Shoot(animals[0]);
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
            Game.WaitFor(() => FPSInputController.LevelFailedDialog, 40);
            Assert.True(animals[0].transform.position.magnitude < 5f, tag);
            Engine.Step();
            Assert.Contains(Engine.Drawn, e => e.style == "RestartBtnStyle");
        }
    }
}
