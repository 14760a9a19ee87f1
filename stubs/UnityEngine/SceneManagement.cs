// Stand-in for Unity's SceneManagement and Video, with the members the game's scripts call. Scenes
// are not written: a load drops the scene's objects and the host builds the next one. A scene loaded
// by build index is recorded under that index. Own code; not Unity's.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene? loaded, pending;
        static bool announce;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) => pending = new Scene { name = sceneName };
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());

        // Drops every object not kept by DontDestroyOnLoad; the host then builds the new scene.
        internal static void Finish()
        {
            if (pending is not Scene scene) return;
            pending = null;
            foreach (GameObject g in GameObject.all.FindAll(g => g.transform.parent == null && !g.kept)) Engine.DestroyNow(g);
            loaded = scene;
            announce = true;
        }

        // Raised in the next frame, once the new scene's objects have had Awake and OnEnable.
        internal static void Announce()
        {
            if (!announce) return;
            announce = false;
            sceneLoaded?.Invoke(loaded.Value, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            loaded = pending = null;
            announce = false;
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.Video
{
    // Plays from its first frame for length seconds, set by the host, then raises loopPointReached.
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;
        public double length;
        public double time;

        void Update()
        {
            if (time >= length) return;
            time += Time.deltaTime;
            if (time >= length) loopPointReached?.Invoke(this);
        }
    }
}
