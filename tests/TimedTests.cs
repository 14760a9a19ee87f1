/*
 * Checks components that show, hide, drop or destroy objects after fixed delays. One frame first
 * runs the immediate swaps. Checks then fall at 1.1, 2.1, 3.1 and 4.6 s, each just after a
 * one-second mark so every delay of 1, 2, 3 or 4 s has passed. The timer object is activated only
 * after the first frame, so its own delay counts from then.
 */
using UnityEngine;
using Xunit;

/// <summary>Timed reveals and removals.</summary>
public class TimedTests : HostTest
{
    [Fact]
    public void ObjectsShowHideDropAndGoAtTheirDelays()
    {
        Apear apear = Make("Apear").AddComponent<Apear>();
        (apear.img, apear.sm, apear.arrive) = (Hidden(), Hidden(), Hidden());
        apear.time = new[] { 1f, 2f, 3f };
        Planets planets = Make("Planets").AddComponent<Planets>();
        (planets.time, planets.planet) = (2f, Hidden());
        ChagneCams cams = Make("Cams").AddComponent<ChagneCams>();
        (cams.time, cams.cam) = (1f, new[] { Make("Cam0"), Hidden("Cam1") });
        SetTimer timer = Make("Timer", active: false).AddComponent<SetTimer>();
        timer.jupiter = Make("Jupiter");
        GameObject destro = Make("Destro");
        destro.AddComponent<Destro>();
        GameObject booms = Make("Booms");
        booms.AddComponent<Booms>();
        Destroys destroys = Make("Destroys").AddComponent<Destroys>();
        destroys.target = Hidden();
        ColliderSpaceShips ships = Make("Ships").AddComponent<ColliderSpaceShips>();
        (ships.disappears, ships.appear) = (new[] { Make("A"), Make("B") }, Hidden());
        GravityController gravity = Make("Gravity").AddComponent<GravityController>();
        gravity.time = 1f;
        gravity.targetObject = Make("Rock");
        Rigidbody rock = gravity.targetObject.AddComponent<Rigidbody>();
        rock.useGravity = false;
        DesAppear des = Make("DesAppear").AddComponent<DesAppear>();
        (des.desAppears, des.appear) = (new[] { Make("Gone") }, new[] { Hidden(), Hidden(), Hidden() });
        des.times = new[] { 1f, 2f, 3f, 4f };
        des.fadein = Make("Fade").AddComponent<FadeIns>();
        des.fadein.fadeinTime = 0f;
        des.fadein.canvasGroup = des.fadein.gameObject.AddComponent<CanvasGroup>();

        Host.Step(1, Frame);
        // One frame is enough for the ship swap and the hiding of "Gone".
        Assert.False(ships.disappears[0].activeSelf || ships.disappears[1].activeSelf || des.desAppears[0].activeSelf);
        Assert.True(ships.appear.activeSelf);
        timer.gameObject.SetActive(true);

        Seconds(1.1f);
        // The 1 s delays have passed: the first image, the second camera, the first new object and
        // gravity on the rock.
        Assert.True(apear.img.activeSelf && cams.cam[1].activeSelf && des.appear[0].activeSelf);
        Assert.False(apear.sm.activeSelf || cams.cam[0].activeSelf || planets.planet.activeSelf || des.appear[1].activeSelf);
        Assert.True(rock.useGravity);
        // Gravity was off until the switch, so a fall below zero shows it took effect.
        Assert.True(rock.transform.position.y < 0f);

        Seconds(1f);
        Assert.True(apear.sm.activeSelf && planets.planet.activeSelf && destroys.target.activeSelf);
        // The Destroys component's object is gone, which reads as null.
        Assert.True(destroys == null);
        Assert.False(apear.arrive.activeSelf);

        Seconds(1f);
        Assert.True(apear.arrive.activeSelf && des.appear[2].activeSelf);
        // Jupiter hides about three seconds after the timer object was activated.
        Assert.False(timer.jupiter.activeSelf);
        Assert.True(booms == null);
        // At 3.1 s the Booms object is gone but Destro is not.
        Assert.False(destro == null);

        Seconds(1.5f);
        Assert.True(destro == null);
        // Destro is gone by 4.6 s, and with a fade time of zero the fade has begun.
        Assert.True(des.fadein.canvasGroup.alpha > 0f);
    }
}
