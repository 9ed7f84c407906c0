// Stand-in for the Unity engine (not the engine's own code): Object and GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;

        public string name { get; set; }

        // False when null or destroyed
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.m_Destroyed;
        }

        // Takes effect at the end of the frame
        public static void Destroy(Object obj)
        {
            // Anything but a GameObject, such as a component, reaches Host as null, while Unity
            // destroys components too.
            Host.Destroy(obj as GameObject);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // rotation is ignored, and a non-GameObject throws on the cast, unlike Unity, which
            // clones any Object.
            return Host.Instantiate((GameObject)original, position);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal string m_Tag = "Untagged";
        internal bool m_Active = true;
        internal bool m_InScene;
        internal long m_Id;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_Transform = AddComponent<Transform>();
            if (inScene)
            {
                Host.Enter(this);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.FindAllWithTag(tag);
        }

        public string tag
        {
            get { return m_Tag; }
            set { Host.Retag(this, value); }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public void SetActive(bool value)
        {
            bool wake = value && !m_Active;
            m_Active = value;
            if (wake)
            {
                Host.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Host.Add(this, typeof(T));
        }
    }
}
