// Stand-in for the Unity engine (not the engine itself): assets, saved preferences, the
// application, the log, the clock and input, each keeping only the state the program reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object { public string text; }
    public class AudioClip : Object { }
    public class AnimationClip : Object { public float length; }
    public class Sprite : Object { }
    public class Texture : Object { }

    public static class Resources
    {
        /// <summary>Loads path (no extension) from the Resources folder beside the program: a
        /// TextAsset gets the file's text, any other type is an asset named after the file.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            // Any file with that name yields an asset of the requested type in this stub, while
            // Unity returns null when the asset at the path is not of type T.
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(path);
            TextAsset texto = asset as TextAsset;
            if (texto != null) texto.text = File.ReadAllText(file);
            return asset;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> valores = new Dictionary<string, object>();

        public static bool HasKey(string key) { return valores.ContainsKey(key); }
        public static void DeleteKey(string key) { valores.Remove(key); }
        public static void DeleteAll() { valores.Clear(); }
        /// <summary>
        /// Does nothing in this stub, while Unity writes the values to disk so they outlast the
        /// run.
        /// </summary>
        public static void Save() { }
        public static void SetInt(string key, int value) { valores[key] = value; }
        public static void SetFloat(string key, float value) { valores[key] = value; }
        public static void SetString(string key, string value) { valores[key] = value; }
        public static int GetInt(string key) { object v; return valores.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return valores.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static string GetString(string key) { object v; return valores.TryGetValue(key, out v) && v is string ? (string)v : ""; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Records the level and reports it; the host's part makes its objects.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.levelRequested = name;
            Engine.Print("[engine] level loaded: " + name);
        }

        /// <summary>
        /// Only logs in this stub, while Unity closes the running player.
        /// </summary>
        public static void Quit() { Engine.Print("[engine] application quit"); }
    }

    public enum LogType { Error, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("" + message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message, Object context) { Engine.Print("[warning] " + message); }
        public static void LogError(object message) { Engine.Print("[error] " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    /// <summary>The keys and buttons the host's part gave for this frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static HashSet<int> mouseUp = new HashSet<int>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }

        internal static void Clear() { down.Clear(); up.Clear(); mouseUp.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 in this stub, while Unity reports the actual screen height in pixels.
        /// </summary>
        public static int height { get { return 720; } }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
