// Stand-in for Unity's PlayerPrefs: values in memory; Save writes them to a file under the user's
// config folder (one per program), which the next start reads back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Values reach the file only when Save is called; Unity also writes them to disk on
    /// application quit, which this stub never does.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "unity3d-standin", (Assembly.GetEntryAssembly()?.GetName().Name ?? "game") + ".prefs");
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static PlayerPrefs()
        {
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var part = line.Split('\t', 3);
                values[part[1]] = part[0] switch
                {
                    "i" => int.Parse(part[2], CultureInfo.InvariantCulture),
                    "f" => float.Parse(part[2], CultureInfo.InvariantCulture),
                    _ => part[2],
                };
            }
        }

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int v ? v : 0;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float v ? v : 0;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }
}
