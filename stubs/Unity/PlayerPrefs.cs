// Stand-in for Unity's PlayerPrefs: the player's preferences, kept for the life of the process.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Memory only, unlike Unity, which saves prefs to disk.
        /// </summary>
        static readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return _strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            _strings[key] = value;
        }

        public static void DeleteKey(string key)
        {
            _strings.Remove(key);
        }
    }
}
