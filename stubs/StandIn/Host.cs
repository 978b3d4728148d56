// Not part of Unity's API: the host side of the engine stand-in. The start and the tests play the
// engine through it: reset the world, run frames, press buttons, set axes and the mouse, set the
// scene build list, send trigger and collision messages, and read the logged exceptions, the
// sounds played and whether the game asked to quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static int frame;
        internal static string sceneToLoad;
        internal static bool building;

        /// <summary>Exceptions thrown by scripts, logged as Unity logs them; the frame went on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Every clip an AudioSource played, with Play or PlayOneShot, in order.</summary>
        public static readonly List<AudioClip> Sounds = new List<AudioClip>();
        /// <summary>Set when the game called Application.Quit.</summary>
        public static bool QuitCalled { get; internal set; }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear(); destroys.Clear(); coroutines.Clear(); invokes.Clear();
            Exceptions.Clear(); Sounds.Clear();
            QuitCalled = false;
            frame = 0;
            sceneToLoad = null;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll();
            Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
            Screen.SetResolution(1920, 1080, true);
            QualitySettings.SetQualityLevel(0);
            QualitySettings.antiAliasing = 0;
            SceneManager.Reset();
            Steamworks.SteamClient.Reset();
        }

        /// <summary>Builds the active scene as Unity loads one: the objects and their fields first,
        /// then Awake and OnEnable on the active ones.</summary>
        public static void Build(string sceneName, Action scene)
        {
            SceneManager.Activate(sceneName);
            int first = objects.Count;
            building = true;
            try { scene(); }
            finally { building = false; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.activeInHierarchy) g.components.ToList().ForEach(Wake);
        }

        /// <summary>A GameObject kept out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { inScene = false };

        public static void SetScenes(params string[] buildList) => SceneManager.buildList = buildList.ToList();

        public static void Press(string button) { Input.held.Add(button); Input.pendingDown.Add(button); }
        public static void Release(string button) { Input.held.Remove(button); Input.pendingUp.Add(button); }
        /// <summary>Presses the button, runs one frame and releases it.</summary>
        public static void Tap(string button) { Press(button); Frame(); Release(button); }
        public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
        public static void SetMouse(Vector3 position) => Input.mousePosition = position;

        /// <summary>Sends a message (OnTriggerEnter, OnCollisionEnter, ...) to every script on target.</summary>
        public static void Send(GameObject target, string message, object arg = null)
        {
            foreach (Component c in target.components.ToList())
                if (c is MonoBehaviour) Call(c, message, arg, true);
        }

        /// <summary>The Collision that OnCollisionEnter receives when other hits the target.</summary>
        public static Collision CollisionWith(Collider other) => new Collision(other);

        public static void Frame(float step = 0.02f)
        {
            frame++;
            Input.BeginFrame();
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += step;
            List<Component> scripts = Live<MonoBehaviour>().ToList<Component>();
            foreach (Component c in scripts)
                if (Runs(c) && !c.started) { c.started = true; Call(c, "Start"); }
            // Unity runs FixedUpdate zero or more times a frame, as many times as fixedDeltaTime
            // fits into the elapsed time. Here it runs exactly once a frame while timeScale is
            // above zero, whatever step is passed, and physics steps once with it.
            if (Time.timeScale > 0f)
            {
                float dt = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEach(scripts, "FixedUpdate");
                Physics.Step(Live<Rigidbody>());
                Time.deltaTime = dt;
            }
            ForEach(scripts, "Update");
            foreach (NavMeshAgent agent in Live<NavMeshAgent>().Where(a => a.enabled)) agent.Step();
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) co.done = true;
                else if (co.stepped != frame && co.Ready) co.Step();
            }
            coroutines.RemoveAll(co => co.done);
            foreach (var inv in invokes.Where(i => i.at <= Time.time + 1e-5f).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            ForEach(scripts, "LateUpdate");
            foreach (var d in destroys.Where(d => d.at <= Time.time + 1e-5f).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (sceneToLoad != null) LoadScene();
            Input.EndFrame();
        }

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();

        static bool Runs(Component c) => !c.destroyed && c.awoken && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        static void ForEach(List<Component> scripts, string method)
        {
            foreach (Component c in scripts)
                if (Runs(c)) Call(c, method);
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>Calls a script's message method by name, whatever its access; a method declared
        /// with no parameter also takes a message sent with an argument.</summary>
        internal static void Call(Component c, string method, object arg = null, bool withArg = false)
        {
            if (!methods.TryGetValue((c.GetType(), method, withArg), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == method && x.GetParameters().Length <= (withArg ? 1 : 0))
                        .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[(c.GetType(), method, withArg)] = m;
            }
            if (m == null) return;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Any message method that returns IEnumerator is started as a coroutine here,
                // Update and Awake included. Unity runs only some messages, such as Start and the
                // collision ones, as coroutines.
                if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.go.activeInHierarchy) Call(c, "OnEnable");
        }

        /// <summary>The object and its active children have just become active, or inactive.</summary>
        internal static void SetLive(GameObject go, bool live)
        {
            foreach (Component c in go.components.ToList())
            {
                if (live) Wake(c);
                else if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable");
            }
            if (!live) coroutines.ForEach(co => co.done |= co.owner.go == go);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.active) SetLive(child.gameObject, live);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) SetLive(g, false);
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToList())
                {
                    if (c.awoken && !(c is Transform)) Call(c, "OnDestroy");
                    c.destroyed = true;
                }
                g.transform.parent = null;
                objects.Remove(g);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c.awoken && c is Behaviour b && b.enabled && c.go.activeInHierarchy) Call(c, "OnDisable");
                if (c.awoken) Call(c, "OnDestroy");
                c.go.components.Remove(c);
            }
            o.destroyed = true;
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent is null && g.inScene && !g.kept).ToList())
                DestroyNow(g);
            SceneManager.Activate(name);
        }

        /// <summary>Instantiate: an active copy whose components are copies, with references inside
        /// the copied tree pointing at the copy.</summary>
        internal static GameObject Clone(GameObject original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            if (copy.activeInHierarchy) SetLive(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { active = original.active, tag = original.tag, layer = original.layer };
            g.transform.localPosition = original.transform.localPosition;
            g.transform.localRotation = original.transform.localRotation;
            g.transform.localScale = original.transform.localScale;
            map[original] = g;
            map[original.transform] = g.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseCopy takes every instance field, including private and non-serialized
                // ones, so the copy starts with the original's current values in them. Unity's
                // Instantiate would leave non-serialized fields at their initial values.
                var cc = (Component)c.MemberwiseCopy();
                cc.go = g; cc.awoken = cc.started = false;
                g.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out Object n) ? n : o;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(Remap(item, map));
                    return copy;
                // Unity does not serialize dictionaries, so its Instantiate does not carry their
                // entries over. Here a new dictionary of the same type receives them.
                case IDictionary dict:
                    var d = (IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (DictionaryEntry e in dict) d[e.Key] = e.Value;
                    return d;
                // Other reference objects are shared by the original and the copy, where Unity's
                // Instantiate makes a separate copy of serializable class fields.
                default: return value;
            }
        }
    }
}
