// Stand-in for the Unity engine (UnityEngine): time, input, screen, saved preferences and level loading.
// PlayerPrefs are kept in the file named by PLAYERPREFS_FILE, else ~/.config/ZombieRush/PlayerPrefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Host.touch; }
        }

        /// <summary>
        /// The button argument is ignored, so every button reads the one touch state; Unity reports
        /// only the button asked for.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return Host.touching;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keyDown == key;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, where these report the real display
        /// size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "ZombieRush", "PlayerPrefs.txt");
            }
        }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        /// <summary>
        /// Rewrites the whole file on every set, whereas Unity holds changes until Save or quit.
        /// </summary>
        static void Set(string key, string value)
        {
            Prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0;
        }

        public static string GetString(string key)
        {
            return HasKey(key) ? Prefs[key] : "";
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        internal int level;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Host.pendingLevel = index;
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Host.loading = new AsyncOperation { level = index };
            return Host.loading;
        }

        /// <summary>
        /// Only logs the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            Host.Report("[url] " + url);
        }

        public static void Quit()
        {
            Host.HasQuit = true;
            Host.Report("[quit]");
        }
    }
}
