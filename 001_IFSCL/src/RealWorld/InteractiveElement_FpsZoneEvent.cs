/*
 * Exposes two inspector-wired events, one raised when a zone is entered and one when it is left,
 * for other code to call.
 */
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_FpsZoneEvent : MonoBehaviour
    {
        public UnityEvent onEnterZone;
        public UnityEvent onQuitZone;
        
        public void CallOnEnterZone()
        {
            onEnterZone?.Invoke();
        }
        
        public void CallOnQuitZone()
        {
            onQuitZone?.Invoke();
        }
    }
}
