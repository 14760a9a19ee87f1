/*
 * Checks the player ship's keys, boost, steering and hits, and a handle ship with a rail and
 * camera that move until they reach their marks. Each test builds its objects, sets every field
 * the scripts read, then taps keys, sets axes or places tagged bodies and advances time before
 * asserting poses, velocities, colors and which objects are shown.
 */
using UnityEngine;
using Xunit;

/// <summary>Ship flight; handle ship and cameras on rails.</summary>
public class FlightTests : HostTest
{
    /// <summary>
    /// Builds a ship without gravity, a green hull child and hidden effect objects, with the off
    /// booster image shown and the on image hidden.
    /// </summary>
    static Player Ship()
    {
        GameObject ship = Make("SpaceShip", "Player");
        ship.AddComponent<Rigidbody>().useGravity = false;
        Body(ship, 1f);
        Make("Hull", parent: ship).AddComponent<Renderer>().material.color = Color.green;
        Player player = ship.AddComponent<Player>();
        (player.boostParticle, player.goPaticle, player.fadeIn, player.warningSm, player.hitZone) = (Hidden(), Hidden(), Hidden(), Hidden(), Hidden());
        player.boosterIMG = new[] { Make("BoosterOff"), Hidden("BoosterOn") };
        return player;
    }

    [Fact]
    public void GearKeysPitchTheShipSpaceTogglesBoostAndTheAxisSteers()
    {
        Player ship = Ship();
        (ship.isGear, ship.speed, ship.boostMultiplier) = (true, 10f, 4f);
        ship.transform.rotation = Quaternion.Euler(10f, 0f, 0f);
        Rigidbody body = ship.GetComponent<Rigidbody>();
        // Each reading waits 3 s, then takes the pitch in the 0 to 360 range eulerAngles uses.
        float Pitch() { Seconds(3f); return ship.transform.rotation.eulerAngles.x; }
        Host.Step(1, Frame);

        Tap(KeyCode.W);
        Assert.True(ship.checkGear && ship.goPaticle.activeSelf);
        // From the starting 10 degrees, W should reach 50.
        Assert.Equal(50f, Pitch(), 0);
        // The velocity should point along the ship's forward axis at speed 10.
        Assert.True(Vector3.Distance(ship.transform.forward * 10f, body.velocity) < 0.01f);
        Tap(KeyCode.X);
        // 330 reads as -30 degrees.
        Assert.Equal(330f, Pitch(), 0);
        Tap(KeyCode.S);
        Assert.Equal(10f, Pitch(), 0);
        Host.Press(KeyCode.JoystickButton14);
        // Holding joystick button 14 pitches as W does, and releasing it returns to 10.
        Assert.Equal(50f, Pitch(), 0);
        Host.Release(KeyCode.JoystickButton14);
        Assert.Equal(10f, Pitch(), 0);

        Tap(KeyCode.Space);
        // Boost should give 10 times boostMultiplier 4, so 40.
        Assert.Equal(40f, body.velocity.magnitude, 3);
        Assert.True(ship.boostParticle.activeSelf && ship.boosterIMG[1].activeSelf && !ship.boosterIMG[0].activeSelf);
        Tap(KeyCode.JoystickButton5);
        Assert.Equal(10f, body.velocity.magnitude, 3);
        Assert.True(!ship.boostParticle.activeSelf && !ship.boosterIMG[1].activeSelf && ship.boosterIMG[0].activeSelf);

        Host.SetAxis("Horizontal", 1f);
        Seconds(1f);
        Vector3 turned = ship.transform.rotation.eulerAngles;
        Assert.Equal(60f, turned.y, 0);
        // Full right input for one second should yaw to 60 and roll to about -34.5 degrees.
        Assert.InRange(turned.z, 325f, 326f);
    }

