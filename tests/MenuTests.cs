using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the app afresh; the engine stand-in's state is static.</summary>
public abstract class GameTest
{
    /// <summary>
    /// As the base constructor, this runs before each fixture's constructor body, and xUnit makes a
    /// new instance for every test, so every scene is built on a cleared engine; the assembly
    /// attribute keeps tests from running at once over that shared state.
    /// </summary>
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
        // The banner must still be hidden at 0.5 s and shown by 0.6 s, and a first launch saves
        // FCheck as 50 with both sound flags at 0.
        EngineLoop.Run(0.4f);
        Assert.False(Scenes.Banner().OnScreen);
        EngineLoop.Run(0.1f);
        Assert.True(Scenes.Banner().OnScreen);
        Assert.Equal((50, 0, 0), (PlayerPrefs.GetInt("FCheck"), PlayerPrefs.GetInt("sound1"), PlayerPrefs.GetInt("sound2")));
        Assert.True(sound.bgSound.isPlaying);
        Assert.True(splash.Sound12[0].enabled && !splash.Sound12[1].enabled);

        PlayerPrefs.SetInt("soundImage", 1);
        PlayerPrefs.SetInt("soundImage1", 1);
        // Only the engine is reset here, not the preferences, so the saved image states carry into
        // this second launch and must leave the music off and both toggles in their off state.
        EngineLoop.Reset();
        splash = Scenes.Menu();
        sound = GameObject.Find("forSound").GetComponent<BGSound>();
        EngineLoop.Step(0.1f);
        Assert.False(sound.bgSound.isPlaying);
        Assert.Same(splash.MusicOFF2, splash.Music.texture);
        Assert.True(splash.Sound12[1].enabled && !splash.Sound12[0].enabled);
    }
}

public class MenuButtonTests : GameTest
{
    readonly Splash splash;
    readonly BGSound sound;

    public MenuButtonTests()
    {
        splash = Scenes.Menu();
        sound = GameObject.Find("forSound").GetComponent<BGSound>();
        EngineLoop.Step(0.1f);
    }

    [Fact]
    public void MusicToggleStopsAndRestartsTheMusic()
    {
        splash.musicOnOff();
        Assert.False(sound.bgSound.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("sound1"));
        Assert.Same(splash.MusicOFF2, splash.Music.texture);
        splash.musicOnOff();
        Assert.True(sound.bgSound.isPlaying);
        Assert.True(splash.Music12[0].enabled && !splash.Music12[1].enabled);
    }

    [Fact]
    public void EffectsToggleMutesClicksAndTheEngine()
    {
        splash.soundOnOff();
        Assert.Equal(1, PlayerPrefs.GetInt("sound2"));
        Assert.True(splash.Sound12[1].enabled && !splash.Sound12[0].enabled);
        // options() is pressed so a click has a chance to play: with effects muted, neither the
        // click nor the accelerating car's engine may play, and after unmuting both must.
        splash.options();
        sound.IsACCELARATING = true;
        EngineLoop.Step(0.1f);
        Assert.False(sound.BTSound.isPlaying || sound.carEngine.isPlaying);
        splash.soundOnOff();
        splash.options();
        EngineLoop.Step(0.1f);
        Assert.True(sound.BTSound.isPlaying && sound.carEngine.isPlaying);
    }

    [Fact]
    public void OptionsOpenCloseAndRestoreTurnsBothOn()
    {
        splash.options();
        Assert.True(splash.Options1.enabled);
        splash.back();
        Assert.False(splash.Options1.enabled);
        splash.musicOnOff();
        splash.soundOnOff();
        splash.restore();
        Assert.True(sound.bgSound.isPlaying);
        Assert.True(splash.Sound12[0].enabled && splash.Music12[0].enabled);
        Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("soundImage"), PlayerPrefs.GetInt("soundImage1"), PlayerPrefs.GetInt("sound1")));
    }

    [Fact]
    public void PlayClicksAndGoesToTheShowroom()
    {
        splash.play();
        Assert.True(sound.BTSound.isPlaying);
        EngineLoop.Step(0.1f);
        Assert.Equal("ChooseCar", Application.loadedLevelName);
        Assert.True(sound.bgSound.isPlaying);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndGamecenterClicks()
    {
        splash.RateClick();
        Assert.Contains("/store/apps/details?id=", Application.openedURL);
        splash.moregames();
        Assert.Contains("/store/apps/developer?id=", Application.openedURL);
        splash.POLLLLY();
        Assert.EndsWith("/privacy_policy.php", Application.openedURL);
        // The click is stopped first, so the assert proves that gamecenter started it again.
        sound.BTSound.Stop();
        splash.gamecenter();
        Assert.True(sound.BTSound.isPlaying);
    }

    [Fact]
    public void MissingAdObjectShowsNoBanner()
    {
        // The menu must keep running for a second without its ad object, and nothing may recreate
        // that object.
        Object.Destroy(GameObject.Find("Add"));
        EngineLoop.Run(1f);
        Assert.Null(GameObject.Find("Add"));
    }
}

