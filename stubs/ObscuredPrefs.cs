// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs: plain preferences, not obscured. Values live
// in memory; Save() writes them to prefs.txt in persistentDataPath, which the first read loads.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        private static string s_path;
        private static Dictionary<string, string> s_values;

        private static Dictionary<string, string> values
        {
            get
            {
                string _path = Path.Combine(Application.persistentDataPath, "prefs.txt");
                if (_path == s_path)
                    return s_values;
                s_path = _path;
                s_values = new Dictionary<string, string>();
                if (File.Exists(_path))
                {
                    foreach (string _line in File.ReadAllLines(_path))
                    {
                        string[] _pair = _line.Split('\t');
                        s_values[_pair[0]] = _pair[1];
                    }
                }
                return s_values;
            }
        }

        public static bool GetBool(string _key, bool _default)
        {
            return values.TryGetValue(_key, out string _value) ? bool.Parse(_value) : _default;
        }

        public static float GetFloat(string _key, float _default)
        {
            return values.TryGetValue(_key, out string _value) ? float.Parse(_value, CultureInfo.InvariantCulture) : _default;
        }

        public static void SetBool(string _key, bool _value) { values[_key] = _value.ToString(); }
        public static void SetFloat(string _key, float _value) { values[_key] = _value.ToString(CultureInfo.InvariantCulture); }

        /// <summary>
        /// Writes every key to a text file here, whereas the Anti-Cheat Toolkit's ObscuredPrefs
        /// stores its encrypted values through Unity's PlayerPrefs.
        /// </summary>
        public static void Save()
        {
            List<string> _lines = new List<string>();
            foreach (KeyValuePair<string, string> _pair in values)
                _lines.Add(_pair.Key + "\t" + _pair.Value);
            File.WriteAllLines(s_path, _lines);
        }
    }
}
