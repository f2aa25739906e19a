// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        bool m_destroyed;


        public static void Destroy(Object obj)
        {
            // Takes effect at once, so the object compares equal to null and stops running
            // straight away, whereas Unity delays destruction until after the current Update loop.
            obj.m_destroyed = true;
        }


        internal virtual bool isDestroyed
        {
            get { return m_destroyed; }
        }


        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.isDestroyed;
            bool bIsNull = (object)b == null || b.isDestroyed;
            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }


    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal override bool isDestroyed
        {
            get { return base.isDestroyed || gameObject.isDestroyed; }
        }


        /// <summary>
        /// The first T on this object, else on its children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            // Inactive objects are searched too, whereas Unity's GetComponentInChildren without
            // arguments returns only components on active objects.
            return gameObject.findInChildren<T>();
        }
    }


    public class Behaviour : Component
    {
        public bool enabled = true;
    }


    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake;
        internal bool m_started;
    }


    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.s_objects.Add(this);
        }


        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        internal List<Component> m_components = new List<Component>();


        /// <summary>
        /// Awake is not called here but at the next RunFrame, unlike Unity, which calls a new
        /// script's Awake inside AddComponent when its object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }


        public void SetActive(bool value)
        {
            activeSelf = value;
        }


        // An object is destroyed with its parent, and runs only while it and all its parents are active.
        internal override bool isDestroyed
        {
            get { return base.isDestroyed || ((object)transform.parent != null && transform.parent.gameObject.isDestroyed); }
        }

        internal bool isActive
        {
            get { return activeSelf && ((object)transform.parent == null || transform.parent.gameObject.isActive); }
        }


        internal T findInChildren<T>() where T : Component
        {
            foreach (Component component in m_components)
            {
                if (component is T found)
                {
                    return found;
                }
            }

            foreach (Transform child in transform.m_children)
            {
                T found = child.gameObject.findInChildren<T>();
                if ((object)found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }


    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);

        Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();


        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null)
                {
                    m_parent.m_children.Remove(this);
                }

                m_parent = value;
                if (m_parent != null)
                {
                    m_parent.m_children.Add(this);
                }
            }
        }


        /// <summary>
        /// The point in this transform's own space: z is how far in front of it the point lies.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            System.Numerics.Quaternion inverse = System.Numerics.Quaternion.Inverse(rotation.m_value);
            return new Vector3(System.Numerics.Vector3.Transform(point.m_value - position.m_value, inverse));
        }
    }
}
