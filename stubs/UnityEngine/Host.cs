// Part of the engine stand-in that the real engine keeps to itself: the frame loop, the build list
// of scenes, input from the device, prefabs and the log. Only the example and the tests use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string name;
            public MethodInfo method;
            public IEnumerator routine;
            public double due;
            public float repeat = -1;
        }

        internal static readonly List<Pending> pending = new List<Pending>();
        internal static double now;
        internal static int activeScene = -1, loadRequest = -1;
        internal static bool building;

        /// <summary>The build list: a scene's build index is its place here.</summary>
        public static string[] Scenes = new string[0];

        /// <summary>Makes the objects of the scene with this build index when it loads.</summary>
        public static Action<int> BuildScene;

        /// <summary>Every line that Debug.Log has printed since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>No objects, preferences, time, input or log: the state of a new install.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            GameObject.all.Clear();
            pending.Clear();
            PlayerPrefs.values.Clear();
            Input.keys.Clear();
            Input.lastKeys.Clear();
            Array.Clear(Input.buttons);
            Array.Clear(Input.lastButtons);
            Time.timeScale = 1;
            now = 0;
            activeScene = loadRequest = -1;
            Log.Clear();
        }

        /// <summary>Loads a scene now: the old objects are destroyed, the new ones built, then awoken.</summary>
        public static void Load(int buildIndex)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent is null && !go.destroyed) go.DestroyTree();
            pending.Clear();
            activeScene = buildIndex;
            loadRequest = -1;
            Debug.Log("Scene " + buildIndex + " " + Scenes[buildIndex] + " loaded");
            building = true;
            try { BuildScene(buildIndex); }
            finally { building = false; }
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent is null) go.AwakeTree();
        }

        /// <summary>A prefab: an object outside the scene that only Instantiate copies bring to life.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { asset = true };
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) Input.keys.Add(key);
            else Input.keys.Remove(key);
        }

        public static void SetMouse(int button, bool held, Vector3 position)
        {
            Input.buttons[button] = held;
            Input.mousePosition = position;
        }

        /// <summary>One frame: Start where due, Update, the engine's own work, then invokes and
        /// coroutines on scaled time, then a requested scene load.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> behaviours = GameObject.all.Where(go => go.Live)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    b.Call("Start", null);
                }
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Runs(b)) b.Call("Update", null);
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.Live)
                    foreach (Component c in go.components.ToArray()) c.Tick(Time.deltaTime);
            foreach (Pending p in pending.OrderBy(p => p.due).ToList())
            {
                while (pending.Contains(p) && p.due <= now)
                {
                    if (p.owner.destroyed || (p.routine != null && !p.owner.gameObject.activeInHierarchy))
                    {
                        pending.Remove(p);
                        break;
                    }
                    if (p.routine != null)
                    {
                        pending.Remove(p);
                        p.owner.StartCoroutine(p.routine);
                        break;
                    }
                    if (p.repeat > 0) p.due += p.repeat;
                    else pending.Remove(p);
                    p.owner.Call(p.method, null);
                }
            }
            Input.lastKeys.Clear();
            Input.lastKeys.UnionWith(Input.keys);
            Array.Copy(Input.buttons, Input.lastButtons, 3);
            if (loadRequest >= 0) Load(loadRequest);
        }

        /// <summary>Steps frames of deltaTime for the given seconds of real time.</summary>
        public static void Run(float seconds, float deltaTime = 0.1f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Step(deltaTime);
        }

        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.Live; }
    }
}
