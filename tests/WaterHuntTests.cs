/*
 * Plays crocodile and bear levels opened from their own level menus, following swimming, hits,
 * deaths, prey behaviour and how each round ends. Hunt must come first in each level: it sets a
 * long round, clears the trailer flags and zeroes the yaw and pitch that Shoot turns the view by.
 * No score server is started here, so NoExceptionButTheLeaderboard lets WebException lines through
 * and fails on any other logged exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaterHuntTests
{
    /// <summary>
    /// The view's turn and tilt in degrees after the last Shoot; Shoot drags only the difference,
    /// so these must match the running level.
    /// </summary>
    static float yaw, pitch;

    // Opens a crocodile or bear level from its level menu, with the given unlock count and a long round.
    static FPSInputController Hunt(string animal, int level, int unlocked)
    {
        AppLevelData.HuntingAnimalSelected = animal;
        AppLevelData.Instance.SetTarget(13);
        AppLevelData.Instance.SetTimeDuration(360);
        Trailer.isGameTrailer = Trailer.isCameraAnim = Trailer.isAnimalCatch = false;
        yaw = pitch = 0f;
        Game.Start(animal + "Levels");
        PlayerPrefs.SetInt(animal + "Level", unlocked);
        Game.Press("Level-" + level);
        return GameObject.Find("Player").GetComponent<FPSInputController>();
    }

    // Waits out the intro sweep; the player's camera is back on.
    static void Intro()
    {
        Engine.Wait(1);
        Game.WaitFor(() => !Trailer.isGameTrailer, 15);
        Assert.NotNull(GameObject.Find("PlayerCamera"));
    }

    // Turns and tilts the view onto the animal (10 pixels a degree), ahead of it by the distance it
    // covers during the drag, then taps the shoot button.
    static void Shoot(GameObject animal, float height, float lead = 0.8f)
    {
        // Aims lead units ahead along the animal's facing and height units up, so the shot meets
        // the animal while it moves.
        Vector3 p = animal.transform.position + animal.transform.forward * lead + Vector3.up * height;
        // Yaw is taken about the origin, from the z axis toward x: a point at (10, y, 10) gives 45
        // degrees.
        float toYaw = Mathf.Atan2(p.x, p.z) * Mathf.Rad2Deg;
        // Pitch grows as the point drops below 1.6 units: a point 0.5 up and 11 away horizontally
        // gives atan(0.1), about 5.7 degrees, dragged as about 57 pixels down.
        float toPitch = Mathf.Atan2(1.6f - p.y, new Vector2(p.x, p.z).magnitude) * Mathf.Rad2Deg;
        // The horizontal drag is centred on x 320 and spans 10 pixels per degree of yaw change, so
        // turning from 0 to 45 degrees drags from 95 to 545.
        Engine.Drag(320 - (toYaw - yaw) * 5, 400, 320 + (toYaw - yaw) * 5, 400 + (toPitch - pitch) * 10, 0.1f);
        yaw = toYaw;
        pitch = toPitch;
        Game.Press("ShootBtnStyle");
    }

    static void NoExceptionButTheLeaderboard()
    {
        // Lines are checked one by one, so a WebException on one line cannot excuse another
        // exception.
        Assert.DoesNotContain(Game.Output.ToString().Split('\n'), l => l.Contains("[exception]") && !l.Contains("WebException"));
    }

    [Fact]
    public void CrocodileLevelOneSwimsFlinchesDiesAndNextOpensLevelTwo()
    {
        FPSInputController hunt = Hunt("Crocodile", 1, 1);
        GameObject croc = GameObject.Find("Crocodile1");
        CrocodileBehaviorManager swim = croc.GetComponent<CrocodileBehaviorManager>();
        CrocodileHealthController health = croc.GetComponent<CrocodileHealthController>();
        Assert.Equal(1f, AppLevelData.AnimalCount);
        Engine.Step();
        Assert.Equal(swim.WayPoints[0].position, croc.transform.position);
        Intro();
        Engine.Wait(0.1f);
        // Just after the intro the crocodile is still rising with its collider off; once it has
        // risen it swims toward waypoint 1.
        Assert.True(swim.isYMove);
        Assert.False(croc.GetComponentInChildren<Collider>().enabled);
        Game.WaitFor(() => !swim.isYMove, 10);
        Assert.Equal(1, swim.WPIndex);
        Assert.True(croc.GetComponent<Animation>().IsPlaying("swim"));

        Shoot(croc, 0.5f);
        Assert.True(swim.is_bullet_hit);
        Assert.Equal(0f, AppLevelData.Missed);
        Engine.Wait(0.5f);
        Assert.True(croc.GetComponent<Animation>().IsPlaying("getHit"));
        Assert.Contains(Engine.Drawn, e => e.text == "Croco Health");
        // The first hit takes at least 10 health but leaves at least 1, so one shot does not kill.
        Assert.InRange(health.currentHealth, 1f, health.maxHeath - 10f);
        Vector3 hitAt = croc.transform.position;
        Engine.Wait(5.6f);
        Assert.False(swim.is_bullet_hit);
        Assert.NotEqual(hitAt, croc.transform.position);

        Shoot(croc, 0.5f);
        Game.WaitFor(() => health.isDeath, 3);
        // Cash is paid as soon as the crocodile dies, while the kill is counted only about 2
        // seconds later, and the completed dialog comes 3 seconds after that.
        Assert.Equal(100, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED));
        Assert.Equal(0f, AppLevelData.Instance.Killed);
        Engine.Wait(2.1f);
        Assert.Equal(1f, AppLevelData.Instance.Killed);
        Engine.Wait(3);
        Assert.True(hunt.LevelCompletedDialog);
        Game.Press("PDNextBtnStyle");
        // Next stays in the Crocodile scene with level 2 both current and unlocked and its Level2
        // object present.
        Assert.Equal("Crocodile", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentCrocodileLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("CrocodileLevel"));
        Assert.NotNull(GameObject.Find("Level2"));
        NoExceptionButTheLeaderboard();
    }

    [Fact]
    public void ReplayedLevelsReadTheLevelBeingPlayed()
    {
        // Level 2 is opened with 9 unlocked, so the two animals and the second crocodile's start
        // between z 75 and 115 come from the level being played.
        Hunt("Crocodile", 2, 9);
        Assert.Equal(2f, AppLevelData.AnimalCount);
        GameObject croc = GameObject.Find("Crocodile1");
        Intro();
        Shoot(croc, 0.5f);
        Engine.Wait(6.1f);
        Shoot(croc, 0.5f);
        Game.WaitFor(() => croc.GetComponent<CrocodileHealthController>().isDeath, 3);
        GameObject second = GameObject.Find("Crocodile(Clone)");
        Engine.Step();
        Assert.InRange(second.transform.position.z, 75f, 115f);

        // Level 7 with 10 unlocked: within a second the pig is walking and has come closer to its
        // finalPos.
        Hunt("Crocodile", 7, 10);
        Transform pig = GameObject.Find("Pig").transform;
        Vector3 drink = pig.GetComponent<PigBehaviorCrocodileLevel>().finalPos.position;
        Engine.Step();
        float far = Vector3.Distance(pig.position, drink);
        Engine.Wait(1);
        Assert.True(pig.GetComponent<Animation>().IsPlaying("walk"));
        Assert.True(Vector3.Distance(pig.position, drink) < far);
        NoExceptionButTheLeaderboard();
    }

    [Fact]
    public void PreyFleesFromTheCrocodileAndItsCatchFailsTheLevel()
    {
        Hunt("Crocodile", 3, 3);
        GameObject stag = GameObject.Find("Stag");
        StagBehaviorCrocodileLevel prey = stag.GetComponent<StagBehaviorCrocodileLevel>();
        CloseCheck zone = GameObject.Find("CloseCheck").GetComponent<CloseCheck>();
        // Once the crocodile is near, with both animals inside the CloseCheck zone, the stag runs,
        // and its distance to initialPos shrinks within one step.
        Game.WaitFor(() => prey.isCrocodileNearby, 40);
        Assert.True(zone.crocodileIn && zone.stagIn);
        float far = Vector3.Distance(stag.transform.position, prey.initialPos.position);
        Engine.Step();
        Assert.True(stag.GetComponent<Animation>().IsPlaying("run"));
        Assert.True(Vector3.Distance(stag.transform.position, prey.initialPos.position) < far);

        // The catch starts the camera animation: the stag is dead, the trailer camera replaces the
        // player camera, and the failed dialog appears between 4.8 and 5 seconds later; the body
        // then stays where it fell.
        Game.WaitFor(() => Trailer.isCameraAnim, 60);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("death"));
        Vector3 caught = stag.transform.position;
        Engine.Step();
        Assert.Null(GameObject.Find("PlayerCamera"));
        Assert.NotNull(GameObject.Find("TrailerCamera"));
        Engine.Wait(4.8f);
        Assert.False(FPSInputController.LevelFailedDialog);
        Engine.Wait(0.2f);
        Assert.True(FPSInputController.LevelFailedDialog);
        Engine.Wait(1);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("death"));
        Assert.Equal(caught, stag.transform.position);
        NoExceptionButTheLeaderboard();

        // The zebra and the hippo stay down too once caught.
        foreach (var (level, name) in new[] { (4, "Zebra"), (6, "Hippo") })
        {
            Hunt("Crocodile", level, level);
            GameObject animal = GameObject.Find(name);
            Game.WaitFor(() => Trailer.isCameraAnim, 90);
            caught = animal.transform.position;
            Game.WaitFor(() => FPSInputController.LevelFailedDialog, 6);
            Engine.Wait(1);
            Assert.True(animal.GetComponent<Animation>().IsPlaying("death"), name);
            Assert.Equal(caught, animal.transform.position);
        }
    }

    [Fact]
    public void BearLevelOneReachingItsPreyEndsTheGame()
    {
        FPSInputController hunt = Hunt("Bear", 1, 1);
        GameObject bear = GameObject.Find("Bear1");
        Transform prey = bear.GetComponent<BearController>().prey;
        Assert.Same(prey.gameObject, bear.GetComponent<BearHealthController>().prey);
        Intro();
        Engine.Step();
        Assert.True(bear.GetComponent<Animation>().IsPlaying("run"));
        Game.WaitFor(() => hunt.GameOverDialog, 20);
        // Game over comes with the bear within 2 units of its prey.
        Assert.True(Vector3.Distance(bear.transform.position, prey.position) < 2f);
        Engine.Step();
        Assert.Contains(Engine.Drawn, e => e.style == "PDRestartBtnStyle");
    }

    [Fact]
    public void BearLevelOneKillPaysRemovesThePreyAndCounts()
    {
        Hunt("Bear", 1, 1);
        GameObject bear = GameObject.Find("Bear1");
        BearHealthController health = bear.GetComponent<BearHealthController>();
        Intro();
        Shoot(bear, 1.2f);
        Engine.Wait(1);
        Assert.Contains(Engine.Drawn, e => e.text == "Bear Health");
        // The first shot takes at least 20 health but leaves at least 1; two more shots, about 3.1
        // and 3.05 seconds apart, kill the bear without a miss.
        Assert.InRange(health.currentHealth, 1f, health.maxHeath - 20f);
        Engine.Wait(2.1f);
        Shoot(bear, 1.2f);
        Engine.Wait(3.05f);
        Shoot(bear, 1.2f);
        Game.WaitFor(() => health.isDeath, 3);
        Assert.Equal(0f, AppLevelData.Missed);
        Assert.Equal(100, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED));
        Engine.Wait(1.1f);
        // About 1.1 seconds after the death Deer1 is gone, and the kill counts a second later.
        Assert.Null(GameObject.Find("Deer1"));
        Engine.Wait(1);
        Assert.Equal(1f, AppLevelData.Instance.Killed);
        NoExceptionButTheLeaderboard();
    }

    [Fact]
    public void BearLevelFiveChargesOnlyAfterTheFirstShot()
    {
        FPSInputController hunt = Hunt("Bear", 5, 5);
        Assert.Equal(2f, AppLevelData.AnimalCount);
        // The tag also matches objects without a BearController, and those are left out.
        GameObject[] bears = GameObject.FindGameObjectsWithTag("Bear").Where(b => b.GetComponent<BearController>() != null).ToArray();
        Vector3[] start = bears.Select(b => b.transform.position).ToArray();
        Intro();
        Engine.Wait(5);
        Assert.Equal(start, bears.Select(b => b.transform.position));
        Assert.All(bears, b => Assert.True(b.GetComponent<Animation>().IsPlaying("2LegsRoar")));
        // Until now the bears have held still and roared; an upward drag aims away before the
        // shot, and within a second each bear runs more than 4 units nearer the origin.
        Engine.Drag(320, 400, 320, 200, 0.1f);
        Game.Press("ShootBtnStyle");
        Engine.Wait(1);
        for (int i = 0; i < bears.Length; i++)
        {
            Assert.True(bears[i].transform.position.magnitude < start[i].magnitude - 4f);
            Assert.True(bears[i].GetComponent<Animation>().IsPlaying("run"));
        }
        Game.WaitFor(() => hunt.GameOverDialog, 15);
        Assert.True(bears.Min(b => b.transform.position.magnitude) < 6f);
    }
}
