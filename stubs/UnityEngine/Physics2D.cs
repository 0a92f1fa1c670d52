// Stand-in for Unity's 2D physics, written for this project; not Unity's code.
// Plain physics: gravity and motion by velocity, box contacts with trigger and collision messages,
// the push-out of dynamic bodies along the axis of least overlap, and one-way platforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        /// <summary>
        /// Unity's Physics2D.gravity is a settable Vector2, while here it is a fixed downward
        /// constant.
        /// </summary>
        public const float Gravity = -9.81f;
        const float Skin = 1e-4f;

        static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(BoxCollider2D, BoxCollider2D), bool> contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();

        internal static void Reset()
        {
            ignored = new HashSet<(Collider2D, Collider2D)>();
            contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();
        }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
            else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
        }

        /// <summary>The first enabled collider on an active object whose box meets the rectangle a–b and whose layer is in the mask.</summary>
        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            var min = new Vector2(Mathf.Min(pointA.x, pointB.x), Mathf.Min(pointA.y, pointB.y));
            var max = new Vector2(Mathf.Max(pointA.x, pointB.x), Mathf.Max(pointA.y, pointB.y));
            // Only BoxCollider2D is tested here, while Unity tests every Collider2D shape.
            foreach (BoxCollider2D c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Meets(c.Min, c.Max, min, max)) return c;
            return null;
        }

        static List<BoxCollider2D> Colliders() =>
            Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<BoxCollider2D>()).Where(c => c.enabled && !c.destroyed).ToList();

        /// <summary>Boxes that overlap or touch; a gap under Skin, left by rounding, counts as touching.</summary>
        static bool Meets(Vector2 aMin, Vector2 aMax, Vector2 bMin, Vector2 bMax) =>
            aMin.x <= bMax.x + Skin && bMin.x <= aMax.x + Skin && aMin.y <= bMax.y + Skin && bMin.y <= aMax.y + Skin;

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var rise = new Dictionary<Rigidbody2D, float>();
            foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy).ToList())
            {
                var body = go.GetComponent<Rigidbody2D>();
                if (body == null || !body.simulated) continue;
                if (!body.isKinematic) body.velocity.y += Gravity * body.gravityScale * dt;
                // Only FreezePositionX is honoured here; FreezePositionY and FreezeRotation, which
                // Unity applies, are ignored.
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) body.velocity.x = 0;
                go.transform.position += (Vector3)(body.velocity * dt);
                rise[body] = body.velocity.y * dt;
            }

            List<BoxCollider2D> colliders = Colliders();
            var now = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // Non-trigger contacts between a kinematic body and a static or kinematic one
                    // still send collision messages here; Unity sends those only with
                    // useFullKinematicContacts.
                    if (ra == rb || !((ra != null && ra.simulated) || (rb != null && rb.simulated))) continue;
                    if (ignored.Contains((a, b)) || !Meets(a.Min, a.Max, b.Min, b.Max)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && (PassesThrough(a, b, rise) || PassesThrough(b, a, rise))) continue;
                    now[(a, b)] = trigger;
                    if (!trigger) PushOut(a, ra, b, rb);
                }

            var previous = contacts;
            contacts = now;
            foreach (var pair in previous)
                if (!now.TryGetValue(pair.Key, out bool trigger) || trigger != pair.Value)
                    Send(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
            foreach (var pair in now)
                Send(pair.Key.Item1, pair.Key.Item2, pair.Value,
                    previous.TryGetValue(pair.Key, out bool was) && was == pair.Value ? "Stay" : "Enter");
        }

        /// <summary>A box on an object with an enabled PlatformEffector2D holds only a body that was on or above its top before this step's move and is not moving up.</summary>
        static bool PassesThrough(BoxCollider2D platform, BoxCollider2D other, Dictionary<Rigidbody2D, float> rise)
        {
            // Any enabled effector makes every box on its object one-way; Unity also needs
            // usedByEffector on the collider and judges contacts by the effector's surface arc.
            var effector = platform.GetComponent<PlatformEffector2D>();
            if (effector == null || !effector.enabled) return false;
            Rigidbody2D body = other.attachedRigidbody, platformBody = platform.attachedRigidbody;
            float otherRise = body != null && rise.TryGetValue(body, out float r) ? r : 0;
            float platformRise = platformBody != null && rise.TryGetValue(platformBody, out float p) ? p : 0;
            return (body != null && body.velocity.y > 0) || other.Min.y - otherRise < platform.Max.y - platformRise - Skin;
        }

        static void PushOut(BoxCollider2D a, Rigidbody2D ra, BoxCollider2D b, Rigidbody2D rb)
        {
            bool da = ra != null && ra.Dynamic, db = rb != null && rb.Dynamic;
            if (!da && !db) return;
            float overlapX = Mathf.Min(a.Max.x, b.Max.x) - Mathf.Max(a.Min.x, b.Min.x);
            float overlapY = Mathf.Min(a.Max.y, b.Max.y) - Mathf.Max(a.Min.y, b.Min.y);
            bool alongX = overlapX < overlapY;
            float depth = Mathf.Max(0, alongX ? overlapX : overlapY);
            float aSide = alongX ? (a.Min.x + a.Max.x) - (b.Min.x + b.Max.x) : (a.Min.y + a.Max.y) - (b.Min.y + b.Max.y);
            float direction = aSide >= 0 ? 1 : -1;
            // Two dynamic bodies split the depth equally, with no bounce or friction; Unity's
            // solver weighs mass and physics materials.
            float share = da && db ? depth / 2 : depth;
            if (da) Push(ra, alongX, direction * share);
            if (db) Push(rb, alongX, -direction * share);
        }

        static void Push(Rigidbody2D body, bool alongX, float distance)
        {
            Transform t = body.transform;
            if (alongX)
            {
                t.position += new Vector3(distance, 0, 0);
                if (body.velocity.x * distance < 0) body.velocity.x = 0;
            }
            else
            {
                t.position += new Vector3(0, distance, 0);
                if (body.velocity.y * distance < 0) body.velocity.y = 0;
            }
        }

        static void Send(BoxCollider2D a, BoxCollider2D b, bool trigger, string phase)
        {
            Deliver(a, trigger ? "OnTrigger" + phase + "2D" : "OnCollision" + phase + "2D", trigger ? b : new Collision2D(b));
            Deliver(b, trigger ? "OnTrigger" + phase + "2D" : "OnCollision" + phase + "2D", trigger ? a : new Collision2D(a));
        }

        /// <summary>To every behaviour on the collider's object, and on its body's object where that is a parent.</summary>
        static void Deliver(Collider2D to, string message, object argument)
        {
            if (to.destroyed || to.gameObject.destroyed) return;
            to.gameObject.SendMessage(message, argument);
            Rigidbody2D body = to.attachedRigidbody;
            if (body != null && body.gameObject != to.gameObject) body.gameObject.SendMessage(message, argument);
        }
    }
}
