/*
 * Steps the player through zone triggers and checks what each zone does: info panel, fade, goal
 * panel, rover reset, a gaze countdown that destroys objects, scene loading, and the play-zone
 * boundary. Each zone is a new trigger body placed where the ship is moved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Zones.</summary>
public class ZoneTests : HostTest
{
    [Fact]
    public void ZonesShowFadeCountDownAndResetAsThePlayerEnters()
    {
        GameObject ship = Make("Player", "Player"), panel = Hidden("Gaze");
        Body(ship);
        PlayerManagers player = ship.AddComponent<PlayerManagers>();
        TextGaze gaze = Make("Count", parent: panel, ui: true).AddComponent<TextGaze>();
        gaze.countDown = gaze.gameObject.AddComponent<Text>();
        (player.imformation, player.palaas, player.countdown) = (Hidden(), Hidden(), gaze);
        player.fadein = Make("Fade").AddComponent<FadeIns>();
        (player.fadein.canvasGroup, player.fadein.fadeinTime) = (player.fadein.gameObject.AddComponent<CanvasGroup>(), 0f);
        player.reset = At(Make("Rover"), 1f, 2f, 3f).AddComponent<ResetPos>();
        DisAppears gone = Make("DisAppears").AddComponent<DisAppears>();
        (gone.final, gone.disAppear) = (gaze, new[] { Make("A"), Make("B"), Make("C") });
        float x = 0f;
        // Each call places a new trigger 10 units further along x and moves the ship into it, so
        // earlier zones are left behind.
        void Enter(string tag)
        {
            Body(At(Make(tag, tag), x += 10f, 0f, 0f), trigger: true);
            ship.transform.position = new Vector3(x, 0f, 0f);
            Host.Step(1, Frame);
        }
        Host.Step(1, Frame);

        Enter("Near");
        Assert.True(player.imformation.activeSelf);
        Enter("Jupiter");
        // The fade is expected to be about halfway after 0.5 s.
        Seconds(0.5f);
        Assert.InRange(player.fadein.canvasGroup.alpha, 0.4f, 0.6f);
        Enter("Goal");
        Assert.True(player.palaas.activeSelf);
        // Moving and turning the rover away from its start pose lets the Wall assertions prove it
        // was reset.
        player.reset.transform.position = new Vector3(9f, 9f, 9f);
        player.reset.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Enter("Wall");
        Assert.Equal(new Vector3(1f, 2f, 3f), player.reset.transform.position);
        Assert.Equal(Quaternion.identity, player.reset.transform.rotation);

        Enter("Arrive");
        Assert.True(panel.activeSelf);
        // The countdown starts at 5, so after 2 s it reads 3.
        Seconds(2f);
        Assert.Equal("3", gaze.countDown.text);
        // Leaving the zone hides the panel without triggering the objects.
        ship.transform.position = Vector3.zero;
        Seconds(4f);
        Assert.False(panel.activeSelf);
        Assert.True(gone.disAppear[0].activeSelf);
        // Coming back restarts the countdown at 5 rather than continuing from where it stopped.
        ship.transform.position = new Vector3(x, 0f, 0f);
        Host.Step(1, Frame);
        Assert.Equal("5", gaze.countDown.text);
        // B still exists at 4.9 s; by 5.1 s A and C are deactivated and B is destroyed.
        Seconds(4.9f);
        Assert.True(gone.disAppear[1] != null);
        Seconds(0.2f);
        Assert.False(gone.disAppear[0].activeSelf || gone.disAppear[2].activeSelf);
        Assert.True(gone.disAppear[1] == null);
    }

    [Fact]
    public void SceneZonesLoadTheirScenes()
    {
        // Each pair gives a zone tag and the scene that entering it must load; each pass uses a
        // fresh player.
        foreach ((string tag, string scene) in new[] { ("S", "0__SALAS__"), ("V", "0__VESTA__"), ("P", "0__PALAS__"), ("H", "0__HYGIEA__") })
        {
            PlayerManagers player = Make("Player", "Player").AddComponent<PlayerManagers>();
            Body(player.gameObject);
            player.scene = Make("SceneMana").AddComponent<SceneMana>();
            Body(Make(tag, tag), trigger: true);
            Host.Step(1, Frame);
            Assert.Equal(scene, Host.LoadedScene);
        }
    }

    [Fact]
    public void LeavingThePlayZoneResetsThePlayerAndWarnsUntilBackFor3s()
    {
        GameObject ship = At(Make("Ship", "Player"), 1f, 0f, 0f);
        Body(ship).transform.rotation = Quaternion.Euler(0f, 30f, 0f);
        PlayZone zone = Make("PlayZone").AddComponent<PlayZone>();
        Body(zone.gameObject, 20f, true);
        (zone.player, zone.OutPlayZone) = (ship, Hidden("Warning"));
        // The ship is expected to return to its start pose (x 1, turned 30 degrees) even though it
        // waited 3.5 s first and was straightened before leaving.
        Seconds(3.5f);

        ship.transform.position = new Vector3(30f, 0f, 0f);
        ship.transform.rotation = Quaternion.identity;
        Host.Step(1, Frame);
        Assert.Equal(new Vector3(1f, 0f, 0f), ship.transform.position);
        Assert.Equal(Quaternion.Euler(0f, 30f, 0f), ship.transform.rotation);
        Assert.True(zone.OutPlayZone.activeSelf);
        // The warning is still shown at 2.9 s and hidden by 3.1 s, which brackets a 3-second
        // display.
        Seconds(2.9f);
        Assert.True(zone.OutPlayZone.activeSelf);
        Seconds(0.2f);
        Assert.False(zone.OutPlayZone.activeSelf);
    }
}
