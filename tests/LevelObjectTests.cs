/*
 * Tests level scripts by adding them to fresh objects, setting their fields and stepping time:
 * spinning obstacles and restart, planes that loop and explode on the player's car, glass, a
 * replaying animation, mouse dragging and a header sized from its parent. The expected numbers
 * follow from the step lengths.
 */
using UnityEngine;
using Xunit;

public class LevelObjectTests : GameTest
{
    [Fact]
    public void ObstaclesSpinAndRestartReloadsTheLevelThroughLoading()
    {
        var track = Scenes.Add<MapObjectsRunning>("Track");
        track.Circle = new GameObject[35];
        for (int i = 0; i < 35; i++)
            track.Circle[i] = new GameObject("Obstacle" + i);
        track.speed1 = 90;
        track.speed2 = 40;
        EngineLoop.Step(0.5f);
        // The step is 0.5 s, so speed 90 gives 45 degrees and speed 40 gives 20; Circle[3] turns
        // 20 degrees backwards about z, which eulerAngles reports as 340 because it wraps into [0,
        // 360).
        Assert.Equal(45f, track.Circle[0].transform.rotation.eulerAngles.z, 2);
        Assert.Equal(340f, track.Circle[3].transform.rotation.eulerAngles.z, 2);
        Assert.Equal(20f, track.Circle[7].transform.rotation.eulerAngles.y, 2);
        Assert.Equal(45f, track.Circle[21].transform.rotation.eulerAngles.x, 2);

        Scenes.Register();
        PlayerPrefs.SetInt("map", 1);
        // Restart must pass through the Loading level for one step before map 1 opens Level1.
        track.restart();
        EngineLoop.Step(0.1f);
        Assert.Equal("Loading", Application.loadedLevelName);
        EngineLoop.Step(0.1f);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void PlanesLoopAndExplodeOnTheCar()
    {
        Scenes.Menu();
        var plane = Scenes.Add<planerun1>("Plane");
        plane.transform.position = new Vector3(179.5f, 29.5f, 94.48f);
        EngineLoop.Step(0.1f);
        // Starting past x 179.5, one step puts the plane back at -183, and the next 0.1 s step
        // moves it 1 unit to -182.
        Assert.Equal(-183f, plane.transform.position.x);
        EngineLoop.Step(0.1f);
        Assert.Equal(-182f, plane.transform.position.x, 3);

        plane.gameObject.SendMessage("OnTriggerEnter", new GameObject("Car") { tag = "UserCar" }.AddComponent<BoxCollider>());
        Assert.True(GameObject.Find("forSound").GetComponent<BGSound>().blast.isPlaying);
        Assert.NotNull(GameObject.Find("exp(Clone)"));
        EngineLoop.Run(0.3f);
        Assert.True(plane);
        EngineLoop.Step(0.1f);
        Assert.False(plane);
    }

    [Fact]
    public void MutedPlaneExplodesSilently()
    {
        Scenes.Menu();
        var plane = Scenes.Add<planerun2>("Plane");
        EngineLoop.Step(0.1f);
        // With sound2 at 1 the effects are muted, so the explosion still spawns but the blast
        // stays silent.
        PlayerPrefs.SetInt("sound2", 1);
        plane.gameObject.SendMessage("OnTriggerEnter", new GameObject("Car") { tag = "UserCar" }.AddComponent<BoxCollider>());
        Assert.False(GameObject.Find("forSound").GetComponent<BGSound>().blast.isPlaying);
        Assert.NotNull(GameObject.Find("exp(Clone)"));
    }

    [Fact]
    public void GlassBreaksOnlyUnderTheCar()
    {
        var glass = Scenes.Add<glass>("Glass");
        glass.gameObject.SendMessage("OnTriggerEnter", Scenes.Add<BoxCollider>("Rock"));
        EngineLoop.Step(0.1f);
        Assert.True(glass);
        glass.gameObject.SendMessage("OnTriggerEnter", new GameObject("Car") { tag = "UserCar" }.AddComponent<BoxCollider>());
        EngineLoop.Step(0.1f);
        Assert.False(glass);
    }

    [Fact]
    public void AnimationReplaysEveryTenSeconds()
    {
        var animation = Scenes.Add<Animation>("Windmill");
        animation.clip = new AnimationClip { length = 1f };
        animation.gameObject.AddComponent<ObjectsMovement>();
        EngineLoop.Step(0.1f);
        Assert.True(animation.isPlaying);
        // With a 1 s clip, the animation must have stopped by 9.6 s and be playing again by 10.1
        // s.
        EngineLoop.Run(9.5f);
        Assert.False(animation.isPlaying);
        EngineLoop.Run(0.5f);
        Assert.True(animation.isPlaying);
    }

    [Fact]
    public void DragMovesTheObjectWithTheMouseWhileHeld()
    {
        new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0f, 0f, -10f);
        var box = Scenes.Add<DragTransform>("Box").transform;
        box.position = new Vector3(10f, 20f, 5f);
        Input.mouseButtonsHeld.Add(0);
        Input.mousePosition = new Vector3(12f, 21f, 0f);
        // The mouse is pressed 2 and 1 units off the box's x and y; moving it by (20, 20) must
        // carry the box to (30, 40) with that offset and its z of 5 intact, and once the button is
        // released the box must stop following.
        box.gameObject.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(32f, 41f, 0f);
        EngineLoop.Step(0.1f);
        Assert.Equal((30f, 40f, 5f), (box.position.x, box.position.y, box.position.z));
        Input.mouseButtonsHeld.Clear();
        EngineLoop.Step(0.1f);
        Input.mousePosition = Vector3.zero;
        EngineLoop.Step(0.1f);
        Assert.Equal(30f, box.position.x);
    }

    [Fact]
    public void HeaderTakesTheParentsWidthAndTheSmallerScale()
    {
        var parent = (RectTransform)new GameObject("Canvas", typeof(RectTransform)).transform;
        var header = new GameObject("Header", typeof(RectTransform)).AddComponent<Header>();
        header.parentsize = parent;
        header.realheight = 100f;
        parent.sizeDelta = new Vector2(2064f, 900f);
        // For a realheight of 100, the expected height is 150 with a 2064 by 900 parent and 100
        // with a 1032 by 1200 parent; in both cases the width copies the parent's.
        EngineLoop.Step(0.1f);
        var size = header.GetComponent<RectTransform>().sizeDelta;
        Assert.Equal((2064f, 150f), (size.x, size.y));
        parent.sizeDelta = new Vector2(1032f, 1200f);
        EngineLoop.Step(0.1f);
        size = header.GetComponent<RectTransform>().sizeDelta;
        Assert.Equal((1032f, 100f), (size.x, size.y));
    }
}
