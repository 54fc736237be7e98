// The start: does the host's part for one walk through the game, from the menu to a race, and
// prints what the game did after each step, read from its objects.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// The steps share one engine state and run in order: each block reads objects that the level
    /// before it laid out, and a level that is asked for only arrives at the end of the next Step.
    /// </summary>
    static void Main()
    {
        // Register has to come before the first load, because levels get their objects only from
        // the sceneLoaded handler it adds.
        Scenes.Register();
        Application.LoadLevel("Splash");
        // A zero-length frame applies the pending load without moving the clock, and the new
        // scripts first run Start on the next frame, inside Run.
        EngineLoop.Step(0f);
        EngineLoop.Run(1f);
        // sound is read again in later levels, so this relies on BGSound's Awake asking for its
        // object to be kept across loads.
        var sound = GameObject.Find("forSound").GetComponent<BGSound>();
        Console.WriteLine($"level {Application.loadedLevelName}: first launch FCheck={PlayerPrefs.GetInt("FCheck")}, music playing {sound.bgSound.isPlaying}, effects sound2={PlayerPrefs.GetInt("sound2")}, banner on screen {Scenes.Banner().OnScreen}");

        GameObject.Find("Splash").GetComponent<Splash>().play();
        EngineLoop.Step(0.1f);
        Console.WriteLine($"Play pressed: level {Application.loadedLevelName}, click played {sound.BTSound.isPlaying}");

        var car = GameObject.Find("1");
        // Each Swipe replaces Input.touches with one touch that stays until it is replaced, so
        // Began at x 300 and then Moved at x 100 is a 200-pixel move to the left, held over the
        // ten frames of Run.
        Scenes.Swipe(TouchPhase.Began, 300f);
        EngineLoop.Step(0.1f);
        Scenes.Swipe(TouchPhase.Moved, 100f);
        EngineLoop.Run(1f);
        Console.WriteLine($"swipe left: car \"1\" turned to {car.transform.rotation.eulerAngles.y:F1} degrees, auto-spin {car.GetComponent<carRotation>().rotate}");
        Scenes.Swipe(TouchPhase.Ended, 100f);
        EngineLoop.Step(0.1f);
        // Left in place, the Ended touch would be read again on every later frame.
        Input.touches = new Touch[0];
        Console.WriteLine($"finger up: auto-spin {car.GetComponent<carRotation>().rotate}");

        GameObject.Find("ChooseCar").GetComponent<ChooseCar>().letsgo();
        EngineLoop.Step(0.1f);
        Console.WriteLine($"letsgo pressed: level {Application.loadedLevelName}");
        // The map choice is set directly here, and Loading is loaded without any screen being
        // used.
        PlayerPrefs.SetInt("map", 1);
        Application.LoadLevel("Loading");
        EngineLoop.Step(0.1f);
        Console.WriteLine($"map 1 chosen: level {Application.loadedLevelName}");
        // Loading's script starts on this second frame, not on the one that loaded it, and any
        // level it asks for lands at the end of the next Step.
        EngineLoop.Step(0.1f);
        Console.WriteLine($"Loading started the load: level {Application.loadedLevelName}");

        EngineLoop.Step(0.1f);
        // Race names the body MyCar + 1, so "1" is the car for MyCar 0, which GetInt gives when
        // MyCar was never set.
        var driver = GameObject.Find("1").GetComponent<CarDriver>();
        var controls = GameObject.Find("Controls").GetComponent<EventTriggerSetUp>();
        Scenes.Press(controls.UI_Element, true);
        // Twenty frames of 0.1 s each.
        EngineLoop.Run(2f);
        Console.WriteLine($"forward held 2 s: rear motor torque {driver.RearLeftWheel.motorTorque}, speed {driver.speed:F0} km/h, engine sound {sound.carEngine.isPlaying} at pitch {sound.carEngine.pitch:F2}, fuel timer {GameObject.Find("FuelTimer").GetComponent<UnityEngine.UI.Text>().text}");
        Scenes.Press(controls.UI_Element, false);
        EngineLoop.Step(0.1f);
        Console.WriteLine($"released: rear motor torque {driver.RearLeftWheel.motorTorque}, brake {driver.RearLeftWheel.brakeTorque}, engine sound {sound.carEngine.isPlaying}");

        var blur = GameObject.Find("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
        Scenes.Boost(driver);
        EngineLoop.Step(0.1f);
        Console.WriteLine($"boost pressed: boosts left {driver.tt1.text}, max torque {driver.maxTroque}, top speed {driver.topSpeed}, motion blur {blur.enabled}");
        // A hundred frames of 0.1 s each, so the clock moves 10 s past the boost.
        EngineLoop.Run(10f);
        var play = GameObject.Find("MainCamera").GetComponent<PlayArea>();
        Console.WriteLine($"10 s later: max torque {driver.maxTroque}, top speed {driver.topSpeed}, motion blur {blur.enabled}, boost button {play.Buster.interactable}, gas button {play.gas123.interactable}, speed {driver.speed:F0} km/h");
    }
}
