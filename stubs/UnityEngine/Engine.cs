// Stand-in for the Unity engine: objects, components, messages, coroutines, frames and scenes,
// driven by a host through Engine.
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
        public string name { get; set; }

        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Gone(a) && Gone(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only GameObjects are accepted: a component throws InvalidCastException here, where Unity
        /// would remove just that component.
        /// </summary>
        public static void Destroy(Object o) => Engine.doomed.Add((GameObject)o);
        public static void DestroyImmediate(Object o) => Engine.Remove((GameObject)o);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        /// <summary>
        /// Only a GameObject can be copied; for a component original, as gives null and Spawn
        /// fails, where Unity clones the component's whole object.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Spawn(original as GameObject, parent, null) as T;
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Spawn(original as GameObject, null, (position, rotation)) as T;
    }

    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool active = true, keep, asset;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Engine.roots.Add(transform);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent?.gameObject.activeInHierarchy ?? !asset);

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, unlike Unity; turning an object on only lets Wake
            // run its pending Awake calls.
            active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Add(typeof(T));
            Engine.Wake(this);
            return c;
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            comps.Add(c);
            return c;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity's default, a message that no behaviour receives is silently dropped
            // rather than logged as an error.
            foreach (var b in comps.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(string methodName)
        {
            var r = new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null) };
            Engine.routines.Add(r);
            Engine.Step(r);
        }
    }

    public class Transform : Component
    {
        internal Transform up;
        internal List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => up;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Vector3 position
        {
            get => up == null ? localPosition : up.TransformPoint(localPosition);
            set => localPosition = up == null ? value : up.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
        public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - position);
        public Transform GetChild(int index) => kids[index];
        public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(x, y, z);

        public void SetParent(Transform p)
        {
            var (pos, rot) = (position, rotation);
            Attach(p);
            position = pos;
            rotation = rot;
        }

        internal void Attach(Transform p)
        {
            (up?.kids ?? Engine.roots).Remove(this);
            up = p;
            (p?.kids ?? Engine.roots).Add(this);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The host's side of the stand-in: it registers and loads scenes, builds prefabs, feeds
    /// input and runs frames.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;
            public int frame;
        }

        internal static List<Transform> roots = new List<Transform>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static string scene, pending;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static int frame;

        /// <summary>Set by Application.Quit: the host stops.</summary>
        public static bool quit;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Starts afresh: every object goes, then the named scene is loaded.</summary>
        public static void Start(string sceneName)
        {
            foreach (var t in roots.ToList()) Remove(t.gameObject);
            doomed.Clear();
            routines.Clear();
            Physics.touching.Clear();
            Input.Clear();
            Time.time = 0;
            pending = null;
            quit = false;
            Load(sceneName);
        }

        /// <summary>A prefab asset: no messages, frames or physics until Instantiate copies it.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name) { asset = true };
            roots.Remove(g.transform);
            return g;
        }

        /// <summary>The active scene objects in hierarchy order.</summary>
        public static IEnumerable<GameObject> Scene() => roots.ToList().SelectMany(Walk);

        static IEnumerable<GameObject> Walk(Transform t) =>
            t.gameObject.active ? new[] { t.gameObject }.Concat(t.kids.ToList().SelectMany(Walk)) : Enumerable.Empty<GameObject>();

        public static void Key(KeyCode key, bool pressed) => (pressed ? Input.down : Input.up).Add(key);
        public static void Axis(string axisName, float value) => Input.axes[axisName] = value;

        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = Scene().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live)
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in live)
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            // Routines end only when their owner is destroyed; Unity also stops them when the
            // owner's object is deactivated.
            foreach (var r in routines.ToList())
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frame && Time.time >= r.at) Step(r);
            // Physics advances once per frame by the frame's deltaTime, after Update and
            // coroutines, where Unity steps it at a fixed rate before Update.
            Physics.Step(deltaTime);
            Flush();
            if (pending != null)
            {
                var next = pending;
                pending = null;
                foreach (var t in roots.ToList())
                    if (!t.gameObject.keep) Remove(t.gameObject);
                Load(next);
            }
            Input.Clear();
        }

        static void Load(string name)
        {
            scene = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (var t in roots.ToList()) Wake(t.gameObject);
            Flush();
        }

        static void Flush()
        {
            foreach (var g in doomed.ToList()) Remove(g);
            doomed.Clear();
        }

        internal static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            g.transform.Attach(null);
            roots.Remove(g.transform);
            Kill(g);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            g.comps.ForEach(c => c.destroyed = true);
            g.transform.kids.ForEach(k => Kill(k.gameObject));
        }

        /// <summary>Awake for every component not yet awoken on the active objects from g down.</summary>
        internal static void Wake(GameObject g)
        {
            if (loading || !g.activeInHierarchy) return;
            foreach (var b in g.comps.OfType<MonoBehaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            g.transform.kids.ToList().ForEach(k => Wake(k.gameObject));
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        /// <summary>Calls a message by name; like the engine, an exception is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            var m = Method(b.GetType(), name);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void Step(Routine r)
        {
            r.frame = frame;
            try
            {
                // Any yield other than WaitForSeconds, a nested IEnumerator included, just waits
                // one frame; Unity would run a nested routine to its end first.
                if (!r.steps.MoveNext()) routines.Remove(r);
                else r.at = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Console.Error.WriteLine(e);
            }
        }

        /// <summary>
        /// Copies an object with its children and its components' serialized fields; references to
        /// parts of the original point to the copy's own parts.
        /// </summary>
        internal static GameObject Spawn(GameObject original, Transform parent, (Vector3, Quaternion)? pose)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (var (from, to) in map)
                for (var t = from.GetType(); from is Component && !(from is Transform) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.FieldType.IsInterface)
                        {
                            var v = f.GetValue(from);
                            // Values that are not Objects are assigned as they are, so a list or
                            // serializable class is shared by original and copy, where Unity gives
                            // the copy its own.
                            f.SetValue(to, v is Object o && map.TryGetValue(o, out var mine) ? mine : v);
                        }
            if (pose is var (p, r))
            {
                copy.transform.position = p;
                copy.transform.rotation = r;
            }
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(o.name) { active = o.active, layer = o.layer };
            c.transform.Attach(parent);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            map[o] = c;
            map[o.transform] = c.transform;
            foreach (var k in o.comps.Skip(1)) map[k] = c.Add(k.GetType());
            foreach (var k in o.transform.kids) Copy(k.gameObject, c.transform, map);
            return c;
        }
    }
}
