/*
 * Drives level 1 of the GamePlay scene through scripted commands and checks four things: the robot
 * car turning into a walking robot and back, a missile flying and hitting traffic or the road, the
 * saved colour on the car, and the police lights toggle. Each test inherits GameTest, whose
 * constructor resets the shared world. Mission(1) loads level 1 with the objective already
 * dismissed. Commands passed to Type run in order, and each assert reads the state that the timed
 * steps have reached by that point.
 */
using UnityEngine;
using Xunit;

public class CarTests : GameTest
{
    [Fact]
    public void CarTurnsIntoRobotAndBack()
    {
        Mission(1);
        // The change happens in two stages. Right after the click, the CarRobot model and fade are
        // shown and the camera still follows CarRobot. Control passes to the walking robot only
        // after two more seconds.
        Type("click RobotConvert OnclickCar");
        Assert.True(Shown("CarRobot") && Shown("fadee"));
        Assert.False(Shown("Vehicle"));
        Assert.Equal("CarRobot", Any("Rcccam").GetComponent<RCC_Camera>().playerCar.name);
        Assert.True(Any("CarRobot").GetComponent<Animator>().parameters["CartoRobot"]);
        Type("wait 2");
        Assert.True(Shown("WalkingRobot") && Shown("robotUI") && Shown("InnerRobot_third"));
        Assert.False(Shown("carUI") || Shown("Rcccam") || Shown("CarRobot"));
        // In robot form, both the minimap and its compass must follow Fpsplayer; the return trip
        // below checks that they move back to Vehicle.
        Assert.Equal("Fpsplayer", Any("Minimap").GetComponent<bl_MiniMap>().target.name);
        Assert.Equal("Fpsplayer", Any("Minimap").GetComponent<bl_MMCompass>().Target.name);
        Type("wait 3");
        Assert.True(Any("WalkingRobot").GetComponent<InputControl>().selectNextPress);

        // The same button reverses the change, again with an immediate half step (robot model and
        // car camera shown) before the two-second wait hands control back to Vehicle.
        Type("click RobotConvert OnclickCar");
        Assert.True(Shown("robot") && Shown("Rcccam"));
        Assert.False(Shown("WalkingRobot") || Shown("InnerRobot_third"));
        Type("wait 2");
        Assert.True(Shown("Vehicle") && Shown("carUI"));
        Assert.False(Shown("robot") || Shown("robotUI"));
        Assert.Equal("Vehicle", Any("Rcccam").GetComponent<RCC_Camera>().playerCar.name);
        Assert.Equal("Vehicle", Any("Minimap").GetComponent<bl_MiniMap>().target.name);
        Assert.Equal("Vehicle", Any("Minimap").GetComponent<bl_MMCompass>().Target.name);
    }

    [Fact]
    public void MissileFliesAndBlowsUpTrafficOrItself()
    {
        Mission(1);
        // The missile spawns at Fireside moving at 300 along z. The last argument of Equal
        // compares to 3 decimal places.
        Type("click Missile BulletFireDown");
        var missile = GameObject.Find("BulletPrefeb(Clone)");
        Assert.Equal(Any("Fireside").transform.position, missile.transform.position);
        Assert.Equal(300, missile.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Equal("Missilesound", Any("Missile").GetComponent<AudioSource>().played);
        Assert.True(Shown("img") && Shown("SmokeParticle"));
        // Timeline from the click: img is gone by 0.1 s, the smoke by 0.5 s, and a missile that
        // hits nothing is destroyed by 2 s.
        Type("wait 0.1");
        Assert.False(Shown("img"));
        Assert.True(Shown("SmokeParticle"));
        Type("wait 0.4");
        Assert.False(Shown("SmokeParticle"));
        Type("wait 1.5");
        Assert.Null(GameObject.Find("BulletPrefeb(Clone)"));

        // A hit on Traffic removes both the car and the missile and leaves a 123(Clone) object
        // behind.
        Type("click Missile BulletFireDown", "touch BulletPrefeb(Clone) Traffic");
        Assert.Null(GameObject.Find("Traffic"));
        Assert.Null(GameObject.Find("BulletPrefeb(Clone)"));
        Assert.NotNull(GameObject.Find("123(Clone)"));

        // Four seconds later a second shot hits Road. The road survives, the missile is gone, and
        // a 123(Clone) is expected at Fireside's position.
        Type("wait 4", "click Missile BulletFireDown", "touch BulletPrefeb(Clone) Road");
        Assert.NotNull(GameObject.Find("Road"));
        Assert.Null(GameObject.Find("BulletPrefeb(Clone)"));
        Assert.Equal(Any("Fireside").transform.position, GameObject.Find("123(Clone)").transform.position);
    }

    [Fact]
    public void SavedColourOnRobotCarAndGuns()
    {
        // Colour 2 is stored before the scene loads, so GamePlay must apply Colour2 to every robot
        // skin material and to each listed part.
        PlayerPrefs.SetInt("Color", 2);
        Open("GamePlay");
        Assert.True(SkinIs("RobotBody", "Colour2"));
        foreach (var part in new[] { "RobotCarBody", "RobotGun", "MissilePartBody", "Gun1PartBody", "Gun2PartBody", "Group001Part1", "Group001Part2" })
            Assert.Equal("Colour2", TextureOf(part));
    }

    [Fact]
    public void PoliceLightsToggle()
    {
        Mission(1);
        // Each CarSoundOn click flips activeLight, so the first click turns it off and the second
        // turns it back on.
        var lights = Any("CarSoundon").GetComponent<PoliceLights>();
        Type("click LevelManagers CarSoundOn");
        Assert.False(lights.activeLight);
        Type("click LevelManagers CarSoundOn");
        Assert.True(lights.activeLight);
    }
}
