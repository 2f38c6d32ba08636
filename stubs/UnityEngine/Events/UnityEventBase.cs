// Stand-in for the game engine's UnityEngine.Events.UnityEventBase: the list of runtime listeners of an event
// (no persistent, inspector-bound listeners: the stand-in reads no scene files).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        readonly List<Delegate> m_listeners = new List<Delegate>();

        internal void Add(Delegate call)
        {
            if (call != null)
            {
                m_listeners.Add(call);
            }
        }

        internal void Remove(Delegate call)
        {
            int i = m_listeners.LastIndexOf(call);
            if (i >= 0)
            {
                m_listeners.RemoveAt(i);
            }
        }

        internal Delegate[] Listeners => m_listeners.ToArray();

        public void RemoveAllListeners()
        {
            m_listeners.Clear();
        }

    }
}
