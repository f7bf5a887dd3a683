// Stand-in for Unity's engine (UnityEngine): the built-in components and assets the scripts use. They keep
// their state only: no physics collisions, no sound output, no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 centerOfMass, velocity;
        /// <summary>
        /// Ignores position and the time step: the whole force / mass goes into velocity with no
        /// torque, whereas Unity applies the force over one physics step and adds torque from the
        /// offset.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force / mass; }
    }

    public class Collider : Component { }
    public class CapsuleCollider : Collider { }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = Engine.Live().Find(g => g.tag == "MainCamera" && g.GetComponent<Camera>() && g.GetComponent<Camera>().enabled);
                return go ? go.GetComponent<Camera>() : null;
            }
        }
        // A perspective projection: 60 degrees vertical field, 16:9.
        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float h = v.z * 0.57735f;
            return new Vector3(0.5f + v.x / (h * 16 / 9) * 0.5f, 0.5f + v.y / h * 0.5f, v.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip, lastOneShot;
        public float volume = 1, pitch = 1, spatialBlend;
        public bool loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity clears it once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public class Animator : Behaviour
    {
        public Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        public Dictionary<AvatarIKGoal, Quaternion> ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();
        public Vector3 lookAtPosition;
        /// <summary>
        /// The weight setters here do nothing, whereas Unity blends IK and look-at by them.
        /// </summary>
        public void SetLookAtWeight(float weight) { }
        public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float weight) { }
        public void SetIKRotationWeight(AvatarIKGoal goal, float weight) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { ikPositions[goal] = position; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { ikRotations[goal] = rotation; }
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public float rate { get { return system.emissionRate; } set { system.emissionRate = value; } }
        }
    }

    public class HingeJoint : Component
    {
        public bool useMotor;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        Material assigned;
        // As in Unity, the first read gives this renderer its own copy; the shared one stays where it was.
        public Material material
        {
            get
            {
                if (assigned != null && assigned.owner != this) assigned = new Material { name = assigned.name, color = assigned.color, owner = this };
                return assigned;
            }
            set { assigned = value; }
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal MeshRenderer owner;
    }

    public class Texture : Object { }
    public class Font : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
}
