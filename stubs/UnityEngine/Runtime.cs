// Stand-in for the Unity engine's runtime services (Time, Input, Application, Screen, QualitySettings, Debug,
// Gizmos, Resources, JsonUtility, scenes, attributes): not Unity itself, only the members the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        internal const float fixedStep = 0.02f;
        static float frameDelta, scale = 1;
        static bool fixedPhase;
        public static float time { get; private set; }
        public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
        public static float deltaTime => fixedPhase ? fixedStep : frameDelta * scale;
        public static float unscaledDeltaTime => frameDelta;

        internal static void BeginFrame(float dt) { frameDelta = dt; time += dt * scale; }
        internal static void InFixed(bool on) => fixedPhase = on;
        internal static void Reset() { time = 0; scale = 1; frameDelta = 0; fixedPhase = false; }
    }

    public enum KeyCode { None = 0, Space = 32, Escape = 27, Q = 113, W = 119 }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static float scroll;

        public static Vector3 mousePosition => mouse;
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// In this stub every axis other than the scroll wheel reads 0. Unity instead returns the
        /// value of each axis set up in its input manager and throws for a name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0;

        internal static void SetButton(int b, bool pressed)
        {
            if (pressed && !held[b]) down[b] = true;
            if (!pressed && held[b]) up[b] = true;
            held[b] = pressed;
        }
        internal static void EndFrame()
        {
            Array.Clear(down, 0, 3);
            Array.Clear(up, 0, 3);
            keysDown.Clear();
            scroll = 0;
        }
        internal static void Reset() { EndFrame(); Array.Clear(held, 0, 3); mouse = default; }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13 }

    public static class Application
    {
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// In this stub the path comes from the GAME_DATA variable or a save folder under the
        /// working directory, and the folder is created on each read. Unity gives a per-user folder
        /// chosen by company and product name.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static void Quit() => Engine.world.quit = true;
    }

    public static class Screen
    {
        internal static int width = 1920, height = 1080;
        internal static bool fullScreen;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
        internal static void Reset() { width = 1920; height = 1080; fullScreen = false; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message));
        public static void LogWarning(object message) => Engine.Log("Warning: " + message);
        public static void LogError(object message) => Engine.Log("Error: " + message);
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing in this stub. Unity draws the sphere in the scene view.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
        internal static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        // What the host registered at the path; else a blank asset of the asked type named after the path.
        public static T Load<T>(string path) where T : Object
        {
            if (registry.TryGetValue(path, out var asset))
            {
                if (asset is T t) return t;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            }
            // For a path with no asset, Unity returns null. This stub builds a placeholder
            // instead, once per path and type, and hands it back on later loads.
            if (!placeholders.TryGetValue((path, typeof(T)), out var blank))
            {
                string name = Path.GetFileName(path);
                if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)))
                {
                    GameObject go = null;
                    Engine.BuildAssets(() => go = new GameObject(name));
                    blank = typeof(T) == typeof(GameObject) ? go : (Object)go.Add(typeof(T));
                }
                else
                {
                    blank = (Object)Activator.CreateInstance(typeof(T), true);
                    blank.name = name;
                }
                placeholders[(path, typeof(T))] = blank;
            }
            return (T)blank;
        }

        /// <summary>
        /// Frees nothing and is done at once. Unity unloads unreferenced assets in the background.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public static class JsonUtility
    {
        // Public and [SerializeField] fields of [Serializable] types, handed on to System.Text.Json.
        public static string ToJson(object obj) => obj == null ? "" : Write(obj, obj.GetType()).ToJsonString();

        public static T FromJson<T>(string json)
        {
            var node = JsonNode.Parse(json);
            return (T)Read(typeof(T), node, null);
        }

        static IEnumerable<FieldInfo> Fields(Type t) =>
            t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
             .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly);

        // As the engine: a null array or list is written empty, a null nested object with its defaults.
        static JsonNode Write(object v, Type t)
        {
            if (v == null && t != typeof(string))
                v = t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t, true);
            switch (v)
            {
                case null: return null;
                case string s: return JsonValue.Create(s);
                case bool b: return JsonValue.Create(b);
                case Enum e: return JsonValue.Create(Convert.ToInt32(e));
                case float f: return JsonValue.Create(f);
                case double d: return JsonValue.Create(d);
                case int or long or short or byte: return JsonValue.Create(Convert.ToInt64(v));
                case System.Collections.IList list:
                    var arr = new JsonArray();
                    Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    foreach (var x in list) arr.Add(Write(x, et));
                    return arr;
                default:
                    var o = new JsonObject();
                    foreach (var f in Fields(v.GetType())) o[f.Name] = Write(f.GetValue(v), f.FieldType);
                    return o;
            }
        }

        static object Read(Type t, JsonNode n, object existing)
        {
            if (n == null) return t.IsValueType ? Activator.CreateInstance(t) : (t == typeof(string) ? null : existing);
            if (t == typeof(string)) return n.GetValue<string>();
            if (t == typeof(bool)) return n.GetValue<bool>();
            if (t.IsEnum) return Enum.ToObject(t, n.GetValue<long>());
            if (t.IsPrimitive) return Convert.ChangeType(n.GetValue<double>(), t);
            if (t.IsArray)
            {
                var a = n.AsArray();
                var arr = Array.CreateInstance(t.GetElementType(), a.Count);
                for (int i = 0; i < a.Count; i++) arr.SetValue(Read(t.GetElementType(), a[i], null), i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (var x in n.AsArray()) list.Add(Read(t.GetGenericArguments()[0], x, null));
                return list;
            }
            object obj = existing ?? Activator.CreateInstance(t, true);
            var o = n.AsObject();
            foreach (var f in Fields(t))
                if (o.TryGetPropertyValue(f.Name, out var v)) f.SetValue(obj, Read(f.FieldType, v, f.GetValue(obj)));
            return obj;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The types are dropped, so this stub adds no required components, which Unity does when
        /// the script is added.
        /// </summary>
        public RequireComponent(Type t) { }
        public RequireComponent(Type t, Type t2) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int index;
        public string name => index < 0 ? "" : Engine.Scenes[index].name;
        public int buildIndex => index;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { index = Engine.world.activeScene };
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.Scenes.Count)
                Debug.LogError($"Scene with build index {sceneBuildIndex} couldn't be loaded because it has not been added to the build settings");
            else Engine.world.pendingScene = Engine.Scenes[sceneBuildIndex].name;
        }
        public static void LoadScene(string sceneName)
        {
            if (!Engine.Scenes.Any(s => string.Equals(s.name, sceneName, StringComparison.OrdinalIgnoreCase)))
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
            else Engine.world.pendingScene = sceneName;
        }
    }
}

// Namespaces the scripts import and use nothing from: each only has to exist.
namespace UnityEngine.Video { internal static class Imported { } }
namespace UnityEngine.UIElements { internal static class Imported { } }
namespace UnityEngine.Serialization { internal static class Imported { } }
