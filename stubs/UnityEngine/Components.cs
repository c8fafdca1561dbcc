// Stand-in for the Unity engine's renderers, camera, animator, audio and particles as the game uses them:
// not Unity itself. Values are kept and read back; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class ScriptableObject : Object { }

    public class Shader : Object
    {
        static readonly List<string> ids = new List<string>();
        public static int PropertyToID(string name)
        {
            int i = ids.IndexOf(name);
            if (i < 0) { ids.Add(name); i = ids.Count - 1; }
            return i;
        }
    }

    public class Material : Object
    {
        internal Dictionary<int, float> floats = new Dictionary<int, float>();
        internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal Material() { }
        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<int, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
        }
        public void SetColor(string name, Color value) => colors[name] = value;
        internal void SetFloat(int id, float value) => floats[id] = value;
    }

    public class Renderer : Component
    {
        internal Material shared;
        [NonSerialized] Material instance;
        internal Bounds? setBounds;
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get => shared; set { shared = value; instance = null; } }
        // The first read makes this renderer's own copy, as the engine does.
        public Material material
        {
            get
            {
                if (instance == null) { instance = shared == null ? new Material() : new Material(shared); shared = instance; }
                return instance;
            }
            set { shared = instance = value; }
        }
        public Bounds bounds
        {
            // With no bounds set, this stub gives a box centred on the position and sized by the
            // lossy scale, unlike Unity, which computes bounds from what the renderer actually
            // draws.
            get => setBounds ?? new Bounds(transform.position, Vector3.Scale(transform.lossyScale, Vector3.one));
            set => setBounds = value;
        }
    }

    public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1 }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        public SpriteMaskInteraction maskInteraction { get; set; }
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.3f;
        public float orthographicSize { get; set; } = 5;

        public static Camera main =>
            Engine.world.Tagged("MainCamera").Where(g => g.activeInHierarchy)
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// Every camera is treated here as orthographic and unrotated, with z simply added to the
        /// camera's z, unlike Unity, which applies the camera's projection and rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
                c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
        }

        internal Vector3 WorldToScreen(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f,
                (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane)), Quaternion.Rotate(transform.rotation, Vector3.forward));
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    // Keeps the state each layer plays; the time runs by speed over one-second clips; a state may carry
    // a root-motion velocity that moves the object, as walk clips do.
    public class Animator : Behaviour
    {
        internal Dictionary<string, Vector3> rootMotion = new Dictionary<string, Vector3>();
        internal Dictionary<int, string> states = new Dictionary<int, string>();
        internal Dictionary<int, float> times = new Dictionary<int, float>();
        internal bool playback;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;

        internal string State(int layer) => states.TryGetValue(layer, out var s) ? s : null;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = times.TryGetValue(layerIndex, out var t) ? t : 0 };

        public void Play(string stateName) => Play(stateName, 0, 0);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            states[layer] = stateName;
            times[layer] = normalizedTime;
            playback = false;
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration) => CrossFade(stateName, normalizedTransitionDuration, 0, 0);
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) => CrossFade(stateName, normalizedTransitionDuration, layer, 0);
        /// <summary>
        /// The transition duration is ignored: the state switches at once, unlike Unity, which
        /// blends between the states over that time.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
        {
            if (State(layer) == stateName) return;
            Play(stateName, layer, normalizedTimeOffset);
        }

        public void StartPlayback() => playback = true;

        internal void Advance()
        {
            if (destroyed || !enabled || playback || !gameObject.activeInHierarchy) return;
            float dt = Time.deltaTime * speed;
            foreach (var layer in states.Keys.ToList())
                times[layer] = (times.TryGetValue(layer, out var t) ? t : 0) + dt;
            string s = State(0);
            if (s != null && rootMotion.TryGetValue(s, out var v))
                transform.position += v * (dt * Math.Sign(transform.localScale.x));
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;
        internal bool playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class ParticleSystem : Component
    {
        internal float duration = 1;
        internal bool playing;

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem s) { system = s; }
            public float duration { get => system.duration; set => system.duration = value; }
            /// <summary>
            /// This always reads 1000 and drops any value set, unlike Unity, where maxParticles
            /// keeps what is assigned.
            /// </summary>
            public int maxParticles { get => 1000; set { } }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
        }

        public MainModule main => new MainModule(this);
        public void Play() => playing = true;
        // No particles are emitted or simulated: the alive ones are those last given to SetParticles.
        [NonSerialized] Particle[] alive = new Particle[0];
        public int GetParticles(Particle[] particles) { int n = Math.Min(alive.Length, particles.Length); Array.Copy(alive, particles, n); return n; }
        public void SetParticles(Particle[] particles, int size) => alive = particles.Take(size).ToArray();
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// This always reports success and stores any name, unlike Unity, which returns false for a
        /// parameter the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        internal void Invoke(T0 arg) { foreach (var c in calls.ToList()) c(arg); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        internal Color graphicColor = Color.white;
        public virtual Color color { get => graphicColor; set => graphicColor = value; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Selectable : UIBehaviour { }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float current;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get => current;
            // Nothing is clamped here, unlike Unity's Slider, which clamps the value to its
            // minValue and maxValue and rounds it when wholeNumbers is set.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        float current;
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float value
        {
            get => current;
            set
            {
                value = Mathf.Clamp01(value);
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
