// Stand-in for the Unity engine's 3D physics as the game uses it: not Unity itself. Box colliders as boxes
// aligned to the axes; contacts between overlapping boxes where one side has a moving (non-kinematic)
// Rigidbody, sent as OnCollisionEnter/Stay/Exit; OverlapSphere and Raycast against the same boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// Any collider other than a box is a single point at its transform's position here, while
        /// Unity gives each collider shape its own extent.
        /// </summary>
        internal virtual (Vector3 min, Vector3 max) Box() => (transform.position, transform.position);

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>
        /// The box stays aligned to the world axes and ignores rotation, unlike Unity, whose box
        /// collider turns with its transform.
        /// </summary>
        internal override (Vector3 min, Vector3 max) Box()
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            Vector3 e = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
            return (c - e, c + e);
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

    /// <summary>
    /// This only stores settings; nothing here moves the body or applies gravity, as Unity does for
    /// a non-kinematic Rigidbody.
    /// </summary>
    public class Rigidbody : Component
    {
        public LayerMask excludeLayers { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collision
    {
        readonly Collider other;
        internal Collision(Collider other) { this.other = other; }
        public GameObject gameObject => other.gameObject;
        internal Collider collider => other;
        internal Transform transform => other.transform;
    }

    public static class Physics
    {
        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y &&
            a.min.z <= b.max.z && b.min.z <= a.max.z;

        static bool Excludes(Rigidbody rb, Collider other) =>
            rb != null && (rb.excludeLayers.value & (1 << other.gameObject.layer)) != 0;

        // One fixed step: every pair that touches and can collide.
        internal static void Step(World world)
        {
            var cols = world.LiveColliders().ToList();
            var boxes = cols.Select(c => c.Box()).ToList();
            var rbs = cols.Select(c => c.attachedRigidbody).ToList();
            var touching = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Rigidbody ra = rbs[i], rb = rbs[j];
                    bool moving = (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
                    if (!moving || (ra != null && ra == rb)) continue;
                    if (Excludes(ra, cols[j]) || Excludes(rb, cols[i])) continue;
                    if (Overlap(boxes[i], boxes[j])) touching.Add((cols[i], cols[j]));
                }
            world.Contacts(touching);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.world.LiveColliders().Where(c =>
            {
                var (min, max) = c.Box();
                float dx = Math.Max(min.x - position.x, Math.Max(0, position.x - max.x));
                float dy = Math.Max(min.y - position.y, Math.Max(0, position.y - max.y));
                float dz = Math.Max(min.z - position.z, Math.Max(0, position.z - max.z));
                return dx * dx + dy * dy + dz * dz <= radius * radius;
            }).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Engine.world.LiveColliders())
            {
                var box = c.Box();
                if (c.gameObject.layer == 2 || box.min.x == box.max.x || box.min.y == box.max.y) continue;
                float? d = Hit(ray, box);
                if (d.HasValue && d.Value < best) { best = d.Value; hitInfo = new RaycastHit { collider = c }; }
            }
            return hitInfo.collider != null;
        }

        // Slab test: the distance along the ray where it enters the box.
        static float? Hit(Ray r, (Vector3 min, Vector3 max) b)
        {
            float t0 = 0, t1 = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return null; continue; }
                float a = (lo[i] - o[i]) / d[i], c = (hi[i] - o[i]) / d[i];
                t0 = Math.Max(t0, Math.Min(a, c));
                t1 = Math.Min(t1, Math.Max(a, c));
                if (t0 > t1) return null;
            }
            // A ray that starts inside a box hits it at distance 0 here, while Unity's Raycast
            // reports no hit on a collider the ray starts inside.
            return t0;
        }

        // The front collider under a world point, for the mouse: a ray from the camera straight ahead.
        internal static Collider Pick(float x, float y)
        {
            Camera cam = Camera.main;
            var ray = new Ray(new Vector3(x, y, cam.transform.position.z), Vector3.forward);
            return Raycast(ray, out var hit) ? hit.collider : null;
        }
    }
}
