// Stand-in for the Unity engine's Application, Screen, SleepTimeout, SystemLanguage,
// RuntimePlatform, Debug (one console line per call) and PlayerPrefs (kept in a JSON file under
// Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English,
        German,
        Portuguese,
        Russian,
        Spanish,
        Turkish,
        Unknown,
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        LinuxPlayer,
        IPhonePlayer,
        Android,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        /// <summary>The folder "StreamingAssets" beside the running program.</summary>
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>The folder "PersistentData" beside the running program, created on demand.</summary>
        public static string persistentDataPath
        {
            // Unity puts this in a per-user folder chosen by the platform; here it is the folder
            // beside the program, and reading the property creates it.
            get
            {
                string path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static int targetFrameRate = -1;

        public static RuntimePlatform platform
        {
            get
            {
                // Only the three desktop players are ever returned, never Android or IPhonePlayer,
                // and any system that is neither Windows nor macOS counts as Linux.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>The language of the current UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only seven languages are mapped and every other culture gives Unknown, while
                // Unity recognizes many more.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh": return SystemLanguage.Chinese;
                    case "en": return SystemLanguage.English;
                    case "de": return SystemLanguage.German;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    case "tr": return SystemLanguage.Turkish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>Sends OnApplicationQuit to every live behaviour (once) and sets Engine.QuitRequested.</summary>
        public static void Quit() { Engine.Quit(); }

        /// <summary>There are no scenes: an operation that is done after one frame.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            // Unlike Unity, nothing is loaded: the name is only logged.
            Debug.Log("LoadLevelAsync " + name);
            return new AsyncOperation { m_doneFrame = Time.frameCount + 1 };
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            Debug.Log("LoadLevelAdditiveAsync " + name);
            return new AsyncOperation { m_doneFrame = Time.frameCount + 1 };
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen starts at a fixed 1334 by 750 instead of the real display size, and
        /// SetResolution only stores the two numbers, ignoring fullscreen.
        /// </summary>
        static int s_width = 1334;
        static int s_height = 750;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
        }
    }

    /// <summary>Writes each message as one console line: line breaks in a message become "\\n", and an
    /// exception's lines (without the reflection frames of the engine's message calls) are joined by " | ".</summary>
    public static class Debug
    {
        static readonly object s_lock = new object();

        static void Write(string prefix, string text)
        {
            lock (s_lock) Console.Out.WriteLine(prefix + text);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString().Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        public static void Log(object message) { Write(string.Empty, Text(message)); }
        public static void LogWarning(object message) { Write("WARNING: ", Text(message)); }
        public static void LogError(object message) { Write("ERROR: ", Text(message)); }

        public static void LogException(Exception exception)
        {
            if (exception == null)
            {
                Write("ERROR: ", "Null");
                return;
            }
            var lines = new List<string>();
            foreach (string line in exception.ToString().Split('\n'))
            {
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("at System.Reflection.", StringComparison.Ordinal) || trimmed.StartsWith("at InvokeStub_", StringComparison.Ordinal)) continue;
                lines.Add(trimmed);
            }
            Write("ERROR: ", string.Join(" | ", lines));
        }
    }

    /// <summary>Settings kept in PersistentData/PlayerPrefs.json, loaded on first use and written on
    /// every change.</summary>
    public static class PlayerPrefs
    {
        static readonly object s_lock = new object();
        static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        // Values are stored with a type tag ("s:", "i:", "f:"), so GetInt of a string key gives the default.
        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = new Dictionary<string, string>();
                    try
                    {
                        if (File.Exists(FilePath))
                            s_values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? s_values;
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("PlayerPrefs: cannot read " + FilePath + ": " + ex.Message);
                    }
                }
                return s_values;
            }
        }

        static string Get(string key, char tag)
        {
            string v;
            lock (s_lock)
                return Values.TryGetValue(key, out v) && v.Length >= 2 && v[0] == tag ? v.Substring(2) : null;
        }

        static void Set(string key, char tag, string value)
        {
            lock (s_lock)
            {
                Values[key] = tag + ":" + value;
                // Every change is written to disk at once, where Unity keeps changes in memory
                // until Save or quit.
                Write();
            }
        }

        static void Write()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, 's', value ?? string.Empty); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            string s = Get(key, 'i');
            return s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            string s = Get(key, 'f');
            return s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

        public static bool HasKey(string key)
        {
            lock (s_lock) return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            lock (s_lock)
            {
                if (Values.Remove(key)) Write();
            }
        }

        public static void DeleteAll()
        {
            lock (s_lock)
            {
                Values.Clear();
                Write();
            }
        }

        public static void Save()
        {
            lock (s_lock) Write();
        }
    }
}
