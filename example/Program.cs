using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the flight scene as a Unity scene holds it, presses the keys given
/// on the command line one frame each with idle frames between, and prints the score and the ship's
/// position after each key and at the end.
/// </summary>
public static class Program
{
    const int IdleFrames = 60;

    public static void Main(string[] args)
    {
        Player ship = BuildScene(out GameManager gameManager);
        foreach (string arg in args)
        {
            KeyCode key = Enum.Parse<KeyCode>(arg, true);
            Host.Press(key);
            Host.Step();
            Host.Release(key);
            Host.Step(IdleFrames);
            Console.WriteLine($"after {key}: score {gameManager.score}, ship at {ship.transform.position}");
        }
        Host.Step(IdleFrames);
        Console.WriteLine($"end: score {gameManager.score}, ship at {ship.transform.position}");
    }

    static Player BuildScene(out GameManager gameManager)
    {
        // Prefabs are assets, not scene objects: they wait under an inactive holder.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject particle = Child("Explosion", prefabs);
        GameObject missilePrefab = Child("Missile", prefabs);
        missilePrefab.AddComponent<Missile>().particle = particle;
        missilePrefab.AddComponent<SphereCollider>().isTrigger = true;

        gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.scoreTx = new GameObject("Score", typeof(RectTransform)).AddComponent<Text>();
        new GameObject("ObjectPool").AddComponent<ObjectPool>().particlePrefab = particle;

        GameObject shipObject = new GameObject("SpaceShip") { tag = "Player" };
        shipObject.AddComponent<Rigidbody>().useGravity = false;
        shipObject.AddComponent<SphereCollider>().radius = 1f;
        shipObject.AddComponent<Renderer>();
        Player ship = shipObject.AddComponent<Player>();
        ship.isGear = true;
        ship.gameManager = gameManager;
        ship.boostParticle = Hidden("BoostParticle");
        ship.goPaticle = Hidden("GoParticle");
        ship.fadeIn = Hidden("FadeIn");
        ship.warningSm = Hidden("Warning");
        ship.hitZone = Hidden("HitZone");
        ship.boosterIMG = new[] { new GameObject("BoosterOff", typeof(RectTransform)), Hidden("BoosterOn") };

        MissileManager missiles = shipObject.AddComponent<MissileManager>();
        missiles.missilePrefab = missilePrefab;
        missiles.detectionRadius = 30f;
        missiles.launchPosition = Child("LaunchPosition", shipObject).transform;
        missiles.launchPosition.position = new Vector3(0f, 0f, 2f);

        // Two meteors within the detection radius at the start, and one beyond it that the ship dives toward.
        foreach (Vector3 position in new[] { new Vector3(5f, 2f, 20f), new Vector3(-8f, 0f, 15f), new Vector3(0f, -35f, 55f) })
        {
            GameObject meteor = new GameObject("Meteor") { tag = "Meteo_1" };
            meteor.AddComponent<SphereCollider>().radius = 1.5f;
            meteor.transform.position = position;
        }
        return ship;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name, typeof(RectTransform));
        hidden.SetActive(false);
        return hidden;
    }
}
