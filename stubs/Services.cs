// Stand-in for the Unity engine's services (not the engine): time, the application and its
// scenes, PlayerPrefs kept in a file, input that the host sets, logging, resources, WWW, the
// wheel colliders, audio, materials and the other built-in components the scripts touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        private static readonly string[] buildOrder = { "Splash", "Level_00", "Level_01", "Level_02", "Level_03", "Level_04", "Level_05", "Level_06", "Level_07", "Level_08", "Level_09", "Level_10", "Level_11" };

        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static bool isMobilePlatform;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The last address that OpenURL was asked to open.</summary>
        public static string openedURL;

        public static string loadedLevelName { get; private set; } = "Splash";

        public static int loadedLevel { get { return Array.IndexOf(buildOrder, loadedLevelName); } }

        internal static void SetScene(string name) { loadedLevelName = name; }

        public static void LoadLevel(string name) { Engine.pendingScene = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation();
        }

        /// <summary>
        /// Only records the address and opens nothing, unlike Unity, which hands the address to the
        /// system to open.
        /// </summary>
        public static void OpenURL(string url) { openedURL = url; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return Engine.pendingScene == null; } }
    }

    /// <summary>Typed int/float/string values, kept in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (KeyValuePair<string, string[]> e in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
                        {
                            values[e.Key] = e.Value[0] == "i" ? int.Parse(e.Value[1], CultureInfo.InvariantCulture)
                                : e.Value[0] == "f" ? (object)float.Parse(e.Value[1], CultureInfo.InvariantCulture) : e.Value[1];
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Every Set writes the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        private static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            Dictionary<string, string[]> file = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> e in Values)
            {
                file[e.Key] = new[] { e.Value is int ? "i" : e.Value is float ? "f" : "s", Convert.ToString(e.Value, CultureInfo.InvariantCulture) };
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(file));
        }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }
    }

    public enum KeyCode { None, B, C, E, F, G, Z }

    /// <summary>Input that the host sets: held keys, axes and the device's acceleration.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration;

        public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder texture named for its path; the game's art is not here.</summary>
        public static Object Load(string path) { return new Texture2D { name = path }; }
    }

    public static class RemoteSettings
    {
        /// <summary>
        /// Always gives the default, unlike Unity, which gives the fetched remote value when the
        /// key exists.
        /// </summary>
        public static bool GetBool(string key, bool defaultValue) { return defaultValue; }
    }

    /// <summary>Reads file:// addresses and fetches http:// ones with a real GET, answered before it is yielded on.</summary>
    public class WWW : YieldInstruction
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url;
        public string text = string.Empty;
        public string error;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://")) text = client.GetStringAsync(url).GetAwaiter().GetResult();
                else text = File.ReadAllText(url.StartsWith("file://") ? url.Substring(7) : url);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone { get { return true; } }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? string.Empty); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : (Camera)go.GetComponent(typeof(Camera));
            }
        }
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;

        /// <summary>
        /// Plays no sound, and isPlaying stays true from then on, unlike Unity, which clears it
        /// when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public struct WheelHit
    {
    }

    /// <summary>A wheel whose contact and spin the host (the physics) sets.</summary>
    public class WheelCollider : Component
    {
        public float rpm;
        public float suspensionDistance;
        public bool isGrounded;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }

        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}
