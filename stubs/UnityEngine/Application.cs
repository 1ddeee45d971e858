// Stand-in for the Unity engine (UnityEngine), written for this project: Application, Time, Screen, Input, KeyCode,
// LayerMask, Debug, PlayerPrefs (kept in the file Engine.PrefsFile), Caching and the Android bridge (no Android here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static string dataPath
        {
            get { return Engine.DataPath; }
        }

        // Destroys every root not kept by DontDestroyOnLoad and runs the builder registered by Engine.RegisterScene
        // (now, or at the end of the frame when called during one).
        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name, false);
        }

        // The same at the end of the frame; the operation is done once the scene is built.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.LoadScene(name, true);
        }

        // No browser: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class Time
    {
        internal static double s_Time;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;
        static float s_TimeScale = 1f;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static int frameCount { get { return s_FrameCount; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            s_Time = 0.0;
            s_DeltaTime = 0f;
            s_FrameCount = 0;
            s_TimeScale = 1f;
        }
    }

    public static class Screen
    {
        static int s_Width = 480, s_Height = 800;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(480, 800, false);
        }
    }

    // No keyboard: a key is down only for the one frame the host presses it in (Engine.PressKey).
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static bool anyKeyDown { get { return s_Down.Count > 0; } }

        public static bool GetKey(KeyCode key)
        {
            return s_Down.Contains(key);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct LayerMask
    {
        public int value;

        static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        // The built-in layers have their numbers; a project layer gets the next free one from 8 on first use.
        public static int NameToLayer(string layerName)
        {
            int n;
            if (s_Layers.TryGetValue(layerName, out n)) return n;
            int next = 8;
            foreach (int v in s_Layers.Values) if (v >= next) next = v + 1;
            if (next > 31) return -1;
            s_Layers[layerName] = next;
            return next;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message == null ? "Null" : message.ToString());
        }
    }

    // Kept in the JSON file Engine.PrefsFile; every Set writes it, so values survive a restart.
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store;
        static string s_File;

        static Store Current
        {
            get
            {
                string file = Path.GetFullPath(Engine.PrefsFile);
                if (s_Store != null && s_File == file) return s_Store;
                s_File = file;
                s_Store = null;
                if (File.Exists(file))
                {
                    try { s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(file)); }
                    catch (JsonException e) { Debug.LogError("PlayerPrefs: can't read " + file + ": " + e.Message); }
                }
                if (s_Store == null) s_Store = new Store();
                return s_Store;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Current.Ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Current.Strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static void SetInt(string key, int value)
        {
            Store s = Current;
            s.Floats.Remove(key);
            s.Strings.Remove(key);
            s.Ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Store s = Current;
            s.Ints.Remove(key);
            s.Floats.Remove(key);
            s.Strings[key] = value;
            Save();
        }

        public static void Save()
        {
            Store s = Current;
            string dir = Path.GetDirectoryName(s_File);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(s_File, JsonSerializer.Serialize(s, new JsonSerializerOptions { WriteIndented = true }));
        }

        internal static void Unload()
        {
            s_Store = null;
            s_File = null;
        }
    }

    // Remembers the bundles WWW.LoadFromCacheOrDownload fetched in this run.
    public static class Caching
    {
        static readonly HashSet<string> s_Cached = new HashSet<string>();

        public static bool IsVersionCached(string url, int version)
        {
            lock (s_Cached) return s_Cached.Contains(version + "|" + url);
        }

        internal static void Add(string url, int version)
        {
            lock (s_Cached) s_Cached.Add(version + "|" + url);
        }

        internal static void Clear()
        {
            lock (s_Cached) s_Cached.Clear();
        }
    }

    // There is no Android: every call returns the default value, and a static Java object (UnityPlayer.currentActivity)
    // is one such object.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return default(ReturnType);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject(fieldName);
            return default(FieldType);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
