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

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName) => pending = new Scene { name = sceneName };
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());

        // Drops every object not kept by DontDestroyOnLoad, then raises sceneLoaded.
        internal static void Finish()
        {
            if (pending is not Scene scene) return;
            pending = null;
            foreach (GameObject g in GameObject.all.FindAll(g => g.transform.parent == null && !g.kept)) Engine.DestroyNow(g);
            loaded = scene;
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            loaded = pending = null;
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
