/*
 * Drives the weapon components frame by frame through the host and asserts their effects: homing
 * missiles with score and pooled explosions, the raycast gun with its bullets, and the target
 * markers. Launcher builds the shared missile rig that the two missile tests start from. Each test
 * checks state only after the host has advanced time, so every assertion depends on the frame and
 * second counts that come before it.
 */
using UnityEngine;
using Xunit;

/// <summary>Missiles and score, gun, target markers.</summary>
public class WeaponTests : HostTest
{
    /// <summary>
    /// Wires the missile prefab, explosion pool, game manager and launcher together; the game
    /// manager comes back through the out parameter so tests can read the score.
    /// </summary>
    static MissileManager Launcher(out GameManager game)
    {
        GameObject particle = Prefab("Explosion"), missile = Prefab("Missile");
        missile.AddComponent<Missile>().particle = particle;
        Body(missile, 0.5f, true);
        game = Make("GameManager").AddComponent<GameManager>();
        Make("ObjectPool").AddComponent<ObjectPool>().particlePrefab = particle;
        MissileManager launcher = Make("SpaceShip", "Player").AddComponent<MissileManager>();
        (launcher.missilePrefab, launcher.detectionRadius) = (missile, 20f);
        // The launch point sits 2 units ahead on z, so a missile fired from a turned launch point
        // starts at (0, 0, 2).
        launcher.launchPosition = At(Make("Launch", parent: launcher.gameObject), 0f, 0f, 2f).transform;
        return launcher;
    }

    /// <summary>
    /// Counts live Missile components, so a missile only drops out of the count once it has been
    /// destroyed.
    /// </summary>
    static int Missiles => Object.FindObjectsOfType<Missile>().Length;

    [Fact]
    public void MissilesHomeOnEveryMeteorInRangeAtStartAndOnQ()
    {
        Launcher(out GameManager game);
        // Only the first two meteors are within the 20-unit detection radius; the one at z 40 is
        // outside it and must never get a missile.
        Body(At(Make("Rock", "Meteo"), 8f, 0f, 6f), 1f);
        GameObject meteor = Body(At(Make("Meteor", "Meteo_1"), -8f, 0f, 6f), 1.5f).gameObject;
        Body(At(Make("Far", "Meteo_2"), 0f, 0f, 40f), 1f);

        // One frame is enough for the start-up launch, which fires one missile for each meteor in
        // range.
        Host.Step(1, Frame);
        Assert.Equal(2, Missiles);
        Seconds(2f);
        // Both in-range meteors are destroyed within 2 seconds for a score of 150, and the single
        // Q missile later adds 100 more, reaching 250.
        Assert.Equal(150, game.score);
        Assert.Equal(0, Missiles);
        Assert.True(meteor == null);
        GameObject spark = GameObject.Find("Explosion(Clone)");
        Assert.Equal(new Vector3(-8f, 0f, 6f), spark.transform.position);

        // Only Rock is still alive and in range, so Q launches exactly one missile.
        Tap(KeyCode.Q);
        Assert.Equal(1, Missiles);
        Seconds(2f);
        Assert.Equal(250, game.score);

        ObjectPool pool = ObjectPool.Instance;
        // Once the spark is released to the pool, the next GetParticle returns that same object,
        // and the call after it must return a different one.
        pool.ReleaseObject(spark);
        Assert.Same(spark, pool.GetParticle());
        Assert.NotSame(spark, pool.GetParticle());
    }

    [Fact]
    public void WithNoTargetOneMissileFliesStraightForThreeSeconds()
    {
        MissileManager launcher = Launcher(out _);
        launcher.launchPosition.rotation = Quaternion.Euler(0f, 90f, 0f);
        Tap(KeyCode.Q);
        Assert.Equal(1, Missiles);
        Seconds(1f);
        // The launch point is turned 90 degrees, so the missile flies along +x from (0, 0, 2);
        // after 1 s it is at x 10, which means 10 units per second.
        Assert.Equal(new Vector3(10f, 0f, 2f), Object.FindObjectOfType<Missile>().transform.position);
        // The missile still exists at 2.9 s and is gone by 3.1 s, which brackets a 3-second
        // lifetime.
        Seconds(1.9f);
        Assert.Equal(1, Missiles);
        Seconds(0.2f);
        Assert.Equal(0, Missiles);
    }

