// Stand-in for the Unity engine's built-in components: animation, sound, physics bodies,
// navigation and UI. Each keeps its state so that it can be read back; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Legacy clip player: the last clip crossfaded to plays until Stop.</summary>
    public class Animation : Behaviour
    {
        string clip;
        bool playing;

        public void CrossFade(string animation)
        {
            clip = animation;
            playing = true;
        }

        public bool IsPlaying(string name) { return playing && clip == name; }

        public void Stop() { playing = false; }
    }

    /// <summary>Holds bools and triggers; GetBool reads either.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        internal override void Copied() { parameters = new Dictionary<string, bool>(parameters); }

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public void SetTrigger(string name) { parameters[name] = true; }

        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public enum ForceMode { Impulse, VelocityChange }

    /// <summary>A body of mass 1: forces change its velocities, which the host may read.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }

        public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + torque; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public struct ContactPoint { }

    /// <summary>Made by the host when it delivers a contact with OnCollisionEnter.</summary>
    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
            contacts = new ContactPoint[1];
        }

        public Collider collider { get; private set; }
        public Transform transform { get { return collider.transform; } }
        public ContactPoint[] contacts { get; private set; }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at speed units a second.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        internal override void Tick(float deltaTime)
        {
            if (!enabled || !hasDestination) return;
            Vector3 way = destination - transform.position;
            float step = speed * deltaTime;
            if (way.magnitude <= step) transform.position = destination;
            else
            {
                way.Normalize();
                transform.position = transform.position + way * step;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
