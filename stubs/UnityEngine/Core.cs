// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public string name { get { return this is Component c ? c.gameObject._name : _name; } set { if (this is Component c) c.gameObject._name = value; else _name = value; } }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation); }
        public static void Destroy(Object obj) { if (obj) Host.pendingDestroy.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.kept = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in Host.ActiveComponents())
                if (c is T t && (!(c is Behaviour b) || b.enabled)) return t;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started, live;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && !Host.loading && awoken) { if (value) Host.On(this); else Host.Off(this); }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// print writes to the console output here rather than to Unity's log.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }
        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Host.clock + time, repeat = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Host.clock + time, repeat = repeatRate }); }
        public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == (object)this); }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unlike Unity, which refuses to start a coroutine on an inactive object, this runs
            // the first step regardless; later steps are dropped by Host.Step while the object is
            // inactive.
            Coroutine co = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(co);
            co.Advance();
            return co;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, asset;
        bool _active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }
        public Transform transform { get; internal set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return _active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            List<GameObject> tree = was ? Host.Tree(this).Where(g => g.activeInHierarchy).ToList() : null;
            _active = value;
            if (Host.loading) return;
            if (!was && activeInHierarchy) Host.Activate(this);
            else if (was && !value) foreach (GameObject g in tree) Host.Disable(g);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }
        public Component[] GetComponents() { return components.ToArray(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject g in Host.Tree(this))
                if (g.activeInHierarchy || g == this) { T t = g.GetComponent<T>(); if (t != null) return t; }
            return default(T);
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is Transform t)
            {
                Transform old = transform;
                t.CopyFrom(old);
                components[0] = t;
                transform = t;
                return t;
            }
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy && !Host.loading)
            {
                b.awoken = true;
                Host.Send(b, "Awake");
                if (b.enabled && !b.destroyed) Host.On(b);
            }
            return c;
        }
        /// <summary>
        /// Any string compares as a tag here; Unity reports an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }
        public static GameObject Find(string name)
        {
            return Host.All().FirstOrDefault(g => g.activeInHierarchy && (g.name == name || Host.Path(g) == name));
        }
        /// <summary>
        /// An undefined tag just finds nothing here, whereas Unity throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.All().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale { get; set; } = Vector3.one;

        internal void CopyFrom(Transform old)
        {
            _parent = old._parent;
            children = old.children;
            localPosition = old.localPosition;
            localRotation = old.localRotation;
            localScale = old.localScale;
            if (_parent != null) _parent.children[_parent.children.IndexOf(old)] = this;
            foreach (Transform c in children) c._parent = this;
        }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// World position ignores every parent's localScale here, unlike Unity: with an unrotated
        /// parent at (10,0,0) scaled 2, a child at local (1,0,0) reports (11,0,0), not (12,0,0).
        /// </summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }
        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Transform parent { get { return _parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (_parent != null) _parent.children.Remove(this); else Host.roots.Remove(gameObject);
            _parent = p;
            if (p != null) p.children.Add(this); else if (!gameObject.asset) Host.roots.Add(gameObject);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// anchoredPosition is a separate value here, unlinked from localPosition and position,
        /// whereas Unity moves the transform when it changes.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public void GetLocalCorners(Vector3[] corners)
        {
            float x0 = -pivot.x * sizeDelta.x, y0 = -pivot.y * sizeDelta.y;
            float x1 = x0 + sizeDelta.x, y1 = y0 + sizeDelta.y;
            corners[0] = new Vector3(x0, y0, 0);
            corners[1] = new Vector3(x0, y1, 0);
            corners[2] = new Vector3(x1, y1, 0);
            corners[3] = new Vector3(x1, y0, 0);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long resumeFrame;
        internal double resumeAt;
        internal AsyncOperation waitFor;

        internal bool Ready { get { return Host.frame >= resumeFrame && Host.clock >= resumeAt - 1e-6 && (waitFor == null || waitFor.isDone); } }
        internal void Advance()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Host.Log(owner, e); more = false; }
            if (!more) { Host.coroutines.Remove(this); return; }
            // Any other yielded value, a nested Coroutine included, waits just one frame here;
            // Unity would wait for that coroutine to finish.
            object y = routine.Current;
            resumeFrame = Host.frame + 1;
            resumeAt = y is WaitForSeconds w ? Host.clock + w.seconds : 0;
            waitFor = y as AsyncOperation;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }

    public static class Resources
    {
        internal static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        /// <summary>
        /// Every path loads: an unknown one gives a new empty asset named after its last segment,
        /// such as "Cube" for "Prefabs/Cube", where Unity returns null.
        /// </summary>
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out GameObject go))
                loaded[path] = go = Host.Asset(new GameObject(path.Split('/').Last()));
            return go;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Host.loadingOp = new AsyncOperation { scene = sceneName };
            return Host.loadingOp;
        }
        public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
    }
}
