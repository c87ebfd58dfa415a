// A stand-in for the Unity engine: the components the scripts use. No renderer, no gravity and no
// collision detection: the host delivers collisions itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float drag;
        public float mass = 1f;
        Vector2 force;
        bool sleeping;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 f) { force += f; }

        public void Sleep()
        {
            sleeping = true;
            velocity = Vector2.zero;
        }

        internal void Step()
        {
            if (force.x != 0 || force.y != 0) sleeping = false;
            if (sleeping) return;
            velocity += force * Time.fixedDeltaTime / mass;
            force = Vector2.zero;
            // Drag and motion use deltaTime once per frame here, while Unity's physics steps at
            // fixedDeltaTime.
            velocity *= Math.Max(0f, 1f - drag * Time.deltaTime);
            position += velocity * Time.deltaTime;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 4f / 3f;

        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return new Vector3(d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
        }
    }

    public class Canvas : Behaviour { }
    public class Sprite : Object { }
    public class Texture2D : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        HashSet<string> flags = new HashSet<string>();
        public void SetBool(string name, bool value) { if (value) flags.Add(name); else flags.Remove(name); }
        public bool GetBool(string name) { return flags.Contains(name); }
        public void SetTrigger(string name) { flags.Add(name); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
