// Stands in for the Unity engine: Application, Time, Debug, Resources, SystemInfo, Screen, Input
// and the other static services the scripts call.
using System;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always reports a local network, whereas Unity reports the device's actual connection
        /// state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string persistentDataPath
        {
            get
            {
                // The folder comes from an environment variable, or else a subfolder of the temp
                // path, where Unity gives a fixed folder per platform.
                var dir = Environment.GetEnvironmentVariable("STANDIN_DATA_DIR");
                // The folder always exists, as it does on a device.
                return Directory.CreateDirectory(string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "teenpatti-standin") : dir).FullName;
            }
        }
        public static int loadedLevel { get { return EngineHost.SceneIndex(EngineHost.LoadedScene); } }
        public static void LoadLevel(string name) { EngineHost.LoadScene(name); }
        public static void LoadLevel(int index) { EngineHost.LoadScene(EngineHost.SceneName(index)); }
        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        /// <summary>
        /// Only logs; Unity closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public static class Time
    {
        public static float time { get { return (float)EngineHost.now; } }
        public static float deltaTime { get { return EngineHost.FrameSeconds; } }
        public static float smoothDeltaTime { get { return EngineHost.FrameSeconds; } }
        public static int frameCount { get { return EngineHost.frameCount; } }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.LogLine(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Log("Error: " + (message ?? "Null")); }
    }

    public static class Resources
    {
        // <output>/Resources/<path>.<ext> when it ships (a TextAsset); missing art is a blank Sprite.
        public static Object Load(string path)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            var name = Path.GetFileName(full);
            if (Directory.Exists(dir))
                foreach (var file in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                        return new TextAsset(File.ReadAllBytes(file)) { name = name };
            // Unity returns null for a path it cannot find; this stub gives a blank Sprite
            // instead.
            return new Sprite { name = name };
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { var id = Environment.GetEnvironmentVariable("STANDIN_DEVICE_ID"); return string.IsNullOrEmpty(id) ? "standin-device-0001" : id; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class QualitySettings { public static int vSyncCount { get; set; } = 1; }

    public static class Handheld { public static void Vibrate() { Debug.Log("Handheld.Vibrate"); } }

    public enum KeyCode { None = 0, Escape = 27, A = 97 }

    public static class Input
    {
        // Headless: no key is ever pressed.
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            Debug.Log("TouchScreenKeyboard.Open: " + keyboardType);
            return new TouchScreenKeyboard();
        }
    }

    public enum EventType { KeyDown = 4 }

    public class Event
    {
        public EventType type { get; set; }
        public char character { get; set; }
        public static Event KeyboardEvent(string key)
        {
            return new Event { type = EventType.KeyDown, character = key.Length == 1 ? key[0] : '\0' };
        }
    }

    public static class GUILayout { public static void Space(float pixels) { } }
}