    [Fact]
    public void MeteorCostsFiftyAndBlinksPlanetResetsPoseTargetFadesIn()
    {
        Player ship = Ship();
        ship.gameManager = Make("GameManager").AddComponent<GameManager>();
        ship.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
        Vector3 forward = ship.transform.forward;
        // Reading material before the first frame gives the hull renderer its own copy, which
        // later reads return, so this reference sees every color change.
        Material hull = ship.GetComponentInChildren<Renderer>().material;
        Host.Step(1, Frame);

        GameObject meteor = Body(Make("Meteor", "Meteo_1"), 1f, true).gameObject;
        Host.Step(1, Frame);
        // A meteor overlapping the ship should cost 50 points, turn the hull red for about 0.1 s,
        // destroy the meteor and show the warning for about a second.
        Assert.Equal(-50, ship.gameManager.score);
        Assert.Equal(Color.red, hull.color);
        Assert.True(meteor == null && ship.warningSm.activeSelf);
        Seconds(0.1f);
        Assert.Equal(Color.green, hull.color);
        Seconds(1f);
        Assert.True(hull.color == Color.green && !ship.warningSm.activeSelf);

        // The planet sits 4 units ahead of the ship.
        Body(At(Make("Jupiter", "Plant"), 0f, 0f, 50f), 5f, true);
        ship.transform.position = new Vector3(0f, 0f, 46f);
        ship.transform.rotation = Quaternion.Euler(20f, 0f, 0f);
        Host.Step(1, Frame);
        Assert.Equal(Vector3.zero, ship.transform.position);
        // The hit should restore the start position and the forward set from the 30 degree yaw,
        // not the 20 degree pitch given just before.
        Assert.Equal(forward, ship.transform.forward);
        Assert.True(ship.hitZone.activeSelf);
        Seconds(1.1f);
        Assert.False(ship.hitZone.activeSelf);

        Body(At(Make("Mars", "Target"), 0f, 0f, 1f), 1f, true);
        Host.Step(1, Frame);
        Assert.True(ship.fadeIn.activeSelf);
    }

    [Fact]
    public void HandleShipGoesStopsTurnsAndRailsSlideToTheirMarks()
    {
        GameObject ship = Make("Ship");
        Body(ship);
        PlayerHandle handle = ship.AddComponent<PlayerHandle>();
        (handle.speed, handle.turnSpeed, handle.handleSpeed, handle.rotationX) = (5f, 90f, 1f, 60f);
        (handle.fadeIn, handle.handle) = (Hidden(), Make("Handle"));
        ShipMove rail = At(Make("Rail"), 25f, 50f, 0f).AddComponent<ShipMove>();
        rail.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        (rail.speed, rail.story) = (10f, Make("Story"));
        CamMove cam = At(Make("Cam"), 0f, 100f, 0f).AddComponent<CamMove>();
        Body(cam.gameObject);
        (cam.speed, cam.elemental) = (10f, Hidden());
        Body(At(Make("Mark", "Target"), 6f, 100f, 0f), 1f, true);

        Seconds(0.4f);
        Assert.True(rail.story.activeSelf && !cam.elemental.activeSelf);
        Seconds(0.2f);
        // Between 0.4 s and 0.6 s the story is hidden and the elemental shown; the camera's x is
        // then kept as where it stopped.
        Assert.True(!rail.story.activeSelf && cam.elemental.activeSelf);
        float stop = cam.transform.position.x;

        Host.SetAxis("Horizontal", -1f);
        Seconds(0.5f);
        Assert.True(handle.handle.transform.rotation.x < 0f);
        Host.SetAxis("Horizontal", 0f);
        // 315 reads as -45 degrees, matching turnSpeed 90 over 0.5 s.
        Assert.Equal(315f, ship.transform.rotation.eulerAngles.y, 1);
        Vector3 from = ship.transform.position;
        Tap(KeyCode.W);
        Seconds(1f);
        // Expects motion along the ship's down direction at speed 5 for 51 frames of length Frame.
        Assert.True(Vector3.Distance(from - ship.transform.up * 5f * 51 * Frame, ship.transform.position) < 0.01f);
        Tap(KeyCode.S);
        from = ship.transform.position;
        Seconds(0.5f);
        Assert.Equal(from, ship.transform.position);
        // After S the ship stays still, and the camera has not moved from its stop.
        Assert.Equal(stop, cam.transform.position.x);

        Body(At(Make("Goal", "Target"), from.x, from.y, from.z), 1f, true);
        Host.Step(1, Frame);
        // A target placed at the ship's position shows fadeIn within one frame.
        Assert.True(handle.fadeIn.activeSelf);
    }
}
