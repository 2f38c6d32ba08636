// Stand-in for the game engine's UnityEngine.Events.UnityEvent: an event with no argument; Invoke calls the listeners in the order they were added.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            foreach (Delegate d in Listeners)
            {
                ((UnityAction)d)();
            }
        }
    }
}
