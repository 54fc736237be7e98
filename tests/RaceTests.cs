using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    static CarDriver StartRace()
    {
        Scenes.Menu();
        var car = Scenes.Race();
        EngineLoop.Step(0.1f);
        return car;
    }

    [Fact]
    public void ResetPutsTheCarOnTheNearestCheckpoint()
    {
        var car = StartRace();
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
        Assert.Equal(0.4f, car.FL.position.y, 3);
        Assert.Equal(0.4f, car.RR.position.y, 3);
        car.transform.position = new Vector3(0f, 5f, 0f);
        EngineLoop.Step(0.1f);
        Assert.Equal(4.8f, car.FL.position.y, 3);
        Assert.Equal(4.8f, car.FR.position.y, 3);
        Assert.Equal(4.7f, car.RR.position.y, 3);
    }
}
