using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene holds them and steps frames on the Unity stand-in; each test starts on
/// an empty scene.
/// </summary>
public abstract class HostTest : IDisposable
{
    protected const float Frame = 0.02f;

    protected HostTest() => Host.Clear();

    public void Dispose() => Host.Clear();

    protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true, bool ui = false)
    {
        GameObject g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    protected static GameObject Hidden(string name = "Hidden") => Make(name, active: false);

    // A prefab is an asset, not a scene object: it waits under an inactive holder.
    protected static GameObject Prefab(string name, string tag = "Untagged") => Make(name, tag, Hidden("Prefabs"));

    protected static GameObject At(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static SphereCollider Body(GameObject g, float radius = 0.5f, bool trigger = false)
    {
        SphereCollider c = g.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    protected static void Seconds(float seconds) => Host.Step((int)Math.Round(seconds / Frame), Frame);

    // Pressed for one frame, then released.
    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Step(1, Frame);
        Host.Release(key);
    }

    protected static string Console(Action run)
    {
        TextWriter original = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        try { run(); }
        finally { System.Console.SetOut(original); }
        return output.ToString();
    }
}
