// Stand-in for Unity's UnityEngine.Time, Input, KeyCode, Screen, SleepTimeout, Application and Debug (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Set by EngineHost's frame loop.
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        internal static int frameCount;
    }

    // The keys the game checks.
    public enum KeyCode { Escape, C, D, U }

    // Fed by EngineHost.PressKey / SetPointer; edges are visible during one frame.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static bool pointerHeld, pointerDown, pointerUp;
        internal static Vector3 pointer;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static Vector3 mousePosition { get { return pointer; } }
        /// <summary>
        /// Only button 0 is fed in this stub; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && pointerHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pointerDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && pointerUp; }
        /// <summary>
        /// The pointer counts here as one touch while held and on its release frame, whereas Unity
        /// reports no touches for a mouse.
        /// </summary>
        public static int touchCount { get { return pointerHeld || pointerUp ? 1 : 0; } }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values in this stub, while Unity reports the real window size and
        /// display dpi.
        /// </summary>
        public const int width = 1920, height = 1080;
        public const float dpi = 96f;   // a desktop monitor's
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        static string persistent;
        static string root;

        public static string persistentDataPath
        {
            get
            {
                if (persistent == null)
                {
                    persistent = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(persistent))
                        persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "abc-game");
                    Directory.CreateDirectory(persistent);
                }
                return persistent;
            }
        }
        internal static void ForgetPersistentPath() { persistent = null; }

        // UNITY_PROJECT_PATH, else the first folder holding Assets/ upwards from the working folder, then from the binaries.
        internal static string ProjectRoot
        {
            get
            {
                if (root != null) return root;
                root = Environment.GetEnvironmentVariable("UNITY_PROJECT_PATH");
                if (string.IsNullOrEmpty(root)) root = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
                return root;
            }
        }
        static string FindUp(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return d.FullName;
            return null;
        }

        internal static string dataPath { get { return Path.Combine(ProjectRoot, "Assets"); } }
        public static string streamingAssetsPath { get { return Path.Combine(ProjectRoot, "Assets", "StreamingAssets"); } }

        public static void OpenURL(string url) { EngineHost.Output("open " + url); }
        public static void Quit() { EngineHost.quitRequested = true; EngineHost.Output("quit"); }
    }

    // Quiet unless the environment variable UNITY_DEBUG is set; then to standard error.
    public static class Debug
    {
        static readonly bool on = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_DEBUG"));
        static void Write(string kind, object message) { if (on) Console.Error.WriteLine(kind + message); }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("warning: ", message); }
        public static void LogError(object message) { Write("error: ", message); }
        public static void LogException(Exception exception) { Write("exception: ", exception); }
    }
}
