/*
 * Checks two mechanics. A ship tagged Player collects Scores-tagged triggers: each counts once, a
 * sound object shows briefly, and the tenth shows success. A beam parented to a ship bounces off
 * sphere colliders up to maxReflections, turns red on a Target cube, and shows the clear object
 * after it has stayed there about two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pickups; light beam.</summary>
public class PickupAndBeamTests : HostTest
{
    [Fact]
    public void EachPickupCountsOnceWithASoundAndTheTenthShowsSuccess()
    {
        GameObject ship = Make("SpaceShip", "Player");
        Body(ship);
        Score score = ship.AddComponent<Score>();
        score.texts = Make("Count", ui: true).AddComponent<Text>();
        (score.success, score.sound) = (Hidden("Success"), Hidden("Sound"));
        GameObject first = At(Make("Star", "Scores"), 0f, 0f, 5f);
        Body(first, 0.5f, true);
        // Eight more stars sit at z 10 and one at z 15, so a single move to z 10 collects eight at
        // once.
        for (int i = 1; i < 10; i++) Body(At(Make("Star", "Scores"), 0f, 0f, i < 9 ? 10f : 15f), 0.5f, true);
        // An untagged trigger must not add to the count.
        Body(At(Make("Dust"), 0f, 0f, 20f), 0.5f, true);
        void FlyTo(float z) { ship.transform.position = new Vector3(0f, 0f, z); Host.Step(1, Frame); }

        Host.Step(1, Frame);
        Assert.Equal("0 / 10", score.texts.text);
        FlyTo(5f);
        Assert.Equal("1 / 10", score.texts.text);
        Assert.True(!first.activeSelf && score.sound.activeSelf);
        // The sound stays on past 0.6 s and is off by 0.8 s.
        Seconds(0.6f);
        Assert.True(score.sound.activeSelf);
        Seconds(0.2f);
        Assert.False(score.sound.activeSelf);

        // Flying back over the first star's spot adds nothing because that star is already hidden.
        FlyTo(0f);
        FlyTo(5f);
        FlyTo(20f);
        Assert.Equal("1 / 10", score.texts.text);
        FlyTo(10f);
        Assert.Equal("9 / 10", score.texts.text);
        Assert.False(score.success.activeSelf);
        // Success appears only when the count reaches ten.
        FlyTo(15f);
        Assert.Equal("10 / 10", score.texts.text);
        Assert.True(score.success.activeSelf);
    }

    [Fact]
    public void BeamBouncesUpToTheLimitTurnsRedOnTheTargetAndResetsOnAMiss()
    {
        GameObject ship = Make("SpaceShip");
        LightBeam beam = Make("Beam", parent: ship).AddComponent<LightBeam>();
        // The ship moves after the beam is parented, so the beam origin follows it to (0,0,3).
        At(ship, 0f, 0f, 3f);
        LineRenderer line = beam.gameObject.AddComponent<LineRenderer>();
        (beam.spaceshipTransform, beam.maxReflections, beam.maxDistance, beam.clear) = (ship.transform, 3, 50f, Hidden("Clear"));
        Body(At(Make("Mirror"), 0f, 5f, 3f), 1f);
        Body(At(Make("Floor"), 0f, -5f, 3f), 1f);
        GameObject target = At(Make("Cube", "Target"), 6f, 0f, 3f);
        Body(target, 1f);
        target.AddComponent<BeamTarget>();
        Image image = Make("Image", parent: target, ui: true).AddComponent<Image>();

        Host.Step(1, Frame);
        // The beam heads up, hits the mirror's surface at y 4, then the floor's at y -4, then y 4
        // again. With maxReflections 3 that gives four points.
        Assert.Equal(new[] { new Vector3(0f, 0f, 3f), new Vector3(0f, 4f, 3f), new Vector3(0f, -4f, 3f), new Vector3(0f, 4f, 3f) }, line.positions);

        // Rolling -90 degrees about z points the beam along +x, where the target sphere of radius
        // 1 at x 6 stops it at x 5.
        ship.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
        Host.Step(1, Frame);
        Assert.Equal(new[] { new Vector3(0f, 0f, 3f), new Vector3(5f, 0f, 3f) }, line.positions);
        Assert.True(line.startColor == Color.red && line.endColor == Color.red && image.color == Color.red);
        // The target must stay lit for about two seconds before the clear object shows.
        Seconds(1.9f);
        Assert.False(beam.clear.activeSelf);
        Seconds(0.2f);
        Assert.True(beam.clear.activeSelf);

        ship.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        Host.Step(1, Frame);
        // With nothing hit the beam runs the full maxDistance of 50 along -x, and the colours
        // return to yellow and white.
        Assert.Equal(new[] { new Vector3(0f, 0f, 3f), new Vector3(-50f, 0f, 3f) }, line.positions);
        Assert.True(line.startColor == Color.yellow && line.endColor == Color.yellow && image.color == Color.white);
    }
}
