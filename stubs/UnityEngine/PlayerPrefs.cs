// Stand-in for the Unity engine's PlayerPrefs (UnityEngine); not the engine.
// Kept in the file PlayerPrefs.json under Application.persistentDataPath, written on every
// change and on Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object Sync = new object();
        // Values are stored with a type letter: "i:5", "f:0.5", "s:text".
        private static Dictionary<string, string> s_values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string>();
                try
                {
                    if (File.Exists(FilePath))
                        s_values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? s_values;
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs: could not read " + FilePath + ": " + e.Message);
                }
                return s_values;
            }
        }

        /// <summary>
        /// Each change rewrites the whole file at once, while Unity keeps changes in memory until
        /// Save or the application quits; a failed write here is only logged as a warning.
        /// </summary>
        private static void Set(string key, string typed)
        {
            lock (Sync)
            {
                Values[key] = typed;
                Write();
            }
        }

        private static bool TryGet(string key, char kind, out string value)
        {
            lock (Sync)
            {
                value = null;
                if (key == null || !Values.TryGetValue(key, out var typed) || typed.Length < 2 || typed[0] != kind) return false;
                value = typed.Substring(2);
                return true;
            }
        }

        private static void Write()
        {
            try
            {
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: could not write " + FilePath + ": " + e.Message);
            }
        }

        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:" + (value ?? "")); }

        public static int GetInt(string key, int defaultValue)
        {
            return TryGet(key, 'i', out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static float GetFloat(string key, float defaultValue)
        {
            return TryGet(key, 'f', out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r : defaultValue;
        }

        public static string GetString(string key, string defaultValue) { return TryGet(key, 's', out var v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }

        public static void DeleteKey(string key)
        {
            lock (Sync)
            {
                if (key != null && Values.Remove(key)) Write();
            }
        }

        public static void DeleteAll()
        {
            lock (Sync)
            {
                Values.Clear();
                Write();
            }
        }

        public static void Save()
        {
            lock (Sync) Write();
        }
    }
}
