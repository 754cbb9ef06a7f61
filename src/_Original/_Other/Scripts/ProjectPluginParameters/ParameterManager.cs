/*
 * Loads one shared key-value table from the text asset Parameters on the first access to Instance,
 * splitting each line at its first '='. Get returns null for an absent key. GetAll copies the
 * pairs whose key passes the filter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.ProjectPluginParameters
{
    // The project's parameters, read from the "key=value" lines of Resources/Parameters.
    public class ParameterManager
    {
        private static ParameterManager instance;

        private Dictionary<string, string> values = new Dictionary<string, string>();

        public static ParameterManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ParameterManager();
                }
                return instance;
            }
        }

        private ParameterManager()
        {
            // A missing asset gives null here and the constructor throws, so instance stays null
            // and the next access tries again.
            TextAsset file = Resources.Load("Parameters") as TextAsset;
            // Lines are split on \n only; Trim then removes any trailing \r.
            foreach (string line in file.text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                // Lines with no '=' or with '=' first are skipped, and a repeated key keeps its
                // last value. For example, "a = b=c" gives key a with value b=c.
                if (separator > 0)
                {
                    values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
        }

        public string Get(string key)
        {
            string value;
            values.TryGetValue(key, out value);
            return value;
        }

        public Dictionary<string, string> GetAll(Func<string, bool> filter)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in values)
            {
                if (filter(kvp.Key))
                {
                    result[kvp.Key] = kvp.Value;
                }
            }
            return result;
        }
    }
}
