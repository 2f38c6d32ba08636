// Stand-in for the game engine's UnityEngine.Behaviour: the enabled flag, with OnEnable/OnDisable calls for scripts.
using System;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_enabled = true;
        [NonSerialized]
        internal bool m_enabledCalled;

        public bool enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy)
                {
                    return;
                }
                if (value)
                {
                    OnActivated();
                }
                else if (m_enabledCalled)
                {
                    CallDisable();
                }
            }
        }

        public bool isActiveAndEnabled => !m_destroyed && m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy;

        internal override void OnActivated()
        {
            if (m_enabled && !m_enabledCalled)
            {
                m_enabledCalled = true;
                CallEnable();
            }
        }

        internal virtual void CallEnable()
        {
        }

        internal virtual void CallDisable()
        {
            m_enabledCalled = false;
        }
    }
}
