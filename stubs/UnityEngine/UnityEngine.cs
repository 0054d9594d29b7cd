// Stand-in for the Unity engine: the objects, messages, settings and player loop that the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be kept here, since a component throws InvalidCastException; Unity
        /// keeps a component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            // Every object gets a RectTransform, whereas Unity gives objects outside UI a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            if (parent != null)
            {
                transform.parent = parent.transform;
                parent.transform.children.Add(transform);
            }
            Application.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent here, unlike Unity, which runs Awake as soon as a script is added;
            // objects built by a scene builder get theirs from Load.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // This object's components and its children's, depth first, over active objects only.
        internal void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.Collect(found);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        // The engine's log.
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent { get; internal set; }
        internal List<Transform> children = new List<Transform>();
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Color
    {
        public static Color white = new Color(1, 1, 1, 1);
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode key;
        internal static bool click;

        public static bool GetKeyDown(KeyCode k) { return k == key; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && click; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Reads Resources/<path>.txt beside the program.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // The type argument is ignored and any file found comes back as a TextAsset, whereas
            // Unity returns only an asset of the asked type.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
        }
    }

    // Kept in a small file in the working directory, so the values survive a restart.
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
            return values;
        }

        static void Write(Dictionary<string, int> values)
        {
            File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Each change is written to the file at once, whereas Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            Write(values);
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Dictionary<string, int> values = Read();
            values.Remove(key);
            Write(values);
        }
    }

    // Scene loading and the player loop; the host registers a builder for each scene.
    public static class Application
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static string loadedLevelName;
        public static bool quitCalled;
        static string pending;

        public static void LoadLevel(string name) { pending = name; }

        public static void Quit() { quitCalled = true; }

        // One frame; a load asked for meanwhile happens at its end, one asked for while building, after the next.
        public static void Frame(float deltaTime, KeyCode key, bool click)
        {
            Time.deltaTime = deltaTime;
            Input.key = key;
            Input.click = click;
            List<Behaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in live)
                if (b.enabled && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (Behaviour b in live)
                if (b.enabled && b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
            string next = pending;
            pending = null;
            if (next != null) Load(next);
        }

        static void Load(string name)
        {
            objects.RemoveAll(o => !o.kept);
            List<GameObject> kept = objects.ToList();
            loadedLevelName = name;
            EventSystems.EventSystem.current.SetSelectedGameObject(null);
            // A name with no builder throws KeyNotFoundException, whereas Unity logs an error and
            // keeps the current scene.
            scenes[name]();
            // Awake goes to the components of every new object, active or not, whereas Unity skips
            // inactive objects.
            foreach (Component c in objects.Except(kept).SelectMany(o => o.components).ToList()) Send(c, "Awake");
            foreach (Component c in kept.SelectMany(o => o.components).ToList()) Send(c, "OnLevelWasLoaded");
        }

        // The scripts declare their messages private, so they are found by name; a script's exception is logged.
        static void Send(Component c, string message)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (method != null) method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
