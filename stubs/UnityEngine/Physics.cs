// Stand-in for the Unity engine's physics, plain: no gravity and no contact solving. Colliders
// keep their shapes (sphere, box, capsule, character controller); Raycast, CheckSphere and
// Physics2D.Raycast test those shapes in the scene with layer masks. A non-kinematic Rigidbody
// moves by its velocity each fixed step. Trigger and collision messages are sent by StandIn.Host.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Raycast finds hits by marching along the ray by each shape's signed distance, for at most
    /// 512 steps per collider, so hit points and finite-difference normals are approximate, unlike
    /// Unity's exact shape queries.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.GetComponent<Rigidbody>();
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>Signed distance from a world point to the shape's surface.</summary>
        internal virtual float Distance(Vector3 p) => float.PositiveInfinity;
        internal float MaxScale { get { Vector3 s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        internal float Capsule(Vector3 p, Vector3 center, float radius, float height, int direction)
        {
            Vector3 axis = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
            float half = Math.Max(height / 2f - radius, 0f);
            Vector3 a = transform.TransformPoint(center - axis * half), b = transform.TransformPoint(center + axis * half);
            Vector3 ab = b - a;
            float t = ab.sqrMagnitude < 1e-12f ? 0f : Mathf.Clamp01(Vector3.Dot(p - a, ab) / ab.sqrMagnitude);
            return (p - (a + ab * t)).magnitude - radius * MaxScale;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override float Distance(Vector3 p) => (p - transform.TransformPoint(center)).magnitude - radius * MaxScale;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override float Distance(Vector3 p)
        {
            Vector3 s = transform.lossyScale;
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position) - Vector3.Scale(s, center);
            Vector3 q = new Vector3(Math.Abs(local.x) - Math.Abs(s.x * size.x) / 2f, Math.Abs(local.y) - Math.Abs(s.y * size.y) / 2f, Math.Abs(local.z) - Math.Abs(s.z * size.z) / 2f);
            Vector3 outside = new Vector3(Math.Max(q.x, 0f), Math.Max(q.y, 0f), Math.Max(q.z, 0f));
            return outside.magnitude + Math.Min(Math.Max(q.x, Math.Max(q.y, q.z)), 0f);
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public int direction = 1;
        internal override float Distance(Vector3 p) => Capsule(p, center, radius, height, direction);
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        internal override float Distance(Vector3 p) => Capsule(p, center, radius, height, 1);
        /// <summary>
        /// Motion is applied with no collision and None is always returned; Unity's controller
        /// slides along colliders and reports Sides, Above or Below.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            return CollisionFlags.None;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// drag is stored but never applied; Unity slows a body by it each physics step.
        /// </summary>
        public float mass = 1f, drag;
        public bool isKinematic, useGravity = true;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        /// <summary>
        /// The position is set at once; Unity moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        internal Collision(Collider other) { collider = other; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        internal static void Step(IEnumerable<Rigidbody> bodies)
        {
            foreach (Rigidbody rb in bodies)
                if (!rb.isKinematic) rb.transform.position += rb.velocity * Time.fixedDeltaTime;
        }

        static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction q) =>
            Host.Live<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0
                && !(c.isTrigger && q == QueryTriggerInteraction.Ignore));

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
            Raycast(origin, direction, out _, maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) =>
            Raycast(origin, direction, out _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            float best = maxDistance;
            foreach (Collider c in Colliders(layerMask, queryTriggerInteraction))
            {
                // Sphere tracing along the ray; a ray that starts inside a shape does not hit it.
                float t = 0f, d = c.Distance(origin);
                if (d <= 0f) continue;
                for (int i = 0; i < 512 && t <= best && t < 1e5f; i++)
                {
                    d = c.Distance(origin + dir * t);
                    if (d < 1e-4f)
                    {
                        Vector3 p = origin + dir * t;
                        const float e = 1e-3f;
                        Vector3 n = new Vector3(c.Distance(p + Vector3.right * e) - c.Distance(p - Vector3.right * e),
                            c.Distance(p + Vector3.up * e) - c.Distance(p - Vector3.up * e),
                            c.Distance(p + Vector3.forward * e) - c.Distance(p - Vector3.forward * e)).normalized;
                        hitInfo = new RaycastHit { point = p, normal = n, distance = t, collider = c };
                        best = t;
                        break;
                    }
                    t += d;
                }
            }
            return hitInfo.collider != null;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) =>
            Colliders(layerMask, queryTriggerInteraction).Any(c => c.Distance(position) <= radius);
    }

    public class PhysicsMaterial2D : Object
    {
        public float friction = 0.4f;
    }

    public class Collider2D : Behaviour
    {
        public PhysicsMaterial2D sharedMaterial;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
    }

    public struct RaycastHit2D
    {
        public Vector2 point, normal;
        public float distance;
        /// <summary>
        /// This holds a 3D Collider; Unity's RaycastHit2D gives a Collider2D.
        /// </summary>
        public Collider collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    /// <summary>Tests the scene's collider shapes in the plane z = 0.</summary>
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            // The 2D ray is cast through 3D colliders, while Collider2D here has no shape and is
            // never hit; Unity's Physics2D tests only 2D colliders.
            Physics.Raycast(origin, direction, out RaycastHit hit, distance);
            return new RaycastHit2D { point = hit.point, normal = hit.normal, distance = hit.distance, collider = hit.collider };
        }
    }
}
