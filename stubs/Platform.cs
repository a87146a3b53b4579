// Stand-in for the Unity engine: screen, touch input, keys, application, player preferences and
// the debug log. The start feeds the screen size, the touches and the keys held, and sets the data
// folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public enum KeyCode
    {
        None, LeftControl
    }

    public struct Touch
    {
        /// <summary>Pixels from the bottom left of the screen.</summary>
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>The touches of this frame, set by the start.</summary>
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static Vector3 mousePosition { get { return touches.Length > 0 ? (Vector3)touches[0].position : Vector3.zero; } }
    }

    public static class Application
    {
        public static string persistentDataPath = ".";
        /// <summary>Set by Quit; the start ends the program when it sees it.</summary>
        public static bool quitRequested;

        public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }

        /// <summary>The engine writes the player preferences when it quits.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            quitRequested = true;
        }
    }

    /// <summary>Kept in the file "playerprefs" in the data folder, written by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                                prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Prefs.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            return Prefs.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Prefs)
            {
                lines.Add(kv.Key + "\t" + kv.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Forget() { prefs = null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }
}
