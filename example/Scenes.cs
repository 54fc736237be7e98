// The host's part that the engine would take from the game's scene files, which are not here:
// the objects of each level, laid out when the level loads, and the presses a player makes.
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>
    /// Each call adds one more handler, so calling it twice lays out every level twice.
    /// EngineLoop.Reset clears the handlers, so Register is needed again after a reset.
    /// </summary>
    public static void Register() => SceneManager.sceneLoaded += (scene, mode) => LayOut(scene.name);

    static void LayOut(string level)
    {
        // A name that matches none of these gets no objects, and every name starting with "Level"
        // gets the same race layout.
        if (level == "Splash") Menu();
        else if (level == "ChooseCar") Showroom();
        else if (level == "Loading") LoadingScreen();
        else if (level.StartsWith("Level")) Race();
    }

    /// <summary>
    /// Each call makes a separate root object, so every image, button and text below sits alone
    /// under its own name for GameObject.Find.
    /// </summary>
    public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    public static Splash Menu()
    {
        var sound = Add<BGSound>("forSound");
        var s = sound.gameObject;
        // These are six separate sources on the one object, so each BGSound field plays and stops
        // apart from the rest.
        sound.BTSound = s.AddComponent<AudioSource>();
        sound.blast = s.AddComponent<AudioSource>();
        sound.bgSound = s.AddComponent<AudioSource>();
        sound.playAreaSound = s.AddComponent<AudioSource>();
        sound.carEngine = s.AddComponent<AudioSource>();
        sound.carCollision = s.AddComponent<AudioSource>();
        // Banner reads the private banner of this script's Instance.
        Add<GoogleMobileAdsDemoScript>("Add");
        var splash = Add<Splash>("Splash");
        splash.Sound12 = new[] { Add<RawImage>("EffectsOn"), Add<RawImage>("EffectsOff") };
        splash.Music12 = new[] { Add<RawImage>("MusicOn"), Add<RawImage>("MusicOff") };
        splash.Music = Add<RawImage>("Music");
        // These textures are empty and carry only a name, which is what tells them apart.
        splash.MusicON2 = new Texture { name = "MusicON" };
        splash.MusicOFF2 = new Texture { name = "MusicOFF" };
        splash.Options1 = Add<Canvas>("Options");
        return splash;
    }

    public static ChooseCar Showroom()
    {
        // The cars are named "1" to "7", the names PlayArea looks up as MyCar + 1 for MyCar 0 to
        // 6.
        for (int car = 1; car <= 7; car++)
            Add<carRotation>(string.Empty + car);
        Add<carRotation>("circle");
        Add<swipe2>("Swipe");
        return Add<ChooseCar>("ChooseCar");
    }

    public static Loading LoadingScreen()
    {
        var loading = Add<Loading>("Loading");
        loading.scr = Add<Scrollbar>("Progress");
        return loading;
    }

    /// <summary>A flat ground box, the car MyCar picks on it, three checkpoints ahead, the camera and the pedals.</summary>
    public static CarDriver Race()
    {
        // The box spans y -1 to 0, so its top face is at 0, and it reaches 500 either way in x and
        // z.
        var ground = Add<BoxCollider>("Ground");
        ground.transform.position = new Vector3(0f, -0.5f, 0f);
        ground.size = new Vector3(1000f, 1f, 1000f);

        // The body is named like the showroom car that MyCar picks and tagged "UserCar". With the
        // wheels at the body's height of 0.6, a front wheel's ground ray of 0.4 + 0.2 = 0.6 just
        // reaches y 0, and a rear one's ray of 0.4 + 0.3 = 0.7 reaches it with 0.1 to spare.
        var body = new GameObject(string.Empty + (PlayerPrefs.GetInt("MyCar") + 1)) { tag = "UserCar" };
        body.transform.position = new Vector3(0f, 0.6f, 0f);
        // Rigidbody.AddForce divides the force by this mass.
        body.AddComponent<Rigidbody>().mass = 20f;
        var car = body.AddComponent<CarDriver>();
        car.brakeTroque = 500f;
        car.FrontLeftWheel = Wheel(body, "FrontLeftWheel", -0.8f, 1.3f, 0.2f);
        car.FrontRightWheel = Wheel(body, "FrontRightWheel", 0.8f, 1.3f, 0.2f);
        car.RearLeftWheel = Wheel(body, "RearLeftWheel", -0.8f, -1.3f, 0.3f);
        car.RearRightWheel = Wheel(body, "RearRightWheel", 0.8f, -1.3f, 0.3f);
        car.FL = Child(body, "FL");
        car.FR = Child(body, "FR");
        car.RL = Child(body, "RL");
        car.RR = Child(body, "RR");
        // The lights and UI pieces are root objects, not children of body, so they stay where they
        // were made while the car moves.
        car.indicatorleft = Add<Light>("IndicatorLeft");
        car.indicatorright = Add<Light>("IndicatorRight");
        car.leftback = Add<Light>("ReverseLeft");
        car.rightback = Add<Light>("ReverseRight");
        car.tt1 = Add<Text>("BoostCount");
        car.sirenoff = Add<RawImage>("LeftIndicatorButton");
        car.rightindi = Add<RawImage>("RightIndicatorButton");
        car.s1 = new Texture { name = "s1" };
        car.s2 = new Texture { name = "s2" };
        car.r1 = new Texture { name = "r1" };
        car.r2 = new Texture { name = "r2" };
        car.dust = new GameObject("Dust");
        car.stick123 = Add<RawImage>("Stick").transform;

        car.ResetPoint = new GameObject("Checkpoints").transform;
        var checkpoints = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The checkpoints stand 100 apart at z 100, 200 and 300, all under "Checkpoints",
            // which is also the car's ResetPoint. Their capsule colliders are not found by rays,
            // which only see boxes.
            checkpoints[i] = new GameObject("Checkpoint" + (i + 1), typeof(MeshRenderer), typeof(CapsuleCollider)) { tag = "wall" };
            checkpoints[i].transform.position = new Vector3(0f, 0.6f, 100f * (i + 1));
            checkpoints[i].transform.parent = car.ResetPoint;
        }

        // The "MainCamera" tag is what Camera.main matches, and Program reads the motion blur
        // component on this object before and after a boost.
        var cam = new GameObject("MainCamera", typeof(Camera), typeof(MotionBlur)) { tag = "MainCamera" };
        cam.AddComponent<CarCamera>().target = body.transform;
        cam.AddComponent<CollisionCheck>().map = checkpoints;
        var play = cam.AddComponent<PlayArea>();
        play.FuelAlert = Add<Canvas>("FuelAlert");
        // The alert stays hidden until PlayArea's fuel count reaches 0 and enables it.
        play.FuelAlert.enabled = false;
        play.timer = Add<Text>("FuelTimer");
        play.Buster = Add<Button>("Buster");
        play.gas123 = Add<Button>("Gas");

        var controls = Add<EventTriggerSetUp>("Controls");
        // Press looks for an EventTrigger on these four images, so whatever adds one must have run
        // before the first press.
        controls.UI_Element = Add<RawImage>("Forward");
        controls.UI_Element1 = Add<RawImage>("Back");
        controls.UI_Element2 = Add<RawImage>("Left");
        controls.UI_Element3 = Add<RawImage>("Right");
        return car;
    }

    static WheelCollider Wheel(GameObject body, string name, float x, float z, float travel)
    {
        var wheel = Child(body, name).gameObject.AddComponent<WheelCollider>();
        wheel.transform.localPosition = new Vector3(x, 0f, z);
        wheel.radius = 0.4f;
        wheel.suspensionDistance = travel;
        return wheel;
    }

    static Transform Child(GameObject parent, string name)
    {
        var child = new GameObject(name).transform;
        child.parent = parent.transform;
        return child;
    }

    /// <summary>A finger down on, or up from, an on-screen button.</summary>
    public static void Press(Graphic button, bool down)
    {
        // Without an EventTrigger on the button, trigger is null and the next call throws. The
        // event data passed is empty and has no pointer position.
        var trigger = button.GetComponent<EventTrigger>();
        if (down) trigger.OnPointerDown(new PointerEventData());
        else trigger.OnPointerUp(new PointerEventData());
    }

    /// <summary>The boost button: the car's boost, and both buttons off until BusterOff puts them back.</summary>
    public static void Boost(CarDriver car)
    {
        // PlayArea is looked up on "MainCamera" at each call, so this works only in a race level,
        // where Race has put it there.
        var play = GameObject.Find("MainCamera").GetComponent<PlayArea>();
        car.BusterStart();
        play.Buster.interactable = false;
        play.gas123.interactable = false;
    }

    /// <summary>
    /// This reads the private field bannerView by reflection. If that field is renamed, GetField
    /// gives null and GetValue throws.
    /// </summary>
    public static BannerView Banner() =>
        (BannerView)typeof(GoogleMobileAdsDemoScript).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(GoogleMobileAdsDemoScript.Instance);

    /// <summary>
    /// Only the x of the single touch varies, y is fixed at 200, and any earlier touches are
    /// dropped.
    /// </summary>
    public static void Swipe(TouchPhase phase, float x) =>
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 200f) } };
}
