// Stand-in for the Unity engine: Physics queries against axis-aligned collider bounds, colliders, Rigidbody, Bounds, Ray, RaycastHit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        internal bool IntersectRay(Ray ray, out float distance)
        {
            distance = 0f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            Vector3 a = min, b = max;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-12f)
                {
                    if (o < a[i] || o > b[i]) return false;
                    continue;
                }
                float t1 = (a[i] - o) / d, t2 = (b[i] - o) / d;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
            }
            if (tmin < 0f || tmax < tmin) return false;
            distance = tmin;
            return true;
        }

        // The world bounds of a local box centred on the transform.
        internal static Bounds Around(Transform t, Vector3 localExtents)
        {
            Vector3 lo = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            Vector3 hi = -lo;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -localExtents.x : localExtents.x, (i & 2) == 0 ? -localExtents.y : localExtents.y, (i & 4) == 0 ? -localExtents.z : localExtents.z);
                Vector3 w = t.TransformPoint(corner);
                lo = Vector3.Min(lo, w);
                hi = Vector3.Max(hi, w);
            }
            return new Bounds((lo + hi) * 0.5f, hi - lo);
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float d;
            // Hits are tested against the world axis-aligned bounds, not the collider's real shape
            // as in Unity, so a rotated box or a sphere is hit over a larger area.
            if (!enabled || destroyed || !go.activeInHierarchy || !bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
            hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds { get { return Bounds.Around(transform, size * 0.5f); } }
    }

    // Unity's default sphere: radius 0.5, centred on the transform.
    public class SphereCollider : Collider
    {
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds(transform.position, new Vector3(r, r, r) * 2f);
            }
        }
    }

    // A body of mass 1; nothing simulates it, so drag and rotation settings are not kept.
    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity changes only through AddExplosionForce here; Unity also lets it be set
        /// directly.
        /// </summary>
        public Vector3 velocity { get; private set; }
        public float drag { set { } }
        public float angularDrag { set { } }
        public bool freezeRotation { set { } }

        // One physics step (0.02 s) of the force, falling off with the distance from the centre.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 centre = explosionPosition - new Vector3(0f, upwardsModifier, 0f);
            Vector3 dir = transform.position - centre;
            float dist = dir.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            velocity += (dist > 1e-6f ? dir / dist : Vector3.up) * (explosionForce * falloff * 0.02f);
        }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders()
        {
            foreach (Object o in Runtime.FindObjects(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (c.enabled) yield return c;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Colliders())
            {
                RaycastHit h;
                if (c.Raycast(ray, out h, maxDistance) && (!found || h.distance < hitInfo.distance))
                {
                    hitInfo = h;
                    found = true;
                }
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                Vector3 a = b.min, z = b.max;
                Vector3 nearest = new Vector3(Mathf.Clamp(position.x, a.x, z.x), Mathf.Clamp(position.y, a.y, z.y), Mathf.Clamp(position.z, a.z, z.z));
                if ((nearest - position).sqrMagnitude <= radius * radius) list.Add(c);
            }
            return list.ToArray();
        }
    }
}
