/*
 * Puts many movement components in one scene around a target at (0,0,20) and a ship at (5,0,0),
 * then checks positions and facings after fixed times. After the first frame the ship is moved and
 * turned, so followers must track its new pose. The second test moves a planet toward a trigger
 * tagged Target, sends it home on Q, and hides it in favour of its rock group when a Meteo rock
 * touches it.
 */
using UnityEngine;
using Xunit;

/// <summary>Followers and movers.</summary>
public class MoverTests : HostTest
{
    /// <summary>
    /// Makes a named object at the given position and returns the new component of type T on it.
    /// </summary>
    static T On<T>(string name, float x, float y, float z) where T : Component => At(Make(name), x, y, z).AddComponent<T>();

    /// <summary>
    /// Vectors count as equal within 0.01 distance, and the failure message shows both.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"{expected} != {actual}");

    [Fact]
    public void FollowersFollowFaceOrbitPullRollAndBob()
    {
        Transform target = At(Make("Target"), 0f, 0f, 20f).transform, ship = At(Make("Ship"), 5f, 0f, 0f).transform;
        ship.rotation = Quaternion.Euler(0f, 90f, 0f);
        CamFollows cam = On<CamFollows>("Cam", 0f, 10f, 0f);
        (cam.target, cam.smoothSpeed) = (target, 0.25f);
        FollowCamera chase = On<FollowCamera>("Chase", 0f, 0f, 0f);
        (chase.target, chase.offset) = (ship, new Vector3(0f, 3f, 4f));
        FollowObject follower = On<FollowObject>("Follower", 5f, 0f, 2f);
        follower.aObject = ship.gameObject;
        Transform locked = Make("Locked", parent: ship.gameObject).transform;
        locked.gameObject.AddComponent<LockCameraRotation>();
        MoveTowardsTarget ahead = On<MoveTowardsTarget>("Ahead", 5f, 0f, 5f);
        (ahead.player, ahead.target, ahead.rotationSpeed) = (ship, target, 20f);
        MovingToTargets seeker = On<MovingToTargets>("Seeker", 10f, 0f, 20f);
        NavigationSystem nav = On<NavigationSystem>("Nav", 20f, 0f, 20f);
        nav.target = target;
        RollingBallTowardsTarget ball = On<RollingBallTowardsTarget>("Ball", 0f, 0f, 14f);
        ball.target = target;
        Rigidbody roller = On<Rigidbody>("Roller", 0f, 0f, -30f);
        (roller.useGravity, roller.gameObject.AddComponent<RollingObject>().speed) = (false, 5f);
        RotateAroundTarget orbit = On<RotateAroundTarget>("Orbit", 5f, 0f, 20f);
        (orbit.target, orbit.radius, orbit.rotationSpeed) = (target, 3f, 22.5f);
        SmoothPull pull = On<SmoothPull>("Pull", 0f, 0f, 26f), far = On<SmoothPull>("Far", 0f, 0f, 40f);
        (pull.target, far.target) = (target, target);
        ObjectUpDown bob = On<ObjectUpDown>("Bob", 1f, 2f, 3f);
        (bob.amplitude, bob.speed) = (0.5f, 2f);
        PlantRot plants = Make("Plants").AddComponent<PlantRot>();
        (plants.plants, plants.Rotspeed) = (new() { Make("P0"), Make("P1") }, new[] { 100f, 100f });

        Host.Step(1, Frame);
        // With smoothSpeed 0.25 the camera covers a quarter of the way in one frame: from (0,10,0)
        // toward (0,0,20) that is (0,7.5,5), and it also looks at the target.
        Near(new Vector3(0f, 7.5f, 5f), cam.transform.position);
        Near((target.position - cam.transform.position).normalized, cam.transform.forward);
        (ship.position, ship.rotation) = (new Vector3(5f, 0f, 10f), Quaternion.Euler(0f, 180f, 0f));
        // The meteor message must not print during the first second.
        Assert.DoesNotContain("reached", Console(() => Seconds(1f)));
        Assert.InRange(ball.transform.position.z, 16.25f, 16.35f);
        // These read quaternion components, not Euler angles.
        Assert.InRange(plants.plants[0].transform.rotation.x, 0.75f, 0.8f);
        Assert.InRange(plants.plants[1].transform.rotation.y, 0.75f, 0.8f);

        // The message must appear within the next three seconds.
        Assert.Contains("Meteor reached the spaceship!", Console(() => Seconds(3f)));
        // The ship at (5,0,10) plus the unrotated offset (0,3,4) gives (5,3,14). The camera faces
        // the ship's new forward, (0,0,-1).
        Near(new Vector3(5f, 3f, 14f), chase.transform.position);
        Near(new Vector3(0f, 0f, -1f), chase.transform.forward);
        // The follower keeps its starting offset of (0,0,2) from the ship, and its facing stays at
        // the ship's starting forward (+x).
        Near(new Vector3(5f, 0f, 12f), follower.transform.position);
        Near(Vector3.right, follower.transform.forward);
        // The locked child keeps world forward even though its parent turned 180 degrees.
        Near(Vector3.forward, locked.forward);
        Near(new Vector3(5f, 0f, 8f), ahead.transform.position);
        // From (5,0,8) the direction to the target at (0,0,20) is (-5,0,12), so this checks that
        // it faces the target.
        Near(new Vector3(-5f, 0f, 12f).normalized, ahead.transform.forward);
        Assert.Equal(target.position, seeker.transform.position);
        // The seeker ends exactly on the target, still facing mostly -x because it came from x 10.
        Assert.True(seeker.transform.forward.x < -0.9f);
        // From (20,0,20) the target lies straight along -x.
        Near(new Vector3(-1f, 0f, 0f), nav.transform.forward);
        // Gravity is off, so the velocity along z grows by 5 for each second of Time.time.
        Near(new Vector3(0f, 0f, 5f * Time.time), roller.velocity);
        // The orbit angle is 22.5 degrees per second about y, starting from the +x side at radius
        // 3.
        Near(target.position + Quaternion.Euler(0f, 22.5f * Time.time, 0f) * new Vector3(3f, 0f, 0f), orbit.transform.position);
        // The puller 6 units away snaps onto the target, while the one 20 units away never moves.
        Assert.True(pull.transform.position == target.position && far.transform.position == new Vector3(0f, 0f, 40f));
        // The bob height is 2 + sin(2t) × 0.5, with x and z fixed.
        Near(new Vector3(1f, 2f + Mathf.Sin(Time.time * 2f) * 0.5f, 3f), bob.transform.position);
    }

