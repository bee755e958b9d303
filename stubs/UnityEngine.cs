// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), not a rebuilt engine:
// just what the scripts in src/ and the example call. Objects form a tree in the current scene, behaviours get their
// lifecycle methods called by name, and Engine is the host's side: scenes registered by name and a clock it advances.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Roots = new List<GameObject>();
        public static double Now;
        public const double Frame = 0.02, Epsilon = 1e-6;
        internal static readonly List<Func<bool>> Tweens = new List<Func<bool>>();
        static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static bool live;
        static int loads;

        // Every object of the current scene, in tree order.
        public static IEnumerable<GameObject> Objects() => Roots.ToList().SelectMany(r => r.transform.Subtree()).Select(t => t.gameObject);

        public static void Load(string name)
        {
            if (!Scenes.TryGetValue(name, out var build)) { Console.WriteLine("no scene " + name + " in the build"); return; }
            Console.WriteLine("scene: " + name);
            loads++;
            live = false;
            Roots.Clear();
            Tweens.Clear();
            invokes.Clear();
            starting.Clear();
            build();
            live = true;
            Enable(Objects().Where(o => o.activeInHierarchy).ToList());
            RunStarts();
        }

        // Lets the clock run that long in short frames: Start, Update, due Invoke calls, then the tweens.
        public static void Run(double seconds)
        {
            double end = Now + seconds;
            while (Now < end - Epsilon)
            {
                Now = Math.Min(Now + Frame, end);
                int scene = loads;
                RunStarts();
                foreach (var b in Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
                    if (scene == loads) Call(b, "Update");
                foreach (var i in invokes.Where(i => i.due <= Now + Epsilon).OrderBy(i => i.due).ToList())
                    if (scene == loads && invokes.Remove(i)) Call(i.target, i.method);
                foreach (var t in Tweens.ToList())
                    if (scene == loads && t()) Tweens.Remove(t);
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float seconds) => invokes.Add((Now + seconds, target, method));

        internal static void Enable(IEnumerable<GameObject> objects)
        {
            if (!live) return;
            foreach (var b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
            {
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                Call(b, "OnEnable");
                if (!b.started) starting.Add(b);
            }
        }

        internal static void Disable(IEnumerable<GameObject> objects)
        {
            if (!live) return;
            foreach (var b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList()) Call(b, "OnDisable");
        }

        static void RunStarts()
        {
            foreach (var b in starting.ToList().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                starting.Remove(b);
                b.started = true;
                Call(b, "Start");
            }
        }

        static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);
    }

    public class Object
    {
        public virtual string name { get; set; }
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object here gets a RectTransform, unlike Unity, where a new GameObject gets a
            // plain Transform.
            transform = (Transform)AddComponent(typeof(RectTransform));
            Engine.Roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public string Path => transform.parent == null ? name : transform.parent.gameObject.Path + "/" + name;

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs here when a component is added to an active object after
            // loading, unlike Unity, which calls them at once.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var was = transform.Subtree().Select(t => t.gameObject).Where(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            if (value) Engine.Enable(transform.Subtree().Select(t => t.gameObject).Where(o => o.activeInHierarchy).Except(was).ToList());
            else Engine.Disable(was);
        }

        public static GameObject Find(string path) =>
            Engine.Objects().FirstOrDefault(o => o.activeInHierarchy && (o.Path == path || o.Path.EndsWith("/" + path)));

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects().Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector2 localPosition;
        public int childCount => children.Count;

        public Vector2 position
        {
            // Position here only sums the parents' local positions, unlike Unity, whose world
            // position also applies the parents' rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p)
        {
            // The local position is kept, so the world position moves with the new parent, unlike
            // Unity's SetParent, which keeps the world position by default.
            if (parent == null) Engine.Roots.Remove(gameObject); else parent.children.Remove(this);
            parent = p;
            if (p == null) Engine.Roots.Add(gameObject); else p.children.Add(this);
        }

        // A path below this transform, inactive children included.
        public Transform Find(string path)
        {
            Transform at = this;
            foreach (var n in path.Split('/')) if ((at = at?.children.FirstOrDefault(c => c.name == n)) == null) return null;
            return at;
        }

        internal IEnumerable<Transform> Subtree() => children.ToList().SelectMany(c => c.Subtree()).Prepend(this);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0, 0), anchorMax = new Vector2(1, 1);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored and nothing is added, unlike Unity, whose AddComponent also
        /// adds the required component.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
    }

    public struct Rect
    {
        public Vector2 position, size;
        public Rect(float x, float y, float width, float height) { position = new Vector2(x, y); size = new Vector2(width, height); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }

    // The device's screen, set by the host.
    public static class Screen
    {
        public static int width = 1080, height = 1920;
        public static Rect safeArea = new Rect(0, 0, 1080, 1920);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Assets are files under Resources/ beside the build; a found one is a new object named after its path.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string dir = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path));
            return Directory.Exists(dir) && Directory.EnumerateFiles(dir, System.IO.Path.GetFileName(path) + ".*").Any() ? new T { name = path } : null;
        }
    }

    public class Sprite : Object { }
    public class Font : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class ParticleSystem : Component { }
    public class ParticleSystemRenderer : Component { public Material material; }
    public class CanvasGroup : Component { public float alpha = 1; }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("sound: " + name);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + name + " " + clip?.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; public Font font; }
    public class Image : Component { public Sprite sprite; }
    public class Button : Component { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is built and started right away, inside this call, unlike Unity, which
        /// completes the load in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

// Imported by Common_Move_Controller and never used.
namespace UnityEngine.EventSystems { }
namespace TMPro { }