    [Fact]
    public void GunFiresWhenTheCameraRayHitsAndBulletsDestroyMeteors()
    {
        Shout gun = Make("Gun").AddComponent<Shout>();
        gun.fpsCam = Make("Camera").AddComponent<Camera>();
        gun.playerPos = At(Make("Muzzle"), 0f, -2f, 1f).transform;
        gun.bullets = Body(Prefab("Bullet"), 0.2f, true).gameObject;
        Bullet shot = gun.bullets.AddComponent<Bullet>();
        (shot.bulletSpeed, shot.particle) = (20f, Prefab("Spark"));
        GameObject meteor = Body(At(Make("Meteor", "Meteo"), 0f, -2f, 10f), 1f).gameObject;
        Body(At(Make("Aim"), 0f, 0f, 10f), 1f);

        // The joystick button and the mouse button each fire one bullet.
        Tap(KeyCode.JoystickButton5);
        Tap(KeyCode.Mouse0);
        Assert.Equal(2, Object.FindObjectsOfType<Bullet>().Length);
        Assert.Equal(new Vector3(0f, -2f, 1.4f), Object.FindObjectOfType<Bullet>().transform.position);
        // The meteor is 9 units ahead of the muzzle, and at 20 units per second a bullet covers
        // that in 0.45 s, within the 0.5 s wait.
        Seconds(0.5f);
        Assert.True(meteor == null);
        Assert.Single(Object.FindObjectsOfType<Bullet>());
        Assert.Equal(new Vector3(0f, -2f, 10f), GameObject.Find("Spark(Clone)").transform.position);

        // With the camera turned 90 degrees its ray no longer hits the Aim body at z 10, so the
        // tap must not add a bullet.
        gun.fpsCam.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Tap(KeyCode.Mouse0);
        Assert.Single(Object.FindObjectsOfType<Bullet>());
    }

    [Fact]
    public void MarkersFaceThePlayerBesideMeteorsInRangeUntilLeftOrDestroyed()
    {
        TargetFlow flow = Make("SpaceShip", "Player").AddComponent<TargetFlow>();
        (flow.prefabToSpawn, flow.spawnOffset) = (Prefab("Marker", "Marker"), 2f);
        flow.missailIMG = new[] { Make("MissileOff"), Hidden("MissileOn") };
        GameObject near = At(Make("Rock", "Meteo"), 0f, 0f, 10f), side = At(Make("Meteor", "Meteo_3"), 6f, 0f, 0f);

        Host.Step(1, Frame);
        GameObject[] Markers() => GameObject.FindGameObjectsWithTag("Marker");
        GameObject[] markers = Markers();
        Assert.Equal(2, markers.Length);
        // The marker is placed 2 units (the spawn offset) from the meteor at z 10 toward the
        // player at the origin, and it faces back toward the player.
        Assert.Equal(new Vector3(0f, 0f, 8f), markers[0].transform.position);
        Assert.Equal(-Vector3.forward, markers[0].transform.forward);
        Assert.True(!flow.missailIMG[0].activeSelf && flow.missailIMG[1].activeSelf);

        // Moving the meteor to z 11 takes it out of range, which removes its marker.
        near.transform.position = new Vector3(0f, 0f, 11f);
        Host.Step(1, Frame);
        Assert.True(markers[0] == null);
        Assert.True(!flow.missailIMG[0].activeSelf && flow.missailIMG[1].activeSelf);

        // With the last marker gone, the two images swap back.
        flow.TargetDestroyed(side);
        Seconds(0.1f);
        Assert.Empty(Markers());
        Assert.True(flow.missailIMG[0].activeSelf && !flow.missailIMG[1].activeSelf);
        near.transform.position = new Vector3(0f, 0f, 5f);
        Host.Step(1, Frame);
        // After a meteor is destroyed its marker survives one more frame and is removed on the
        // frame after that.
        Object.Destroy(near);
        Host.Step(1, Frame);
        Assert.Single(Markers());
        Host.Step(1, Frame);
        Assert.Empty(Markers());
    }
}
