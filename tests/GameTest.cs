using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh install in its own persistent-data folder, driven through the example host's commands.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly StringWriter output = new StringWriter();
        protected readonly ConsoleHost host;
        protected readonly string dataPath;

        protected GameTest()
        {
            dataPath = Path.Combine(Path.GetTempPath(), "abc-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
            Environment.SetEnvironmentVariable("UNITY_REMOTE_SETTINGS", null);
            Environment.SetEnvironmentVariable("UNITY_PROJECT_PATH", ProjectRoot());
            EngineHost.Reset();
            NewProcess();
            host = new ConsoleHost(output);
        }

        // The game's static fields as a new process has them (values, strings, events, singletons),
        // read once the first test's world is set up.
        static List<(FieldInfo field, object value)> firstStatics;

        /// <summary>A launch is a new process: statics such as "tutorial not yet shown this run" start afresh.</summary>
        static void NewProcess()
        {
            firstStatics ??= typeof(FirstScript).Assembly.GetTypes()
                .Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly)
                .Select(f => (f, f.GetValue(null)))
                .Where(p => p.Item2 == null || p.Item2 is ValueType || p.Item2 is string)
                .ToList();
            foreach ((FieldInfo field, object value) in firstStatics)
                field.SetValue(null, value);
        }

        /// <summary>Launches the app (Startup, then MainScene) and returns what it printed.</summary>
        protected string Launch()
        {
            int mark = output.ToString().Length;
            host.Start();
            EngineHost.Run(2f);
            return output.ToString().Substring(mark);
        }

        /// <summary>Closes the app and launches it again on the same saved data.</summary>
        protected string Relaunch()
        {
            EngineHost.Reset();
            NewProcess();
            return Launch();
        }

        /// <summary>Runs typed commands and returns what they printed.</summary>
        protected string Run(params string[] commands)
        {
            int mark = output.ToString().Length;
            foreach (string command in commands)
                host.Execute(command);
            return output.ToString().Substring(mark);
        }

        /// <summary>The checkout this file was compiled from, whose Assets/ the game reads wherever the tests run.</summary>
        private static string ProjectRoot([CallerFilePath] string file = "") => Path.GetDirectoryName(Path.GetDirectoryName(file));

        protected static GameObject Find(string name) => ConsoleHost.Find(name);

        public virtual void Dispose()
        {
            EngineHost.Reset();
            try { Directory.Delete(dataPath, true); } catch (IOException) { }
        }
    }
}
