// Stand-in for the Unity engine's static services: time, log, saved preferences, input, scenes,
// application and device. Only the members that src/ calls; the host sets what a device would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log.Add(message + "");
            Console.WriteLine(message);
        }

        public static void LogError(object message) { Log("Error: " + message); }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static void SetString(string key, string value) { values[key] = value; }
    }

    public enum KeyCode { Escape, Home }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        internal static readonly bool[] buttons = new bool[3], lastButtons = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }

        public static bool GetMouseButton(int button) { return buttons[button]; }

        public static bool GetMouseButtonDown(int button) { return buttons[button] && !lastButtons[button]; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        /// <summary>
        /// Fixed to Android in this stub, unlike Unity, which reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string identifier { get { return "com.example.game"; } }

        /// <summary>
        /// Only logs in this stub; Unity opens the URL in the device's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs here; Unity vibrates the device.
        /// </summary>
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first camera of the loaded objects.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                    if (go.Live && go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }

        /// <summary>A 1920 × 1080 screen.</summary>
        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / 1920, position.y / 1080, position.z); }
    }

    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here; Unity keeps it in the attribute's header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>A load replaces every object at the end of the frame; Host.Scenes is the build list.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Host.loadRequest = sceneBuildIndex; }

        public static void LoadScene(string sceneName)
        {
            int index = Array.IndexOf(Host.Scenes, sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' is not in the build list");
            else LoadScene(index);
        }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.activeScene }; }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>AnimationEndedAction names this namespace; nothing in src/ calls into it.</summary>
    public class EventSystem : MonoBehaviour { }
}
