// Stand-in for Unity's UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) (engine not available here).
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Loads happen at the end of the current frame (EngineHost.Step): the scene's objects are destroyed,
    // except DontDestroyOnLoad ones, and the builder registered under the name runs.
    public static class SceneManager
    {
        internal static Scene active = new Scene();
        internal static string pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName)
        {
            if (EngineHost.SceneNames.Contains(sceneName)) pending = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered");
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }

        // Called by EngineHost at the end of a frame.
        internal static void PerformPending()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            Scene old = active;
            foreach (GameObject go in EngineHost.LiveObjects().Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                Lifecycle.DestroyNow(go);
            try { if (old.name != null) sceneUnloaded?.Invoke(old); }
            catch (Exception e) { Debug.LogException(e); }
            active = new Scene { name = sceneName };
            EngineHost.BuildScene(sceneName);
            try { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Reset() { active = new Scene(); pending = null; }
    }
}
