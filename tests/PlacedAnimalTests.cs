/*
 * Opens levels of the placed-animal hunts and checks what a hit, a miss and an unchecked charge
 * lead to. Animals are ordered by distance from the world origin, so index 0 is the nearest one.
 */
using System;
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
            // A second shot after the kill must not add a kill, count a miss or fail the level.
            Game.Press("ShootBtnStyle");
            Assert.Equal(1f, AppLevelData.Instance.Killed);
            Assert.Equal(0f, AppLevelData.Missed);
            Assert.False(FPSInputController.LevelFailedDialog, tag);
        }
    }

    static string Clip(GameObject animal)
    {
        // Unity's Animation enumerates its AnimationState entries; the first enabled one is taken
        // as the clip now playing.
        return animal.GetComponent<Animation>().Cast<AnimationState>().First(s => s.enabled).name;
    }

    // A miss turns each animal to one reaction that holds: a charge, a flight straight away from
    // the player, or a look-around in place.
    [Fact]
    public void AMissStartsOneReactionEach()
    {
        foreach (string tag in Hunts.Append("Rhino"))
        {
            GameObject[] animals = Hunt(tag, tag == "Wolf" ? "2" : "9");
            // Seeding the random generator makes the reactions picked after the miss repeat on
            // each run; Wolf uses level 2 and the others level 9.
            UnityEngine.Random.InitState(3);
            Engine.Drag(320, 600, 320, 300, 0.2f);
            Game.Press("ShootBtnStyle");
            Engine.Step();
            string[] clips = animals.Select(Clip).ToArray();
            float[] start = animals.Select(a => a.transform.position.magnitude).ToArray();
            for (int i = 0; i < 100; i++)
            {
                Engine.Step();
                // For 100 steps no animal may switch clips, so each reaction holds.
                Assert.Equal(clips, animals.Select(Clip));
            }
            Assert.True(AppLevelData.Instance.ShotPlayed, tag);
            // At least one animal must have moved more than a unit farther from the origin, and at
            // least one must not have moved at all.
            Assert.Contains(animals, a => a.transform.position.magnitude > start[Array.IndexOf(animals, a)] + 1);
            Assert.Contains(animals, a => a.transform.position.magnitude == start[Array.IndexOf(animals, a)]);
        }
    }

    [Fact]
    public void ChargeReachingThePlayerFailsTheLevel()
    {
        foreach (string tag in Hunts)
        {
            GameObject[] animals = Hunt(tag);
            Game.WaitFor(() => FPSInputController.LevelFailedDialog, 40);
            // The level fails with the nearest animal within 5 units of the origin, and the
            // restart button shows one step later.
            Assert.True(animals[0].transform.position.magnitude < 5f, tag);
            Engine.Step();
            Assert.Contains(Engine.Drawn, e => e.style == "RestartBtnStyle");
        }
    }
}
