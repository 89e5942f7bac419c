// Stand-in for the Unity engine: 2D physics seen from above, with no gravity: bodies, circle colliders and triggers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public float drag;
        public Vector2 velocity;
        Vector2 force;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }

        internal void Move(float deltaTime)
        {
            velocity = (velocity + force / mass * deltaTime) * (1 / (1 + deltaTime * drag));
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * deltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Every collider here is a circle, unlike Unity, where only CircleCollider2D has a radius.
        /// </summary>
        public float radius = .5f;
        public bool isTrigger;
    }

    public static class Physics2D
    {
        static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) ignored.UnionWith(new[] { (layer1, layer2), (layer2, layer1) });
            else ignored.ExceptWith(new[] { (layer1, layer2), (layer2, layer1) });
        }

        internal static void Clear()
        {
            ignored.Clear();
            touching.Clear();
        }

        // bodies move, then OnTriggerEnter2D goes to both sides of each overlap that has just begun
        internal static void Simulate(float deltaTime)
        {
            Engine.Live<Rigidbody2D>().ForEach(r => r.Move(deltaTime));
            var colliders = Engine.Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Solid colliders never push apart here and no Rigidbody2D is needed, unlike
                    // Unity, which resolves solid contacts and sends trigger messages only when
                    // one side has a body.
                    if ((a.isTrigger || b.isTrigger) && !ignored.Contains((a.gameObject.layer, b.gameObject.layer))
                        && Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            a.gameObject.SendMessage("OnTriggerEnter2D", b);
                            b.gameObject.SendMessage("OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            touching = now;
        }
    }
}
