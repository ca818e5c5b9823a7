// Part of the plain stand-in for the Unity engine, for the host (the example and the tests): it
// builds the screen registered under a level name, takes clicks and runs frames in the engine's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        internal static string pendingLevel;
        internal static float time;
        static Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static List<GameObject> clicks = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static bool quit { get; internal set; }

        /// <summary>The objects in the scene, oldest first.</summary>
        public static IEnumerable<GameObject> liveObjects => objects;

        public static void Register(string level, Action build)
        {
            levels[level] = build;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the level at once.</summary>
        public static void LoadLevel(string level)
        {
            objects.RemoveAll(o => !o.kept);
            destroys.Clear();
            touching.Clear();
            Application.loadedLevelName = level;
            levels[level]();
        }

        /// <summary>A GameObject kept out of the scene, for Instantiate to clone into it.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Taken in the next frame.</summary>
        public static void Click(GameObject obj)
        {
            clicks.Add(obj);
        }

        public static void Frame()
        {
            var fresh = Active<MonoBehaviour>().Where(c => !c.started).ToList();
            fresh.ForEach(c => c.started = true);
            // Awake runs here, in the first frame after the script was added; Unity calls it
            // during AddComponent or Instantiate itself.
            fresh.ForEach(c => Send(c, "Awake"));
            fresh.ForEach(c => Send(c, "Start"));
            // FixedUpdate runs exactly once per frame with the same 1/60 step; Unity runs it on
            // its own fixed step, 0.02 s by default, zero or more times a frame.
            Active<MonoBehaviour>().Where(c => c.started).ToList().ForEach(c => Send(c, "FixedUpdate"));
            Physics();
            var clicked = clicks;
            clicks = new List<GameObject>();
            foreach (var obj in clicked.Where(objects.Contains))
            {
                Send(obj, "OnMouseDown");
                Send(obj, "OnMouseUpAsButton");
            }
            Active<MonoBehaviour>().Where(c => c.started).ToList().ForEach(c => Send(c, "Update"));
            time += Time.deltaTime;
            foreach (var d in destroys.Where(d => d.due <= time).ToList())
            {
                destroys.Remove(d);
                objects.Remove(d.obj);
            }
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        static void Physics()
        {
            foreach (var rb in Active<Rigidbody2D>())
            {
                rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
            }
            var colliders = Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    var d = a.transform.position - b.transform.position;
                    var reach = a.radius + b.radius;
                    // Every overlap counts as a trigger here; Unity sends OnTriggerEnter2D only
                    // when a collider is marked isTrigger.
                    if ((a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || d.x * d.x + d.y * d.y >= reach * reach)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;
        }

        static List<T> Active<T>() where T : Component
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        static void Send(GameObject obj, string message, params object[] args)
        {
            obj.components.OfType<MonoBehaviour>().ToList().ForEach(c => Send(c, message, args));
        }

        /// <summary>Calls the script's own method of that name, private or not, if it has one and its object is active.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && script.gameObject.activeSelf)
            {
                method.Invoke(script, args);
            }
        }
    }
}
