// Engine stand-in: time, screen, the application (scene loading, network state, URLs), logging,
// saved preferences and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
        internal static float fixedAccumulator;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        internal static readonly List<string> openedURLs = new List<string>();

        // The scene loads at the end of the frame.
        public static void LoadLevel(string name) => Runtime.pendingScene = name;
        public static float GetStreamProgressForLevel(string levelName) => 1f;

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        internal static readonly List<string> lines = new List<string>();
        public static void Log(object message)
        {
            string text = message?.ToString() ?? "Null";
            lines.Add(text);
            Console.WriteLine(text);
        }
        public static void LogError(object message) => Log("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    // Real values, kept in memory and read from and written to one file when a path is set.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        internal static string path;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (path != null && File.Exists(path))
                    foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                        values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                return values;
            }
        }

        internal static void Forget() => values = null;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : string.Empty;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(Values));
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        // What the host registered under the path, else a blank texture named after the path's last
        // part: missing art is a blank placeholder.
        public static Object Load(string path)
        {
            if (registered.TryGetValue(path, out var found)) return found;
            return new Texture2D(1, 1) { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Motorcycle" };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    // Device classes of the phone build: keeps the call and does nothing more.
    public class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public void CallStatic(string methodName, params object[] args) => Debug.Log("AndroidJavaClass " + className + "." + methodName);
    }
}
