/*
 * xUnit tests that build gameplay objects with Make, run frames with Engine.Step and check
 * driving, trigger, UI and audio behaviour. Input reaches components through
 * CrossPlatformInputManager axes and buttons, and trigger events are faked by sending
 * OnTriggerEnter or OnTriggerExit with a Collider through SendMessage. Destroy only queues an
 * object until the frame ends, so a test steps once before asserting that a destroyed object reads
 * false. An assertion made without a step therefore shows an effect that happens at once. Make,
 * Listen and data are inherited from Scene.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class DrivingTests : Scene
{
    [Fact]
    public void AICarDrivesYawOnlyToItsPointsInTurn()
    {
        // The first point sits 2 units above the road, so a car that turns by yaw alone must still
        // show a pitch of 0 while aiming at it.
        RoadPoint first = Make<RoadPoint>("First"), second = Make<RoadPoint>("Second");
        first.transform.position = new Vector3(0, 2, 20);
        second.transform.position = new Vector3(0, 0, 40);
        first.next = second;
        AICar car = Make<AICar>("Car");
        car.gameObject.AddComponent<Rigidbody>();
        car.point = first;
        // After 90 steps the car must have reached the first point and switched to its next,
        // moving at speed 10 to three decimals.
        Engine.Step(90);
        Assert.Same(second, car.point);
        Assert.Equal(0, car.transform.eulerAngles.x);
        Assert.Equal(10, car.GetComponent<Rigidbody>().velocity.magnitude, 3);
        // The second point has no next, so once the car reaches it, the car's point becomes null.
        Engine.Step(100);
        Assert.Null(car.point);
    }

    [Fact]
    public void RoadPointTakesOverAnOverlappingPointsNext()
    {
        RoadPoint point = Make<RoadPoint>(), overlapping = Make<RoadPoint>(), next = Make<RoadPoint>();
        overlapping.next = next;
        // One step first lets both points start before the trigger messages arrive.
        Engine.Step();
        // The overlapping point enters first, so point takes over its next. When that next enters
        // in turn, it is already point's own next and must survive.
        point.gameObject.SendMessage("OnTriggerEnter", overlapping.gameObject.AddComponent<Collider>());
        point.gameObject.SendMessage("OnTriggerEnter", next.gameObject.AddComponent<Collider>());
        // Destroy only queues the object, so this step is needed before the overlapping point
        // reads false.
        Engine.Step();
        Assert.Same(next, point.next);
        Assert.False(overlapping);
        Assert.True(next);
    }

    [Fact]
    public void BackLightBrightensOnBrakeOrTurnToItsSide()
    {
        RCCCarControllerV2 car = Make<RCCCarControllerV2>("Car");
        BackLight light = Make<BackLight>("Light", car.transform);
        SpriteRenderer sprite = light.gameObject.AddComponent<SpriteRenderer>();
        // The light is on the right, and with isDayTime false its dim level is the night brake
        // alpha of 0.4.
        light.isRight = true;
        data.isDayTime = false;
        data.nightTimeBrakeAlpha = 0.4f;
        // Holding Jump brakes, which lights the lamp fully.
        CrossPlatformInputManager.SetButtonDown("Jump");
        Engine.Step(100);
        Assert.Equal(1, sprite.color.a, 3);
        CrossPlatformInputManager.SetButtonUp("Jump");
        // Throttle while steering left, away from this right-side light, leaves the light at the
        // night alpha.
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        CrossPlatformInputManager.SetAxis("Horizontal", -1);
        Engine.Step(100);
        Assert.Equal(0.4f, sprite.color.a, 3);
        // Steering to the light's own side lights it fully again.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Engine.Step(100);
        Assert.Equal(1, sprite.color.a, 3);
        // With control taken away, the same right steering no longer lights it.
        car.canControl = false;
        Engine.Step(100);
        Assert.Equal(0.4f, sprite.color.a, 3);
    }

    [Fact]
    public void DriverManCrossFadesBySteering()
    {
        Animator animator = Make<DriverMan>().gameObject.AddComponent<Animator>();
        // Each steering value must cross-fade to its state within one step, and 0 returns to
        // IdleDrive.
        foreach ((float axis, string state) in new[] { (1f, "DriveTurnRight"), (-1f, "DriveTurnLeft"), (0f, "IdleDrive") })
        {
            CrossPlatformInputManager.SetAxis("Horizontal", axis);
            Engine.Step();
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName(state));
        }
    }

    [Fact]
    public void DirCtrlDrivesItsAxisButtonUpOrDown()
    {
        AxisTouchButton button = Make<AxisTouchButton>();
        DirCtrl dir = Make<DirCtrl>();
        dir.button = button;
        dir.dButton = Make<Image>();
        dir.rButton = Make<Image>();
        Engine.Step();
        // Pressing the axis button drives Vertical to 1, gives dButton full red and dims rButton
        // to 0.5.
        button.OnPointerDown(null);
        Engine.Step();
        Assert.Equal(1, CrossPlatformInputManager.GetAxis("Vertical"));
        Assert.Equal(new[] { 1, 0.5f }, new[] { dir.dButton.color.r, dir.rButton.color.r });
        // OnDown flips the axis to -1 and swaps the two highlights.
        dir.OnDown();
        Engine.Step();
        Assert.Equal(-1, CrossPlatformInputManager.GetAxis("Vertical"));
        Assert.Equal(new[] { 0.5f, 1 }, new[] { dir.dButton.color.r, dir.rButton.color.r });
        // Release is checked without a step, so the axis must return to 0 at once.
        button.OnPointerUp(null);
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Vertical"));
    }

    [Fact]
    public void TankBeltsMoveAtSpeedPlusOrMinusTheYaw()
    {
        TankBeltControl tank = Make<TankBeltControl>();
        tank.vehicle = tank.gameObject.AddComponent<Rigidbody>();
        tank.leftBelt = Make<BeltMover>("Left");
        tank.rightBelt = Make<BeltMover>("Right");
        tank.rightBelt.gameObject.AddComponent<MeshRenderer>();
        tank.leftBelt.gameObject.AddComponent<MeshRenderer>();
        tank.vehicle.angularVelocity = new Vector3(0, 0.5f, 0);
        tank.angleToSpeedRatio = 2;
        tank.vehicle.velocity = new Vector3(0, 0, 3);
        // Expected belt speeds are the forward speed plus or minus yaw times ratio: 3 + 0.5 × 2 =
        // 4 on the left and 3 − 1 = 2 on the right.
        Engine.Step();
        Assert.Equal(new[] { 4f, 2f }, new[] { tank.leftBelt.speed, tank.rightBelt.speed });
        Assert.Equal(0.08f, tank.leftBelt.GetComponent<Renderer>().material.mainTextureOffset.y, 4);
        // Reversing gives −3 + 1 = −2 and −3 − 1 = −4, so the yaw term keeps its sign while the
        // speed flips.
        tank.vehicle.velocity = new Vector3(0, 0, -3);
        Engine.Step();
        Assert.Equal(new[] { -2f, -4f }, new[] { tank.leftBelt.speed, tank.rightBelt.speed });
    }

    [Fact]
    public void TankWeaponTurnsToRandomAnglesWithinItsLimits()
    {
        TankWeaponNPC weapon = Make<TankWeaponNPC>();
        weapon.item = new GameObject("Turret").transform;
        weapon.startValue = new Vector3(0, 10, 0);
        weapon.endValue = new Vector3(0, 60, 0);
        // After 50 steps the turret must sit at 35, midway between the start angle 10 and the end
        // angle 60.
        Engine.Step(50);
        Assert.Equal(35, weapon.item.localEulerAngles.y, 2);
        for (int i = 0; i < 20; i++)
        {
            Engine.Step(50);
            // Each new random target must stay between 10 and 59.5, and the angle read back
            // through localEulerAngles is allowed down to 9.99.
            Assert.InRange(weapon.targetValue.y, 10, 59.5f);
            Assert.InRange(weapon.item.localEulerAngles.y, 9.99f, 60);
        }
    }

    /// <summary>
    /// Builds a collider on an object named Car, tagged Player so that trigger tests can tell the
    /// player from any other collider.
    /// </summary>
    static Collider Player()
    {
        Collider player = Make<Collider>("Car");
        player.gameObject.tag = "Player";
        return player;
    }

    [Fact]
    public void CarPassChecksCompleteTheMissionOnceAllArePassed()
    {
        Listener listener = Listen("MissionComplete");
        CarParkGameRule rule = Make<CarParkGameRule>();
        CarPassCheck first = Make<CarPassCheck>(), second = Make<CarPassCheck>();
        Engine.Step();
        // The collider named Other carries no Player tag and must be ignored.
        first.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Other"));
        first.gameObject.SendMessage("OnTriggerEnter", Player());
        // The step lets the queued Destroy of the passed check take effect.
        Engine.Step();
        Assert.False(first);
        Assert.Equal(1, rule.passedCount);
        Assert.Empty(listener.heard);
        // No step runs before the check, so MissionComplete must go out as soon as the last check
        // is passed.
        second.gameObject.SendMessage("OnTriggerEnter", Player());
        Assert.Equal(new[] { "MissionComplete" }, listener.heard);
    }

    [Fact]
    public void EndTrigerPostsMissionCompleteForThePlayer()
    {
        Listener listener = Listen("MissionComplete");
        EndTriger end = Make<EndTriger>();
        // Only the Player-tagged collider posts; Other leaves the listener silent.
        end.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Other"));
        end.gameObject.SendMessage("OnTriggerEnter", Player());
        Assert.Equal(new[] { "MissionComplete" }, listener.heard);
    }

    [Fact]
    public void GoodTrigerCountsGoodsInside()
    {
        Listener listener = Listen("GoodChange");
        GoodTriger trigger = Make<GoodTriger>("Truck");
        Collider good = Make<Collider>("good", trigger.transform);
        trigger.goods = new[] { good.transform };
        // The good starts as a child of the truck, and after one step it must be detached to the
        // root.
        Engine.Step();
        Assert.Null(good.transform.parent);
        // Only colliders listed in goods count: good adds one, the unlisted box adds none, and the
        // exit brings the count back to 0.
        trigger.gameObject.SendMessage("OnTriggerEnter", good);
        trigger.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("box"));
        Assert.Equal(1, trigger.totleGoods);
        trigger.gameObject.SendMessage("OnTriggerExit", good);
        Assert.Equal(0, trigger.totleGoods);
        // Two GoodChange posts are heard, one for the entry and one for the exit of good, and the
        // box posts none.
        Assert.Equal(2, listener.heard.Count);
    }

    [Fact]
    public void BusPassengersBoardOneByOneAndEndTheMission()
    {
        Listener listener = Listen("GoodAdd", "BusPeopleGoInOver");
        Make<UITween>("OpenBusDoor");
        BusRoadInfo road = Make<BusRoadInfo>("Road");
        road.list = new[] { At(0, 0, 2), At(0, 0, 4) };
        BusParkMission mission = Make<BusParkMission>("Mission");
        mission.list = Enumerable.Range(0, 3).Select(i => Make<DancePeople>("Passenger")).ToList();
        Engine.Step(10);
        Assert.Equal(new[] { "GoodAdd" }, listener.heard);
        // After 10 steps only GoodAdd has been heard, and ParkOK with the road object then starts
        // the boarding.
        mission.gameObject.SendMessage("ParkOK", road.gameObject);
        // Passengers board one at a time. After 200 steps the first is hidden, the second has
        // walked forward in z and the third still stands at 0.
        Engine.Step(200);
        Assert.False(mission.list[0].gameObject.activeSelf);
        Assert.True(mission.list[1].transform.position.z > 0 && mission.list[2].transform.position.z == 0);
        // After 200 more steps all passengers are hidden and the mission object is destroyed. The
        // OpenBusDoor tween has scaled to zero, and BusPeopleGoInOver was the last post.
        Engine.Step(200);
        Assert.True(mission.list.All(p => !p.gameObject.activeSelf));
        Assert.False(mission);
        Assert.Equal(Vector3.zero, GameObject.Find("OpenBusDoor").transform.localScale);
        Assert.Equal("BusPeopleGoInOver", listener.heard.Last());
    }

    [Fact]
    public void ColorDoorCyclesRedGreenYellowForEver()
    {
        Material door = Make<ColorDoor>().gameObject.AddComponent<MeshRenderer>().material;
        // Every 15 steps the door moves to the next colour, and red follows yellow again. Each
        // channel is expected at half its value (green is 0, 0.5, 0) and compared with Tolerance.
        foreach (Color color in new[] { Color.red, Color.green, Color.yellow, Color.red })
        {
            Engine.Step(15);
            Assert.Equal(new[] { color.r / 2, color.g / 2, color.b / 2 }, new[] { door.color.r, door.color.g, door.color.b }, new Tolerance());
        }
    }

    [Fact]
    public void TipPausesUntilAClickAfterOneSecond()
    {
        Tip tip = Make<Tip>();
        Engine.Step();
        // The tip pauses the game by setting timeScale to 0 on its first step.
        Assert.Equal(0, Time.timeScale);
        // This click comes too early and must leave the tip in place. After 50 more steps, a click
        // destroys the tip and restores timeScale to 1.
        Engine.Click();
        Engine.Step();
        Assert.True(tip);
        Engine.Step(50);
        Engine.Click();
        Engine.Step();
        Assert.False(tip);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ChangeTextShowsTheNextStringFadingIn()
    {
        ChangeText change = Make<ChangeText>();
        Text text = change.gameObject.AddComponent<Text>();
        change.strs = new[] { "a", "b" };
        change.changetime = 1;
        Engine.Step();
        string first = text.text;
        // After 25 steps the first string is still fully opaque. Twenty-six steps later it has
        // switched, and the new text is still fading in with alpha below 0.5.
        Engine.Step(25);
        Assert.Equal(1, text.color.a);
        Engine.Step(26);
        Assert.NotEqual(first, text.text);
        Assert.True(text.color.a < 0.5f);
    }

    [Fact]
    public void BGMStayCtrlStartsItsPlaylistUnlessPlaying()
    {
        PlaylistController playlist = Make<PlaylistController>();
        Make<BGMStayCtrl>();
        // With nothing playing, a controller with no MusicName set starts the Cover playlist.
        Engine.Step(10);
        Assert.Equal(("Cover", PlaylistController.PlaylistStates.Playing), (playlist.PlaylistName, playlist.PlaylistState));
        // Another playlist is playing, yet a controller asking for Garage still switches to it.
        playlist.PlaylistName = "Game";
        Make<BGMStayCtrl>().MusicName = "Garage";
        Engine.Step(10);
        Assert.Equal("Garage", playlist.PlaylistName);
    }

    [Fact]
    public void DontdeSurvivesSceneLoadsAndRemovesTrees()
    {
        Dontde kept = Make<Dontde>("Kept");
        GameObject other = new GameObject("Other");
        // The step before loading lets Dontde mark its object to be kept.
        Engine.Step();
        // The load destroys every object that is not kept, so Other reads false and Kept survives.
        Application.LoadLevel("Garage");
        Engine.Step();
        Assert.True(kept);
        Assert.False(other);
        new GameObject("Tree");
        new GameObject("Tree");
        // No step runs before Find, so the trees must be gone at once rather than queued as
        // Destroy does. Find returning null means no active Tree remains.
        kept.gameObject.SendMessage("DestroyAllTrees");
        Assert.Null(GameObject.Find("Tree"));
    }
}

/// <summary>Colours compared to two decimals.</summary>
class Tolerance : System.Collections.Generic.IEqualityComparer<float>
{
    /// <summary>
    /// The absolute difference must be strictly under 0.01: 0.5 and 0.505 match, 0.5 and 0.52 do
    /// not.
    /// </summary>
    public bool Equals(float a, float b) => System.Math.Abs(a - b) < 0.01f;
    /// <summary>
    /// A constant hash keeps values that compare equal from hashing differently, at the cost of
    /// every value sharing one bucket.
    /// </summary>
    public int GetHashCode(float value) => 0;
}
