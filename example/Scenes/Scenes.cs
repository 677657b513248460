using System.Reflection;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The scene registry: what the Unity build settings list. Each builder (a static method named
    /// like its scene, in its own file) makes what the Unity scene holds.
    /// </summary>
    public static partial class Scenes
    {
        public static readonly string[] Names =
        {
            "Startup", "MainScene", "Blocks", "Memory", "Puzzle", "Trivia", "JoinDots", "WordPlay", "Coloring",
            "ColoringBook", "Songs", "Classroom", "Town", "Stickers", "Progress"
        };

        public static void RegisterAll()
        {
            foreach (string name in Names)
            {
                MethodInfo builder = typeof(Scenes).GetMethod(name, BindingFlags.Public | BindingFlags.Static, System.Type.EmptyTypes);
                EngineHost.RegisterScene(name, () => builder.Invoke(null, null));
            }
        }
    }
}
