// Stand-in for Unity's PlayerPrefs (UnityEngine): a key/value store kept in <Host.DataPath>/PlayerPrefs.txt, written on Save()
// and, as Unity does, when the player quits (Application.Quit, which the start calls when its run ends).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> cache;
        static string FilePath { get { return Path.Combine(Host.DataPath, "PlayerPrefs.txt"); } }
        static Dictionary<string, object> D
        {
            get
            {
                if (cache != null) return cache;
                cache = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var l in File.ReadAllLines(FilePath))
                    {
                        var p = l.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                        cache[k] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return cache;
            }
        }
        public static void Save()
        {
            if (cache == null) return;
            Directory.CreateDirectory(Host.DataPath);
            var ls = new List<string>();
            foreach (var kv in cache)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                ls.Add(t + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            }
            File.WriteAllLines(FilePath, ls);
        }
        static T Get<T>(string k, T d) { return D.TryGetValue(k, out var v) && v is T x ? x : d; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { D[key] = value; }
        public static void SetFloat(string key, float value) { D[key] = value; }
        public static void SetString(string key, string value) { D[key] = value ?? ""; }
        public static bool HasKey(string key) { return D.ContainsKey(key); }
        public static void DeleteKey(string key) { D.Remove(key); }
        public static void DeleteAll() { D.Clear(); }
    }
}
