// Stand-in for the engine (UnityEngine), which cannot run here: only the members the game's scripts
// call, and the engine's frame loop (Engine) that the example host drives. It draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public bool kept;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            foreach (Type type in types) AddComponent(type);
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public AudioSource audio => GetComponent<AudioSource>();

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name on every script of the object, whatever its access.
        public void SendMessage(string method)
        {
            // If no script has a method of that name, this stub does nothing, whereas Unity's
            // default SendMessage logs an error when no receiver is found.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.message(method);
        }

        /// <summary>
        /// This stub matches only the exact name, including inactive objects, unlike Unity, which
        /// skips inactive objects and also accepts a hierarchy path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// This stub also returns inactive objects, which Unity leaves out.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.audio;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void message(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    // Records what the scripts ask of it; no sound is made.
    public class AudioSource : Component
    {
        public bool isPlaying;
        public int plays;

        public void Play() { isPlaying = true; plays++; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        /// <summary>
        /// Unlike Unity, which compares colors within a small tolerance, this stub needs all four
        /// channels to be exactly equal.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object other) => other is Color color && this == color;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, timeScale = 1f;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The host fills keys and touches for one frame; the frame loop empties them.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public enum RuntimePlatform { WindowsPlayer, WindowsEditor, WindowsWebPlayer, OSXWebPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform;

        public static int loadedLevel => Array.IndexOf(Engine.levels, Engine.scene);

        public static void LoadLevel(string name) { Engine.next = name; }

        public static void LoadLevel(int index) { Engine.next = Engine.levels[index]; }

        // Stands in for the web page: shows the script the page was asked to run.
        public static void ExternalEval(string script)
        {
            Console.WriteLine("page runs: " + script);
        }
    }

    // Kept in memory for the process; a missing key reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) ? (int)value : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object value) ? (float)value : 0f;
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() { prefs.Clear(); }
    }

    // Finds the placeholder images shipped in the game's Resources folder.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // This stub only checks for a .png file of that name next to the build and then
            // returns an empty asset; Unity loads the actual asset of any supported type from a
            // Resources folder.
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
            return new T { name = path };
        }
    }

    public static class Screen
    {
        public static int height;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Mathf
    {
        public static float Abs(float value) => Math.Abs(value);
        public static int RoundToInt(float value) => (int)Math.Round(value);
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        // The upper bound is left out, as in the engine.
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    // The engine's frame loop and scene loading. The host names the scenes in build order and
    // builds a scene's objects when it loads.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string[] levels;
        public static Action<string> build;
        public static string scene, next;

        public static void Load(string name)
        {
            next = null;
            objects.RemoveAll(o => !o.kept);
            scene = name;
            build(name);
        }

        // Start once before a script's first Update, then Update; a requested load happens last.
        public static void Frame(float step)
        {
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList())
            {
                script.started = true;
                script.message("Start");
            }
            foreach (MonoBehaviour script in scripts) script.message("Update");
            Input.keys.Clear();
            Input.touches.Clear();
            if (next != null) Load(next);
        }
    }
}
