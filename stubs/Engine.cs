// Stand-in for the game engine (UnityEngine): its object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform) and the frame loop that the host drives with Engine.Frame.
// No physics, rendering or sound: it calls the scripts' messages the way the engine does.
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
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        /// <summary>
        /// This stub destroys at once, so the object leaves Engine.objects and compares equal to
        /// null right away; Unity delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) g.Kill();
            else if (o is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
            else if (!(o is null)) o.destroyed = true;
        }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null && g.transform.parent == null) g.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type t in types) if (t != typeof(RectTransform)) AddComponent(t);
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (activeInHierarchy) Engine.Awaken(this);
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Engine.Awaken(this);
        }
        /// <summary>Calls the method of that name on every script of the object, private or public,
        /// enabled or not, as the engine sends its messages.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no script has is ignored here, unlike Unity, whose default SendMessage
            // logs an error when no receiver is found.
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
        }
        internal void Kill()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
            transform.parent?.children.Remove(transform);
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time }); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(p => p.owner == this && p.method == methodName); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 local, angles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // World position here is the parent's position plus the local one; parent rotation and
            // scale are ignored, unlike Unity, which applies both.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>Kept in [0, 360) as the engine keeps it.</summary>
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }
        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

        /// <summary>Keeps the world position and appends as the last child.</summary>
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = world;
            if (gameObject.activeInHierarchy) Engine.Awaken(gameObject);
        }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            eulerAngles = new Vector3(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The frame loop that the host drives: Awake when an object is first active, Start
    /// before a script's first Update, Update, Invoke, coroutines, LateUpdate, end of frame.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount, pendingLevel = -1;
        static bool inFrame;

        /// <summary>Builds the scene of that number; set by the host.</summary>
        public static Action<int> LoadScene;
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        internal class Pending { public MonoBehaviour owner; public string method; public float due; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; public int frame; }

        /// <summary>A new start of the game: no objects, time 0, saved data read from dataPath.</summary>
        public static void Reset(string dataPath)
        {
            foreach (GameObject g in objects.ToArray()) g.Kill();
            behaviours.Clear(); invokes.Clear(); routines.Clear(); nextFrame.Clear();
            frameCount = 0; pendingLevel = -1; Time.time = 0; Time.deltaTime = FrameTime;
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
            Input.Clear();
            AudioListener.volume = 1;
            Heyzap.Ads.Reset();
        }

        internal static void Later(Action action) { nextFrame.Add(action); }
        internal static void RequestLoad(int level) { pendingLevel = level; }

        /// <summary>Builds the requested scene again; objects kept by DontDestroyOnLoad stay.</summary>
        public static bool LoadPending()
        {
            if (pendingLevel < 0) return false;
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && !g.keep) g.Kill();
            LoadScene(level);
            return true;
        }

        public static void Frame()
        {
            // Time moves by exactly 1/60 s a frame, so frame n runs at n/60 s, unlike Unity, which
            // measures real elapsed time.
            Time.time = frameCount * FrameTime;
            Time.deltaTime = FrameTime;
            inFrame = true;
            foreach (Action a in nextFrame.ToArray())
            {
                nextFrame.Remove(a);
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            behaviours.RemoveAll(b => b.destroyed);
            Starts();
            // FixedUpdate is never called here, unlike Unity, which calls it at a fixed rate for
            // physics.
            Each("Update");
            foreach (Pending p in invokes.Where(p => p.due <= Time.time).ToList())
                if (invokes.Remove(p) && !p.owner.destroyed) Call(p.owner, p.method);
            Resume(r => r.wait == null && r.frame < frameCount || r.wait is WaitForSeconds && r.until <= Time.time || r.wait is WWW);
            Each("LateUpdate");
            Resume(r => r.wait is WaitForEndOfFrame);
            Starts();
            frameCount++;
            inFrame = false;
            Input.EndFrame();
            LoadPending();
        }

        /// <summary>Start for each script that is enabled and active and has not started; at the end
        /// of the frame too, so that a script enabled during the frame starts before the physics
        /// reports its next contacts.</summary>
        static void Starts()
        {
            for (List<MonoBehaviour> starting; (starting = behaviours.Where(b => !b.started && Live(b)).ToList()).Count > 0;)
                foreach (MonoBehaviour b in starting) if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Live(b)) Call(b, message);
        }

        internal static void Awaken(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (Transform child in g.transform.children.ToArray()) Awaken(child.gameObject);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        /// <summary>Calls a script's message by name; an exception is logged, as the engine does.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine) Run(b, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Resume(Func<Routine, bool> ready)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (ready(r)) Step(r);
            }
        }

        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { routines.Remove(r); return; }
            }
            catch (Exception e) { routines.Remove(r); Debug.LogException(e); return; }
            r.wait = r.body.Current;
            r.frame = inFrame ? frameCount : frameCount - 1;
            if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
        }
    }
}
