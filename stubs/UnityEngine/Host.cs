// Stand-in for the Unity engine: the host side (not Unity API) that steps frames, sends messages,
// loads scenes with the builders the program registers, delivers physics messages and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame advances a fixed 1/30 s of unscaled time, unlike Unity, whose deltaTime
        /// follows real frame duration.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingScene, sceneName = "";
        internal static AsyncOperation loadingOp;
        internal static bool loading;
        internal static long frame;
        internal static double clock, levelStart;
        static Vector2 lastTouch;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        public static IEnumerable<GameObject> Roots { get { return roots.ToList(); } }

        public static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToList())
                foreach (GameObject g in Tree(c.gameObject)) yield return g;
        }

        internal static IEnumerable<GameObject> All() { return roots.ToList().SelectMany(Tree); }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList());
        }

        public static string Path(GameObject g)
        {
            return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
        }

        // Builds objects as a scene file would: fields are set first, then Awake and OnEnable run.
        public static void Build(Action builder)
        {
            bool was = loading;
            loading = true;
            HashSet<GameObject> before = new HashSet<GameObject>(roots);
            try { builder(); }
            finally { loading = was; }
            if (!was) foreach (GameObject g in roots.Where(r => !before.Contains(r)).ToList()) if (g.activeInHierarchy) Activate(g);
        }

        // Marks an object and its children as an asset (a prefab): outside the scene, never found or updated.
        public static GameObject Asset(GameObject go)
        {
            roots.Remove(go);
            foreach (GameObject g in Tree(go)) g.asset = true;
            return go;
        }

        internal static void Activate(GameObject go)
        {
            foreach (GameObject g in Tree(go).ToList())
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    if (!g.activeInHierarchy || b.destroyed) continue;
                    if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
                    if (b.enabled && g.activeInHierarchy && !b.destroyed) On(b);
                }
        }

        internal static void Disable(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Off(b);
        }

        // OnEnable and OnDisable alternate: each runs only when the component's state really changes.
        internal static void On(Behaviour b) { if (!b.live) { b.live = true; Send(b, "OnEnable"); } }
        internal static void Off(Behaviour b) { if (b.live) { b.live = false; Send(b, "OnDisable"); } }

        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= args).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        // Sends a message by name, at any access level; one that returns IEnumerator runs as a coroutine.
        public static bool Send(Component c, string message, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), message, args.Length);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(c, args.Take(m.GetParameters().Length).ToArray());
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Log(c, e.InnerException); }
            return true;
        }

        internal static void Log(Component c, Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + c.GetType().Name + ")");
        }

        // One frame: time advances, pending Starts run, then Updates, due Invokes and coroutines, then Destroys.
        public static void Step()
        {
            // Unity also sends FixedUpdate and LateUpdate each frame; this loop never does,
            // running only Start, Update, Invokes and coroutines.
            frame++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            Time.timeSinceLevelLoad = (float)(clock - levelStart);
            foreach (Behaviour b in ActiveComponents().OfType<Behaviour>().ToList())
                if (b.enabled && b.awoken && !b.started && b.gameObject.activeInHierarchy && !b.destroyed) { b.started = true; Send(b, "Start"); }
            foreach (Behaviour b in ActiveComponents().OfType<Behaviour>().ToList())
                if (b.enabled && b.started && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, "Update");
            foreach (Invocation i in invokes.OrderBy(i => i.due).ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (clock < i.due - 1e-6 || !invokes.Contains(i)) continue;
                if (i.repeat < 0) invokes.Remove(i); else i.due += i.repeat;
                if (!Send(i.owner, i.method)) Console.WriteLine("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (co.Ready) co.Advance();
            }
            // Touches last a single frame here, so a held finger must be set again each frame;
            // Unity keeps reporting it as Stationary or Moved until it ends.
            Input.current = new Touch[0];
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            if (loadingOp != null)
            {
                // Progress rises 0.3 per frame end up to 0.9, and the next frame end marks the
                // load done and loads the scene, so it takes four frames; Unity's timing depends
                // on real loading work.
                if (loadingOp.progress >= 0.9f) { pendingScene = loadingOp.scene; loadingOp.isDone = true; loadingOp.progress = 1f; loadingOp = null; }
                else loadingOp.progress = Math.Min(0.9f, loadingOp.progress + 0.3f);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) foreach (GameObject g in Tree(go).Where(g => g.activeInHierarchy).ToList()) Disable(g);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
                foreach (GameObject g in Tree(go).ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            }
            else if (o is Component c)
            {
                if (c is Behaviour b) Off(b);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        // Loads a scene now; the game's first scene is started this way, with no scene before it.
        public static void Load(string name)
        {
            if (!scenes.ContainsKey(name)) { Console.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
            foreach (GameObject g in roots.Where(g => !g.kept).ToList()) DestroyNow(g);
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            sceneName = name;
            levelStart = clock;
            Time.timeSinceLevelLoad = 0;
            Build(scenes[name]);
            // The index is the name's position in scenes.Keys, not a build-settings index as in
            // Unity.
            int index = scenes.Keys.ToList().IndexOf(name);
            foreach (Component c in ActiveComponents().ToList()) if (c is Behaviour) Send(c, "OnLevelWasLoaded", index);
        }

        // Clears the whole world: every object, pending work, saved values, time and input.
        public static void Reset()
        {
            foreach (GameObject g in roots.ToList()) DestroyNow(g);
            pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); Resources.loaded.Clear();
            pendingScene = null; loadingOp = null; sceneName = "";
            frame = 0; clock = levelStart = 0;
            Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0; Time.timeScale = 1;
            Input.current = new Touch[0]; Input.keys.Clear();
            PlayerPrefs.DeleteAll();
        }

        // Physics: both objects get the message, each with the other's collider.
        public static bool Contact(GameObject a, GameObject b, string message)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            // Unity delivers these messages only when at least one object has a Rigidbody; here
            // two enabled colliders on active objects suffice, and the message name is the
            // caller's choice.
            if (!a.activeInHierarchy || !b.activeInHierarchy || !ca || !cb || !ca.enabled || !cb.enabled) return false;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                Collider col = other.GetComponent<Collider>();
                object arg = message == "OnCollisionEnter" ? (object)new Collision(col) : col;
                foreach (MonoBehaviour m in self.components.OfType<MonoBehaviour>().ToList()) if (!m.destroyed) Send(m, message, arg);
            }
            return true;
        }

        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : position - lastTouch;
            lastTouch = position;
            Input.current = new[] { new Touch { phase = phase, position = position, deltaPosition = delta } };
        }

        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.d; } }

        public static HashSet<KeyCode> Keys { get { return Input.keys; } }

        public static Object Clone(Object original, Vector3? position = null, Quaternion? rotation = null)
        {
            GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy;
            bool was = loading;
            loading = true;
            try { copy = CopyTree(src, map); }
            finally { loading = was; }
            foreach (KeyValuePair<Object, Object> p in map) if (p.Key is Component c) CopyFields(c, (Component)p.Value, map);
            copy.name = src.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!loading && copy.activeInHierarchy) Activate(copy);
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name) { tag = src.tag };
            go.SetActive(src.activeSelf);
            map[src] = go;
            foreach (Component c in src.components)
                map[c] = c is Transform && !(c is RectTransform) ? go.transform : go.AddComponent(c.GetType());
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Transform child in src.transform.children)
                ((GameObject)CopyTree(child.gameObject, map)).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Host).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from);
                    // UnityEvent fields are skipped, so the clone keeps whatever its constructor
                    // set, while Unity copies their persistent listeners.
                    if (v is Events.UnityEventBase) continue;
                    // Plain arrays, lists and serializable class values end up shared by reference
                    // with the clone, and lists of Objects are not remapped; Unity gives the clone
                    // its own copies.
                    if (v is Object o && map.ContainsKey(o)) v = map[o];
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array n = (Array)a.Clone();
                        for (int i = 0; i < n.Length; i++) if (n.GetValue(i) is Object e && map.ContainsKey(e)) n.SetValue(map[e], i);
                        v = n;
                    }
                    f.SetValue(to, v);
                }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }
    }
}
