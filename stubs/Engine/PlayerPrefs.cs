// Stand-in for UnityEngine.PlayerPrefs: one JSON file (prefs.json) in the folder PREFS_DIR names, written on change.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string loadedPath;

        static string path { get { return Path.Combine(Environment.GetEnvironmentVariable("PREFS_DIR") ?? ".", "prefs.json"); } }

        static Dictionary<string, object> prefs
        {
            get
            {
                if (data == null || loadedPath != path)
                {
                    loadedPath = path;
                    data = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : new Dictionary<string, object>();
                }
                return data;
            }
        }

        static void set(string key, object value)
        {
            prefs[key] = value;
            save();
        }

        static void save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonConvert.SerializeObject(prefs, Formatting.Indented));
        }

        public static void SetInt(string key, int value) { set(key, (long)value); }
        public static void SetString(string key, string value) { set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is long l ? (int)l : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (prefs.Remove(key)) save();
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            save();
        }
    }
}
