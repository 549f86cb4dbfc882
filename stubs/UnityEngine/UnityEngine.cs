// Stand-in for the Unity engine: the objects, components, keys, scenes and quitting that the scripts
// use, and the frames and contacts that a host drives through Engine. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Takes a GameObject and its children out of the scene.
            foreach (Transform child in ((GameObject)obj).transform.GetComponentsInChildren<Transform>())
            {
                Engine.objects.Remove(child.gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>()
        {
            // The object's own components, then its children's and theirs.
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new();

        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.time + time));

        // Calls a message such as Start or Update, private ones too, where the behaviour has it.
        internal void Send(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, args);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z);

    public enum KeyCode
    {
        Return,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new();
        internal static HashSet<KeyCode> down = new();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxisRaw(string axisName)
        {
            // As Unity's default input: the arrows drive "Horizontal" and "Vertical".
            return axisName == "Horizontal"
                ? Axis(KeyCode.LeftArrow, KeyCode.RightArrow)
                : Axis(KeyCode.DownArrow, KeyCode.UpArrow);
        }

        static float Axis(KeyCode negative, KeyCode positive) =>
            (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
    }

    // Not Unity's API: what a host calls to play the scene's scripts.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour behaviour, string methodName, double time)> invokes = new();
        internal static double time;

        // A frame with these keys held: Start where due, Update, then the Invokes whose time has come.
        public static void Frame(float length, IEnumerable<KeyCode> keys)
        {
            time += length;
            Input.down = keys.Except(Input.held).ToHashSet();
            Input.held = keys.ToHashSet();
            StartAll();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Send("Update");
            }
            // The allowance keeps a sum of frame lengths from falling just short of a delay.
            var due = invokes.Where(invoke => invoke.time <= time + 1e-6).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (var invoke in due)
            {
                // A behaviour destroyed since, by Destroy or a scene load, drops its Invokes.
                if (objects.Contains(invoke.behaviour.gameObject))
                {
                    invoke.behaviour.Send(invoke.methodName);
                }
            }
            // A scene loaded by an Invoke starts before it is shown, as in Unity.
            StartAll();
        }

        // Two objects meet: each behaviour of each hears of the other's collider.
        public static void Touch(GameObject a, GameObject b)
        {
            StartAll();
            foreach ((GameObject self, GameObject other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour>())
                {
                    behaviour.Send("OnTriggerEnter2D", other.GetComponent<Collider2D>());
                }
            }
        }

        static void StartAll()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(gameObject => gameObject.activeSelf).SelectMany(
                gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Not Unity's API: the host's scene builder and the name of the scene last loaded.
        public static Action<string> builder;
        public static string activeScene;

        public static void LoadScene(string sceneName)
        {
            // The current scene's objects go, so their behaviours stop.
            Engine.objects.Clear();
            activeScene = sceneName;
            builder(sceneName);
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
