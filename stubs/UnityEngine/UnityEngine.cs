// A plain stand-in for the Unity engine, not part of the game: only the members that the game's
// scripts, the example and the tests call, written from those callers. PlayerLoop runs them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies only this object's own components, as shallow member copies, and no children. The
        /// copies' Awake waits for the next frame, whereas Unity calls it during Instantiate.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name) { tag = source.tag };
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.owner = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            // Takes GameObjects only: a component passed in fails the cast, while Unity destroys
            // just that component.
            PlayerLoop.destroys.Add(((GameObject)obj, PlayerLoop.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { owner = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool started;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        /// <summary>Set by the host; localPosition is relative to it.</summary>
        public Transform parent;
        /// <summary>
        /// parent is a plain field, so setting it leaves localPosition as it was and the world
        /// position shifts by the parent's; Unity's parent setter keeps the world position.
        /// </summary>
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>
        /// Moves at once; Unity applies MovePosition in the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position)
        {
            this.position = position;
        }
    }

    /// <summary>A circle: two colliders touch when their centres are closer than their radii.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>Keeps what it is given; nothing is drawn.</summary>
    public class LineRenderer : Component
    {
        public Color startColor, endColor;
        public float startWidth, endWidth;
        public Vector3[] positions = new Vector3[2];

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color magenta => new Color(1, 0, 1, 1);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Quaternion
    {
    }

    public static class Time
    {
        /// <summary>Set by the host.</summary>
        public static float deltaTime = 1f / 60;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        /// <summary>A half goes to the even number, as in the engine.</summary>
        public static float Round(float f) => (float)Math.Round(f);
    }

    /// <summary>Kept as "key=value" lines in PlayerPrefs.txt in the working directory; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity keeps these in platform storage and writes them on Save or quit; here every Set
        /// and DeleteAll rewrites the file at once.
        /// </summary>
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            values[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            PlayerLoop.pendingLevel = name;
        }

        public static void Quit()
        {
            PlayerLoop.quit = true;
        }
    }
}
