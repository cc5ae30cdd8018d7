// Stand-in for the game engine's (UnityEngine's) parts: audio, animation, renderers and 2D physics
// bodies, colliders, joints and collisions. Plain state that the scripts set and read; no sound,
// drawing or simulation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        public float playbackTime;
        public string state;
        public void StopPlayback() { }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; playbackTime = normalizedTime; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
        public int positionCount
        {
            get { return positions.Count; }
            set { while (positions.Count < value) positions.Add(Vector3.zero); positions.RemoveRange(value, positions.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public const float PhysicsStep = 0.02f;
        public RigidbodyType2D bodyType;
        public Vector2 velocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        /// <summary>Changes the velocity by force / mass over one physics step.</summary>
        public void AddForce(Vector2 force) { velocity += force / mass * PhysicsStep; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class EdgeCollider2D : Collider2D { }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float breakForce = float.PositiveInfinity;
    }
    public class FixedJoint2D : Joint2D { }
    public class SpringJoint2D : Joint2D { }

    /// <summary>What the other body of a contact was, as the physics would report it.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other, Vector2 relativeVelocity) { gameObject = other; this.relativeVelocity = relativeVelocity; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Vector2 relativeVelocity { get; private set; }
    }
}
