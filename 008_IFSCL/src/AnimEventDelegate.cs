/*
 * Exposes four inspector-wired UnityEvents, each fired by its own public parameterless method, so
 * any caller able to invoke a method by name can trigger listeners.
 */
using UnityEngine;
using UnityEngine.Events;


public class AnimEventDelegate : MonoBehaviour
{

    public UnityEvent animEvent;
    public UnityEvent animEvent2;

    public UnityEvent closeAnimEvent;
    public UnityEvent openAnimEvent;

    public void CallDynamicEvent2()
    {
        // Null-conditional invoke skips events left unassigned.
        animEvent2?.Invoke();
    }

    public void CallOnOpenEvent()
    {
        openAnimEvent?.Invoke();
    }

    public void CallDynamicEvent() 
    { 
        animEvent?.Invoke();
    }

    public void CallOnCloseEvent() 
    { 
        closeAnimEvent?.Invoke();
    }
    
}
