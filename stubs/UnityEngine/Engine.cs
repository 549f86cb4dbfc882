// Stand-in for the Unity engine: keys, quitting, scenes, and the frames and contacts that a host
// drives through Engine. No physics, rendering or sound output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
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
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static float GetAxisRaw(string axisName)
        {
            // As Unity's default input: the arrows drive "Horizontal" and "Vertical".
            return axisName == "Horizontal"
                ? Axis(KeyCode.LeftArrow, KeyCode.RightArrow)
                : Axis(KeyCode.DownArrow, KeyCode.UpArrow);
        }

        static float Axis(KeyCode negative, KeyCode positive)
        {
            return (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
        }
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    // Not Unity's API: what a host calls to play the scene's scripts.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string methodName, double time)> invokes =
            new List<(MonoBehaviour, string, double)>();
        internal static double time;

        // One frame with these keys held: Start where due, Update, then the Invokes whose time has come.
        public static void Frame(float length, IEnumerable<KeyCode> keys)
        {
            HashSet<KeyCode> now = new HashSet<KeyCode>(keys);
            Input.down = new HashSet<KeyCode>(now.Except(Input.held));
            Input.held = now;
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
            time += length;
        }

        // Two objects meet: each behaviour of each hears of the other's collider.
        public static void Touch(GameObject a, GameObject b)
        {
            StartAll();
            Meet(a, b);
            Meet(b, a);
        }

        static void Meet(GameObject self, GameObject other)
        {
            foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send("OnTriggerEnter2D", other.GetComponent<Collider2D>());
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

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(gameObject => gameObject.activeSelf)
                .SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
        }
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
