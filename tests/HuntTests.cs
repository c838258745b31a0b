/*
 * Drives whole hunting levels: each test opens a level with Game.Hunt, advances frames with
 * Engine.Wait, Step or WaitFor, acts through Game.Shoot, presses and drags, and checks shared
 * statics such as AppLevelData, PlayerPrefs, Time.timeScale and the dialog flags. A second
 * Game.Hunt within a test boots again on a new temporary file path, and tests run one at a time
 * because this state is static.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests
{
    static GameObject Nearest(string tag)
    {
        // Takes, among the tagged objects whose StagScript shows no hit, the one closest to the
        // world origin; First throws once all are hit, and an object without StagScript throws on
        // the lookup.
        return GameObject.FindGameObjectsWithTag(tag).Where(a => !a.GetComponent<StagScript>().is_bullet_hit).OrderBy(a => a.transform.position.magnitude).First();
    }

    [Fact]
    public void StagLevelOneCompletesAndUnlocksTheNext()
    {
        FPSInputController hunt = Game.Hunt("Stag", "1");
        GameObject near = Nearest("Stag");
        Vector3 grazing = near.transform.position;
        // (6, 0, 8) is 10 units from the origin, so the check below needs the stag to have drawn
        // at least 0.5 further away within a second; it is then put back where it grazed.
        near.transform.position = new Vector3(6, 0, 8);
        Engine.Wait(1);
        Assert.True(near.transform.position.magnitude > 10.5f);
        near.transform.position = grazing;
        Game.Shoot(Nearest("Stag"));
        // Cash is paid at the hit, 3 per stag, while the kill is only counted a second later.
        Assert.Equal(3, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED));
        Assert.Equal(0f, AppLevelData.Instance.Killed);
        Engine.Wait(1);
        Assert.Equal(1f, AppLevelData.Instance.Killed);
        Game.Shoot(Nearest("Stag"));
        Engine.Wait(1.1f);
        Game.Shoot(Nearest("Stag"));
        Engine.Wait(1.1f);
        Assert.Equal(3f, AppLevelData.Instance.Killed);
        Assert.Equal(0f, AppLevelData.Missed);
        Assert.Equal(9, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED));
        Assert.Equal(2, PlayerPrefs.GetInt("Stag"));
        Engine.Wait(2.5f);
        // The completed dialog appears between 3.6 and 4.2 seconds after the last shot, and it
        // stops time.
        Assert.False(hunt.LevelCompletedDialog);
        Engine.Wait(0.6f);
        Assert.True(hunt.LevelCompletedDialog);
        Assert.Equal(0f, Time.timeScale);
        Game.Press("PDNextBtnStyle");
        Assert.Equal("2", Application.loadedLevelName);
        Assert.Equal(5f, AppLevelData.AnimalCount);
    }

    // The intro sweep shows the hunt from the trailer camera, then hands back to the player; the
    // scenery herd grazes through it and runs off after; Escape leaves for the level menu.
    [Fact]
    public void IntroSweepThenTheHerdRunsOffAndEscapeLeaves()
    {
        Game.Hunt("Stag", "2");
        Engine.Wait(1);
        Assert.True(Trailer.isGameTrailer);
        Assert.Null(GameObject.Find("PlayerCamera"));
        Animation herd = GameObject.Find("otherStag").GetComponent<Animation>();
        Assert.False(herd.IsPlaying("run"));
        // Turned 90 degrees about y and played "walk" for 10 frames, the herd must shift by more
        // than 0.2 along x with z untouched.
        herd.transform.rotation = Quaternion.Euler(0, 90, 0);
        Vector3 grazing = herd.transform.position;
        for (int i = 0; i < 10; i++)
        {
            herd.Play("walk");
            Engine.Step();
        }
        Assert.True(herd.transform.position.x < grazing.x - 0.2f && herd.transform.position.z == grazing.z);
        // WaitFor steps 50 frames per second of budget, so this allows 1500 frames for the sweep
        // to end.
        Game.WaitFor(() => !Trailer.isGameTrailer, 30);
        // One more frame is needed before the player camera is back and the herd is running.
        Engine.Step();
        Assert.NotNull(GameObject.Find("PlayerCamera"));
        Assert.True(herd.IsPlaying("run"));
        Engine.Key(KeyCode.Escape);
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void MissesCountdownAndPause()
    {
        Game.Hunt("Stag", "1");
        // This vertical drag in the aim zone turns the aim off the animals, so each of the five
        // shots below counts as a miss.
        Engine.Drag(320, 600, 320, 300, 0.2f);
        for (int i = 1; i <= 5; i++)
        {
            Assert.False(FPSInputController.LevelFailedDialog);
            Game.Press("ShootBtnStyle");
            Assert.Equal(i, AppLevelData.Missed);
        }
        // The fail dialog only shows on the frame after the fifth miss.
        Engine.Step();
        Assert.True(FPSInputController.LevelFailedDialog);
        Assert.Contains(Engine.Drawn, e => e.style == "RestartBtnStyle");

        // A 10-second round; after a pause and resume, it must fail after more than 8.5 and by 9
        // seconds of further waiting.
        Game.Hunt("Stag", "1", 10);
        Game.Press("PauseBtnStyle");
        Assert.Equal(0f, Time.timeScale);
        Game.Press("PDResumeBtnStyle");
        Assert.Equal(1f, Time.timeScale);
        Engine.Wait(8.5f);
        Assert.False(FPSInputController.LevelFailedDialog);
        Engine.Wait(0.5f);
        Assert.True(FPSInputController.LevelFailedDialog);
    }

    [Fact]
    public void ZoomRifleChangePauseMenus()
    {
        Game.Hunt("Stag", "1");
        Engine.Wait(6);
        Camera view = GameObject.Find("PlayerCamera").GetComponent<Camera>();
        Game.Press("ZoomBtnStyle");
        // Zoom narrows the view from 60 to 40; the click at (1216, 220) is then expected to reach
        // 10 within a second, and the second press restores 60 with no slider left on screen.
        Assert.Equal(40f, view.fieldOfView);
        Engine.Click(1216, 220);
        Engine.Wait(1);
        Assert.Equal(10f, view.fieldOfView);
        Game.Press("ZoomBtnStyle");
        Assert.Equal(60f, view.fieldOfView);
        Assert.DoesNotContain(Engine.Drawn, e => e.kind == "slider");

        Game.Press("GunChangeStyle");
        GameObject rifle = GameObject.Find("Rifle2");
        Assert.Null(GameObject.Find("Rifle1"));
        // The change swaps Rifle1 for Rifle2 and stores 1 as the selected weapon.
        Assert.Equal(1, PlayerPrefs.GetInt("selectedWeapon"));
        Game.Press("ShootBtnStyle");
        Assert.True(rifle.GetComponent<Animation>().IsPlaying("Fire"));
        Engine.Wait(0.6f);
        Assert.True(rifle.GetComponent<Animation>().IsPlaying("Reload"));
        Engine.Wait(1.5f);
        Game.Press("ShootBtnStyle");
        // Changing gun right after a shot still lets Rifle2 reload, while the new Rifle3 stays
        // idle.
        Game.Press("GunChangeStyle");
        Engine.Wait(0.6f);
        Assert.True(rifle.GetComponent<Animation>().IsPlaying("Reload"));
        Assert.False(GameObject.Find("Rifle3").GetComponent<Animation>().IsPlaying("Reload"));

        Engine.Wait(2);
        Game.Press("PauseBtnStyle");
        Game.Press("PDRestartBtnStyle");
        Assert.Equal("1", Application.loadedLevelName);
        Assert.True(Time.timeSinceLevelLoad < 0.1f);
        // Restart reloads level "1" at near-zero time and keeps Rifle3, so the weapon choice
        // outlives the reload.
        Assert.NotNull(GameObject.Find("Rifle3"));
        Game.Press("PauseBtnStyle");
        Game.Press("PDMenuBtnStyle");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Leaving for the main menu from pause puts the time scale back to 1.
        Assert.Equal(1f, Time.timeScale);
    }

    // Level "1": the lions hold until the first shot, then charge; a hit drains health and stops
    // the lion for 6 s, a second one kills it for 100 and a kill 2 s later.
    [Fact]
    public void LionsChargeAfterTheFirstShotAndFallToTwoHits()
    {
        FPSInputController hunt = Game.Hunt("Lion", "1");
        GameObject lion = GameObject.Find("LION"), lioness = GameObject.Find("LIONESS");
        Vector3 start = lioness.transform.position;
        Engine.Wait(6);
        // Six seconds with no shot leave the lioness exactly where she started.
        Assert.Equal(start, lioness.transform.position);
        Game.Shoot(lion);
        LionHealthController health = lion.GetComponent<LionHealthController>();
        Assert.True(lion.GetComponent<LionBehaviorManager>().is_bullet_hit);
        Assert.True(lion.GetComponent<Animation>().IsPlaying("getHit"));
        Game.Shoot(lioness);
        Assert.Contains(Engine.Drawn, e => e.text == "Lion Health");
        Assert.True(lioness.transform.position.z < start.z);
        Engine.Wait(5.5f);
        // 5.5 s after the hits the health sits between 0 and half; 0.3 s later the lion has
        // recovered and runs again.
        Assert.True(health.currentHealth < health.maxHeath / 2 && health.currentHealth > 0);
        Engine.Wait(0.3f);
        Assert.False(lion.GetComponent<LionBehaviorManager>().is_bullet_hit);
        Assert.True(lion.GetComponent<Animation>().IsPlaying("run"));
        Game.Shoot(lion);
        Game.Shoot(lioness);
        Engine.Wait(3);
        Assert.True(health.isDeath);
        // Two kills pay 100 each, and the killed count follows 2 s later.
        Assert.Equal(200, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED));
        Engine.Wait(2);
        Assert.Equal(2f, AppLevelData.Instance.Killed);
        Engine.Wait(3);
        Assert.True(hunt.LevelCompletedDialog);
        Assert.Equal(2, PlayerPrefs.GetInt("Lion"));
    }

    // The lion catching its prey fails the level 2 s later; the caught prey stays down even when
    // the lion steps off again.
    [Fact]
    public void LionReachingItsPreyFailsTwoSecondsLater()
    {
        foreach (var (level, name, run) in new[] { ("2", "STAG", "run"), ("3", "ZEBRA", "galop"), ("4", "COW", "run"), ("5", "GOAT", "run") })
        {
            Game.Hunt("Lion", level);
            GameObject lion = GameObject.Find("LION"), prey = GameObject.Find(name);
            // Up to 3000 frames are allowed for the lion to come within 3 units of its prey.
            Game.WaitFor(() => Vector3.Distance(lion.transform.position, prey.transform.position) < 3, 60);
            Engine.Wait(1.9f);
            Assert.False(FPSInputController.LevelFailedDialog);
            Engine.Wait(0.2f);
            Assert.True(FPSInputController.LevelFailedDialog);
            Vector3 caught = prey.transform.position;
            // The lion is pushed 10 units further from the caught prey, yet the prey must neither
            // run nor move.
            lion.transform.position += (lion.transform.position - caught).normalized * 10;
            Engine.Step();
            Assert.False(prey.GetComponent<Animation>().IsPlaying(run), name);
            Assert.Equal(caught, prey.transform.position);
        }
    }

    // The rhino charges the player; a hit stops it and drains "Rhino Health", it resumes after
    // 6 s, and a second hit kills it.
    [Fact]
    public void RhinoHitRecoversThenDies()
    {
        FPSInputController hunt = Game.Hunt("Rhino", "1");
        GameObject rhino = GameObject.FindGameObjectWithTag("Rhino");
        RhinoBehaviorManager charge = rhino.GetComponent<RhinoBehaviorManager>();
        Engine.Wait(16);
        Game.Shoot(rhino);
        Assert.True(charge.is_bullet_hit);
        Engine.Step();
        Assert.Contains(Engine.Drawn, e => e.text == "Rhino Health");
        Vector3 stopped = rhino.transform.position;
        Engine.Wait(5.8f);
        Assert.Equal(stopped, rhino.transform.position);
        // The rhino stays still through 5.8 s and has moved by 6.2 s, bracketing the recovery.
        Engine.Wait(0.4f);
        Assert.False(charge.is_bullet_hit);
        Assert.NotEqual(stopped, rhino.transform.position);
        Game.Shoot(rhino);
        Engine.Wait(2.5f);
        Assert.True(rhino.GetComponent<RhinoHealthController>().isDeath);
        // The second hit kills it within 2.5 s and pays 100; the kill count and completed dialog
        // follow within 5.5 s more.
        Assert.Equal(100, PlayerPrefs.GetInt(AppLevelData.CASH_EARNED));
        Engine.Wait(5.5f);
        Assert.Equal(1f, AppLevelData.Instance.Killed);
        Assert.True(hunt.LevelCompletedDialog);
    }
}
