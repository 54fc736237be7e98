/*
 * Drives the race scene through a stepped engine loop and checks the car's pedals, steering,
 * boost, checkpoints, fuel, collisions and wheel meshes by reading wheel torques, angles and UI
 * state after each step. Input comes from simulated UI presses, held key names, PlayerPrefs values
 * and messages sent straight to the car's GameObject. The Sound, Controls and Play helpers look up
 * their components by object name on every access. Rear and Front each take motor torque from one
 * wheel of an axle and brake torque from the other, so one tuple assertion samples both sides.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>
    /// Returns the player car after one 0.1 s step, so each test that uses it starts with the race
    /// scene already updated once.
    /// </summary>
    static CarDriver StartRace()
    {
        Scenes.Menu();
        var car = Scenes.Race();
        EngineLoop.Step(0.1f);
        return car;
    }

    /// <summary>
    /// These are looked up again on each access rather than cached, so a test reads the components
    /// of whichever race scene is loaded.
    /// </summary>
    static BGSound Sound => GameObject.Find("forSound").GetComponent<BGSound>();
    static EventTriggerSetUp Controls => GameObject.Find("Controls").GetComponent<EventTriggerSetUp>();
    static PlayArea Play => GameObject.Find("MainCamera").GetComponent<PlayArea>();

    /// <summary>
    /// Motor torque comes from the left rear and brake torque from the right rear, so one equality
    /// samples both sides of the axle.
    /// </summary>
    static (float motor, float brake) Rear(CarDriver car) => (car.RearLeftWheel.motorTorque, car.RearRightWheel.brakeTorque);
    /// <summary>
    /// This mirrors Rear for the front axle: motor torque from the right wheel and brake torque
    /// from the left.
    /// </summary>
    static (float motor, float brake) Front(CarDriver car) => (car.FrontRightWheel.motorTorque, car.FrontLeftWheel.brakeTorque);

    /// <summary>
    /// The box spans x -2 to 2 at x 0. Tests place it at z -1.3 under the car, or move it to x 2.5,
    /// where it spans only x 0.5 to 4.5.
    /// </summary>
    static GameObject Pad(string tag, float z)
    {
        var pad = Scenes.Add<BoxCollider>("Pad");
        pad.transform.position = new Vector3(0f, -0.45f, z);
        pad.size = new Vector3(4f, 1f, 1f);
        pad.gameObject.tag = tag;
        return pad.gameObject;
    }

    [Fact]
    public void PedalsDriveCoastBrakeReverseAndHandbrake()
    {
        var car = StartRace();
        // In the default layout the gas button sends 300 torque to the rear wheels only, with no
        // brake.
        Scenes.Press(Controls.UI_Element, true);
        EngineLoop.Step(0.1f);
        Assert.Equal((300f, 0f), Rear(car));
        Assert.Equal(0f, Front(car).motor);
        Assert.True(Sound.IsACCELARATING);
        // Releasing the gas coasts with a 30 brake torque rather than no brake at all.
        Scenes.Press(Controls.UI_Element, false);
        EngineLoop.Step(0.1f);
        Assert.Equal((0f, 30f), Rear(car));
        Assert.False(Sound.IsACCELARATING);

        // A positive rear rpm means the car is still rolling forward. The reverse button therefore
        // brakes at 500 and lights both reverse lamps, and applies -150 motor torque only once rpm
        // is 0.
        car.RearLeftWheel.rpm = 100f;
        Scenes.Press(Controls.UI_Element1, true);
        EngineLoop.Step(0.1f);
        Assert.Equal(500f, Rear(car).brake);
        Assert.True(car.leftback.enabled && car.rightback.enabled);
        car.RearLeftWheel.rpm = 0f;
        EngineLoop.Step(0.1f);
        Assert.Equal((-150f, 0f), Rear(car));
        // Space acts as a handbrake: 20000 brake torque and no motor torque on both axles, even
        // while reverse is held.
        Input.keysHeld.Add("space");
        EngineLoop.Step(0.1f);
        Assert.Equal((0f, 20000f), Rear(car));
        Assert.Equal((0f, 20000f), Front(car));
        // No step runs after the release, so the lamps must turn off during the button-up handling
        // itself.
        Scenes.Press(Controls.UI_Element1, false);
        Assert.False(car.leftback.enabled);
    }

    [Fact]
    public void DriveLayoutPicksTheDrivenWheels()
    {
        var car = StartRace();
        Input.keysHeld.Add("up");
        // rear0 picks the driven axles: 1 powers both and 2 powers only the front. With no value
        // set, as in the other tests, only the rear is driven.
        PlayerPrefs.SetInt("rear0", 1);
        EngineLoop.Step(0.1f);
        Assert.Equal((300f, 0f), Rear(car));
        Assert.Equal((300f, 0f), Front(car));
        PlayerPrefs.SetInt("rear0", 2);
        // The rear torque is zeroed by hand, so the next assertion shows that the front-only
        // layout leaves the rear wheels untouched.
        car.RearLeftWheel.motorTorque = car.RearRightWheel.motorTorque = 0f;
        EngineLoop.Step(0.1f);
        Assert.Equal((300f, 0f), Front(car));
        Assert.Equal((0f, 0f), Rear(car));
        // With no key held, the 30 coasting brake goes to the driven front axle and the rear gets
        // none.
        Input.keysHeld.Clear();
        EngineLoop.Step(0.1f);
        Assert.Equal((0f, 30f), Front(car));
        Assert.Equal(0f, Rear(car).brake);
    }

    [Fact]
    public void ForwardBrakesWhileRollingBackAndCutsAboveTopSpeed()
    {
        var car = StartRace();
        Input.keysHeld.Add("up");
        // A negative rpm means rolling backwards, so holding forward brakes at 500 instead of
        // driving.
        car.RearLeftWheel.rpm = -100f;
        EngineLoop.Step(0.1f);
        Assert.Equal((0f, 500f), Rear(car));
        car.RearLeftWheel.rpm = 0f;
        // The asserted speed of 324 equals 90 × 3.6, above the top speed of 300. At that speed
        // forward gives no torque, only the 30 coasting brake.
        car.rb.velocity = new Vector3(0f, 0f, 90f);
        EngineLoop.Step(0.1f);
        Assert.Equal((0f, 30f), Rear(car));
        Assert.Equal(324f, car.speed, 1);
    }

    [Fact]
    public void SteeringButtonsTurnTheFrontWheelsLessAtSpeed()
    {
        // Mode 1 uses the on-screen steering buttons, and it is set before the race loads.
        PlayerPrefs.SetInt("Input_Controllers", 1);
        var car = StartRace();
        Scenes.Press(Controls.UI_Element2, true);
        EngineLoop.Step(0.1f);
        // At standstill the left button gives the full -30. At 30 along z the right button gives
        // only 23, so the angle shrinks with speed.
        Assert.Equal(-30f, car.FrontLeftWheel.steerAngle, 3);
        Scenes.Press(Controls.UI_Element2, false);
        Scenes.Press(Controls.UI_Element3, true);
        car.rb.velocity = new Vector3(0f, 0f, 30f);
        EngineLoop.Step(0.1f);
        Assert.Equal(23f, car.FrontRightWheel.steerAngle, 3);
        // After release the angle returns to 0 in a single step, not gradually.
        Scenes.Press(Controls.UI_Element3, false);
        EngineLoop.Step(0.1f);
        Assert.Equal(0f, car.FrontLeftWheel.steerAngle);
    }

    [Fact]
    public void TiltStickAndOutsideSteeringModes()
    {
        var car = StartRace();
        // Mode 2 steers from accelerometer x. The first step after switching still leaves 0, and
        // the second applies 15 for x 0.3, which is 50 per unit.
        PlayerPrefs.SetInt("Input_Controllers", 2);
        Input.acceleration = new Vector3(0.3f, 0f, 0f);
        EngineLoop.Step(0.1f);
        Assert.Equal(0f, car.FrontLeftWheel.steerAngle);
        EngineLoop.Step(0.1f);
        Assert.Equal(15f, car.FrontLeftWheel.steerAngle, 3);

        PlayerPrefs.SetInt("Input_Controllers", 3);
        // Mode 3 reads the stick's local x: 0.5 gives 20 after two steps, which is 40 per unit.
        car.stick123.localPosition = new Vector3(0.5f, 0f, 0f);
        EngineLoop.Step(0.1f);
        EngineLoop.Step(0.1f);
        Assert.Equal(20f, car.FrontRightWheel.steerAngle, 3);

        // Mode 4 copies currentsteer into the wheels while leftCheck is set. Clearing the flag
        // zeroes both the wheel angle and currentsteer.
        PlayerPrefs.SetInt("Input_Controllers", 4);
        car.leftCheck = true;
        car.currentsteer = -12f;
        EngineLoop.Step(0.1f);
        Assert.Equal(-12f, car.FrontLeftWheel.steerAngle);
        car.leftCheck = false;
        EngineLoop.Step(0.1f);
        Assert.Equal((0f, 0f), (car.FrontLeftWheel.steerAngle, car.currentsteer));
    }

    [Fact]
    public void ButtonsAreWiredToTheCarMyCarPicks()
    {
        // A MyCar value of 3 wires the buttons to the car object named "4".
        PlayerPrefs.SetInt("MyCar", 3);
        var car = StartRace();
        Assert.Equal("4", Controls.go.name);
        Scenes.Press(Controls.UI_Element2, true);
        Scenes.Press(Controls.UI_Element3, true);
        // Both steering flags can be held at once, and each release clears only its own flag.
        Assert.True(car.leftCheckB && car.rightCheckB);
        Scenes.Press(Controls.UI_Element2, false);
        Assert.False(car.leftCheckB);
    }

    [Fact]
    public void MyCarOutsideTheCarsKeepsTheButtonsCar()
    {
        // MyCar 9 matches no car, so a go set by hand must survive the next step unchanged.
        PlayerPrefs.SetInt("MyCar", 9);
        Scenes.Menu();
        var car = Scenes.Race();
        Controls.go = car.gameObject;
        EngineLoop.Step(0.1f);
        Assert.Same(car.gameObject, Controls.go);
    }

    [Fact]
    public void BoostDrivesHarderForTenSecondsThenGivesTheButtonsBack()
    {
        var car = StartRace();
        var blur = GameObject.Find("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
        Assert.False(blur.enabled);
        // A boost raises the rear torque to 1500, shows one use in tt1 and turns on motion blur.
        Scenes.Boost(car);
        EngineLoop.Step(0.1f);
        Assert.Equal("1", car.tt1.text);
        Assert.True(blur.enabled);
        Assert.Equal((1500f, 0f), Rear(car));
        // After 0.1 + 9.8 = 9.9 s the boost button is still disabled. The step reaching 10 s ends
        // the boost, restores torque 300 and top speed 300, and enables both buttons.
        EngineLoop.Run(9.8f);
        Assert.False(Play.Buster.interactable);
        EngineLoop.Step(0.1f);
        Assert.False(blur.enabled);
        Assert.Equal((300f, 300), (car.maxTroque, car.topSpeed));
        Assert.True(Play.Buster.interactable && Play.gas123.interactable);
    }

    [Fact]
    public void LastBoostLeavesTheBoostButtonOffAndNoChargeDoesNothing()
    {
        var car = StartRace();
        // When the last charge is spent, the gas button comes back but the boost button stays
        // disabled. A further BusterStart with no charge changes neither the count text nor the
        // torque.
        car.BUSTERPOWER = 1;
        Scenes.Boost(car);
        EngineLoop.Run(10f);
        Assert.False(Play.Buster.interactable);
        Assert.True(Play.gas123.interactable);
        car.BusterStart();
        Assert.Equal(("0", 300f), (car.tt1.text, car.maxTroque));
    }

    [Fact]
    public void BoosterPadBoostsForThreeSecondsThenTopSpeedComesFromTheSoundObject()
    {
        var car = StartRace();
        // MAXSPEED on the sound object becomes the top speed once the pad boost ends.
        Sound.MAXSPEED = 280;
        // One step on the pad gives torque 500 and top speed 450, and the boost continues after
        // the pad is destroyed.
        var pad = Pad("Booster", -1.3f);
        EngineLoop.Step(0.1f);
        Assert.Equal((500f, 450), (car.maxTroque, car.topSpeed));
        Object.Destroy(pad);
        EngineLoop.Step(0.1f);
        Assert.Equal(500f, Rear(car).motor);
        // Counting from the step that touched the pad, the boost is still on 2.9 s later, and the
        // step reaching 3.0 s ends it.
        EngineLoop.Run(2.8f);
        Assert.True(car.boosEnable);
        EngineLoop.Step(0.1f);
        Assert.False(car.boosEnable);
        Assert.Equal((300f, 280), (car.maxTroque, car.topSpeed));
    }

    [Fact]
    public void ShortPadAndDustPlaneNeedBothRearWheels()
    {
        var car = StartRace();
        PlayerPrefs.SetInt("rear0", 2);
        // A Booster1 pad gives 800 torque and ends within 0.5 s. In the front-only layout the rear
        // motor torque then stays 0.
        var pad = Pad("Booster1", -1.3f);
        EngineLoop.Step(0.1f);
        Assert.Equal(800f, car.maxTroque);
        Object.Destroy(pad);
        EngineLoop.Run(0.5f);
        Assert.False(car.boosEnable);
        Assert.Equal(300f, car.maxTroque);
        EngineLoop.Step(0.1f);
        Assert.Equal(0f, Rear(car).motor);

        // At speed 10 a dustplane under the car shows dust. Once the plane is shifted to x 0.5–4.5
        // the dust turns off.
        var dust = Pad("dustplane", -1.3f);
        car.rb.velocity = new Vector3(0f, 0f, 10f);
        EngineLoop.Step(0.1f);
        Assert.True(car.dust.activeSelf);
        dust.transform.position = new Vector3(2.5f, -0.45f, -1.3f);
        EngineLoop.Step(0.1f);
        Assert.False(car.dust.activeSelf);
    }

    [Fact]
    public void OnlyOneIndicatorBlinksAtATime()
    {
        var car = StartRace();
        // An indicator toggles its lamp on each 0.1 s step and swaps the button texture.
        car.leftindicator();
        EngineLoop.Step(0.1f);
        Assert.True(car.indicatorleft.enabled);
        Assert.Same(car.s1, car.sirenoff.texture);
        EngineLoop.Step(0.1f);
        Assert.False(car.indicatorleft.enabled);
        // Starting the right indicator stops the left one, and calling it a second time switches
        // the right one off.
        car.rightindicator();
        EngineLoop.Run(0.3f);
        Assert.False(car.indicatorleft.enabled);
        Assert.True(car.indicatorright.enabled);
        Assert.Same(car.r1, car.rightindi.texture);
        car.rightindicator();
        EngineLoop.Run(0.3f);
        Assert.False(car.indicatorright.enabled);
    }

    /// <summary>
    /// A checkpoint counts as shown only when both its renderer and its capsule collider are
    /// enabled.
    /// </summary>
    static bool Shown(GameObject checkpoint) =>
        checkpoint.GetComponent<MeshRenderer>().enabled && checkpoint.GetComponent<CapsuleCollider>().enabled;

    [Fact]
    public void CheckpointsShowOneAfterAnother()
    {
        var car = StartRace();
        var check = GameObject.Find("MainCamera").GetComponent<CollisionCheck>();
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(check.map, Shown));
        // Entering the shown checkpoint hides it and shows the next one, so only one is visible at
        // a time.
        car.gameObject.SendMessage("OnTriggerEnter", check.map[0].GetComponent<CapsuleCollider>());
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(check.map, Shown));
    }

    [Fact]
    public void PassingTheLastCheckpointShowsNoMore()
    {
        var car = StartRace();
        var check = GameObject.Find("MainCamera").GetComponent<CollisionCheck>();
        // The last of three checkpoints is forced to show. Passing it moves next to 3, past the
        // array end, and nothing stays shown.
        check.next = 2;
        check.show(2);
        car.gameObject.SendMessage("OnTriggerEnter", check.map[2].GetComponent<CapsuleCollider>());
        Assert.Equal(3, check.next);
        Assert.False(Shown(check.map[2]));
    }

    [Fact]
    public void CrashSoundAtMostEveryTwoSecondsAndCamZonesLowerTheCamera()
    {
        var car = StartRace();
        // Hitting an AICar123 object plays the crash sound. A hit 1 s later stays silent, and one
        // 2 s after the first plays again.
        var hit = new Collision { gameObject = new GameObject("AI") { tag = "AICar123" } };
        car.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.True(Sound.carCollision.isPlaying);
        Sound.carCollision.Stop();
        EngineLoop.Run(1f);
        car.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.False(Sound.carCollision.isPlaying);
        EngineLoop.Run(1f);
        car.gameObject.SendMessage("OnCollisionEnter", hit);
        Assert.True(Sound.carCollision.isPlaying);

        // A Cam-tagged collision lowers the camera to y 1.4 at z -6 within one step, and exiting
        // raises it back to y 2.6.
        var zone = new Collision { gameObject = new GameObject("Tunnel") { tag = "Cam" } };
        var cam = GameObject.Find("MainCamera").transform;
        car.gameObject.SendMessage("OnCollisionEnter", zone);
        EngineLoop.Step(0.1f);
        Assert.Equal(1.4f, cam.position.y, 3);
        Assert.Equal(-6f, cam.position.z, 3);
        car.gameObject.SendMessage("OnCollisionExit", zone);
        EngineLoop.Step(0.1f);
        Assert.Equal(2.6f, cam.position.y, 3);
    }

    [Fact]
    public void LeavingAnAnimZoneSlowsTimeForOneScaledSecond()
    {
        var car = StartRace();
        // Exiting an untagged collider leaves the time scale at 1.
        car.gameObject.SendMessage("OnTriggerExit", Scenes.Add<BoxCollider>("Jump"));
        Assert.Equal(1f, Time.timeScale);
        // Exiting an anim-tagged collider sets the scale to 0.4. After 2.4 s at 0.4 only 0.96
        // scaled seconds have passed, and the next 0.1 s step reaches 1.0 and restores the scale
        // to 1.
        car.gameObject.SendMessage("OnTriggerExit", new GameObject("Ramp") { tag = "anim" }.AddComponent<BoxCollider>());
        EngineLoop.Run(2.4f);
        Assert.Equal(0.4f, Time.timeScale);
        EngineLoop.Step(0.1f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FuelRunsOutStopsThePedalsAndAVideoAdRefillsIt()
    {
        var car = StartRace();
        // The fuel timer counts down whole seconds. From 2 it shows "1" after 1 s and raises the
        // fuel alert at 0, after which the gas button gives no torque.
        Play.timervalue = 2;
        EngineLoop.Run(1f);
        Assert.Equal("1", Play.timer.text);
        EngineLoop.Run(1f);
        Assert.True(Play.FuelAlert.enabled && car.fuelalert);
        Scenes.Press(Controls.UI_Element, true);
        EngineLoop.Step(0.1f);
        Assert.Equal(0f, Rear(car).motor);
        // showI alone does not refill. Only refill() clears both alerts, resets the timer to 150
        // and sets the Add pref to 0.
        GoogleMobileAdsDemoScript.Instance.showI();
        EngineLoop.Run(2f);
        Assert.True(Play.FuelAlert.enabled);

        Play.refill();
        EngineLoop.Run(2f);
        Assert.False(Play.FuelAlert.enabled || car.fuelalert);
        Assert.Equal(("150", 0), (Play.timer.text, PlayerPrefs.GetInt("Add")));
        Scenes.Press(Controls.UI_Element, true);
        EngineLoop.Step(0.1f);
        Assert.Equal(300f, Rear(car).motor);
    }

    [Fact]
    public void ResetPutsTheCarOnTheNearestCheckpoint()
    {
        var car = StartRace();
        // From z 190 the car is reset to z 200, and from z 10 to z 100. Each reset also stops the
        // body.
        car.transform.position = new Vector3(3f, 0.6f, 190f);
        car.rb.velocity = new Vector3(0f, 0f, 20f);
        car.ResetCar();
        Assert.Equal(200f, car.transform.position.z);
        Assert.Equal(0f, car.rb.velocity.magnitude);

        car.transform.position = new Vector3(0f, 0.6f, 10f);
        car.ResetCar();
        Assert.Equal(100f, car.transform.position.z);
    }

    [Fact]
    public void WheelMeshesSitOnTheGroundOrHangAtFullDroop()
    {
        var car = StartRace();
        // On the ground every wheel mesh sits at y 0.4. With the car lifted to y 5, the front
        // meshes hang 0.2 below it and the rear 0.3 below.
        Assert.Equal(0.4f, car.FL.position.y, 3);
        Assert.Equal(0.4f, car.RR.position.y, 3);
        car.transform.position = new Vector3(0f, 5f, 0f);
        EngineLoop.Step(0.1f);
        Assert.Equal(4.8f, car.FL.position.y, 3);
        Assert.Equal(4.8f, car.FR.position.y, 3);
        Assert.Equal(4.7f, car.RR.position.y, 3);
    }
}
