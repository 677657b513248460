// Stand-in for the Unity player itself (not part of Unity's API): scene registry, frame loop, input and output for the console host and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool pointerPressed, pendingDown, pendingUp;
        internal static bool quitRequested;
        static bool quitDone;
        internal static List<GameObject> deferred;   // while a scene builds: objects waiting for Awake/OnEnable

        // ---- scenes ----
        public static void RegisterScene(string name, Action builder)
        {
            scenes.RemoveAll(s => s.Key == name);
            scenes.Add(new KeyValuePair<string, Action>(name, builder));
        }
        public static IEnumerable<string> SceneNames { get { return scenes.Select(s => s.Key); } }

        // Runs the builder with Awake/OnEnable held back until every object and field of the scene is in place, as a scene file loads.
        internal static void BuildScene(string name)
        {
            List<GameObject> waiting = deferred = new List<GameObject>();
            try { scenes.First(s => s.Key == name).Value(); }
            finally
            {
                deferred = null;
                Canvas.DriveRoots();
                foreach (GameObject go in waiting.Distinct()) Lifecycle.Refresh(go);
            }
        }

        // ---- resources and prefabs ----
        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go) MakeAsset(go);
            resources[path] = asset;
        }
        internal static Object Resource(string path) { return path != null && resources.TryGetValue(path, out Object o) ? o : null; }

        // Scene-side: a prefab root. It and what is parented under it stay out of the world (no Awake, Update, Find) until Instantiate copies it.
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name);
            MakeAsset(go);
            return go;
        }
        static void MakeAsset(GameObject go)
        {
            go.transform.SetParent(null, false);
            go.isAsset = true;
            objects.Remove(go);
            Lifecycle.Refresh(go);
        }

        // ---- frame loop ----
        public static float DeltaTime = 1f / 30f;

        /// <summary>
        /// Each step is one frame of exactly DeltaTime. deltaTime never varies, and
        /// realtimeSinceStartup advances by the same step instead of by wall-clock time as in
        /// Unity. FixedUpdate runs exactly once per frame, where Unity runs it zero or more times
        /// to keep a fixed timestep.
        /// </summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += DeltaTime;
            Time.deltaTime = DeltaTime;
            Time.time += DeltaTime;
            ApplyInput();
            Canvas.DriveRoots();

            Lifecycle.RunStarts();
            Lifecycle.RunUpdate("FixedUpdate");
            Lifecycle.RunUpdate("Update");
            Coroutines.Resume(false);
            Invokes.RunDue();
            Animator.TickAll(Time.deltaTime);
            Lifecycle.RunUpdate("LateUpdate");
            Coroutines.Resume(true);
            foreach (var d in toDestroy.Where(d => d.Value <= Time.time + 1e-4f).ToList())
            {
                toDestroy.Remove(d);
                Lifecycle.DestroyNow(d.Key);
            }
            SceneManager.PerformPending();
            if (quitRequested && !quitDone)
            {
                quitDone = true;   // the player closes: every object gets OnDisable/OnDestroy
                foreach (GameObject go in LiveObjects().Where(g => g.transform.parent == null).ToList()) Lifecycle.DestroyNow(go);
            }
            Input.down.Clear();
            Input.pointerDown = Input.pointerUp = false;
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 1e-4f;
            do Step(); while (Time.time < end && !quitRequested);
        }

        internal static void ScheduleDestroy(Object obj, float when) { toDestroy.Add(new KeyValuePair<Object, float>(obj, when)); }

        // ---- input ----
        public static void PressKey(KeyCode key) { pressed.Add(key); }
        public static void SetPointer(Vector3 screenPosition, bool isPressed)
        {
            Input.pointer = screenPosition;
            if (isPressed && !pointerPressed) pendingDown = true;
            if (!isPressed && pointerPressed) pendingUp = true;
            pointerPressed = isPressed;
        }
        static void ApplyInput()
        {
            Input.down.UnionWith(pressed);
            pressed.Clear();
            if (pendingDown) { Input.pointerDown = true; Input.pointerHeld = true; }
            if (pendingUp) { Input.pointerUp = true; Input.pointerHeld = false; }
            pendingDown = pendingUp = false;
        }

        // ---- output ----
        public static Action<string> Output = Console.WriteLine;
        public static bool QuitRequested { get { return quitRequested; } }

        // ---- world ----
        public static IEnumerable<GameObject> AllGameObjects { get { return LiveObjects().ToList(); } }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.isAsset);
        }
        internal static List<MonoBehaviour> Behaviours() { return behaviours; }
        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Unregister(GameObject go) { objects.Remove(go); }
        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { behaviours.Remove(mb); }

        public static void Reset()
        {
            foreach (GameObject go in LiveObjects().Where(g => g.transform.parent == null).ToList()) Lifecycle.DestroyNow(go);
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            toDestroy.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            SceneManager.Reset();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            pressed.Clear();
            Input.down.Clear();
            Input.pointerHeld = Input.pointerDown = Input.pointerUp = pointerPressed = pendingDown = pendingUp = false;
            Input.pointer = Vector3.zero;
            quitRequested = quitDone = false;
            Application.ForgetPersistentPath();
            PlayerPrefs.Reload();
        }
    }
}
