// Stand-in for Unity's UnityEngine.RemoteSettings (engine not available here): values from the JSON object file named by UNITY_REMOTE_SETTINGS.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        static JToken Value(string key)
        {
            string file = Environment.GetEnvironmentVariable("UNITY_REMOTE_SETTINGS");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return null;
            return JObject.Parse(File.ReadAllText(file))[key];
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { JToken v = Value(key); return v == null ? defaultValue : v.ToString(); }
        public static bool GetBool(string key) { JToken v = Value(key); return v != null && v.ToObject<bool>(); }
    }
}
