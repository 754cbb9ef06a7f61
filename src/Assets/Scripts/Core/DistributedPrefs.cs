using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

// The game's second key-value store, kept apart from PlayerPrefs in its own file
// (DistributedPrefs.txt, beside the PlayerPrefs file), written as each value is set. It keeps no cloud copy,
// so asking for permission answers at once.
public static class DistributedPrefs
{
    /// <summary>
    /// Null until first read through Values; Init replaces it wholesale, dropping any unsaved
    /// in-memory state.
    /// </summary>
    private static Dictionary<string, int> values;

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "DistributedPrefs.txt"); }
    }

    /// <summary>
    /// Loads from the file on first use, so callers never need to call Init themselves.
    /// </summary>
    private static Dictionary<string, int> Values
    {
        get
        {
            if (values == null)
            {
                Init();
            }
            return values;
        }
    }

    // Reads the store from its file (a new run starts from what was saved).
    public static void Init()
    {
        values = new Dictionary<string, int>();
        if (!File.Exists(FilePath))
        {
            return;
        }
        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
        {
            // The last '=' is the separator, so a key may itself contain '='. Lines with no '=' or
            // an empty key are skipped, including the blank one after the final newline.
            int separator = line.LastIndexOf('=');
            if (separator > 0)
            {
                // A non-integer value makes int.Parse throw. For a repeated key, the later line
                // wins.
                values[line.Substring(0, separator)] = int.Parse(line.Substring(separator + 1), CultureInfo.InvariantCulture);
            }
        }
    }

    public static bool CanAsk()
    {
        return true;
    }

    public static void AskForPermission(Action answered)
    {
        answered();
    }

    public static int GetInt(string key)
    {
        return GetInt(key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        int value;
        return Values.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        Values[key] = value;
        Write();
    }

    public static void DeleteAll()
    {
        Values.Clear();
        Write();
    }

    // Every change is written as it is made, so the callers' Save has nothing left to write.
    public static void Save()
    {
    }

    private static void Write()
    {
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<string, int> kvp in Values)
        {
            // One "key=value" line per entry, in invariant culture so Init parses it on any device
            // locale. A key with a newline would split into two lines.
            text.Append(kvp.Key).Append('=').Append(kvp.Value.ToString(CultureInfo.InvariantCulture)).Append('\n');
        }
        // A no-op when the folder already exists.
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, text.ToString(), Encoding.UTF8);
    }
}
