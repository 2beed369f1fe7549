// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts call,
// and what a host needs to build scenes in code and run frames (Engine.Frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
    }

    public class Material
    {
        public string name;

        public Material(string name) => this.name = name;
    }

    /// <summary>No rotation or scale: a child's position is its parent's plus its local one.</summary>
    public class Transform
    {
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Renderer : Component
    {
        public Material material;
    }

    /// <summary>A sphere around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);
    }

    public class GameObject
    {
        public string name;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();
        public readonly List<Component> components = new List<Component>();

        /// <summary>Joins the live scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script) Engine.born.Add(script);
            return component;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        internal static float frameSeconds;
        public static float timeScale = 1;

        public static float deltaTime => frameSeconds * timeScale;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>The frame loop, run by the host: the live scene's objects, and one frame at a time.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> born = new List<MonoBehaviour>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Runs one frame of the given seconds; true when it ended by loading a scene.</summary>
        public static bool Frame(float seconds)
        {
            Time.frameSeconds = seconds;
            var scripts = born.ToArray();
            born.Clear();
            foreach (var script in scripts) Send(script, "Awake");
            foreach (var script in scripts) Send(script, "Start");
            foreach (var message in new[] { "Update", "LateUpdate" })
            {
                foreach (var o in objects.Where(o => o.activeSelf).ToArray()) Send(o, message);
            }
            var colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    float reach = a.radius + b.radius;
                    if ((a.transform.position - b.transform.position).sqrMagnitude > reach * reach) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            }
            if (SceneManagement.SceneManager.pending is not int scene) return false;
            SceneManagement.SceneManager.pending = null;
            objects.Clear();
            born.Clear();
            touching.Clear();
            SceneManagement.SceneManager.scenes[scene]();
            return true;
        }

        /// <summary>Calls a script's method, private ones too, by name, as the engine does.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        /// <summary>Sends the message to every script on the object.</summary>
        static void Send(GameObject o, string message, params object[] args)
        {
            foreach (var script in o.components.OfType<MonoBehaviour>().ToArray()) Send(script, message, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build order, filled by the host: one builder a scene.</summary>
        public static Action[] scenes;
        internal static int? pending;

        /// <summary>Loads at the end of the frame: every object is replaced, static fields stay.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>No ad network here: no ad is ever ready, and Show shows nothing.</summary>
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => false;

        public static void Show(string placementId) { }
    }
}
