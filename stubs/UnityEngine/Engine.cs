// Stand-in for the Unity player loop, scene loading and Resources. No game script calls Engine:
// only the host (example/ and tests/) drives frames with Engine.Step and Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Every live object, in creation order (host only).</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frame;

        /// <summary>Exceptions thrown by scripts; logged and passed over as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal class InvokeEntry { public MonoBehaviour owner; public string method; public float next, rate; }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            List<MonoBehaviour> pending;
            while ((pending = Live().Where(b => !b.started && b.isActiveAndEnabled).ToList()).Count > 0)
                foreach (var b in pending)
                    if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per Step, with Time.deltaTime equal to dt. Unity
            // instead runs it zero or more times per frame at the fixed timestep and reports
            // Time.fixedDeltaTime inside it.
            foreach (var b in Live()) if (b.isActiveAndEnabled) Call(b, "FixedUpdate");
            foreach (var g in objects.ToList())
            {
                var body = g.GetComponent<Rigidbody>();
                // Bodies move only by their velocity. Unlike Unity, there is no gravity, drag or
                // collision, and angularVelocity never turns them.
                if (body != null && g.activeInHierarchy) g.transform.position += body.velocity * dt;
            }
            foreach (var b in Live()) if (b.isActiveAndEnabled) Call(b, "Update");
            foreach (var c in coroutines.ToList())
                if (!c.done && c.lastFrame < frame && Time.time >= c.resumeAt && (c.waitingFor == null || c.waitingFor.done))
                    Advance(c);
            foreach (var i in invokes.ToList())
            {
                if (i.next > Time.time || !invokes.Contains(i)) continue;
                i.next += i.rate;
                Call(i.owner, i.method);
            }
            foreach (var g in objects.ToList())
            {
                var cam = g.GetComponent<Camera>();
                if (cam == null || !cam.isActiveAndEnabled) continue;
                g.SendMessage("OnPreRender");
                g.SendMessage("OnPostRender");
            }
            Input.EndFrame();
            foreach (var g in toDestroy.ToList()) DestroyNow(g);
            toDestroy.Clear();
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Runs the game for that many seconds, frame by frame.</summary>
        public static void Run(float seconds, float dt = 0.05f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt);
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        /// <summary>The object and all its descendants, parents first.</summary>
        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        internal static List<GameObject> ActiveTree(GameObject root) => Tree(root).Where(g => g.activeInHierarchy).ToList();

        internal static void Activate(GameObject root)
        {
            foreach (var g in ActiveTree(root))
                foreach (var c in g.components.ToList())
                    if (g.activeInHierarchy) Wake(c);
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.isActiveAndEnabled) Call(b, "OnEnable");
        }

        internal static void Deactivate(List<GameObject> wereActive)
        {
            foreach (var g in wereActive)
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.enabled && b.awoken) Call(b, "OnDisable");
                    StopCoroutines(c => c.owner == b);
                    invokes.RemoveAll(i => i.owner == b);
                }
        }

        internal static void EnableChanged(Behaviour behaviour)
        {
            if (!(behaviour is MonoBehaviour b)) return;
            if (b.enabled) Wake(b);
            else if (b.awoken) Call(b, "OnDisable");
        }

        /// <summary>Calls a script's own method by name, public or not, with or without one argument.</summary>
        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Find(b.GetType(), name, arg == null ? 0 : 1) ?? Find(b.GetType(), name, arg == null ? 1 : 0);
            if (m == null) return null;
            var args = m.GetParameters().Length == 0 ? null : new[] { arg };
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.lastFrame = frame;
            c.waitingFor = null;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Errors.Add(e); Debug.LogError(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; return;
                    case IEnumerator inner: c.stack.Push(inner); continue;
                    case Coroutine other: c.waitingFor = other; return;
                    default: c.resumeAt = Time.time; return;
                }
            }
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (var c in coroutines.Where(c => which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new InvokeEntry { owner = owner, method = method, next = Time.time + time, rate = rate });

        /// <summary>Copies an object tree with its components; references inside the tree point at the copy.</summary>
        internal static Object Clone(Object original)
        {
            if (original is Component comp)
            {
                var copy = (GameObject)Clone(comp.gameObject);
                return copy.components[comp.gameObject.components.IndexOf(comp)];
            }
            var root = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject Copy(GameObject g, Transform parent)
            {
                var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, active = parent != null && g.activeSelf };
                map[g] = n;
                map[g.transform] = n.transform;
                n.transform.parent = parent;
                n.transform.localPosition = parent == null ? g.transform.position : g.transform.localPosition;
                n.transform.localRotation = parent == null ? g.transform.rotation : g.transform.localRotation;
                n.transform.localScale = g.transform.localScale;
                foreach (var c in g.components.Where(c => !(c is Transform)))
                {
                    var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    nc.gameObject = n;
                    nc.name = n.name;
                    n.components.Add(nc);
                    map[c] = nc;
                }
                foreach (Transform child in g.transform) Copy(child.gameObject, n.transform);
                return n;
            }
            var clone = Copy(root, null);
            clone.name = root.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                CopyFields(pair.Key, pair.Value, map);
            if (root.activeSelf) clone.SetActive(true);
            return clone;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || (!engineType && !serialized) || f.Name == "awoken" || f.Name == "started") continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList l when value.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                // Any other reference is returned unchanged, so an instance of a plain
                // serializable class is shared by the original and the copy, whereas Unity's
                // Instantiate gives the copy its own instance.
                default: return value;
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject g) toDestroy.Add(g);
            else if (obj is Component c && !(c is Transform))
            {
                // A component is removed at once, and OnDisable and OnDestroy are sent now. Unity
                // defers the destruction of any object to the end of the frame, which this stub
                // does only for GameObjects.
                if (c is MonoBehaviour b && b.isActiveAndEnabled && b.awoken) Call(b, "OnDisable");
                if (c is MonoBehaviour d && d.awoken) Call(d, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        internal static void DestroyNow(GameObject root)
        {
            if (root.destroyed) return;
            var tree = Tree(root).ToList();
            var wereActive = ActiveTree(root);
            root.active = false;
            Deactivate(wereActive);
            invokes.RemoveAll(i => tree.Contains(i.owner.gameObject));
            foreach (var g in tree)
            {
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken) Call(b, "OnDestroy");
                foreach (var c in g.components) c.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            root.transform.parent?.children.Remove(root.transform);
        }

        internal static void UnloadScene()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(g);
        }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.txt as a TextAsset, or Resources/&lt;path&gt;.json as the ScriptableObject its "m_Script" names.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            // Only .txt and .json files load, and a .json file is read as the ScriptableObject it
            // names. Unity imports a .json file as a TextAsset and loads any asset type under a
            // Resources folder.
            if (!File.Exists(file + ".json")) return null;
            string json = File.ReadAllText(file + ".json");
            string script = (string)JObject.Parse(json)["m_Script"];
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == script && typeof(ScriptableObject).IsAssignableFrom(t));
            if (type == null) return null;
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            JsonConvert.PopulateObject(json, asset);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int? pending;

        /// <summary>Host only: what builds the scene of that build index.</summary>
        public static void SetBuilder(int buildIndex, Action build) { builders[buildIndex] = build; }

        /// <summary>At the end of the frame, every object not kept is destroyed, then the scene is built again.</summary>
        public static void LoadScene(int buildIndex) { pending = buildIndex; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            int index = pending.Value;
            pending = null;
            Engine.UnloadScene();
            // A build index with no builder throws KeyNotFoundException here, whereas Unity logs
            // an error for a scene missing from the build settings.
            builders[index]();
        }
    }
}
