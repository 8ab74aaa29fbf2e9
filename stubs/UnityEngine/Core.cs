// Stand-in for Unity's engine (UnityEngine): the object model, the life cycle of components and
// the messages sent to them by name, coroutines and the frame loop. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        string objName = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object && this == (Object)o || o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, go => { go.transform.position = position; go.transform.rotation = rotation; });
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        static Object Instantiate(Object original, Action<GameObject> place)
        {
            GameObject asset = original as GameObject;
            if (asset == null || asset.prefabPath == null)
            {
                // Unity clones any object, including components and objects already in the scene.
                // This stub clones only a GameObject returned by Resources.Load for a path
                // registered as a prefab, and it throws for anything else.
                throw new NotSupportedException("only prefabs registered with Host.RegisterPrefab can be instantiated");
            }
            return Host.Build(() =>
            {
                GameObject go = Host.prefabs[asset.prefabPath]();
                go.name = asset.name + "(Clone)";
                if (place != null) place(go);
                return go;
            });
        }

        public static void Destroy(Object obj) { Host.Destroy(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so asking for GameObject itself finds nothing here,
            // while Unity returns the active GameObjects.
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed partial class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal string prefabPath;
        internal bool keepOnLoad;
        bool active = true;
        public int layer;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Transform t = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
            Host.objects.Add(this);
            foreach (Type type in types.Where(x => !typeof(Transform).IsAssignableFrom(x))) AddComponent(type);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            // Turning an object off sends no OnDisable here, while Unity sends it to the enabled
            // components that leave the active hierarchy. Only turning an object on sends
            // messages.
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Activated(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.type) == null) AddComponent(req.type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Host.Added(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(GetComponents<T>());
                foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        /// <summary>
        /// A name is matched whole against active objects; Unity also reads a name containing '/'
        /// as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.Find(name); }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        /// <summary>
        /// A method name that no component has is skipped silently here. Unity's SendMessage
        /// defaults to requiring a receiver and logs an error instead.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray()) Host.Send(c, methodName, value);
        }
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public partial class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                MonoBehaviour m = this as MonoBehaviour;
                // Setting enabled to false sends no OnDisable, unlike Unity.
                if (!was && value && m != null && m.awoken && gameObject.activeInHierarchy) Host.Send(m, "OnEnable", null);
            }
        }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this };
            // The first step runs even on an inactive object. Unity refuses to start a coroutine
            // there and logs an error.
            Host.Step(c);
            if (!c.done) Host.coroutines.Add(c);
            return c;
        }
        public void StopAllCoroutines() { foreach (Coroutine c in Host.coroutines.Where(x => x.owner == (object)this)) c.done = true; }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float wait;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static partial class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static partial class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name)
        {
            if (name != null && Host.scenes.ContainsKey(name)) Host.pendingLoad = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }
    }

    public static partial class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load<Object>(path); }
        public static T Load<T>(string path) where T : Object
        {
            Object found;
            if (!loaded.TryGetValue(path, out found))
            {
                string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
                string file = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                // Unity gives null for a missing asset, but here a missing Sprite or Texture comes
                // back as a new blank one.
                if (Host.prefabs.ContainsKey(path)) found = new GameObject(path.Split('/').Last()) { prefabPath = path };
                else if (file != null) found = new TextAsset(System.IO.File.ReadAllText(file));
                else if (typeof(T) == typeof(Sprite)) found = new Sprite();
                else if (typeof(Texture).IsAssignableFrom(typeof(T))) found = new Texture2D();
                if (found is GameObject) Host.objects.Remove((GameObject)found);
                if (found != null) found.name = path.Split('/').Last();
                loaded[path] = found;
            }
            return found as T;
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            // Unity's version also returns loaded assets and prefabs. Here only objects in the
            // scene list are searched, so prefabs loaded through Resources.Load are not found.
            return Host.objects.SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public static partial class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
        static bool held, heldNext, down, up;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// An axis that was never set reads 0 here, while Unity throws an ArgumentException for an
        /// axis not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        /// <summary>
        /// Only button 0 is modelled; other buttons always read false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key); }

        // Host side: what the player's finger and keys do in the next frame.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetMouse(Vector3 position, bool pressed) { mousePosition = position; heldNext = pressed; }
        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        internal static void BeginFrame()
        {
            down = heldNext && !held;
            up = !heldNext && held;
            held = heldNext;
            keysNow = keysNext;
            keysNext = new HashSet<KeyCode>();
        }
        internal static void Reset()
        {
            axes.Clear();
            keysNext.Clear();
            keysNow.Clear();
            held = heldNext = down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    // The host side: what the Unity player does. Used only by player/ and tests/.
    public static partial class Host
    {
        public static float frameTime = 1f / 30f;
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingLoad;
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int building;

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
        public static bool IsScene(string name) { return scenes.ContainsKey(name); }

        // Loads a scene at once, as the player does for the first one.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(go);
            Application.loadedLevelName = name;
            Build(() => { scenes[name](); return 0; });
        }

        // Everything made inside build wakes only once the whole of it is made.
        public static T Build<T>(Func<T> build)
        {
            building++;
            T result;
            try { result = build(); }
            finally { building--; }
            if (building == 0)
            {
                Component[] woken = pendingAwake.ToArray();
                pendingAwake.Clear();
                foreach (Component c in woken) if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
            }
            return result;
        }

        public static GameObject Find(string name, int nth = 1)
        {
            return objects.Where(g => g.name == name && g.activeInHierarchy).Skip(nth - 1).FirstOrDefault();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.Max(1, Mathf.RoundToInt(seconds / frameTime)); i++) Frame();
        }

        public static void Frame()
        {
            Input.BeginFrame();
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.realtimeSinceStartup += frameTime;
            Time.time += Time.deltaTime;
            MonoBehaviour[] live = Live();
            foreach (MonoBehaviour m in live)
            {
                if (!m.started && Running(m))
                {
                    m.started = true;
                    IEnumerator routine = Send(m, "Start", null) as IEnumerator;
                    if (routine != null) m.StartCoroutine(routine);
                }
            }
            // No FixedUpdate or LateUpdate is ever sent, unlike Unity. Physics steps once per
            // frame after coroutines, where Unity runs it in fixed steps before Update.
            foreach (MonoBehaviour m in live) if (m.started && Running(m)) Send(m, "Update", null);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                c.wait -= Time.deltaTime;
                if (c.wait <= 0) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            Physics.Simulate();
            // OnGUI is called once per frame here, while Unity may call it several times a frame,
            // once for each GUI event.
            foreach (MonoBehaviour m in Live()) if (m.started && Running(m)) Send(m, "OnGUI", null);
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            if (pendingLoad != null)
            {
                string name = pendingLoad;
                pendingLoad = null;
                LoadScene(name);
            }
        }

        // Clears the running game (objects, time, input, saved prefs); the registrations stay.
        public static void Reset()
        {
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            pendingAwake.Clear();
            pendingLoad = null;
            Physics.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Time.realtimeSinceStartup = Time.time = 0f;
            Application.loadedLevelName = null;
        }

        static MonoBehaviour[] Live() { return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }
        static bool Running(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy; }

        internal static void Added(Component c)
        {
            if (building > 0) pendingAwake.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c);
        }

        internal static void Activated(GameObject go)
        {
            if (building > 0) return;
            foreach (Component c in go.GetComponentsInChildren<Component>())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && m.awoken) { if (m.enabled) Send(m, "OnEnable", null); }
                else Wake(c);
            }
        }

        static void Wake(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null || m.awoken) return;
            m.awoken = true;
            Send(m, "Awake", null);
            if (m.enabled && !m.destroyed) Send(m, "OnEnable", null);
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                WaitForSeconds w = c.routine.Current as WaitForSeconds;
                // Only WaitForSeconds makes a wait. Any other yielded value, a Coroutine included,
                // resumes on the next frame, while Unity waits for a yielded coroutine to finish.
                c.wait = w != null ? w.seconds : 0f;
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e, c.owner.GetType().Name + " coroutine");
            }
        }

        static MethodInfo Method(Type type, string name, object value)
        {
            string key = type.FullName + "." + name + (value == null ? "" : ":" + value.GetType().FullName);
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(mi => mi.Name == name).ToArray();
                    found = named.FirstOrDefault(mi => mi.GetParameters().Length == 1 && value != null && mi.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                        ?? named.FirstOrDefault(mi => mi.GetParameters().Length == 0)
                        ?? named.FirstOrDefault(mi => mi.GetParameters().Length == 1 && mi.GetParameters()[0].IsOptional);
                }
                methods[key] = found;
            }
            return found;
        }

        // Calls the named method of a component, public or private, with the value or with none.
        internal static object Send(Component c, string name, object value)
        {
            MethodInfo mi = Method(c.GetType(), name, value);
            if (mi == null) return null;
            ParameterInfo[] ps = mi.GetParameters();
            try { return mi.Invoke(c, ps.Length == 0 ? null : new[] { value ?? ps[0].DefaultValue }); }
            catch (TargetInvocationException e) { Report(e.InnerException, c.GetType().Name + "." + name); return null; }
        }

        static void Report(Exception e, string where)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send(c, "OnDestroy", null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToArray()) Send(m, "OnDestroy", null);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
        }
    }
}