    [Fact]
    public void MoveToTargetGoesHomeOnQStopsOnTargetAndGivesWayToRocks()
    {
        // The goal is a trigger sphere of radius 0.5 tagged Target at z 10.
        Transform goal = Body(At(Make("Goal", "Target"), 0f, 0f, 10f), 0.5f, true).transform;
        MoveToTarget planet = On<MoveToTarget>("Planet", 0f, 0f, 0f);
        (planet.target, planet.roks) = (goal, Hidden("Roks"));
        Body(planet.gameObject);
        PlanetExpand expand = Make("Expand").AddComponent<PlanetExpand>();
        expand.moveToTarget = planet;

        Host.Step(1, Frame);
        // One 0.02 s frame moves the planet 0.4 along z, which is 20 units per second.
        Assert.Equal(0.4f, planet.transform.position.z, 4);
        // Q sends it back to the origin within a second.
        Tap(KeyCode.Q);
        Seconds(1f);
        Assert.Equal(Vector3.zero, planet.transform.position);
        // PlantClick starts it again, and it stops near z 9, where its radius-0.5 body meets the
        // goal's radius-0.5 trigger.
        expand.PlantClick();
        Seconds(3f);
        Assert.False(planet.isMoving);
        Assert.InRange(planet.transform.position.z, 9f, 9.1f);

        // A Meteo trigger overlapping the stopped planet must hide the planet and show the rock
        // group.
        Body(At(Make("Rock", "Meteo"), 0f, 0f, 9f), 0.5f, true);
        Host.Step(1, Frame);
        Assert.False(planet.gameObject.activeSelf);
        Assert.True(planet.roks.activeSelf);
    }
}
