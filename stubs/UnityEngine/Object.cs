// Stand-in of the Unity engine, written for this project: objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies a game object with its children and components, at the root.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;

            // Each component is a member-wise copy pointed at the new object
            foreach (Component component in original.GetComponents())
            {
                if (!(component is Transform))
                {
                    copy.Add(component.CopyTo(copy));
                }
            }

            for (int i = 0; i < original.transform.childCount; ++i)
            {
                Copy(original.transform.GetChild(i).gameObject, copy.transform);
            }

            return copy;
        }

        /// <summary>
        /// Removes the object at the end of this frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>
        /// Removes the object at the end of the frame in which the given seconds have passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                Engine.MarkDestroyed(obj, t);
            }
        }
    }

    /// <summary>
    /// An object of the scene: a transform, components, a tag and an active flag.
    /// </summary>
    public class GameObject : Object
    {
        private readonly List<Component> m_components = new List<Component>();
        private bool m_active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return m_active; }
        }

        public bool activeInHierarchy
        {
            get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Add(new T());
        }

        internal T Add<T>(T component) where T : Component
        {
            component.m_gameObject = this;
            m_components.Add(component);
            return component;
        }

        internal void Remove(Component component)
        {
            m_components.Remove(component);
        }

        internal List<Component> GetComponents()
        {
            return new List<Component>(m_components);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T found)
                {
                    return found;
                }
            }

            return default;
        }

        /// <summary>
        /// Looks on this object, then on each parent up to the root.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform node = transform; node != null; node = node.parent)
            {
                T found = node.gameObject.GetComponent<T>();

                if (found != null)
                {
                    return found;
                }
            }

            return default;
        }

        /// <summary>
        /// This object's and its active descendants' components, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }

            foreach (Component component in m_components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }

            for (int i = 0; i < transform.childCount; ++i)
            {
                transform.GetChild(i).gameObject.Collect(found);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// The first active object of the scene with the tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                if (gameObject.activeInHierarchy && gameObject.CompareTag(tag))
                {
                    return gameObject;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_gameObject.GetComponentsInChildren<T>();
        }

        public bool CompareTag(string tag)
        {
            return m_gameObject.CompareTag(tag);
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.m_gameObject = owner;
            return copy;
        }
    }

    /// <summary>
    /// A script: the engine calls its messages by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool m_started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Makes a coroutine wait for the given seconds.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    /// <summary>
    /// Marks a private field as set by the scene.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
