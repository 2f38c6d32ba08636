// Stand-in for the game engine's UnityEngine.Component: its GameObject and the GetComponent family forwarded to it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Component, this stub has no SendMessage, SendMessageUpwards or
    /// BroadcastMessage.
    /// </summary>
    public class Component : Object
    {
        [NonSerialized]
        internal GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;

        public Transform transform => m_gameObject?.transform;

        public override string name
        {
            get
            {
                return m_gameObject != null ? m_gameObject.name : base.name;
            }
            set
            {
                if (m_gameObject != null)
                {
                    m_gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get
            {
                return m_gameObject.tag;
            }
            set
            {
                m_gameObject.tag = value;
            }
        }

        public bool CompareTag(string tag)
        {
            return m_gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return m_gameObject.GetComponent(type);
        }

        public bool TryGetComponent<T>(out T component)
        {
            return m_gameObject.TryGetComponent(out component);
        }

        public bool TryGetComponent(Type type, out Component component)
        {
            return m_gameObject.TryGetComponent(type, out component);
        }

        public T[] GetComponents<T>()
        {
            return m_gameObject.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            m_gameObject.GetComponents(results);
        }

        public Component[] GetComponents(Type type)
        {
            return m_gameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return m_gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return m_gameObject.GetComponentInChildren(type);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return m_gameObject.GetComponentInChildren(type, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_gameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            m_gameObject.GetComponentsInChildren(results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            m_gameObject.GetComponentsInChildren(includeInactive, results);
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return m_gameObject.GetComponentsInChildren(type);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return m_gameObject.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return m_gameObject.GetComponentInParent<T>();
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return m_gameObject.GetComponentInParent<T>(includeInactive);
        }

        public Component GetComponentInParent(Type type)
        {
            return m_gameObject.GetComponentInParent(type);
        }

        public T[] GetComponentsInParent<T>()
        {
            return m_gameObject.GetComponentsInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            return m_gameObject.GetComponentsInParent<T>(includeInactive);
        }

        /// <summary>The GameObject became active in the hierarchy (or the component was added to an active one).</summary>
        internal virtual void OnActivated()
        {
        }

        internal virtual void CallDestroy()
        {
        }
    }
}
