// Stand-in for PreviewLabs.PlayerPrefs (outside code): a key store kept as one "key=value" line per
// key in PlayerPrefs.txt under Application.persistentDataPath, loaded on first use, written on set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values => values ?? (values = File.Exists(FilePath)
            ? File.ReadLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv[1]) : new Dictionary<string, string>());

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value) => Set(key, value.ToString());

        public static Color GetColor(string key, Color defaultValue)
        {
            string value;
            if (!Values.TryGetValue(key, out value))
                return defaultValue;
            float[] c = value.Split(',').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }

        public static void SetColor(string key, Color value) =>
            Set(key, string.Join(",", new[] { value.r, value.g, value.b, value.a }.Select(part => part.ToString("R", CultureInfo.InvariantCulture))));
    }
}
