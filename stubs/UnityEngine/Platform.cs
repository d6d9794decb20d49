// Stand-in for Unity's platform services (UnityEngine): Time, Input, Screen, Application,
// QualitySettings, TouchScreenKeyboard, PlayerPrefs (kept in a file) and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds every frame, and time moves only when Advance is called, so
        /// realtimeSinceStartup follows game time; in Unity deltaTime varies and
        /// realtimeSinceStartup is wall-clock time.
        /// </summary>
        public static float deltaTime { get { return fixedDeltaTime; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get { return time; } }
        internal static void Advance() { time += fixedDeltaTime; }
    }

    public enum KeyCode { None, A, D, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Holds what the host set for the current frame.</summary>
    public static class Input
    {
        static bool held, down, up;
        static List<KeyCode> keys = new List<KeyCode>();
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>A touch holds mouse button 0 too, as on a phone.</summary>
        public static bool GetMouseButton(int button) { return button == 0 && (held || touches.Length > 0); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static void SetMouse(bool pressed, Vector3 position)
        {
            down = pressed && !held;
            up = !pressed && held;
            held = pressed;
            mousePosition = position;
        }

        /// <summary>A touch ends at the point for this frame; on a phone it moves the mouse position too.</summary>
        public static void SetTouch(Vector2 position, TouchPhase phase = TouchPhase.Ended)
        {
            touches = new[] { new Touch { position = position, phase = phase } };
            mousePosition = position;
        }

        public static void SetKeyDown(KeyCode key) { keys.Add(key); }

        internal static void EndFrame()
        {
            down = up = false;
            keys.Clear();
            touches = new Touch[0];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1080 by 1920 here; in Unity these give the real screen or window size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate = -1;
        public static string version
        {
            get { return typeof(Application).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion.Split('+')[0]; }
        }
        /// <summary>
        /// OpenURL only logs and Quit only logs and sets a flag, while Unity opens the link and
        /// ends the player.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.quitRequested = true;
        }
    }

    public static class QualitySettings
    {
        public static int level { get; private set; }
        public static void SetQualityLevel(int index)
        {
            level = index;
            Debug.Log("Quality level " + index);
        }
    }

    public enum TouchScreenKeyboardType { Default }

    public class TouchScreenKeyboard
    {
        /// <summary>
        /// Only logs and opens no keyboard, unlike Unity.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            Debug.Log("Keyboard open: " + text);
            return new TouchScreenKeyboard();
        }
    }

    /// <summary>Kept in the file PLAYERPREFS_FILE (default PlayerPrefs.txt), written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                            values[Unescape(line.Substring(0, line.IndexOf('=')))] = Unescape(line.Substring(line.IndexOf('=') + 1));
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("=", "\\e"); }
        static string Unescape(string s) { return s.Replace("\\\\", "\u0001").Replace("\\n", "\n").Replace("\\e", "=").Replace("\u0001", "\\"); }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(v => Escape(v.Key) + "=" + Escape(v.Value)));
        }

        /// <summary>Forgets the values in memory, so the next read loads the file again, as a restart does.</summary>
        public static void Reload() { values = null; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        /// <summary>
        /// Each change writes the whole file at once here; Unity writes to disk on Save or at quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing, unlike Unity's scene-view line.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
