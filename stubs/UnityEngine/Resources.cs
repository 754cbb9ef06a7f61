// Stand-in for the Unity engine: Resources.Load from the Resources folder beside the program, and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Clear() { loaded.Clear(); }

        public static Object Load(string path)
        {
            Object found;
            if (loaded.TryGetValue(path, out found) && found != null) return found;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Find(root, path + ".txt");
            if (file != null)
            {
                found = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            else if (Find(root, path + ".prefab") != null)
            {
                found = new GameObject(Path.GetFileName(path), false);
            }
            else
            {
                return null;
            }
            loaded[path] = found;
            return found;
        }

        static string Find(string dir, string relative)
        {
            string exact = Path.Combine(dir, relative);
            if (File.Exists(exact)) return exact;
            string[] parts = relative.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(dir)) return null;
                string match = null;
                foreach (string entry in Directory.EnumerateFileSystemEntries(dir))
                    if (string.Equals(Path.GetFileName(entry), parts[i], StringComparison.OrdinalIgnoreCase)) { match = entry; break; }
                if (match == null) return null;
                dir = match;
            }
            return File.Exists(dir) ? dir : null;
        }
    }
}
