// Stand-in for the Unity engine's object model and player loop, which the scripts in src/ run on.
// It is not Unity: it holds only what src/, stubs/Player and the tests call, and runs the scripts'
// messages (Awake, Start, Update, LateUpdate, OnDestroy, ...) by name, in the order Unity's player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed, yNull = y is null || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Gives only the name here, while Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() => name;
        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null);
        /// <summary>
        /// The rotation is ignored here, unlike Unity, which gives it to the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position);
        /// <summary>
        /// A delay of zero destroys the object at once here, so it equals null on the very next
        /// line. Unity only marks it and destroys it after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            new Transform().Attach(this);
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        /// <summary>
        /// Neither this nor Behaviour.enabled sends OnEnable or OnDisable here, unlike Unity, which
        /// sends them when an object or script turns on or off. Turning an object on here only
        /// sends any pending Awake.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            Engine.Wake();
            return component;
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
            owner.components.Add(this);
        }

        // Called on a copy made by Instantiate, for state that the copy must not share.
        internal virtual void Cloned() { }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Vector3 position
        {
            // Only the parents' positions add up here, while Unity also applies each parent's
            // rotation and scale to the local position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;

        internal void Step()
        {
            try
            {
                if (routine.MoveNext())
                {
                    // Any yielded value other than WaitForSeconds, a nested Coroutine included,
                    // waits no game time here, unlike Unity, which waits for a nested coroutine to
                    // end. So a routine started during Update has resumeAt equal to the current
                    // time and takes its next step in that same frame's coroutine pass, where
                    // Unity would wait for the next frame.
                    resumeAt = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
            Engine.coroutines.Remove(this);
        }
    }

    public class AsyncOperation { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    /// <summary>
    /// The player: scenes and prefabs that the start program registers, and one frame of the loop
    /// at a time, 1/60 s of game time each.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static long frames, framesSinceLevelLoad;
        internal static string nextScene;

        public static string SceneName { get; private set; }
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

        public static void RegisterPrefab(string path, Func<GameObject> builder)
        {
            building = true;
            var prefab = builder();
            building = false;
            objects.RemoveAll(g => g.transform.root() == prefab.transform);
            prefabs[path] = prefab;
        }

        static Transform root(this Transform t) => t.parent == null ? t : t.parent.root();

        internal static Object LoadPrefab(string path, Type type) =>
            prefabs.TryGetValue(path, out var prefab) ? (type == typeof(GameObject) ? prefab : prefab.GetComponent(type)) : null;

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Destroys every object, DontDestroyOnLoad ones too, and loads the scene: a new launch.</summary>
        public static void Launch(string scene)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
            begun = false;
            LoadScene(scene);
        }

        public static void LoadScene(string name)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(g);
            framesSinceLevelLoad = 0;
            Time.timeSinceLevelLoad = 0;
            SceneName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            Wake();
        }

        /// <summary>Sends Awake to every component of an active object that has not had it yet.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (var b in Behaviours())
            {
                if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) continue;
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        static bool begun;

        /// <summary>Begins the next frame: the clock moves on and Start is sent, before any input or drawing.</summary>
        public static void Begin()
        {
            if (begun) return;
            begun = true;
            frames++;
            framesSinceLevelLoad++;
            Time.deltaTime = 1 / 60f;
            Time.time = frames / 60f;
            Time.timeSinceLevelLoad = framesSinceLevelLoad / 60f;
            foreach (var b in Behaviours())
            {
                if (!Runs(b) || b.started) continue;
                b.started = true;
                Send(b, "Start");
            }
        }

        public static void Frame()
        {
            Begin();
            begun = false;
            foreach (var b in Behaviours()) if (Runs(b) && b.started) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.resumeAt <= Time.time) c.Step();
            }
            foreach (var b in Behaviours()) if (Runs(b) && b.started) Send(b, "LateUpdate");
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.target);
            }
            Input.EndFrame();
            if (nextScene == null) return;
            var scene = nextScene;
            nextScene = null;
            LoadScene(scene);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Sends a message to every script on an active object, as Unity does for OnApplicationPause.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var b in Behaviours()) if (!b.destroyed) Send(b, message, args);
        }

        /// <summary>Calls a method by name, private ones too; what it throws is printed and the loop goes on.</summary>
        public static void Send(object target, string message, params object[] args)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, message), out var method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null) return;
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine(e);
        }

        internal static void Destroy(Object target, float delay)
        {
            if (delay > 0) doomed.Add((target, Time.time + delay));
            else DestroyNow(target);
        }

        static void DestroyNow(Object target)
        {
            if (target is null || target.destroyed) return;
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform) DestroyNow(child.gameObject);
                foreach (var c in g.components.Skip(1).ToList()) DestroyNow(c);
                g.transform.parent = null;
                objects.Remove(g);
                g.transform.destroyed = true;
            }
            else if (target is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            target.destroyed = true;
        }

        internal static Object Instantiate(Object original, Vector3? position)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            building = true;
            var copy = Clone(source, null, map);
            building = false;
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            // References inside the copied hierarchy point at the copies, as in Unity.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            Wake();
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { activeSelf = source.activeSelf };
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1))
            {
                // This is a shallow copy, so array and list fields stay shared with the original,
                // and Object references inside them are not remapped by the pass in Instantiate.
                // Unity's Instantiate gives the copy its own serialized collections.
                var copy = (Component)c.Copy();
                copy.awoken = copy.started = false;
                copy.Attach(go);
                copy.Cloned();
                map[c] = copy;
            }
            foreach (Transform child in source.transform) Clone(child.gameObject, go.transform, map);
            return go;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode { Escape, LeftArrow, RightArrow, P }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Input of the current frame; the driver sets it before a frame and it is cleared after.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseDown;

        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 ever reads as pressed here, while Unity reports the other buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void PressMouse() => mouseDown = true;
        public static void SetTouch(TouchPhase phase, Vector2 position) => touches = new[] { new Touch { phase = phase, position = position } };

        internal static void EndFrame()
        {
            keys.Clear();
            mouseDown = false;
            touches = new Touch[0];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at a portrait size here, while Unity reports the real screen or window
        /// in pixels.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// Always Android here, whatever runs the program, unlike Unity, which reports the actual
        /// platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>
        /// This is the working directory here, not the per-app data folder that Unity gives.
        /// </summary>
        public static string persistentDataPath = ".";
        /// <summary>
        /// Only prints the address, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance) => Engine.LoadPrefab(path, systemTypeInstance);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>
        /// A seed gives System.Random's sequence here, not the numbers Unity's generator gives for
        /// the same seed.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Mathf
    {
        // Halves go to the even neighbour, as Unity's does.
        public static float Round(float f) => MathF.Round(f);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}
