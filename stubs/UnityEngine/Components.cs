// Stand-in for the Unity engine: bodies, colliders, renderers, animation, sound and camera.
// They keep the state that the scripts set and read; only bodies and colliders act on the world
// (World.cs moves bodies by their velocity and sends trigger messages for overlapping colliders).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>Overlap is tested on each shape's world bounds: a circle, or a box around the points.</summary>
    public abstract class Collider2D : Behaviour
    {
        internal abstract (Vector2 min, Vector2 max) LocalBounds { get; }

        internal virtual float Radius => -1;

        Vector2 Center => transform.position;

        internal bool Overlaps(Collider2D other)
        {
            if (Radius >= 0 && other.Radius >= 0)
                return (Center - other.Center).magnitude < Radius + other.Radius;
            if (Radius >= 0) return other.Overlaps(Center, Radius);
            if (other.Radius >= 0) return Overlaps(other.Center, other.Radius);
            var (a0, a1) = WorldBounds();
            var (b0, b1) = other.WorldBounds();
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
        }

        bool Overlaps(Vector2 center, float radius)
        {
            var (min, max) = WorldBounds();
            var near = new Vector2(Mathf.Clamp(center.x, min.x, max.x), Mathf.Clamp(center.y, min.y, max.y));
            return (near - center).magnitude < radius;
        }

        (Vector2, Vector2) WorldBounds()
        {
            var (min, max) = LocalBounds;
            // Only the two transformed corners, min and max, are spanned, so a rotated box or edge
            // is tested as an axis-aligned rectangle. Unity's physics, by contrast, tests the
            // rotated shape.
            Vector2 a = transform.TransformPoint(min), b = transform.TransformPoint(max);
            return (new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y)), new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y)));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override (Vector2, Vector2) LocalBounds => (size * -0.5f, size * 0.5f);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override (Vector2, Vector2) LocalBounds => (new Vector2(-radius, -radius), new Vector2(radius, radius));

        internal override float Radius
        {
            get
            {
                var s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };

        internal override (Vector2, Vector2) LocalBounds
        {
            get
            {
                var min = points[0];
                var max = points[0];
                foreach (var p in points)
                {
                    min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
                    max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
                }
                return (min, max);
            }
        }
    }

    /// <summary>What a ray cast reports; the scripts keep one and never cast.</summary>
    public struct RaycastHit { }

    public class Sprite : Object { }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        /// <summary>Restarts a state's animation; nothing is animated here.</summary>
        public void Play(int stateNameHash) { }
    }

    public class Animation : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool paused { get; private set; }

        /// <summary>
        /// Play, Pause and UnPause only change these flags here; Unity also outputs the sound.
        /// </summary>
        public void Play() { isPlaying = true; paused = false; }
        public void Pause() { if (isPlaying) paused = true; isPlaying = false; }
        public void UnPause() { if (paused) isPlaying = true; paused = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
    }
}
