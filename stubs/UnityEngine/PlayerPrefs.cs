// Stands in for the Unity engine: PlayerPrefs, kept in memory and in a JSON file in
// Application.persistentDataPath (read lazily, written on every change and on Save).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Store S
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }
        internal static void Forget() { store = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return S.ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static string GetString(string key) { return S.strings.TryGetValue(key, out var v) ? v : ""; }

        public static void SetInt(string key, int value) { Set(S.ints, key, value); }
        public static void SetString(string key, string value) { Set(S.strings, key, value ?? ""); }
        static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            if (into.TryGetValue(key, out var old) && Equals(old, value)) return;
            S.ints.Remove(key); S.strings.Remove(key);
            into[key] = value;
            // Writes the file on every change, whereas Unity keeps changes in memory until Save or
            // a normal quit.
            Save();
        }

        public static void DeleteAll() { store = new Store(); Save(); }
        // persistentDataPath makes the folder when it is missing.
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(S)); }
    }
}
