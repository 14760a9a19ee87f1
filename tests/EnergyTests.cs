/*
 * Runs an energy pool, a spinning space and a slider bar through a whole landing, checking each
 * stage by when it happens, and checks that the bar stays empty when nothing feeds it. The first
 * test sets every field the scripts read before the first frame, then advances time in chunks and
 * asserts on pool children, slider value, shown and hidden objects, the planet's spin and the
 * scene the host reports.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Energy and landing.</summary>
public class EnergyTests : HostTest
{
    static Slider Bar() => Make("Slider", ui: true).AddComponent<Slider>();

    [Fact]
    public void PooledEnergyFillsTheBarThenTheShipLands()
    {
        EnergeControl pool = Make("Pool").AddComponent<EnergeControl>();
        (pool.objectsToSpawn, pool.poolSize, pool.spawnInterval) = (new[] { Prefab("Energy", "Energy") }, 3, 1f);
        pool.targetPositions = new[] { At(Make("P0"), 1f, 0f, 0f).transform, At(Make("P1"), 2f, 0f, 0f).transform };
        SpaceRotations space = Make("Space").AddComponent<SpaceRotations>();
        (space.rotZ, space.rotSpeed, space.posZ, space.ship) = (45f, 2f, -2f, Make("Ship"));
        Transform planet = Make("Planet", parent: space.gameObject).transform;
        SliderBars bars = Make("Bars").AddComponent<SliderBars>();
        (bars.energySlider, bars.increaseRate, bars.spaceShip, bars.particle) = (Bar(), 0.5f, space, Hidden());
        bars.sound = Make("Sounds").AddComponent<SoundsManager>();
        bars.sound.startPaticle = new[] { Hidden("Fire"), Make("Smoke") };
        bars.fade = Make("Fade").AddComponent<FadeIns>();
        (bars.fade.canvasGroup, bars.fade.fadeinTime, bars.fade.nextSceneName) = (bars.fade.gameObject.AddComponent<CanvasGroup>(), 0f, "End");
        bars.delete = new[] { bars.gameObject, Make("D1") };
        GameObject[] after = bars.after = new[] { Hidden(), Hidden(), Make("A2"), Hidden(), Hidden() };

        // One frame lets the new components start: the pool then has three children, only the
        // first shown and the second already on the second target.
        Host.Step(1, Frame);
        Transform t = pool.transform;
        Transform[] pooled = { t.GetChild(0), t.GetChild(1), t.GetChild(2) };
        Assert.Equal(new Vector3(2f, 0f, 0f), pooled[1].position);
        Assert.True(pooled[0].gameObject.activeSelf && !pooled[2].gameObject.activeSelf);
        // The destroyed child is replaced at the same index: one spawn interval later the new
        // child is shown on the first target and the first child has moved to the second.
        Object.Destroy(pooled[2].gameObject);
        Seconds(1f);
        Transform fresh = t.GetChild(2);
        Assert.True(fresh.gameObject.activeSelf);
        Assert.Equal(new Vector3(1f, 0f, 0f), fresh.position);
        Assert.Equal(new Vector3(2f, 0f, 0f), pooled[0].position);
        // With increaseRate 0.5, one second gives about 0.5.
        Assert.InRange(bars.energySlider.value, 0.45f, 0.55f);

        Seconds(1.1f);
        // Another 1.1 s would pass 1, but Slider clamps to maxValue 1.
        Assert.Equal(1f, bars.energySlider.value);
        Assert.Equal(3, t.childCount);
        Assert.False(bars.delete[0].activeSelf || bars.delete[1].activeSelf);
        Assert.True(after[0].activeSelf && after[1].activeSelf && after[3].activeSelf && after[4].activeSelf);
        // after[2] stays shown for 9.8 s and is hidden within the next 0.3 s, when the particle
        // and fire come on and the smoke goes off.
        Seconds(9.8f);
        Assert.True(after[2].activeSelf);
        Assert.False(bars.particle.activeSelf || bars.sound.startPaticle[0].activeSelf);
        Seconds(0.3f);
        Assert.False(after[2].activeSelf || bars.sound.startPaticle[1].activeSelf);
        Assert.True(bars.particle.activeSelf && bars.sound.startPaticle[0].activeSelf);
        Assert.True(bars.fade.canvasGroup.alpha > 0f);
        Assert.True(space.ship.transform.position.z < 0f);
        // The planet, a child of space, should have turned 90 degrees for each second of
        // Time.time, mod 360 because eulerAngles reads 0 to 360; compared to one decimal place.
        Assert.Equal(90f * Time.time % 360f, planet.localRotation.eulerAngles.z, 1);
        Seconds(1f);
        Assert.Equal("End", Host.LoadedScene);
    }

    [Fact]
    public void BarStaysPutWithoutEnergy()
    {
        SliderBars bars = Make("Bars").AddComponent<SliderBars>();
        bars.energySlider = Bar();
        Seconds(2f);
        // Two seconds without energy leave the bar at 0, its starting value.
        Assert.Equal(0f, bars.energySlider.value);
    }
}
