/*
 * Checks three spawners. ObjectSpawner scatters prefabs within a radius and height band,
 * RandomPrefabSpawner scatters on a flat disc, and PrefabSpawner drops eggs at its own spot every
 * one to one and a half seconds. Spawned objects are counted by tag, and both scatterers keep a
 * minimum spacing. When too few spots fit they place fewer and print a warning.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Spawners.</summary>
public class SpawnerTests : HostTest
{
    /// <summary>
    /// Scene objects with the tag, used to count what was spawned.
    /// </summary>
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    /// <summary>
    /// Every pair of distinct objects must be at least minDistance apart.
    /// </summary>
    static void Apart(GameObject[] all, float minDistance) => Assert.All(all, a => Assert.All(all.Where(b => b != a),
        b => Assert.True(Vector3.Distance(a.transform.position, b.transform.position) >= minDistance)));

    [Fact]
    public void SpawnersScatterPrefabsApartAndDropOneNowAndThen()
    {
        ObjectSpawner scatter = At(Make("Scatter"), 10f, 0f, 0f).AddComponent<ObjectSpawner>();
        (scatter.objectToSpawn, scatter.spawnRadius, scatter.numberOfObjects) = (new[] { Prefab("Rock", "Rock"), Prefab("Ice", "Rock") }, 5f, 6);
        (scatter.minY, scatter.maxY, scatter.minDistance) = (1f, 2f, 1f);
        RandomPrefabSpawner disc = At(Make("Disc"), 0f, 2f, 0f).AddComponent<RandomPrefabSpawner>();
        (disc.prefab, disc.spawnCount, disc.gizmoRadius, disc.minDistance) = (Prefab("Star", "Star"), 5, 6f, 1.5f);
        // A star that already exists at the disc centre counts among the six and must also be kept
        // clear of.
        At(Make("Old", "Star"), 0f, 2f, 0f);
        PrefabSpawner drop = At(Make("Drop"), 3f, 0f, 0f).AddComponent<PrefabSpawner>();
        (drop.prefab, drop.minTime, drop.maxTime) = (Prefab("Egg", "Egg"), 1f, 1.5f);

        // No warning may be printed, since all placements fit.
        Assert.DoesNotContain("Warning", Console(() => Seconds(0.96f)));
        GameObject[] rocks = Tagged("Rock"), stars = Tagged("Star");
        Assert.Equal(6, rocks.Length);
        // Each rock's height lies in 1–2 and its horizontal distance from (10,0,0) is within 5.
        Assert.All(rocks, r => Assert.True(r.transform.position.y is >= 1f and <= 2f && new Vector3(r.transform.position.x - 10f, 0f, r.transform.position.z).magnitude <= 5f));
        Apart(rocks, 1f);
        Assert.Equal(6, stars.Length);
        Assert.All(stars, s => Assert.True(s.transform.position.y == 2f && Vector3.Distance(s.transform.position, disc.transform.position) <= 6f));
        Apart(stars, 1.5f);
        // No egg appears before the 1 s minimum.
        Assert.Empty(Tagged("Egg"));

        Seconds(5.04f);
        // By 6 s, random gaps of 1 to 1.5 s allow a spread of counts, so a range is checked.
        Assert.InRange(Tagged("Egg").Length, 3, 6);
        Assert.All(Tagged("Egg"), e => Assert.Equal(drop.transform.position, e.transform.position));
    }

    [Fact]
    public void CrowdedSpawnersPlaceFewerAndWarn()
    {
        ObjectSpawner scatter = Make("Scatter").AddComponent<ObjectSpawner>();
        (scatter.objectToSpawn, scatter.spawnRadius, scatter.numberOfObjects, scatter.minDistance) = (new[] { Prefab("Rock", "Rock") }, 1f, 4, 5f);
        RandomPrefabSpawner disc = Make("Disc").AddComponent<RandomPrefabSpawner>();
        (disc.prefab, disc.spawnCount, disc.gizmoRadius, disc.minDistance) = (Prefab("Star", "Star"), 3, 1f, 5f);

        Assert.Contains("Warning: Prefab", Console(() => Host.Step(1, Frame)));
        Assert.Single(Tagged("Rock"));
        Assert.Single(Tagged("Star"));
    }
}
