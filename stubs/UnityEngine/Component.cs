// Stand-in for the Unity engine (not the engine's own code): components, behaviours and the transform.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_Started;
        // The frame messages found on this component's class, bound to it (see Host.Message)
        internal Action[] m_Messages;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.m_Transform; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Host.SendMessage(m_GameObject, methodName);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get; set; }

        // Turns by angle degrees about the axis, kept as Euler angles (the game turns about one axis)
        public void Rotate(Vector3 axis, float angle)
        {
            // This adds axis times angle to the Euler angles, whereas Unity's Transform.Rotate
            // turns by a quaternion about the axis in local space. The two agree only while every
            // turn is about the same single axis.
            Vector3 euler = eulerAngles;
            euler.x += axis.x * angle;
            euler.y += axis.y * angle;
            euler.z += axis.z * angle;
            eulerAngles = euler;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }

    public enum SendMessageOptions
    {
        DontRequireReceiver
    }
}
