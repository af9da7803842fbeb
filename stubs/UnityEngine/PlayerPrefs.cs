// Stand-in for Unity's engine (UnityEngine): PlayerPrefs, kept as "key=value" lines in a file
// (EngineHost.PrefsPath, PlayerPrefs.txt in the working directory by default).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Values are loaded from the file on first use and written back only by Save; only integers
    /// are kept, unlike Unity, which also stores floats and strings.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> mValues;

        private static Dictionary<string, int> mData
        {
            get
            {
                if (mValues == null)
                {
                    mValues = new Dictionary<string, int>();
                    if (File.Exists(EngineHost.PrefsPath))
                        foreach (string lLine in File.ReadAllLines(EngineHost.PrefsPath))
                        {
                            int i = lLine.LastIndexOf('=');
                            if (i > 0 && int.TryParse(lLine.Substring(i + 1), out int v)) mValues[lLine.Substring(0, i)] = v;
                        }
                }
                return mValues;
            }
        }

        public static int GetInt(string aKey) { return GetInt(aKey, 0); }
        public static int GetInt(string aKey, int aDefault) { return mData.TryGetValue(aKey, out int v) ? v : aDefault; }
        public static void SetInt(string aKey, int aValue) { mData[aKey] = aValue; }
        public static bool HasKey(string aKey) { return mData.ContainsKey(aKey); }
        public static void DeleteAll() { mData.Clear(); }

        public static void Save()
        {
            List<string> lLines = new List<string>();
            foreach (KeyValuePair<string, int> p in mData) lLines.Add(p.Key + "=" + p.Value);
            File.WriteAllLines(EngineHost.PrefsPath, lLines);
        }
    }
}
