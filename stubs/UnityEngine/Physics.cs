// Stands in for the Unity engine: plain 2D physics, every collider an axis-aligned box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size(Vector3 scale) => Vector2.zero;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }

        /// <summary>The collider's box in the world: its lower-left and upper-right corners.</summary>
        internal (Vector2 min, Vector2 max) Bounds()
        {
            Vector3 scale = transform.lossyScale;
            Vector2 centre = transform.TransformPoint(offset), half = Size(new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), 1)) / 2;
            return (centre - half, centre + half);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size(Vector3 scale) => size * scale;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// A circle is a square box here, with sides twice the radius times the larger scale axis;
        /// Unity collides it as a true circle.
        /// </summary>
        internal override Vector2 Size(Vector3 scale) => new Vector2(2, 2) * radius * Math.Max(scale.x, scale.y);
    }

    static class Physics2D
    {
        const float Gravity = -9.81f, Skin = 1e-4f;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Moves the bodies, stops dynamic ones on solid colliders that are not dynamic, then sends
        /// OnTriggerEnter2D to both sides of each pair that begins to overlap with a trigger among them.</summary>
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            var active = new HashSet<Collider2D>(colliders);
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (body.bodyType == RigidbodyType2D.Static) continue;
                if (body.bodyType == RigidbodyType2D.Dynamic) body.velocity.y += Gravity * body.gravityScale * dt;
                Vector2 move = body.velocity * dt;
                if (body.bodyType == RigidbodyType2D.Kinematic)
                {
                    body.transform.position += (Vector3)move;
                    continue;
                }
                List<Collider2D> own = colliders.Where(c => !c.isTrigger && c.attachedRigidbody == body).ToList();
                List<Collider2D> solids = colliders.Where(c => !c.isTrigger && (c.attachedRigidbody == null || c.attachedRigidbody.bodyType != RigidbodyType2D.Dynamic)).ToList();
                body.transform.position += new Vector3(MoveAxis(body, own, solids, 0, move.x), 0);
                body.transform.position += new Vector3(0, MoveAxis(body, own, solids, 1, move.y));
            }
            touching.RemoveWhere(pair => !active.Contains(pair.Item1) || !active.Contains(pair.Item2));
            var bounds = colliders.Select(c => c.Bounds()).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // No Rigidbody2D is required here for a trigger pair to fire; Unity sends
                    // trigger messages only when at least one of the two has a body.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    bool overlap = Overlap(bounds[i], bounds[j], 0, 0) && Overlap(bounds[i], bounds[j], 1, 0);
                    // Ending an overlap sends nothing here, while Unity sends OnTriggerExit2D;
                    // OnTriggerStay2D and the collision messages are not sent here either.
                    if (!overlap) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Enter(a, b);
                        Enter(b, a);
                    }
                }
        }

        static float Along(Vector2 v, int axis) => axis == 0 ? v.x : v.y;

        static bool Overlap((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b, int axis, float skin) =>
            Along(a.max, axis) > Along(b.min, axis) + skin && Along(a.min, axis) < Along(b.max, axis) - skin;

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                StandIn.Call(script, "OnTriggerEnter2D", other);
        }

        /// <summary>How far the body moves along the axis before one of its solid colliders meets a solid
        /// that it was not already inside; meeting one stops its velocity on that axis.</summary>
        static float MoveAxis(Rigidbody2D body, List<Collider2D> own, List<Collider2D> solids, int axis, float distance)
        {
            float wanted = distance;
            foreach (var mine in own.Select(c => c.Bounds()).ToList())
                foreach (var solid in solids.Select(c => c.Bounds()))
                {
                    if (!Overlap(mine, solid, 1 - axis, Skin)) continue;
                    float mineMin = Along(mine.min, axis), mineMax = Along(mine.max, axis), solidMin = Along(solid.min, axis), solidMax = Along(solid.max, axis);
                    if (distance > 0 && mineMax <= solidMin + Skin) distance = Math.Min(distance, solidMin - mineMax);
                    if (distance < 0 && mineMin >= solidMax - Skin) distance = Math.Max(distance, solidMax - mineMin);
                }
            if (distance != wanted)
            {
                if (axis == 0) body.velocity.x = 0;
                else body.velocity.y = 0;
            }
            return distance;
        }
    }
}
