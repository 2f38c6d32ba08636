// Stand-in for the game engine's UnityEngine.Events.UnityEvent<T0>: an event with 1 argument; Invoke calls the listeners in the order they were added.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Listeners)
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}
