// Stand-in for the Unity engine (not the engine): the scene's objects, components and the host's
// frame loop, in-process, so that the game's scripts run without Unity. Nothing is rendered.
// The host (a test or the example) builds GameObjects, sets what the player and physics would
// set, and calls Engine.Frame() to run one frame.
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
        private string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Returns only the name, while Unity's ToString adds the type in parentheses, as in "Bike
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be copied here: passing a component throws
            // InvalidCastException, while Unity copies the component's GameObject and returns the
            // copied component.
            return Engine.Clone((GameObject)original);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Type transformType = types.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            AddComponent(transformType);
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get { return selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            bool now = activeInHierarchy;
            if (was != now) Engine.ActiveChanged(this, now);
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type) && components.Count > 0)
            {
                Transform old = transform;
                Transform replacement = (Transform)Activator.CreateInstance(type);
                replacement.owner = this;
                replacement.CopyFrom(old);
                components[0] = replacement;
                return replacement;
            }
            Component c = (Component)Activator.CreateInstance(type);
            Engine.Deserialize(c, 0);
            c.owner = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Enable(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => !c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type));
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// A method name that no component has is silently ignored here, while Unity's default
        /// RequireReceiver option logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Engine.Method(b.GetType(), methodName);
                if (m != null) Engine.Call(b, m, value);
            }
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.objects.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool matches = true;
                for (int i = path.Length - 2; i >= 0 && matches; i--)
                {
                    t = t.parent;
                    matches = t != null && t.name == path[i];
                }
                if (matches && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any tag string is accepted, and an unmatched one gives null. Unity throws a
            // UnityException for a tag that is not defined in its tag manager.
            return Engine.objects.FirstOrDefault(go => !go.destroyed && go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public Component GetComponent(string type) { return owner.GetComponent(type); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (owner != null && owner.activeInHierarchy) Engine.EnabledChanged(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time)); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>The host's part: runs frames over the scene's objects as the engine's player loop does.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static float fixedTime;
        internal static string pendingScene;

        /// <summary>The unscaled length of one frame in seconds.</summary>
        public static float frameTime = 0.02f;

        /// <summary>Exceptions that scripts threw during frames; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly float time;

            internal Invocation(MonoBehaviour owner, string method, float time)
            {
                this.owner = owner;
                this.method = method;
                this.time = time;
            }
        }

        /// <summary>Ends the current scene at once and makes the named one current, with no objects yet.</summary>
        public static void LoadScene(string scene)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (go.transform.parent == null) DestroyNow(go);
            }
            coroutines.RemoveAll(c => !c.owner);
            invokes.RemoveAll(i => !i.owner);
            pendingDestroy.Clear();
            pendingScene = null;
            Application.SetScene(scene);
        }

        /// <summary>Runs n frames.</summary>
        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs one frame: Start, FixedUpdate steps, Update, coroutines, Invoke, LateUpdate, then the end of the frame.</summary>
        public static void Frame()
        {
            // Every frame lasts exactly frameTime scaled by timeScale, so runs repeat the same
            // way; Unity measures the real time between frames instead.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Run(b, "Start"); }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Live()) Run(b, "FixedUpdate");
                Resume(w => w is WaitForFixedUpdate);
            }
            foreach (MonoBehaviour b in Live()) if (b.started) Run(b, "Update");
            Resume(w => w == null || w is WaitForSeconds || w is Coroutine c && c.done || w is WWW);
            foreach (Invocation i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, Method(i.owner.GetType(), i.method), null);
            }
            foreach (MonoBehaviour b in Live()) if (b.started) Run(b, "LateUpdate");
            Resume(w => w is WaitForEndOfFrame);
            foreach (Object d in pendingDestroy.ToList())
            {
                pendingDestroy.Remove(d);
                DestroyNow(d);
            }
            if (pendingScene != null) LoadScene(pendingScene);
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && !b.destroyed).ToList();
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                }
                methods[key] = m;
            }
            return m;
        }

        private static void Run(MonoBehaviour b, string name)
        {
            if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) return;
            MethodInfo m = Method(b.GetType(), name);
            if (m != null) Call(b, m, null);
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object value)
        {
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                exceptions.Add(e.InnerException);
                Console.Error.WriteLine(b.GetType().Name + "." + m.Name + ": " + e.InnerException);
            }
        }

        internal static void Enable(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                RunAlways(b, "Awake");
            }
            if (c is Behaviour be && be.enabled && c is MonoBehaviour mb) RunAlways(mb, "OnEnable");
        }

        private static void RunAlways(MonoBehaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m != null) Call(b, m, null);
        }

        internal static void ActiveChanged(GameObject root, bool now)
        {
            foreach (GameObject go in Tree(root).ToList())
            {
                if (go != root && !go.selfActive) continue;
                foreach (Component c in go.components.ToList())
                {
                    if (now) Enable(c);
                    else if (c is MonoBehaviour b && b.enabled) RunAlways(b, "OnDisable");
                }
                if (!now) coroutines.RemoveAll(c => c.owner != null && c.owner.gameObject == go);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (!(b is MonoBehaviour m)) return;
            if (value) Enable(m);
            else RunAlways(m, "OnDisable");
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
            {
                foreach (GameObject go in Tree(child.gameObject)) yield return go;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        private static void Resume(Func<object, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (!ready(c.waiting) || c.waiting is WaitForSeconds && c.resumeAt > Time.time || c.waiting is WWW w && !w.isDone) continue;
                Advance(c);
            }
        }

        private static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                bool more;
                try
                {
                    more = c.stack.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                    Console.Error.WriteLine("Coroutine of " + c.owner.GetType().Name + ": " + e);
                    more = false;
                    c.stack.Clear();
                    break;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object current = c.stack.Peek().Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                if (current is Coroutine other && other.done) continue;
                c.waiting = current;
                if (current is WaitForSeconds s) c.resumeAt = Time.time + s.seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void Destroy(Object obj)
        {
            if (obj) pendingDestroy.Add(obj);
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                foreach (GameObject g in Tree(go).ToList())
                {
                    foreach (Component c in g.components)
                    {
                        if (c is MonoBehaviour b) RunAlways(b, "OnDestroy");
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.Detach();
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.enabled && b.gameObject.activeInHierarchy) RunAlways(b, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>
        /// Fills the serialized fields that are still null as the engine's serializer does: empty
        /// strings and arrays, and new instances of [Serializable] classes.
        /// </summary>
        internal static void Deserialize(object target, int depth)
        {
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(target) != null || f.IsNotSerialized || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, string.Empty);
                    else if (ft.IsArray && (Serializable(ft.GetElementType()) || !ft.GetElementType().IsClass || ft.GetElementType() == typeof(string) || typeof(Object).IsAssignableFrom(ft.GetElementType())))
                        f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (Serializable(ft))
                    {
                        object value = Activator.CreateInstance(ft);
                        Deserialize(value, depth + 1);
                        f.SetValue(target, value);
                    }
                }
            }
        }

        private static bool Serializable(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable && t != typeof(string) && !t.IsArray
                && t.GetConstructor(Type.EmptyTypes) != null && t.Assembly != typeof(object).Assembly;
        }

        /// <summary>Copies a GameObject with its children and components, their references into the copy pointing at the copy.</summary>
        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            }
            clone.transform.CopyFrom(source.transform);
            clone.transform.localPosition = source.transform.position;
            clone.transform.localRotation = source.transform.rotation;
            foreach (GameObject go in Tree(clone).ToList().Where(g => g.activeInHierarchy))
            {
                foreach (Component c in go.components.ToList()) Enable(c);
            }
            return clone;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, source.transform.GetType()) { tag = source.tag, layer = source.layer };
            go.selfActive = source.selfActive;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.CopyFrom(child);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        /// <summary>
        /// Copies every instance field, private and [NonSerialized] ones too. Instances of
        /// [Serializable] classes stay shared with the original, and arrays are copied only one
        /// level deep. Unity's Instantiate copies serialized fields only and gives the copy its own
        /// instances.
        /// </summary>
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "awoken" || f.Name == "started") continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Array a)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        }
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }
}
