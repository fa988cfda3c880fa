// Stand-in for the Unity engine's values, colliders and physics queries: colliders are
// axis-aligned boxes, nothing moves by itself and nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
        /// <summary>
        /// Only an exact zero length gives zero here. Unity already returns zero below a small
        /// epsilon.
        /// </summary>
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

        public override string ToString()
        {
            return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red { get { Color c; c.r = c.a = 1; c.g = c.b = 0; return c; } }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min { get { return center - size * .5f; } }
        public Vector3 max { get { return center + size * .5f; } }

        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && b.min.x <= max.x && min.y <= b.max.y && b.min.y <= max.y && min.z <= b.max.z && b.min.z <= max.z;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        private Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            _direction = direction.normalized;
        }

        public Vector3 direction
        {
            get { return _direction; }
            set { _direction = value.normalized; }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        public Bounds bounds
        {
            get
            {
                BoxCollider box = this as BoxCollider;
                // A collider that is not a BoxCollider gets a zero-size box here, not the bounds
                // of its own shape.
                return new Bounds(transform.position, box != null ? box.size : Vector3.zero);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>
    /// What the host hands to OnCollisionEnter.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public static class Physics
    {
        /// <summary>
        /// The active colliders on the mask's layers whose box comes within radius of center.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 center, float radius, int layerMask = -1)
        {
            return Object.FindObjectsOfType<Collider>().Where(c =>
            {
                Bounds b = c.bounds;
                Vector3 d = center - new Vector3(Clamp(center.x, b.min.x, b.max.x), Clamp(center.y, b.min.y, b.max.y), Clamp(center.z, b.min.z, b.max.z));
                return (layerMask & 1 << c.gameObject.layer) != 0 && d.sqrMagnitude <= radius * radius;
            }).ToArray();
        }

        private static float Clamp(float v, float min, float max)
        {
            return Math.Max(min, Math.Min(max, v));
        }

        /// <summary>
        /// The nearest collider that the ray enters ahead of its origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float nearest = float.PositiveInfinity;
            // Colliders on every layer count here, including the Ignore Raycast layer that Unity's
            // default mask skips.
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                Bounds b = c.bounds;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i])
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter >= 0 && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }
    }

    public class AudioClip : Object
    {
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            // This only writes a line, while Unity plays the clip from a temporary audio object.
            Console.WriteLine("Plays " + clip.name + " at " + position);
        }
    }
}
