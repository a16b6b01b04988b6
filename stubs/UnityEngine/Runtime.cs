// Stand-in for Unity's Time, Input, PlayerPrefs, Application, Debug, audio, quality settings and
// script attributes: what the game's scripts call of them. Sounds and opened addresses are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public static class Time
    {
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }

        /// <summary>Horizontal and Vertical also follow the arrow keys.</summary>
        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            // Arrow keys add a full 1 or -1 to the axis at once, with none of the gravity and
            // sensitivity smoothing that Unity's input manager applies to these axes.
            if (axisName == "Horizontal")
                value += Key(KeyCode.RightArrow) - Key(KeyCode.LeftArrow);
            if (axisName == "Vertical")
                value += Key(KeyCode.UpArrow) - Key(KeyCode.DownArrow);
            return Mathf.Clamp(value, -1, 1);
        }

        static float Key(KeyCode key) { return GetKey(key) ? 1 : 0; }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, so progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _data;
        static string _loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Data
        {
            get
            {
                if (_loadedFrom != FilePath)
                {
                    _loadedFrom = FilePath;
                    _data = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return _data;
            }
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Data.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        /// <summary>
        /// Each SetInt writes the whole file straight away, whereas Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Data[key] = value.ToString();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Data.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>The game's data folder, beside the program unless set.</summary>
        public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Data");
        /// <summary>
        /// Both paths can be set in this stub, whereas Unity's dataPath and persistentDataPath are
        /// read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Save");

        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    /// <summary>Writes to standard error, so the screen stays readable.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("Sound: " + (clip == null ? "(none)" : clip.name) + " at " + position);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public static class QualitySettings
    {
        static int _level;

        public static int GetQualityLevel() { return _level; }
        public static void SetQualityLevel(int index) { _level = index; }
    }
}
