// Stand-in for the Unity engine's 2D physics, triggers only: box and circle colliders overlap in
// world space, and OnTriggerEnter2D/Stay2D/Exit2D go to the scripts on both objects when one of
// them has a Rigidbody2D, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Gives triggers only, with no forces or motion: Rigidbody2D has no members and serves just as
    /// the marker Step looks for in a collider's parents before it reports a pair, where Unity's
    /// body also simulates movement.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Starts as a trigger here; Unity's colliders start with isTrigger false.
        /// </summary>
        public bool isTrigger = true;
        public Vector2 offset;

        internal Vector2 Center { get { return transform.TransformPoint(offset); } }

        internal virtual bool Overlaps(Collider2D other)
        {
            var a = this as CircleCollider2D;
            var b = other as CircleCollider2D;
            if (a != null && b != null) return Vector2.Distance(a.Center, b.Center) <= a.WorldRadius + b.WorldRadius;
            if (a == null && b == null) return ((BoxCollider2D)this).Box.Overlaps(((BoxCollider2D)other).Box);
            var circle = a ?? b;
            var box = ((BoxCollider2D)(a == null ? this : other)).Box;
            var c = circle.Center;
            var closest = new Vector2(Mathf.Clamp(c.x, box.x, box.x + box.width), Mathf.Clamp(c.y, box.y, box.y + box.height));
            return Vector2.Distance(c, closest) <= circle.WorldRadius;
        }

        public bool OverlapPoint(Vector2 point)
        {
            var c = this as CircleCollider2D;
            if (c != null) return Vector2.Distance(point, c.Center) <= c.WorldRadius;
            return ((BoxCollider2D)this).Box.Contains(point);
        }

        internal Rigidbody2D Body { get { return GetComponentInParent<Rigidbody2D>(); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal Rect Box
        {
            get
            {
                var s = transform.lossyScale;
                float w = Mathf.Abs(size.x * s.x), h = Mathf.Abs(size.y * s.y);
                var c = Center;
                // The box stays axis-aligned and ignores rotation, whereas Unity's BoxCollider2D
                // turns with its transform.
                return new Rect(c.x - w / 2f, c.y - h / 2f, w, h);
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
    }

    public static class RectOverlap
    {
        public static bool Overlaps(this Rect a, Rect b) { return a.x <= b.x + b.width && b.x <= a.x + a.width && a.y <= b.y + b.height && b.y <= a.y + a.height; }
    }

    public struct LayerMask
    {
        /// <summary>The project's layers by index, as the tag manager holds them.</summary>
        public static readonly System.Collections.Generic.List<string> layers = new System.Collections.Generic.List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string name) { return layers.IndexOf(name); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class Physics2D
    {
        static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        static Collider2D[] Live()
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
        }

        // The first collider along a ray, found in steps of 0.05 along it.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            // Unity tests exact shapes and by default skips the Ignore Raycast layer; here every
            // enabled collider on any layer is tried at points 0.05 apart, so a hit's distance
            // falls on that step.
            var colliders = Live();
            var dir = direction.normalized;
            for (float d = 0f; d <= distance; d += 0.05f)
            {
                var point = origin + dir * d;
                var hit = colliders.FirstOrDefault(c => c.OverlapPoint(point));
                if (hit != null) return new RaycastHit2D { collider = hit, point = point, distance = d };
            }
            return new RaycastHit2D();
        }

        // The first collider on the mask's layers that a circle of
        // the radius touches as it moves along the ray, in steps of 0.05.
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            var colliders = Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0).ToArray();
            var dir = direction.normalized;
            for (float d = 0f; d <= distance; d += 0.05f)
            {
                var circle = Probe(origin + dir * d, radius);
                var hit = colliders.FirstOrDefault(c => c.Overlaps(circle));
                if (hit != null) return new RaycastHit2D { collider = hit, point = origin + dir * d, distance = d };
            }
            return new RaycastHit2D();
        }

        static CircleCollider2D probe;
        static CircleCollider2D Probe(Vector2 point, float radius)
        {
            if (probe == null) probe = EngineHost.Asset(() => new GameObject("probe").AddComponent<CircleCollider2D>());
            probe.transform.position = point;
            probe.radius = radius;
            return probe;
        }

        internal static void Step()
        {
            var all = Live();
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    var a = all[i];
                    var b = all[j];
                    if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger)) continue;
                    if (a.Body == null && b.Body == null) continue;
                    if (!a.Overlaps(b)) continue;
                    now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            foreach (var p in now) Notify(p, contacts.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var p in contacts.Where(p => !now.Contains(p)).ToArray()) Notify(p, "OnTriggerExit2D");
            contacts = now;
        }

        static void Notify(KeyValuePair<Collider2D, Collider2D> p, string message)
        {
            if (p.Key == null || p.Value == null) return;
            foreach (var b in p.Key.GetComponents<MonoBehaviour>()) if (b.isActiveAndEnabled) EngineHost.Send(b, message, p.Value);
            if (p.Key == null || p.Value == null) return;
            foreach (var b in p.Value.GetComponents<MonoBehaviour>()) if (b.isActiveAndEnabled) EngineHost.Send(b, message, p.Key);
        }
    }
}
