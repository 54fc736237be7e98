using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the app afresh; the engine stand-in's state is static.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
    }
}

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchTurnsSoundOnAndLaterLaunchesReapplySavedStates()
    {
        var splash = Scenes.Menu();
        var sound = GameObject.Find("forSound").GetComponent<BGSound>();
        EngineLoop.Step(0.1f);
        EngineLoop.Run(0.4f);
        Assert.False(Scenes.Banner().OnScreen);
        EngineLoop.Run(0.1f);
        Assert.True(Scenes.Banner().OnScreen);
        Assert.Equal((50, 0, 0), (PlayerPrefs.GetInt("FCheck"), PlayerPrefs.GetInt("sound1"), PlayerPrefs.GetInt("sound2")));
        Assert.True(sound.bgSound.isPlaying);
        Assert.True(splash.Sound12[0].enabled && !splash.Sound12[1].enabled);

        PlayerPrefs.SetInt("soundImage", 1);
        PlayerPrefs.SetInt("soundImage1", 1);
        EngineLoop.Reset();
        splash = Scenes.Menu();
        sound = GameObject.Find("forSound").GetComponent<BGSound>();
        EngineLoop.Step(0.1f);
        Assert.False(sound.bgSound.isPlaying);
        Assert.Same(splash.MusicOFF2, splash.Music.texture);
        Assert.True(splash.Sound12[1].enabled && !splash.Sound12[0].enabled);
    }
}
