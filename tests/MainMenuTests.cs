using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void FirstStartSoundAndPlay()
    {
        AppLevelData.Instance.SetTarget(13);
        Game.Start();
        Assert.Equal("false", PlayerPrefs.GetString("firststart"));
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
}
