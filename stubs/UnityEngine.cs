// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts in src/ and the
// example call. It keeps the objects of the loaded scene and runs its frames as Unity does for these scripts
// (Awake, Start, Update, coroutines, Invoke, the time scale). Nothing is drawn, simulated or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object value) => !(value is null);

        /// <summary>The objects of type T, and the components of type T, on objects active in the hierarchy.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method, public or not, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Children in the order they were added. Angles read back within 0..360, as in Unity; a parent's
    /// rotation is not added to its children's, since no script turns a parent.</summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Transform parent { get; private set; }

        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            set => localEulerAngles = value.angles;
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localEulerAngles = new Vector3(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);

        static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        /// <summary>Runs the routine up to its first yield now; the rest goes on in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);

        public void Invoke(string methodName, float time) => Engine.Schedule(time, () => Call(methodName, null));

        internal void Call(string methodName, object value)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    /// <summary>The frame loop and the loaded scene's objects.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double due, Action action)> waiting = new List<(double, Action)>();
        static double scaledTime;

        /// <summary>Builds the first scene at once, as the player does when the game starts.</summary>
        public static void Boot(string sceneName)
        {
            SceneManagement.SceneManager.LoadScene(sceneName);
            SceneManagement.SceneManager.FinishFrame();
        }

        /// <summary>One frame: Awake (again while Awakes activate more), Start, Update, then time moves on and
        /// what waits on it goes on when due, then a scene load takes effect and the new scene runs its first
        /// frame, as a loaded scene has before it is first drawn.</summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> sleeping;
            while ((sleeping = Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToList()).Count > 0)
            {
                foreach (var behaviour in sleeping.Where(b => b.gameObject.activeInHierarchy))
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake", null);
                }
            }
            foreach (var behaviour in Behaviours().Where(b => b.awoken && !b.started).ToList())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
            }
            foreach (var behaviour in Behaviours().Where(b => b.started).ToList())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    behaviour.Call("Update", null);
                }
            }
            scaledTime += Time.deltaTime;
            foreach (var entry in waiting.Where(w => w.due <= scaledTime + 1e-6).ToList())
            {
                waiting.Remove(entry);
                entry.action();
            }
            Input.axes.Clear();
            if (SceneManagement.SceneManager.FinishFrame())
            {
                RunFrame();
            }
        }

        internal static void Clear()
        {
            objects.Clear();
            waiting.Clear();
        }

        internal static void Schedule(float delay, Action action) => waiting.Add((scaledTime + delay, action));

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Schedule(routine.Current is WaitForSeconds wait ? wait.seconds : 0f, () => Step(routine));
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => timeScale / 60f;
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitting?.Invoke();
        }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

        /// <summary>Sets an axis for the coming frame, as the device would.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);

        public static int Max(int a, int b) => Math.Max(a, b);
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
    }

    /// <summary>A rotation, kept as the Euler angles it was made from.</summary>
    public struct Quaternion
    {
        internal Vector3 angles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0f, 1f, 0f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
    }

    public class AudioClip : Object { }

    /// <summary>No sound device here: a one-shot plays nothing.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        public float startSize { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        // Read by the example's show and the tests, to see the rider's animation follow its speed.
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
    }
}
