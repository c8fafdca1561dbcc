// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): not Unity itself, only the members the game's scripts use, doing what the engine does for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideAndDontSave = 61 }

    public class Object
    {
        static int nextId;
        [NonSerialized] internal readonly int id = ++nextId;
        [NonSerialized] internal bool destroyed;
        string objName = "";

        public virtual string name { get => objName; set => objName = value; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => id;

        // The engine's null rule: a destroyed object equals null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed, yNull = y is null || y.destroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => $"{name} ({GetType().Name})";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Clone(original, null, position, rotation);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, null, null);

        public static void Destroy(Object obj) => Engine.world.DestroyLater(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.world.DestroyLater(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.world.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // The root of the hierarchy is kept even when a child is passed; Unity applies
            // DontDestroyOnLoad only to root objects and logs a warning for a child.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool keep, asset, awake;
        internal string tagName = "Untagged";
        internal int layerValue;
        internal bool active = true;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool withTransform)
        {
            base.name = name;
            asset = Engine.world.buildingAssets;
            if (withTransform) AddInternal(new Transform());
            Engine.world.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public override string name
        {
            get => base.name;
            set { Engine.world?.Reindex(this, base.name, value, false); base.name = value; }
        }
        public string tag
        {
            get => tagName;
            // Any string is accepted as a tag here; Unity throws when the tag is not defined in
            // the project.
            set { Engine.world.Reindex(this, tagName, value, true); tagName = value; }
        }
        /// <summary>
        /// Any int is stored here; Unity logs an error and keeps the old layer when the value is
        /// outside 0 to 31.
        /// </summary>
        public int layer { get => layerValue; set => layerValue = value; }
        public bool activeSelf => active;
        internal bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                    if (!t.gameObject.active) return false;
                return !asset && !destroyed;
            }
        }

        public bool CompareTag(string tag) => tagName == tag;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.world.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            AddInternal(c);
            if (activeInHierarchy) Engine.world.Awaken(c);
            return c;
        }

        internal void AddInternal(Component c)
        {
            c.go = this;
            components.Add(c);
            Engine.world.Register(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        internal IEnumerable<Component> Live => components.Where(c => !c.destroyed).ToList();

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/', 2);
                foreach (var root in Engine.world.Roots())
                    if (root.name == parts[0] && root.activeInHierarchy)
                    {
                        Transform t = root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return Engine.world.Named(name).FirstOrDefault(g => g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.world.Tagged(tag).Where(g => g.activeInHierarchy).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(string type) =>
            go.Live.FirstOrDefault(c => c.GetType().Name == type);

        // Active objects only, this one and its children depth first, as the engine's default.
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            void Walk(Transform t)
            {
                if (!t.gameObject.activeInHierarchy) return;
                foreach (var c in t.gameObject.Live) if (c is T x) list.Add(x);
                foreach (var ch in t.children.ToList()) Walk(ch);
            }
            Walk(transform);
            return list.ToArray();
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.world.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();
        [NonSerialized] internal bool awake, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{go?.name}' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        public Transform parent { get => parentT; set => SetParent(value, true); }
        internal Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        internal Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

        public Vector3 position
        {
            get => parentT == null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRot : Quaternion.Mul(parentT.rotation, localRot);
            set => localRot = parentT == null ? value : Quaternion.Mul(parentT.rotation.Inverse, value);
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        internal Vector3 TransformPoint(Vector3 p) => Quaternion.Rotate(rotation, Vector3.Scale(lossyScale, p)) + position;
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Rotate(rotation.Inverse, p - position);
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }

        public int childCount => children.Count;
        /// <summary>
        /// An index out of range throws List's ArgumentOutOfRangeException here, where Unity throws
        /// a UnityException about the child being out of bounds.
        /// </summary>
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        // A child by name, or a path of names ("a/b"), inactive ones included.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.go.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 pos = position, scl = lossyScale;
            Quaternion rot = rotation;
            parentT?.children.Remove(this);
            parentT = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                localScl = new Vector3(ps.x == 0 ? 0 : scl.x / ps.x, ps.y == 0 ? 0 : scl.y / ps.y, ps.z == 0 ? 0 : scl.z / ps.z);
            }
            Engine.world.ActiveChanged(go);
        }

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : Quaternion.Rotate(rotation, translation);

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRot = Quaternion.Mul(localRot, q);
            else rotation = Quaternion.Mul(q, rotation);
        }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) =>
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
    }

    public enum Space { World = 0, Self = 1 }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    // A running coroutine: a stack of enumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float waitUntil = -1;
        Coroutine waitFor;
        AsyncOperation waitOp;
        internal bool done;
        internal readonly int startedFrame = Engine.world.frameCount;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready =>
            !done && (waitFor == null || waitFor.done) && (waitOp == null || waitOp.isDone) && Time.time >= waitUntil;

        // One run of the routine to its next yield; a throw is logged and ends it, as the engine does.
        internal void Step()
        {
            try { Run(); }
            catch (Exception ex) { Exceptions.Report(ex); done = true; }
        }

        void Run()
        {
            waitFor = null; waitOp = null; waitUntil = -1;
            while (stack.Count > 0 && !done)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator nested: stack.Push(nested); continue;
                    case WaitForSeconds w: waitUntil = Time.time + w.seconds; return;
                    case Coroutine c: waitFor = c; return;
                    case AsyncOperation op: waitOp = op; return;
                    default: return;
                }
            }
            done = true;
        }
    }
}
