// Stand-in for the Unity engine: 2D physics, rendering, animation and UI components, and the
// attributes the game's scripts carry. Rendering draws nothing; it keeps what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1, mass = 1, drag;
        public Vector2 velocity;
        Vector2 force;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
            }
            else
            {
                this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
            }
        }

        /// <summary>One fixed step: gravity and the forces added since the last step change the
        /// velocity, drag slows it, and the body moves by it.</summary>
        internal static void Step(List<Rigidbody2D> bodies)
        {
            float dt = Host.FixedStep;
            foreach (Rigidbody2D b in bodies)
            {
                float damp = 1 / (1 + b.drag * dt);
                b.velocity = new Vector2((b.velocity.x + b.force.x / b.mass * dt) * damp, (b.velocity.y + (b.force.y / b.mass - 9.81f * b.gravityScale) * dt) * damp);
                b.force = Vector2.zero;
                b.transform.position += (Vector3)b.velocity * dt;
            }
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Overlaps(Collider2D other) => false;
    }

    /// <summary>An axis-aligned box of size at the transform's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Overlaps(Collider2D other)
        {
            if (!(other is BoxCollider2D box))
            {
                return false;
            }
            Vector3 a = transform.position, b = box.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + box.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + box.size.y) / 2;
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;

        public Material material { get => shared ??= new Material(); set => shared = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder image.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A blank placeholder texture.</summary>
    public class Texture2D : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => values[name] = value;

        public void SetFloat(string name, float value) => values[name] = value;

        /// <summary>Host side: the parameters set so far.</summary>
        public IReadOnlyDictionary<string, object> Parameters => values;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HelpURLAttribute : Attribute
    {
        public HelpURLAttribute(string url)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
