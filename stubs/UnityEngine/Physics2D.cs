// Stand-in for Unity's 2D trigger colliders, written from what the game's scripts call: boxes
// and circles at their object's position. The Engine sends the trigger messages.
using System;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        /// <summary>
        /// This stub tests overlap from the object's position and the stored size or radius only,
        /// ignoring the transform's scale and rotation, which Unity's colliders take into account.
        /// </summary>
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            if (this is CircleCollider2D c1 && other is CircleCollider2D c2)
            {
                float r = c1.radius + c2.radius;
                return Sq(a.x - b.x) + Sq(a.y - b.y) < r * r;
            }
            if (this is BoxCollider2D b1 && other is BoxCollider2D b2)
            {
                return Math.Abs(a.x - b.x) < (b1.size.x + b2.size.x) / 2f && Math.Abs(a.y - b.y) < (b1.size.y + b2.size.y) / 2f;
            }
            BoxCollider2D box = this as BoxCollider2D ?? (BoxCollider2D)other;
            CircleCollider2D circle = this as CircleCollider2D ?? (CircleCollider2D)other;
            Vector3 p = box.transform.position;
            Vector3 q = circle.transform.position;
            float nx = Math.Clamp(q.x, p.x - box.size.x / 2f, p.x + box.size.x / 2f);
            float ny = Math.Clamp(q.y, p.y - box.size.y / 2f, p.y + box.size.y / 2f);
            return Sq(q.x - nx) + Sq(q.y - ny) < circle.radius * circle.radius;
        }

        static float Sq(float f) => f * f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }
}
