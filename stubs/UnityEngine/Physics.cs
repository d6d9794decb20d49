// Stand-in for Unity's camera and physics (UnityEngine): one plain camera projection, raycasts
// against box and sphere bounds, and 2D contacts found from overlapping colliders. No forces, no
// motion.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get { return Engine.objects.Where(g => g && g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        // Pixels per world unit: the view is 10 units deep and fieldOfView high.
        float Scale { get { return Screen.height / (20f * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2)); } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // This ignores the camera's rotation and divides by no depth, so all depths map alike,
            // unlike Unity's perspective projection.
            return new Vector3((p.x - c.x) * Scale + Screen.width / 2f, (p.y - c.y) * Scale + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            // Every ray starts on the camera's own depth and runs parallel to forward, while
            // Unity's perspective rays fan out from the camera.
            return new Ray(new Vector3(c.x + (s.x - Screen.width / 2f) / Scale, c.y + (s.y - Screen.height / 2f) / Scale, c.z), transform.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform { get { return collider.transform; } }
    }

    public class Collider : Behaviour
    {
        public Vector3 center;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Does nothing, whereas Unity changes the body's velocity.
        /// </summary>
        public void AddForce(Vector3 force) { }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask = ~(1 << 2))
        {
            hit = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Engine.behaviours.OfType<Collider>())
            {
                if (!c.isActiveAndEnabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                float d = Distance(ray, c);
                if (d >= 0 && d <= best)
                {
                    best = d;
                    hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
                }
            }
            return hit.collider != null;
        }

        static float Distance(Ray ray, Collider c)
        {
            Vector3 s = c.transform.localScale, p = c.transform.position + c.center;
            if (c is SphereCollider sphere)
            {
                float r = sphere.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
                Vector3 o = ray.origin - p;
                float b = o.x * ray.direction.x + o.y * ray.direction.y + o.z * ray.direction.z;
                float disc = b * b - (o.magnitude * o.magnitude - r * r);
                if (disc < 0) return -1;
                float t = -b - Mathf.Sqrt(disc);
                // A ray starting inside the sphere reports a hit at distance 0, as the box test
                // does below, while Unity's Raycast misses colliders that contain the origin.
                return t >= 0 ? t : (-b + Mathf.Sqrt(disc) >= 0 ? 0 : -1);
            }
            // Boxes are treated as axis-aligned, ignoring the object's rotation, unlike Unity's
            // box colliders.
            Vector3 size = ((BoxCollider)c).size;
            float[] min = { p.x - Mathf.Abs(size.x * s.x) / 2, p.y - Mathf.Abs(size.y * s.y) / 2, p.z - Mathf.Abs(size.z * s.z) / 2 };
            float[] max = { p.x + Mathf.Abs(size.x * s.x) / 2, p.y + Mathf.Abs(size.y * s.y) / 2, p.z + Mathf.Abs(size.z * s.z) / 2 };
            float[] o2 = { ray.origin.x, ray.origin.y, ray.origin.z }, d2 = { ray.direction.x, ray.direction.y, ray.direction.z };
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d2[i]) < 1e-6f)
                {
                    if (o2[i] < min[i] || o2[i] > max[i]) return -1;
                    continue;
                }
                float t1 = (min[i] - o2[i]) / d2[i], t2 = (max[i] - o2[i]) / d2[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness, friction;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        static int count;
        internal readonly int id = ++count;
        public bool isTrigger;
        public Vector2 offset;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public PhysicsMaterial2D sharedMaterial;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    /// <summary>Each fixed step: which colliders overlap now, against the step before.</summary>
    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            List<Collider2D> all = Engine.behaviours.OfType<Collider2D>().Where(c => c.isActiveAndEnabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i].id < all[j].id ? all[i] : all[j], b = a == all[i] ? all[j] : all[i];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && Overlap(a, b))
                        now.Add((a, b));
                }
            foreach (var pair in now) Contact(pair, touching.Contains(pair) ? "Stay2D" : "Enter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList()) Contact(pair, "Exit2D");
            touching = now;
        }

        static void Contact((Collider2D a, Collider2D b) pair, string kind)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            Engine.Send(pair.a.gameObject, (trigger ? "OnTrigger" : "OnCollision") + kind, trigger ? pair.b : (object)new Collision2D { collider = pair.b });
            Engine.Send(pair.b.gameObject, (trigger ? "OnTrigger" : "OnCollision") + kind, trigger ? pair.a : (object)new Collision2D { collider = pair.a });
        }

        static Vector2 Center(Collider2D c) { return (Vector2)c.transform.position + c.offset; }

        static Vector2 Half(BoxCollider2D c)
        {
            return new Vector2(Mathf.Abs(c.size.x * c.transform.localScale.x) / 2, Mathf.Abs(c.size.y * c.transform.localScale.y) / 2);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 pa = Center(a), pb = Center(b);
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return (pa - pb).magnitude <= Radius(ca) + Radius(cb);
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
            {
                Vector2 ha = Half(ba), hb = Half(bb);
                // Box overlap also ignores rotation in 2D.
                return Mathf.Abs(pa.x - pb.x) <= ha.x + hb.x && Mathf.Abs(pa.y - pb.y) <= ha.y + hb.y;
            }
            CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
            BoxCollider2D box = a as BoxCollider2D ?? (BoxCollider2D)b;
            Vector2 pc = Center(circle), pbox = Center(box), h = Half(box);
            Vector2 nearest = new Vector2(Mathf.Clamp(pc.x, pbox.x - h.x, pbox.x + h.x), Mathf.Clamp(pc.y, pbox.y - h.y, pbox.y + h.y));
            return (pc - nearest).magnitude <= Radius(circle);
        }

        /// <summary>
        /// Only the x scale is used, whereas Unity scales the radius by the larger of x and y.
        /// </summary>
        static float Radius(CircleCollider2D c) { return c.radius * Mathf.Abs(c.transform.localScale.x); }
    }
}
