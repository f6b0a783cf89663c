// Stand-in for the Unity engine: renderers, bodies and plain contacts between circles, no real physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;

        // The frame turns the force into velocity, at a mass of 1
        public void AddForce(Vector2 force)
        {
            this.force += force;
        }
    }

    // A circle
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    public struct RaycastHit2D
    {
    }

    public struct LayerMask
    {
        public int value;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        // The scripts throw the hit away, so no ray is cast and the hit is empty
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return new RaycastHit2D();
        }

        /// <summary>
        /// Pairs added here stay ignored until Clear. Unity's IgnoreCollision also takes a third
        /// argument that can turn ignoring back off.
        /// </summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        internal static void Clear()
        {
            touching.Clear();
            ignored.Clear();
        }

        // When two colliders begin to overlap, each object's scripts hear of the other, once until they part
        internal static void Contacts()
        {
            List<Collider2D> colliders = Engine.objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if (a.gameObject == b.gameObject || ignored.Contains((a, b))
                        || Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    // Unlike Unity, the stub sends only the Enter messages, never Stay or Exit. It
                    // also needs no Rigidbody2D on either object for a message to be sent.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Engine.SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
                        Engine.SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
                    }
                }
            }
            touching = now;
        }
    }
}
