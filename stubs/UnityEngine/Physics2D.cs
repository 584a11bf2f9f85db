// Stand-in for the Unity engine's 2D physics (UnityEngine): box colliders, a body that falls and
// lands on a solid collider below it (no other collision response), and the overlap and ray
// queries with layer masks. Queries also meet triggers, as the engine's do by default.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 offset;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>Offset and size follow the transform's position and scale.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale, box = Vector3.Scale(size, scale);
                return new Bounds(transform.position + Vector3.Scale(offset, scale), new Vector3(Math.Abs(box.x), Math.Abs(box.y), 0));
            }
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass);
        }

        /// <summary>One step: gravity, motion, and landing on the top of a solid collider that the body's lower half reaches.</summary>
        internal void Step()
        {
            var own = GetComponent<Collider2D>();
            velocity += Physics2D.gravity * (gravityScale * Time.deltaTime);
            transform.position += (Vector3)(velocity * Time.deltaTime);
            if (own == null || velocity.y > 0) return;
            Bounds b = own.bounds;
            foreach (var ground in Physics2D.Colliders(~0).Where(c => !c.isTrigger && c.gameObject != gameObject))
            {
                Bounds g = ground.bounds;
                if (b.min.x < g.max.x && g.min.x < b.max.x && b.center.y >= g.max.y && b.min.y <= g.max.y)
                {
                    transform.position += new Vector3(0, g.max.y - b.min.y, 0);
                    velocity = new Vector2(velocity.x, 0);
                    return;
                }
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        internal static Collider2D[] Colliders(int layerMask) =>
            Host.objects.Where(g => g.live && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider2D>()).ToArray();

        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            var box = new Bounds(point, size);
            return Colliders(layerMask).FirstOrDefault(c => c.bounds.Intersects(box));
        }

        /// <summary>Every collider whose box comes within the radius of the point.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).Where(c =>
            {
                Bounds b = c.bounds;
                float dx = Math.Clamp(point.x, b.min.x, b.max.x) - point.x, dy = Math.Clamp(point.y, b.min.y, b.max.y) - point.y;
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();

        /// <summary>The nearest collider that the ray meets within the distance; one it starts in is met at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var best = new RaycastHit2D { distance = float.MaxValue };
            foreach (var c in Colliders(layerMask))
            {
                Bounds b = c.bounds;
                float near = 0, far = distance;
                if (Slab(origin.x, direction.x, b.min.x, b.max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, b.min.y, b.max.y, ref near, ref far) && near < best.distance)
                    best = new RaycastHit2D { collider = c, distance = near };
            }
            return best;
        }

        static bool Slab(float start, float step, float min, float max, ref float near, ref float far)
        {
            if (step == 0) return start >= min && start <= max;
            float t1 = (min - start) / step, t2 = (max - start) / step;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far + 1e-5f;
        }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) => Array.IndexOf(Host.layerNames, layerName);
    }
}
