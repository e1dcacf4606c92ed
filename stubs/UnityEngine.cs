// Stand-in for the Unity engine: only the members that src/ calls, and the frame loop that the host runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { RightArrow, LeftArrow, UpArrow, DownArrow, Return, Backspace, F }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public class Transform
    {
        /// <summary>
        /// A plain field: unlike in Unity, a child's position does not move with its parent's.
        /// </summary>
        public Vector3 position;
    }

    public class GameObject
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal GameObject parent;
        internal bool activeSelf = true;
        public string name;
        public int layer;
        public Transform transform = new Transform();

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            all.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable and OnDisable on the object's scripts,
        /// which this stub never does.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Messages are the scripts' private methods, called by name as the engine does.
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class Collider2D : Component
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Sprite, new()
        {
            // Unity loads the asset from a Resources folder; here only the existence of a matching
            // .png is checked, and the sprite carries nothing but the file name.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new T { name = Path.GetFileName(path) } : null;
        }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Knows just Default and Platform, giving 0 and 1; Unity reads the project's layer
        /// settings.
        /// </summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(new[] { "Default", "Platform" }, layerName);
    }

    public static class Input
    {
        /// <summary>
        /// Only one key can be held at a time here, while Unity reports every key that is down.
        /// </summary>
        internal static KeyCode? held, pressed;

        public static bool GetKey(KeyCode key) => held == key;
        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    // The frame loop, which the host runs with the keys of each frame.
    public static class Engine
    {
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending, active;
        internal static Action physics;

        static List<MonoBehaviour> Scripts(bool inactiveToo = false) =>
            GameObject.all.Where(o => inactiveToo || o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame(KeyCode? key, bool pressed)
        {
            if (pending != null)
            {
                GameObject.all.Clear();
                physics = null;
                active = pending;
                pending = null;
                scenes[active]();
                Scripts(true).ForEach(s => s.Send("Awake"));
            }
            Input.held = key;
            Input.pressed = pressed ? key : null;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            Scripts().ForEach(s => s.Send("FixedUpdate"));
            physics?.Invoke();
            Scripts().ForEach(s => s.Send("Update"));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The scene is loaded at the start of the next frame.
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.active };
    }
}
