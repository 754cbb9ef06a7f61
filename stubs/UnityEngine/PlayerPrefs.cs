// Stand-in for the Unity engine: PlayerPrefs, kept in a text file (PlayerPrefs.txt) in the folder the host gives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string folder;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }

        internal static string Folder { get { return folder ?? Path.Combine(AppContext.BaseDirectory, "prefs"); } }

        static string FilePath { get { return Path.Combine(Folder, "PlayerPrefs.txt"); } }

        internal static void Point(string prefsFolder)
        {
            if (values != null) Save();
            folder = prefsFolder;
            values = null;
        }

        static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), v = Unescape(parts[2]);
                if (parts[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                else values[key] = v;
            }
        }

        /// <summary>
        /// Only this and Point write the file; Unity also writes the values on quit, so values set
        /// here without a Save are lost when the process ends.
        /// </summary>
        public static void Save()
        {
            Dictionary<string, object> v = Values;
            Directory.CreateDirectory(Folder);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> p in v)
            {
                string type = p.Value is int ? "i" : "s";
                string text = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void DeleteAll() { Values.Clear(); }
    }
}
