// Stand-in for Unity's engine: PlayerPrefs, kept in a JSON file (default "PlayerPrefs.json" in
// the current working folder; stand-in addition: PlayerPrefs.FilePath points it elsewhere).
// Loaded on first use; written by Save() and when the process exits, as Unity saves on quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every key in one lazily loaded store in memory, which only Save() and the exit hook
    /// write to disk. A file that cannot be read or parsed logs a warning and yields an empty
    /// store, which the next Save() overwrites.
    /// </summary>
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store s_Store;
        private static bool s_Dirty;
        private static bool s_ExitHooked;
        private static string s_FilePath = "PlayerPrefs.json";

        public static string FilePath
        {
            get { return s_FilePath; }
            set
            {
                // Switching files drops any unsaved changes without writing them, and the next
                // access loads the new file.
                s_FilePath = value;
                s_Store = null;
                s_Dirty = false;
            }
        }

        private static Store Data
        {
            get
            {
                if (s_Store == null)
                {
                    s_Store = new Store();
                    if (File.Exists(s_FilePath))
                    {
                        try
                        {
                            s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(s_FilePath)) ?? new Store();
                        }
                        catch (Exception e)
                        {
                            Debug.LogWarning("PlayerPrefs: cannot read " + s_FilePath + ": " + e.Message);
                            s_Store = new Store();
                        }
                    }
                    if (!s_ExitHooked)
                    {
                        s_ExitHooked = true;
                        // The hook is added once per process, and at exit it writes the current
                        // store to whatever FilePath is set then.
                        AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
                        {
                            if (s_Dirty)
                            {
                                Save();
                            }
                        };
                    }
                }
                return s_Store;
            }
        }

        internal static void ResetCache()
        {
            s_Store = null;
            s_Dirty = false;
        }

        private static void RemoveOthers(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            RemoveOthers(key);
            Data.ints[key] = value;
            s_Dirty = true;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Data.ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static void SetFloat(string key, float value)
        {
            RemoveOthers(key);
            Data.floats[key] = value;
            s_Dirty = true;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return Data.floats.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static void SetString(string key, string value)
        {
            RemoveOthers(key);
            Data.strings[key] = value;
            s_Dirty = true;
        }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Data.strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            RemoveOthers(key);
            s_Dirty = true;
        }

        public static void DeleteAll()
        {
            Data.ints.Clear();
            Data.floats.Clear();
            Data.strings.Clear();
            s_Dirty = true;
        }

        public static void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(s_FilePath));
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(s_FilePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
            s_Dirty = false;
        }
    }
}
