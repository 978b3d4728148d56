// Stand-in for the Unity engine's object model: Object (with Unity's null rule and deferred
// Destroy), GameObject, Component, Behaviour, MonoBehaviour, coroutines and the inspector
// attributes. The lifecycle itself is driven by StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate on a plain Object makes a shallow member copy, so a copied Material shares its
    /// property map with the original, unlike Unity's independent copy; other departures from Unity
    /// are noted where they occur.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objectName;
        internal virtual void SetName(string value) => objectName = value;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;
        internal object MemberwiseCopy() => MemberwiseClone();

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (!(obj is null)) Host.destroys.Add((obj, Time.time + t)); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The root of a child object gets kept here; Unity applies DontDestroyOnLoad only to
            // root objects and warns for others.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is Component c) return (T)(Object)Host.Clone(c.gameObject, parent, null, null).GetComponentAt(c);
            if (original is GameObject g) return (T)(Object)Host.Clone(g, parent, null, null);
            var copy = (T)original.MemberwiseCopy();
            copy.destroyed = false;
            return copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            if (original is Component c) return (T)(Object)Host.Clone(c.gameObject, parent, position, rotation).GetComponentAt(c);
            return (T)(Object)Host.Clone(original as GameObject, parent, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, inScene = true, active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this, awoken = true };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null ? inScene : transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !Host.building) Host.SetLive(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (activeInHierarchy && !Host.building) Host.Wake(c);
            return c;
        }
        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);
        internal Component GetComponentAt(Component ofOriginal) =>
            components[ofOriginal.gameObject.components.IndexOf(ofOriginal)];

        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        internal override string GetName() => go.name;
        internal override void SetName(string value) => go.name = value;
        public T GetComponent<T>() => go.GetComponent<T>();
        public bool CompareTag(string t) => go.CompareTag(t);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && go != null && go.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// No check for an inactive object is made here; Unity refuses to start a coroutine on one
        /// and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }
        public void StopAllCoroutines() => Host.coroutines.ForEach(co => co.done |= co.owner == this);
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal bool realtime;
        internal Coroutine waitFor;
        internal bool done;
        internal int stepped;

        internal bool Ready => !done && (realtime ? Time.unscaledTime : Time.time) + 1e-5f >= resumeAt && (waitFor == null || waitFor.done);

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void Step()
        {
            waitFor = null;
            stepped = Host.frame;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); break; }
                if (!more) { stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator inner: stack.Push(inner); continue;
                    case WaitForSeconds w: resumeAt = Time.time + w.seconds; realtime = false; return;
                    case WaitForSecondsRealtime r: resumeAt = Time.unscaledTime + r.seconds; realtime = true; return;
                    case Coroutine c: waitFor = c; return;
                    default: return;
                }
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    /// <summary>
    /// The header text is discarded; Unity's HeaderAttribute keeps it in its header field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
