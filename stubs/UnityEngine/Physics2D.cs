// Stand-in for the Unity engine, not the engine: plain 2D physics with gravity, boxes that bodies
// land on, trigger boxes and a line cast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;
        public bool isKinematic;

        public void AddForce(Vector2 force)
        {
            velocity += force * (Host.step / mass);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>
    /// Centred on its object.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// Moves the bodies; one that falls onto a solid box rests on its top. A body's box that
        /// enters a trigger box calls OnTriggerEnter2D on the trigger's scripts.
        /// </summary>
        internal static void Step(float dt)
        {
            List<BoxCollider2D> boxes = GameObject.Live<BoxCollider2D>();
            List<Rigidbody2D> bodies = GameObject.Live<Rigidbody2D>();
            foreach (Rigidbody2D body in bodies)
            {
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                if (!body.isKinematic)
                {
                    body.velocity += gravity * dt;
                }
                Vector3 from = body.transform.position;
                Vector3 to = from + (Vector3)(body.velocity * dt);
                foreach (BoxCollider2D box in boxes.Where(box => !box.isTrigger && box != own))
                {
                    Vector3 at = box.transform.position;
                    float top = at.y + box.size.y / 2;
                    if (body.velocity.y <= 0 && from.y - own.size.y / 2 >= top - 0.001f && to.y - own.size.y / 2 <= top
                        && Math.Abs(to.x - at.x) * 2 < own.size.x + box.size.x)
                    {
                        to.y = top + own.size.y / 2;
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
                }
                body.transform.position = to;
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (BoxCollider2D own in bodies.Select(body => body.GetComponent<BoxCollider2D>()))
            {
                foreach (BoxCollider2D box in boxes.Where(box => box.isTrigger && box != own && Overlap(own, box)))
                {
                    if (now.Add((box, own)) && !touching.Contains((box, own)) && box.gameObject.activeInHierarchy)
                    {
                        foreach (MonoBehaviour script in box.gameObject.components.OfType<MonoBehaviour>().ToList())
                        {
                            script.Call("OnTriggerEnter2D", own);
                        }
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        /// <summary>
        /// The first solid box that the segment touches; collider is null where there is none.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float first = 2;
            foreach (BoxCollider2D box in GameObject.Live<BoxCollider2D>().Where(box => !box.isTrigger))
            {
                Vector2 at = box.transform.position;
                float low = 0;
                float high = 1;
                if (Slab(start.x, end.x - start.x, at.x, box.size.x, ref low, ref high)
                    && Slab(start.y, end.y - start.y, at.y, box.size.y, ref low, ref high) && low < first)
                {
                    first = low;
                    hit.collider = box;
                }
            }
            return hit;
        }

        /// <summary>
        /// Narrows low..high, the part of the segment inside the box along one axis.
        /// </summary>
        static bool Slab(float start, float length, float centre, float size, ref float low, ref float high)
        {
            float a = (centre - size / 2 - start) / length;
            float b = (centre + size / 2 - start) / length;
            low = Math.Max(low, Math.Min(a, b));
            high = Math.Min(high, Math.Max(a, b));
            return low <= high;
        }
    }
}
