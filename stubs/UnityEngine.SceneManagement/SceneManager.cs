// Stand-in for Unity's UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) (engine not available here).
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;
        internal int handle;   // one per load
        public string name { get { return sceneName; } }
        public bool IsValid() { return sceneName != null; }
        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName && a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object o) { return o is Scene s && s == this; }
        public override int GetHashCode() { return (sceneName ?? "").GetHashCode(); }
    }

    // Loads happen at the end of the current frame (EngineHost.Step): the scene's objects are destroyed,
    // except DontDestroyOnLoad ones, and the builder registered under the name runs.
    public static class SceneManager
    {
        internal static Scene active = new Scene();
        static int loads;
        internal static string pending;
        internal static AsyncOperation pendingOperation;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { Request(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Request(NameOf(sceneBuildIndex)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Request(sceneName); }

        static string NameOf(int index) { return EngineHost.SceneNames.ElementAtOrDefault(index); }

        static AsyncOperation Request(string sceneName)
        {
            if (sceneName == null || !EngineHost.SceneNames.Contains(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered");
                return null;
            }
            pending = sceneName;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        // Called by EngineHost at the end of a frame.
        internal static void PerformPending()
        {
            if (pending == null) return;
            string sceneName = pending;
            AsyncOperation op = pendingOperation;
            pending = null; pendingOperation = null;
            Scene old = active;
            foreach (GameObject go in EngineHost.LiveObjects().Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                Lifecycle.DestroyNow(go);
            try { if (old.IsValid()) sceneUnloaded?.Invoke(old); }
            catch (Exception e) { Debug.LogException(e); }
            active = new Scene { sceneName = sceneName, handle = ++loads };
            EngineHost.BuildScene(sceneName);
            op.Finish();
            try { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Reset() { active = new Scene(); pending = null; pendingOperation = null; }
    }
}
