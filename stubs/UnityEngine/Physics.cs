// Stand-in for the Unity engine: plain physics with axis-aligned box colliders, falling bodies,
// triggers and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum RigidbodyInterpolation { None, Interpolate }
    public enum CollisionDetectionMode { Discrete, Continuous }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Vector3 center, size = Vector3.one;
        /// <summary>
        /// These bounds ignore the object's rotation and scale; Unity's box collider bounds turn
        /// and grow with the transform.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position + center, size);
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;

        /// <summary>
        /// Velocity changes at once, and Force mode scales by Time.deltaTime; Unity applies forces
        /// at the next physics step over the fixed time step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force * (mode == ForceMode.Impulse ? 1 / mass : Time.deltaTime / mass);
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<T> All<T>() => Engine.Scene().SelectMany(g => g.comps.OfType<T>()).ToList();

        static bool Overlap(Bounds a, Bounds b, Vector3 move)
        {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(a.center[i] + move[i] - b.center[i]) >= a.extents[i] + b.extents[i]) return false;
            return true;
        }

        /// <summary>Bodies fall and move unless the move would enter a solid collider; then trigger messages.</summary>
        internal static void Step(float dt)
        {
            var colliders = All<Collider>().Where(c => c.enabled).ToList();
            foreach (var body in All<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.velocity += gravity * dt;
                var move = body.velocity * dt;
                var own = body.GetComponent<Collider>();
                // A move that would enter a solid collider is cancelled whole and the velocity
                // zeroed; Unity resolves the contact instead of cancelling the whole step.
                if (own != null && own.enabled && colliders.Any(c => c != own && !c.isTrigger && Overlap(own.bounds, c.bounds, move)))
                    body.velocity = Vector3.zero;
                else
                    body.transform.position += move;
            }
            var now = new HashSet<(Collider, Collider)>();
            foreach (var t in colliders.Where(c => c.isTrigger))
                foreach (var c in colliders)
                    if (!c.isTrigger && c.gameObject != t.gameObject && Overlap(t.bounds, c.bounds, Vector3.zero)
                        && (t.GetComponent<Rigidbody>() != null || c.GetComponent<Rigidbody>() != null))
                        now.Add((t, c));
            var was = touching;
            touching = now;
            foreach (var (t, c) in now.Where(p => !was.Contains(p)).ToList()) Send(t, c, "OnTriggerEnter");
            foreach (var (t, c) in was.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live)) Send(t, c, "OnTriggerExit");
        }

        static void Send(Collider t, Collider c, string message)
        {
            t.SendMessage(message, c);
            c.SendMessage(message, t);
        }

        /// <summary>The nearest enabled collider of an active object along the ray, from outside it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hit = new RaycastHit { distance = maxDistance };
            foreach (var c in All<Collider>())
                if (c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && !(c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)
                    && Enters(c.bounds, ray, out float d) && d <= hit.distance)
                    hit = new RaycastHit { distance = d, collider = c };
            return hit.collider != null;
        }

        static bool Enters(Bounds b, Ray r, out float near)
        {
            near = 0;
            float far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = r.origin[i], v = r.direction[i];
                if (Math.Abs(v) < 1e-7f)
                {
                    if (o <= b.min[i] || o >= b.max[i]) return false;
                    continue;
                }
                float t1 = (b.min[i] - o) / v, t2 = (b.max[i] - o) / v;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > 0 && near <= far;
        }
    }
}
