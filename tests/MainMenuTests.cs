/*
 * Drives the main menu from a first start through the prefs it creates, the sound and play
 * buttons, quitting, the ad calls and the G-key screenshot counter.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void FirstStartSoundAndPlay()
    {
        // Target 13 is set beforehand, so the later checks show that Play replaces it with 4 and a
        // duration of 36.
        AppLevelData.Instance.SetTarget(13);
        Game.Start();
        Assert.Equal("false", PlayerPrefs.GetString("firststart"));
        // The default of -1 tells an absent coins key apart from a stored zero.
        Assert.Equal(0, PlayerPrefs.GetInt("coins", -1));

        Game.Press("SoundBtnStyle");
        Assert.True(AudioListener.pause);
        Assert.False(AppLevelData.Instance.VolumeOn);

        Game.Press("PlayBtnStyle");
        Assert.Equal("Hunting-Selection", Application.loadedLevelName);
        Assert.Equal(4, AppLevelData.Instance.target);
        Assert.Equal(36, AppLevelData.Instance.timeDuration);
    }

    [Fact]
    public void ExitQuits()
    {
        Game.Start();
        Game.Press("ExitBtnStyle");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void DisplayAdOnTheMenuInterstitialWhenARoundFails()
    {
        Game.Start();
        Assert.Contains("[ad] show display ad", Game.Output.ToString());
        // No interstitial may be asked for while the round runs; it must appear only once the
        // failed dialog is up.
        Game.Hunt("Stag", "1", 2);
        Assert.DoesNotContain("[ad] show interstitial", Game.Output.ToString());
        Engine.Wait(2);
        Assert.True(FPSInputController.LevelFailedDialog);
        Assert.Contains("[ad] show interstitial", Game.Output.ToString());
    }

    [Fact]
    public void ScreenshotOnGCountsItsFiles()
    {
        Game.Start();
        Engine.Key(KeyCode.G);
        Engine.Key(KeyCode.G);
        // Each press bumps the counter, and its value before the press, 0 and then 1, ends the
        // file name.
        Assert.Equal(2, PlayerPrefs.GetInt("number"));
        Assert.Contains("ScreenShot-1280X720-0.png", Game.Output.ToString());
        Assert.Contains("ScreenShot-640X1136-1.png", Game.Output.ToString());
        File.Delete("ScreenShot-1280X720-0.png");
        File.Delete("ScreenShot-640X1136-1.png");
    }
}
