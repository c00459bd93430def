// Stand-in for Unity's PlayerPrefs and Application, written from what the game's scripts call.
// Preferences live in a plain text file under persistentDataPath and are written on every change.
// The GAME_DATA_DIR environment variable points the data folders elsewhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying;

        static string Root => Environment.GetEnvironmentVariable("GAME_DATA_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game");

        public static string persistentDataPath => Folder("data");
        public static string temporaryCachePath => Folder("cache");

        static string Folder(string name)
        {
            string path = Path.Combine(Root, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    Reload();
                }
                return values;
            }
        }

        internal static void Reload()
        {
            file = Path.Combine(Application.persistentDataPath, "prefs.txt");
            values = new Dictionary<string, string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        values[line.Substring(0, tab)] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                }
            }
        }

        static void Write()
        {
            File.WriteAllLines(file, values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
        }

        /// <summary>Every saved key and value, for the host's prefs command.</summary>
        public static IReadOnlyDictionary<string, string> All => Values;

        public static int GetInt(string key, int defaultValue = 0)
        {
            // This stub stores every value as text, so a key set by SetString whose text parses as
            // a number gives that number here. Unity keeps the types apart and returns the
            // default.
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Write();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Write();
            }
        }
    }
}
