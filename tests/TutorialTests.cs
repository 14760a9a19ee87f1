/*
 * Checks two tutorials that move on only when the right key comes in the right stage. The
 * illustrated one moves handle, booster, missile and gear images through time windows. The flight
 * one uses a ship with a Player, a MissileManager and a Missile prefab, and swaps panels as the
 * player steers, boosts, changes gear and shoots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Illustrated and flight tutorials.</summary>
public class TutorialTests : HostTest
{
    static HandleRotation Handle()
    {
        GameObject g = Make("Handle", ui: true);
        g.AddComponent<Image>();
        return g.AddComponent<HandleRotation>();
    }

    static FadeIns Fade(GameObject g)
    {
        FadeIns f = g.AddComponent<FadeIns>();
        (f.canvasGroup, f.fadeinTime) = (g.AddComponent<CanvasGroup>(), 0f);
        return f;
    }

    [Fact]
    public void IllustratedTutorialStepsOnlyOnEachKeyInItsStage()
    {
        IlustrateControl c = Make("Control").AddComponent<IlustrateControl>();
        (c.handleRot, c.fadein) = (Handle(), new[] { Fade(Make("Fade0")), Fade(Hidden("Fade1")) });
        (c.startTime, c.handleStopTime, c.finishStopTime) = (1f, 2f, 1f);
        (c.boosterIMG, c.missail, c.gearBong) = (Hidden(), new[] { Hidden(), Hidden() }, Hidden());
        StartImformation info = Make("Info").AddComponent<StartImformation>();
        info.rot = Handle();

        // After the 1 s start time, the info handle moves and the first fade has begun.
        Seconds(1.1f);
        Assert.True(info.rot.isMove);
        Assert.True(c.fadein[0].canvasGroup.alpha > 0f);
        Tap(KeyCode.Space);
        Seconds(3.8f);
        // The handle waits about four seconds after Space before it moves again.
        Assert.False(c.handleRot.isMove);
        Seconds(0.2f);
        Assert.True(c.handleRot.isMove);
        Assert.False(c.boosterIMG.activeSelf);
        Seconds(2f);
        Assert.False(c.handleRot.isMove);
        // After about two seconds of motion the handle stops and the booster image shows.
        Assert.True(c.boosterIMG.activeSelf);

        // Q and X come first in this stage, then Space.
        Tap(KeyCode.Q);
        Tap(KeyCode.X);
        Tap(KeyCode.Space);
        Seconds(3.9f);
        Assert.False(c.missail[0].activeSelf);
        Seconds(0.2f);
        // About four seconds after that, both missiles show and the booster hides.
        Assert.True(c.missail[0].activeSelf && c.missail[1].activeSelf);
        Assert.False(c.boosterIMG.activeSelf);
        Seconds(1.1f);
        Assert.False(c.gearBong.activeSelf);

        // In the missile stage, Q brings up the gear image and hides the handle and the second
        // fade.
        Tap(KeyCode.Q);
        Seconds(1.1f);
        Assert.True(c.gearBong.activeSelf);
        Assert.False(c.handleRot.gameObject.activeSelf || c.fadein[1].gameObject.activeSelf);
        Tap(KeyCode.W);
        Seconds(1.1f);
        // W starts the second fade, which is only part way by 1.1 s.
        Assert.InRange(c.fadein[1].canvasGroup.alpha, 0.01f, 0.5f);
    }

    static ImformationControl FlightTutorial()
    {
        GameObject ship = Make("Ship");
        ship.AddComponent<Rigidbody>().useGravity = false;
        Player p = ship.AddComponent<Player>();
        (p.boostParticle, p.goPaticle) = (Hidden(), Hidden());
        MissileManager m = ship.AddComponent<MissileManager>();
        (m.missilePrefab, m.launchPosition) = (Prefab("Missile"), ship.transform);
        m.missilePrefab.AddComponent<Missile>();
        ImformationControl c = Make("Tutorial").AddComponent<ImformationControl>();
        (c.player, c.forShout, c.time) = (p, m, new List<float> { 1f, 1f, 1f, 1f });
        (c.handleIm, c.boosterIm, c.gearIm, c.shoutIm, c.lastIm) = (Make("HandleIm"), Hidden(), Hidden(), Hidden(), Hidden());
        return c;
    }

    [Fact]
    public void FlightTutorialPanelsFollowSteerBoostGearAndShoot()
    {
        ImformationControl c = FlightTutorial();
        // One frame of steering is enough for the steering stage.
        Host.SetAxis("Horizontal", 1f);
        Host.Step(1, Frame);
        Host.SetAxis("Horizontal", 0f);
        Seconds(0.9f);
        Assert.False(c.boosterIm.activeSelf);
        Seconds(1.2f);
        // The booster panel appears between about 0.92 s and 2.12 s after steering, replacing the
        // handle panel.
        Assert.True(c.boosterIm.activeSelf);
        Assert.False(c.handleIm.activeSelf || c.gearIm.activeSelf);

        Tap(KeyCode.Space);
        Seconds(1.1f);
        Assert.True(c.gearIm.activeSelf);
        Assert.False(c.boosterIm.activeSelf);

        // Q, W, then Q again after a pause moves the gear stage on to the shoot panel.
        Tap(KeyCode.Q);
        Tap(KeyCode.W);
        Seconds(0.5f);
        Tap(KeyCode.Q);
        Seconds(1.1f);
        Assert.True(c.shoutIm.activeSelf);
        Assert.False(c.gearIm.activeSelf || c.lastIm.activeSelf);

        // Q in the shoot stage moves on to the last panel.
        Tap(KeyCode.Q);
        Seconds(1.1f);
        Assert.True(c.lastIm.activeSelf);
        Assert.False(c.shoutIm.activeSelf);
    }
}
