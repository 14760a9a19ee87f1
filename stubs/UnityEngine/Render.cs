// Stand-in for Unity: rendering, animation, logging and application members that the game's scripts
// call. Nothing is drawn; values are kept so results can be read. Own code; not Unity's.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Shader.Find always returns a new Shader carrying the given name, even a name no shader has,
    /// unlike Unity, which returns null when no shader of that name is found.
    /// </summary>
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; }
        internal Material(Material source) : this(source.shader) { color = source.color; }
    }

    public class Renderer : Component
    {
        Material shared;
        bool ownCopy;

        // Each renderer works on its own copy of the material, made on first use.
        public Material material
        {
            get
            {
                if (!ownCopy) shared = shared == null ? new Material((Shader)null) : new Material(shared);
                ownCopy = true;
                return shared;
            }
            set
            {
                shared = value;
                ownCopy = true;
            }
        }

        internal override void Cloned() => ownCopy = false;
    }

    public class LineRenderer : Renderer
    {
        internal Vector3[] positions = new Vector3[0];
        public float startWidth, endWidth;
        public Color startColor = Color.white, endColor = Color.white;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        internal override void Cloned() => positions = (Vector3[])positions.Clone();
    }

    public class Animator : Behaviour
    {
        internal HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name) => triggers.Add(name);

        internal override void Cloned()
        {
            base.Cloned();
            triggers = new HashSet<string>(triggers);
        }
    }

    public class Camera : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        // Ends the host's run: Host.Step steps no more frames.
        public static void Quit() => Engine.quit = true;
    }

    // Values are kept for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
        /// <summary>
        /// Save writes nothing here, unlike Unity, which writes the stored values to disk.
        /// </summary>
        public static void Save() { }
    }
}
