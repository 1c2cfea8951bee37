// Stand-in for UnityEngine's Debug, Application, PlayerPrefs, Screen, SystemInfo, Input and GUI (engine not available here): only the members src/ calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum SystemLanguage { English, German, Spanish, French, Italian, Russian, Portuguese, Unknown }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Tab, LeftShift, RightShift }

    /// <summary>Log lines go to standard error, so standard output keeps the Player's screen.</summary>
    public static class Debug
    {
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message, Object context = null) { Write("", message); }
        public static void LogWarning(object message, Object context = null) { Write("warning: ", message); }
        public static void LogError(object message, Object context = null) { Write("error: ", message); }
        public static void LogException(Exception exception, Object context = null) { Write("exception: ", exception); }

        static void Write(string level, object message)
        {
            Console.Error.WriteLine(level + message);
        }
    }

    public static class Application
    {
        static string persistentPath;

        /// <summary>Every URL passed to OpenURL since the last Frames.Reset.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        static Application()
        {
            Frames.Resetting += () => OpenedUrls.Clear();
        }

        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string unityVersion { get { return "2018.2.0f2"; } }

        /// <summary>A temp folder, made on first use; may be set (e.g. by the Player or a test).</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    persistentPath = Path.Combine(Path.GetTempPath(), "StickerAlbum-" + Guid.NewGuid().ToString("N"));
                }
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set { persistentPath = value; }
        }

        /// <summary>The app package's folder (inside the APK on a device); here the program's folder.</summary>
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }

        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
        }
    }

    /// <summary>Preferences in memory; when File is set they are loaded from and saved to that file.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static string File
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (file == null || !System.IO.File.Exists(file)) return;
                foreach (var line in System.IO.File.ReadAllLines(file))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                }
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int i;
            return int.TryParse(GetString(key, null), out i) ? i : defaultValue;
        }

        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        public static void Save()
        {
            if (file == null) return;
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            System.IO.File.WriteAllLines(file, lines);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>A portrait phone screen.</summary>
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 420f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn Phone"; } }
        public static string deviceUniqueIdentifier { get { return "0123456789abcdef"; } }
        public static string operatingSystem { get { return "Android OS 8.0.0 / API-26"; } }
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>No real input: keys and mouse buttons are never down; touches and the mouse position can be set.</summary>
    public static class Input
    {
        /// <summary>The touches this frame (the Player or a test sets them).</summary>
        public static Touch[] Touches = new Touch[0];

        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get { return Touches.Length; } }

        public static Touch GetTouch(int index) { return Touches[index]; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    /// <summary>OnGUI is never called here, so nothing is drawn.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
