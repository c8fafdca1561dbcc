// Stand-in for the Unity engine's player loop: not Unity itself. It keeps the live objects, runs the frames
// (Awake/OnEnable/Start/FixedUpdate/physics/mouse/Update/coroutines/tweens/animators/LateUpdate, destroys and
// scene loads at frame end), and is what the host drives: scenes it builds in code, assets it registers,
// the mouse and keys it sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Engine
    {
        internal static World world = new World();
        /// <summary>
        /// Every frame is given exactly this duration, whereas Unity measures the real time each
        /// frame took.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>Scene builders by name, in build order (the engine's build settings).</summary>
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        public static event Action<string> SceneLoaded;
        public static event Action<string> Logged;
        public static bool QuitRequested => world.quit;
        public static bool LoadPending => world.pendingScene != null;

        /// <summary>Starts a new world: every object, asset, time and input state is dropped.</summary>
        public static void Reset()
        {
            world = new World();
            SceneLoaded = null;
            Logged = null;
            Time.Reset();
            Input.Reset();
            Tweens.Reset();
            Resources.registry.Clear();
            Resources.placeholders.Clear();
            Screen.Reset();
        }

        /// <summary>Builds objects as assets (prefabs): never awake, never updated, only copied by Instantiate.</summary>
        public static void BuildAssets(Action build)
        {
            bool was = world.buildingAssets;
            world.buildingAssets = true;
            try { build(); } finally { world.buildingAssets = was; }
        }

        public static void DefineLayer(string name, int index)
        {
            while (LayerMask.names.Count <= index) LayerMask.names.Add(null);
            LayerMask.names[index] = name;
        }

        public static void RegisterResource(string path, UnityEngine.Object asset) => Resources.registry[path] = asset;

        /// <summary>Root motion of an Animator state (world units a second, times speed and the sign of localScale.x).</summary>
        public static void SetRootMotion(Animator animator, string state, Vector3 velocity) => animator.rootMotion[state] = velocity;

        public static void LoadFirstScene() => SceneManager.LoadScene(0);

        public static void Frame() => world.Frame(FrameTime);

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n && !world.quit; i++) Frame();
        }

        // Input, as the player's hand gives it; it takes effect on the next frame.
        public static void SetMouse(Vector3 screen) => Input.mouse = screen;
        public static void MouseButton(int button, bool down) => Input.SetButton(button, down);
        public static void Key(KeyCode key) => Input.keysDown.Add(key);
        public static void Scroll(float amount) => Input.scroll = amount;
        public static Vector3 WorldToScreen(Vector3 p)
        {
            Camera cam = Camera.main;
            return cam == null ? p : cam.WorldToScreen(p);
        }
        /// <summary>Whether a screen point is on the screen, where the pointer can be.</summary>
        public static bool OnScreen(Vector3 s) => s.x >= 0 && s.y >= 0 && s.x <= Screen.width && s.y <= Screen.height;

        public static IEnumerable<GameObject> Objects() => world.Objects();
        public static IEnumerable<Collider> Colliders() => world.LiveColliders();
        internal static void Log(string line) => Logged?.Invoke(line);
        internal static void RaiseSceneLoaded(string name) => SceneLoaded?.Invoke(name);
    }

    internal sealed class World
    {
        readonly List<GameObject> objects = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        readonly List<(float at, UnityEngine.Object obj)> timedDestroys = new List<(float, UnityEngine.Object)>();
        readonly List<UnityEngine.Object> pendingDestroys = new List<UnityEngine.Object>();
        readonly Dictionary<(int, int), (Collider a, Collider b)> contacts = new Dictionary<(int, int), (Collider, Collider)>();
        readonly HashSet<MonoBehaviour> onEnabled = new HashSet<MonoBehaviour>();
        internal bool buildingAssets, deferLifecycle, quit;
        internal int frameCount;
        internal int activeScene = -1;
        internal string pendingScene;
        float fixedAccumulator;
        GameObject hover, pressed;

        readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
        readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>>();
        readonly List<MonoBehaviour> monos = new List<MonoBehaviour>();
        readonly List<Collider> colliders = new List<Collider>();
        readonly List<Animator> animators = new List<Animator>();

        internal void Register(GameObject go)
        {
            objects.Add(go);
            Index(byName, go.name, go);
            Index(byTag, go.tagName, go);
        }
        internal void Register(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour m) monos.Add(m);
            if (c is Collider col) colliders.Add(col);
            if (c is Animator a) animators.Add(a);
        }

        static void Index(Dictionary<string, List<GameObject>> index, string key, GameObject go)
        {
            if (!index.TryGetValue(key ?? "", out var list)) index[key ?? ""] = list = new List<GameObject>();
            list.Add(go);
        }

        internal void Reindex(GameObject go, string from, string to, bool tag)
        {
            var index = tag ? byTag : byName;
            if (from == to || !index.TryGetValue(from ?? "", out var list) || !list.Remove(go)) return;
            Index(index, to, go);
        }

        static readonly List<GameObject> none = new List<GameObject>();
        internal IEnumerable<GameObject> Named(string name) =>
            (byName.TryGetValue(name ?? "", out var l) ? l : none).Where(g => !g.destroyed && !g.asset).ToList();
        internal IEnumerable<GameObject> Tagged(string tag) =>
            (byTag.TryGetValue(tag ?? "", out var l) ? l : none).Where(g => !g.destroyed && !g.asset).ToList();

        internal IEnumerable<GameObject> Objects() => objects.Where(g => !g.destroyed && !g.asset).ToList();
        internal IEnumerable<GameObject> Roots() => Objects().Where(g => g.transform.parentT == null);

        internal List<MonoBehaviour> Behaviours() => monos.Where(b => !b.go.asset).ToList();

        internal bool IsLive(Behaviour b) => b.isEnabled && !b.destroyed && b.go.activeInHierarchy;

        // --- lifecycle ---
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Message(Type t, string name, int args)
        {
            if (messages.TryGetValue((t, name), out var m)) return m;
            for (Type k = t; k != null && k != typeof(MonoBehaviour) && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return messages[(t, name)] = m;
        }

        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var m = Message(b.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                object r = m.Invoke(b, args);
                if (r is System.Collections.IEnumerator e && b.go.activeInHierarchy) b.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Exceptions.Report(ex.InnerException); }
        }

        internal void Awaken(Component c)
        {
            if (deferLifecycle || !(c is MonoBehaviour b)) return;
            Refresh(b);
        }

        void Refresh(MonoBehaviour b)
        {
            if (b.destroyed || b.go.asset) return;
            bool activeH = b.go.activeInHierarchy;
            if (activeH && !b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            bool live = IsLive(b);
            if (live && !onEnabled.Contains(b) && b.awake)
            {
                onEnabled.Add(b);
                Send(b, "OnEnable");
            }
            else if (!live && onEnabled.Contains(b))
            {
                onEnabled.Remove(b);
                Send(b, "OnDisable");
            }
            if (!b.go.activeInHierarchy) StopCoroutines(b);
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (var co in b.coroutines) co.done = true;
            b.coroutines.Clear();
        }

        void RefreshTree(GameObject go)
        {
            if (deferLifecycle || go.asset) return;
            foreach (var c in go.Live) if (c is MonoBehaviour b) Refresh(b);
            foreach (var ch in go.transform.children.ToList()) RefreshTree(ch.go);
        }

        internal void ActiveChanged(GameObject go) => RefreshTree(go);
        internal void EnabledChanged(Behaviour b) { if (b is MonoBehaviour m) Refresh(m); }

        /// <summary>Runs a scene build with lifecycle calls held back, then wakes everything it made.</summary>
        internal void Build(Action build)
        {
            int from = components.Count;
            deferLifecycle = true;
            try { build(); }
            catch (Exception ex) { Exceptions.Report(ex); }
            finally { deferLifecycle = false; }
            foreach (var b in components.Skip(from).OfType<MonoBehaviour>().ToList()) Refresh(b);
        }

        // --- destroy ---
        internal void DestroyLater(UnityEngine.Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            if (t <= 0) pendingDestroys.Add(obj);
            else timedDestroys.Add((Time.time + t, obj));
        }

        internal void DestroyNow(UnityEngine.Object obj)
        {
            if (obj is null || obj.destroyed) return;
            switch (obj)
            {
                case Transform tr: DestroyNow(tr.go); return;
                case GameObject go:
                    foreach (var ch in go.transform.children.ToList()) DestroyNow(ch.go);
                    foreach (var c in go.components.ToList()) Kill(c);
                    go.transform.parentT?.children.Remove(go.transform);
                    go.destroyed = true;
                    objects.Remove(go);
                    byName[go.name ?? ""].Remove(go);
                    byTag[go.tagName ?? ""].Remove(go);
                    return;
                case Component c:
                    Kill(c);
                    c.go.components.Remove(c);
                    return;
                default: obj.destroyed = true; return;
            }
        }

        void Kill(Component c)
        {
            if (c is MonoBehaviour b && !b.go.asset)
            {
                if (onEnabled.Remove(b)) Send(b, "OnDisable");
                if (b.awake) Send(b, "OnDestroy");
                StopCoroutines(b);
            }
            c.destroyed = true;
            components.Remove(c);
            if (c is MonoBehaviour m) monos.Remove(m);
            if (c is Collider col) colliders.Remove(col);
            if (c is Animator a) animators.Remove(a);
        }

        // --- the frame ---
        internal void Frame(float dt)
        {
            frameCount++;
            Time.BeginFrame(dt);
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedStep - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedStep;
                Time.InFixed(true);
                foreach (var b in Behaviours()) if (b.started && IsLive(b)) Send(b, "FixedUpdate");
                Physics.Step(this);
                Time.InFixed(false);
            }
            Mouse();
            RunStarts();
            foreach (var b in Behaviours()) if (b.started && IsLive(b)) Send(b, "Update");
            StepCoroutines();
            Tweens.Update();
            foreach (var a in animators.ToList()) a.Advance();
            RunStarts();
            foreach (var b in Behaviours()) if (b.started && IsLive(b)) Send(b, "LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var todo = Behaviours().Where(b => !b.started && IsLive(b)).ToList();
                if (todo.Count == 0) return;
                foreach (var b in todo)
                {
                    if (b.started || !IsLive(b)) continue;
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        void StepCoroutines()
        {
            foreach (var b in Behaviours())
                foreach (var co in b.coroutines.ToList())
                {
                    if (co.done || co.startedFrame == frameCount || !co.Ready) continue;
                    co.Step();
                }
            foreach (var b in Behaviours()) b.coroutines.RemoveAll(c => c.done);
        }

        void EndOfFrame()
        {
            if (timedDestroys.Count > 0)
                foreach (var d in timedDestroys.Where(d => d.at <= Time.time).ToList())
                {
                    timedDestroys.Remove(d);
                    pendingDestroys.Add(d.obj);
                }
            while (pendingDestroys.Count > 0)
            {
                var list = pendingDestroys.ToList();
                pendingDestroys.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            if (pendingScene != null) LoadNow();
        }

        void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            int index = Engine.Scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            foreach (var root in Roots().Where(r => !r.keep).ToList()) DestroyNow(root);
            timedDestroys.RemoveAll(d => d.obj.destroyed);
            contacts.Clear();
            hover = pressed = null;
            activeScene = index;
            Engine.RaiseSceneLoaded(Engine.Scenes[index].name);
            Build(Engine.Scenes[index].build);
        }

        // --- physics contacts, called once a fixed step ---
        internal IEnumerable<Collider> LiveColliders() =>
            colliders.Where(c => c.enabled && !c.destroyed && c.go.activeInHierarchy).ToList();

        internal void Contacts(List<(Collider a, Collider b)> touching)
        {
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            foreach (var (a, b) in touching) now[(a.id, b.id)] = (a, b);
            foreach (var kv in now)
                Collide(kv.Value.Item1, kv.Value.Item2, contacts.ContainsKey(kv.Key) ? "OnCollisionStay" : "OnCollisionEnter");
            foreach (var kv in contacts)
                if (!now.ContainsKey(kv.Key) && !kv.Value.a.destroyed && !kv.Value.b.destroyed)
                    Collide(kv.Value.a, kv.Value.b, "OnCollisionExit");
            contacts.Clear();
            foreach (var kv in now) contacts[kv.Key] = kv.Value;
        }

        static void Collide(Collider a, Collider b, string message)
        {
            foreach (var m in a.go.Live.OfType<MonoBehaviour>().ToList()) Send(m, message, new Collision(b));
            foreach (var m in b.go.Live.OfType<MonoBehaviour>().ToList()) Send(m, message, new Collision(a));
        }

        // --- mouse messages, as the engine sends them to the front collider under the pointer ---
        void Mouse()
        {
            Camera cam = Camera.main;
            GameObject hit = null;
            if (cam != null && Engine.OnScreen(Input.mouse))
            {
                Vector3 p = cam.ScreenToWorldPoint(Input.mouse);
                hit = Physics.Pick(p.x, p.y)?.go;
            }
            if (hover != null && hover != hit) SendAll(hover, "OnMouseExit");
            if (hit != null && hover != hit) SendAll(hit, "OnMouseEnter");
            hover = hit;
            if (hit != null) SendAll(hit, "OnMouseOver");
            if (Input.GetMouseButtonDown(0) && hit != null)
            {
                pressed = hit;
                SendAll(hit, "OnMouseDown");
            }
            if (pressed != null && Input.held[0]) SendAll(pressed, "OnMouseDrag");
            if (pressed != null && Input.up[0])
            {
                SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static void SendAll(GameObject go, string message)
        {
            if (go == null) return;
            foreach (var m in go.Live.OfType<MonoBehaviour>().ToList()) Send(m, message);
        }
    }

    /// <summary>What the engine does with an exception thrown by a script: logs it and goes on.</summary>
    internal static class Exceptions
    {
        internal static void Report(Exception ex)
        {
            var frame = new System.Diagnostics.StackTrace(ex, true).GetFrames()?
                .FirstOrDefault(f => f.GetFileName() != null);
            string where = frame == null ? "" : $" ({System.IO.Path.GetFileName(frame.GetFileName())}:{frame.GetFileLineNumber()})";
            // Logs only the exception's type, its message and the first stack frame that has a
            // file name, whereas Unity's console shows the full stack trace.
            Debug.LogError($"{ex.GetType().Name}: {ex.Message}{where}");
        }
    }
}