public class ShowroomTests : GameTest
{
    readonly BGSound sound;
    readonly ChooseCar chooser;

    public ShowroomTests()
    {
        Scenes.Menu();
        sound = GameObject.Find("forSound").GetComponent<BGSound>();
        EngineLoop.Step(0.1f);
        chooser = Scenes.Showroom();
    }

    [Fact]
    public void BackGoesToTheMenuAndLetsgoToLevelsClickingUnlessMuted()
    {
        chooser.back();
        Assert.True(sound.BTSound.isPlaying);
        EngineLoop.Step(0.1f);
        Assert.Equal("Splash", Application.loadedLevelName);
        sound.BTSound.Stop();
        PlayerPrefs.SetInt("sound2", 1);
        // With sound2 at 1, the go button must still load ChooseLevel but play no click.
        chooser.letsgo();
        EngineLoop.Step(0.1f);
        Assert.Equal("ChooseLevel", Application.loadedLevelName);
        Assert.False(sound.BTSound.isPlaying);
    }

    static float Yaw(string name) => GameObject.Find(name).transform.rotation.eulerAngles.y;

    /// <summary>Degrees turned since from, in (-180, 180].</summary>
    static float Turned(string name, float from) => (Yaw(name) - from + 540f) % 360f - 180f;

    static void SwipeRight()
    {
        Scenes.Swipe(TouchPhase.Began, 100f);
        EngineLoop.Step(0.1f);
        Scenes.Swipe(TouchPhase.Moved, 300f);
        EngineLoop.Step(0.1f);
    }

    [Fact]
    public void SwipeTurnsTheChosenCarAndTurntableAndPausesAutoSpin()
    {
        var spin = GameObject.Find("1").GetComponent<carRotation>();
        SwipeRight();
        Assert.False(spin.rotate || GameObject.Find("circle").GetComponent<carRotation>().rotate);
        float car = Yaw("1"), table = Yaw("circle");
        // While the swipe is held, each step must turn both the car and the turntable by -5
        // degrees; once the touch ends, auto-spin resumes at 10 degrees per 0.5 s.
        EngineLoop.Step(0.1f);
        Assert.Equal(-5f, Turned("1", car), 2);
        Assert.Equal(-5f, Turned("circle", table), 2);
        Scenes.Swipe(TouchPhase.Ended, 300f);
        EngineLoop.Step(0.1f);
        Input.touches = new Touch[0];
        Assert.True(spin.rotate);
        car = Yaw("1");
        EngineLoop.Step(0.5f);
        Assert.Equal(10f, Turned("1", car), 2);

        Object.Destroy(GameObject.Find("Swipe"));
        Scenes.Add<swipe3>("Swipe3");
        EngineLoop.Step(0.1f);
        Scenes.Swipe(TouchPhase.Began, 300f);
        EngineLoop.Step(0.1f);
        car = Yaw("5");
        Scenes.Swipe(TouchPhase.Moved, 100f);
        EngineLoop.Step(0.1f);
        // The swipe3 script turns car 5, and a move from 300 to 100 must give +9 degrees in one
        // step.
        Assert.Equal(9f, Turned("5", car), 2);
    }

    [Fact]
    public void MyCarPicksWhichCarTurns()
    {
        // MyCar 2 must pick the car named 3 and leave car 1 spinning; with MyCar at 9 when the
        // touch ends, car 3 must still not resume.
        PlayerPrefs.SetInt("MyCar", 2);
        SwipeRight();
        Assert.False(GameObject.Find("3").GetComponent<carRotation>().rotate);
        Assert.True(GameObject.Find("1").GetComponent<carRotation>().rotate);
        PlayerPrefs.SetInt("MyCar", 9);
        Scenes.Swipe(TouchPhase.Ended, 300f);
        EngineLoop.Step(0.1f);
        Assert.False(GameObject.Find("3").GetComponent<carRotation>().rotate);
    }
}

public class LoadingTests : GameTest
{
    [Fact]
    public void MapPicksTheLevelAndTheScrollbarFollowsTheLoad()
    {
        PlayerPrefs.SetInt("map", 2);
        var loading = Scenes.LoadingScreen();
        // The size is set away from 0 so the assert shows the loading screen wrote it.
        loading.scr.size = 0.5f;
        EngineLoop.Step(0.1f);
        Assert.Equal(0f, loading.scr.size);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void MapPastTheListLoadsTheLastLevel()
    {
        // A map value past the listed levels must load Level3.
        PlayerPrefs.SetInt("map", 7);
        Scenes.LoadingScreen();
        EngineLoop.Step(0.1f);
        Assert.Equal("Level3", Application.loadedLevelName);
    }
}
