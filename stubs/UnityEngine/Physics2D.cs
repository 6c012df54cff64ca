// Stand-in for the engine's 2D physics, plain: boxes centred on their objects, bodies that fall and
// move by velocity, falling bodies pushed out of kinematic or static boxes, a collision message when
// two boxes start to touch, and the ray and circle queries that src/ calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        const float Gravity = 9.81f, ContactGap = 0.01f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // The live boxes on a layer of the mask; all of them by default.
        static List<Collider2D> Boxes(int layerMask = -1) => EngineHost.Live().Select(o => o.GetComponent<Collider2D>()).Where(b => b != null && (layerMask & (1 << b.gameObject.layer)) != 0).ToList();

        // The nearest box on a layer of the mask that the ray crosses, within the distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            var hit = new RaycastHit2D();
            float length = Vector2.Distance(direction, new Vector2(0, 0));
            var unit = direction * (1 / length);
            foreach (var box in Boxes(layerMask)) {
                var at = box.transform.position;
                float near = 0, far = distance;
                if (Slab(origin.x, unit.x, at.x, box.size.x, ref near, ref far) && Slab(origin.y, unit.y, at.y, box.size.y, ref near, ref far)) {
                    distance = near;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // The first box on a layer of the mask within the radius of the point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var box in Boxes(layerMask)) {
                var at = box.transform.position;
                float dx = System.Math.Max(System.Math.Abs(point.x - at.x) - box.size.x / 2, 0);
                float dy = System.Math.Max(System.Math.Abs(point.y - at.y) - box.size.y / 2, 0);
                if (dx * dx + dy * dy <= radius * radius) return box;
            }
            return null;
        }

        // Narrows [near, far] to where the ray is within the box along one axis.
        internal static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float low = centre - size / 2, high = centre + size / 2;
            if (direction == 0) return origin >= low && origin <= high;
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            near = System.Math.Max(near, System.Math.Min(t1, t2));
            far = System.Math.Min(far, System.Math.Max(t1, t2));
            return near <= far;
        }

        internal static void Step(float dt)
        {
            var boxes = Boxes();
            foreach (var obj in EngineHost.Live()) {
                var body = obj.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                if (!body.isKinematic) body.velocity.y -= Gravity * body.gravityScale * dt;
                obj.transform.position = obj.transform.position + (Vector3)(body.velocity * dt);
                var box = obj.GetComponent<Collider2D>();
                if (body.isKinematic || box == null) continue;
                foreach (var other in boxes) {
                    var otherBody = other.GetComponent<Rigidbody2D>();
                    if (other != box && (otherBody == null || otherBody.isKinematic)) PushOut(box, body, other);
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            var started = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count; j++) {
                    var pair = (boxes[i], boxes[j]);
                    bool moving = boxes[i].GetComponent<Rigidbody2D>() != null || boxes[j].GetComponent<Rigidbody2D>() != null;
                    if (!moving || Overlap(boxes[i], boxes[j], out _, out _) < -ContactGap) continue;
                    now.Add(pair);
                    if (!touching.Contains(pair)) started.Add(pair);
                }
            }
            touching = now;
            foreach (var (a, b) in started) {
                EngineHost.SendMessage(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                EngineHost.SendMessage(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }

        // The smaller of the two overlaps, negative when the boxes are apart.
        static float Overlap(Collider2D a, Collider2D b, out float overlapX, out float overlapY)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            overlapX = (a.size.x + b.size.x) / 2 - System.Math.Abs(pa.x - pb.x);
            overlapY = (a.size.y + b.size.y) / 2 - System.Math.Abs(pa.y - pb.y);
            return System.Math.Min(overlapX, overlapY);
        }

        // Moves the body out along the shallower axis and drops the part of its velocity that pushes in.
        static void PushOut(Collider2D box, Rigidbody2D body, Collider2D other)
        {
            if (Overlap(box, other, out float overlapX, out float overlapY) <= 0) return;
            Vector3 at = box.transform.position, from = other.transform.position;
            if (overlapY <= overlapX) {
                float side = at.y >= from.y ? 1 : -1;
                at.y += side * overlapY;
                if (body.velocity.y * side < 0) body.velocity.y = 0;
            } else {
                float side = at.x >= from.x ? 1 : -1;
                at.x += side * overlapX;
                if (body.velocity.x * side < 0) body.velocity.x = 0;
            }
            box.transform.position = at;
        }
    }
}
