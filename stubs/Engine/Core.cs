// Stand-in for Unity's object model, life cycle, frame loop and coroutines, plus the Host API that example/ and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { if (obj) Host.pendingDestroy.Add(obj); }
    }

    public sealed class SerializeField : Attribute { }

    public class ScriptableObject : Object { }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy) { if (value) mb.SendEnable(); else mb.SendDisable(false); }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableSent;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Host.Output?.Invoke("[error] Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this, routine = routine };
            coroutines.Add(co);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = Host.FindMethod(GetType(), methodName, 0);
            if (m == null) { Host.Output?.Invoke("[error] Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines) co.done = true;
            coroutines.Clear();
        }

        internal void Send(string message, params object[] args)
        {
            var m = Host.FindMethod(GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                var r = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (r is IEnumerator e) StartCoroutine(e);
            }
            catch (Exception ex) { Host.Report(ex, GetType().Name + "." + message); }
        }

        internal bool Runs { get { return enabled && awoken && !destroyed && go.activeInHierarchy; } }

        internal void SendAwake() { awoken = true; Send("Awake"); }
        internal void SendEnable() { if (enableSent) return; enableSent = true; Send("OnEnable"); }
        internal void SendDisable(bool stopCoroutines)
        {
            if (stopCoroutines) StopAllCoroutines();
            if (!enableSent) return;
            enableSent = false;
            Send("OnDisable");
        }
    }

    // A running coroutine; resumes when its wait (null = next frame, WaitForSeconds, a nested Coroutine) is over.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int lastStep;
        internal double resumeAt;
        internal Coroutine waitFor;

        internal bool Ready()
        {
            if (done || lastStep == Host.FrameCount) return false;
            if (waitFor != null) return waitFor.done;
            return Time.now + 1e-6 >= resumeAt;
        }

        internal void Step()
        {
            lastStep = Host.FrameCount;
            waitFor = null;
            resumeAt = 0;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception ex) { Host.Report(ex, owner.GetType().Name + ".MoveNext"); more = false; }
            if (!more) { Finish(); return; }
            var cur = routine.Current;
            if (cur is WaitForSeconds w) resumeAt = Time.now + w.seconds;
            else if (cur is Coroutine c) waitFor = c;
            else if (cur is IEnumerator nested) waitFor = owner.StartCoroutine(nested);
        }

        internal void Finish() { done = true; owner.coroutines.Remove(this); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool before = activeInHierarchy;
            if (!value) { foreach (var b in Host.Behaviours(this, true)) if (b.go.activeInHierarchy) b.SendDisable(true); }
            _active = value;
            if (value && !before && activeInHierarchy && !Host.building) Host.Wake(Host.Behaviours(this, true));
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !Host.building && activeInHierarchy) Host.Wake(new List<MonoBehaviour> { mb });
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> list, bool includeInactive) where T : class
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (var c in g.components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in g.transform.children) Collect(child.gameObject, list, includeInactive);
        }
    }

    public static class Host
    {
        public static Action<string> Output = Console.WriteLine;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseUp;
        internal static Vector3 mousePosition;
        internal static bool building;
        internal static string pendingScene;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }
        internal static bool IsRegistered(string name) { return builders.ContainsKey(name); }

        public static string SceneName { get; private set; }
        public static int FrameCount { get; private set; }
        public static List<Exception> Exceptions { get; } = new List<Exception>();
        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static void LoadScene(string name)
        {
            if (!builders.TryGetValue(name, out var builder)) throw new InvalidOperationException("Scene '" + name + "' is not registered");
            foreach (var o in objects.ToList()) DestroyNow(o);
            objects.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            Physics2D.Reset();
            pendingScene = null;
            SceneName = name;
            Output?.Invoke("[scene] " + name);
            building = true;
            try { builder(); }
            finally { building = false; }
            Wake(objects.ToList().SelectMany(o => o.activeInHierarchy ? Behaviours(o, false) : Enumerable.Empty<MonoBehaviour>()).ToList());
        }

        public static void Frame()
        {
            FrameCount++;
            // Each frame advances a fixed 1/targetFrameRate seconds (1/30 when unset), scaled by
            // timeScale. In Unity, deltaTime is the real time the last frame took. At 30 fps and
            // timeScale 0.5, every frame here advances Time.now by exactly 1/60 s.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            RunStarts();
            Time.fixedAccumulator += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var b in Running()) if (b.Runs) b.Send("FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = frameDelta;
            RunStarts();
            foreach (var b in Running()) if (b.Runs) b.Send("Update");
            foreach (var co in coroutines.ToList()) if (co.Ready()) co.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (var b in Running()) if (b.Runs) b.Send("LateUpdate");
            keysDown.Clear();
            mouseDown = mouseUp = false;
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void Run(float seconds)
        {
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            int n = (int)Math.Ceiling(seconds * fps - 1e-4);
            for (int i = 0; i < n; i++) Frame();
        }

        public static void PressKey(KeyCode key) { keysDown.Add(key); Frame(); }

        public static void Swipe(Vector3 from, Vector3 to)
        {
            mousePosition = from; mouseDown = true; Frame();
            mousePosition = to; Frame();
            mouseUp = true; Frame();
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (var o in objects.ToList())
                foreach (var b in Behaviours(o, false)) if (b.Runs) b.Send("OnApplicationPause", paused);
        }

        public static string PrefsPath { get { return PlayerPrefs.Path; } set { PlayerPrefs.Path = value; } }
        public static void ClearPrefs() { PlayerPrefs.DeleteAll(); }

        // An exception thrown by a script: printed as Unity's console shows it and kept; the frame goes on.
        public static void Report(Exception ex) { Report(ex, "?"); }
        internal static void Report(Exception ex, string fallback)
        {
            Exceptions.Add(ex);
            Output?.Invoke("[exception] " + ex.GetType().Name + ": " + ex.Message + " (at " + Where(ex, fallback) + ")");
        }

        // The first frame of the stack trace in a script (outside this assembly and the runtime).
        static string Where(Exception ex, string fallback)
        {
            foreach (var f in new StackTrace(ex).GetFrames())
            {
                var m = f.GetMethod();
                var t = m?.DeclaringType;
                if (t == null || t.Assembly == typeof(Host).Assembly || t.Assembly == typeof(object).Assembly || t.Namespace?.StartsWith("System") == true) continue;
                string method = m.Name;
                if (t.Name.StartsWith("<") && t.DeclaringType != null) { method = t.Name.Substring(1, t.Name.IndexOf('>') - 1); t = t.DeclaringType; }
                return t.Name + "." + method;
            }
            return fallback;
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            return methods[key] = m;
        }

        internal static List<MonoBehaviour> Behaviours(GameObject g, bool withChildren)
        {
            var list = g.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();
            if (withChildren) foreach (var child in g.transform.children.ToList()) list.AddRange(Behaviours(child.gameObject, true));
            return list;
        }

        // Awake (once) then OnEnable for each behaviour still on an active object.
        internal static void Wake(List<MonoBehaviour> list)
        {
            foreach (var b in list)
            {
                if (b.destroyed || !b.go.activeInHierarchy) continue;
                if (!b.awoken) b.SendAwake();
                if (b.enabled && b.go.activeInHierarchy) b.SendEnable();
            }
        }

        static List<MonoBehaviour> Running()
        {
            return objects.ToList().SelectMany(o => Behaviours(o, false)).Where(b => b.Runs).ToList();
        }

        static void RunStarts()
        {
            foreach (var b in Running())
                if (!b.started && b.Runs) { b.started = true; b.Send("Start"); }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) if (c is MonoBehaviour) DestroyNow(c); else c.destroyed = true;
                g.destroyed = true;
                g.transform.SetParent(null);
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    if (c.go.activeInHierarchy) b.SendDisable(true); else b.StopAllCoroutines();
                    if (b.awoken) b.Send("OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }
    }
}
