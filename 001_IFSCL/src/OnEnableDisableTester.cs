/*
 * Logs activation changes to the Unity console in one of two modes. With no component assigned, it
 * reports this GameObject's enable, disable and destroy callbacks, adding the parent name or using
 * magenta text for root objects. With a component assigned, those callbacks return early and
 * Update polls the component's enabled flag each frame, logging only on change.
 */
using UnityEngine;

/// <summary>
/// Logs the GameObject name every time OnEnabled() or OnDisable() is called
/// </summary>
public class OnEnableDisableTester : MonoBehaviour
{
    public Behaviour specificComponent = null;

    private bool lastComponentState = false;
    
    // Start is called before the first frame update
    void Start()
    {
        if (specificComponent != null)
        {
            // Seeding here keeps the first Update silent; the field defaults to false, so an
            // already-enabled component would otherwise log ON ENABLE on frame one.
            lastComponentState = specificComponent.enabled;
        }
    }

    private void OnEnable()
    {
        if (specificComponent != null)
        {
            return;
        }
        
        // A null parent converts to false, so root objects take the magenta branch.
        if(transform.parent)
            Debug.Log("ON ENABLE " + gameObject.name + " || parent = " + transform.parent.name);
        else
            Debug.Log("<color=magenta>ON ENABLE " + gameObject.name + "</color>");
    }
    
    private void OnDestroy()
    {
        if (specificComponent != null)
        {
            return;
        }
        
        Debug.Log("ON DESTROY " + gameObject.name);
    }
    
    private void OnDisable()
    {
        if (specificComponent != null)
        {
            return;
        }
        
        if(transform.parent)
            Debug.Log("ON DISABLE " + gameObject.name + " || parent = " + transform.parent.name);
        else
            Debug.Log("<color=magenta>ON DISABLE " + gameObject.name + "</color>");
    }

    // Update is called once per frame
    void Update()
    {
        if (specificComponent == null)
        {
            return;
        }
        
        // Polling sees only per-frame state, so a disable and re-enable within one frame goes
        // unlogged.
        if (specificComponent.enabled != lastComponentState)
        {
            lastComponentState = specificComponent.enabled;
            
            if(lastComponentState)
                Debug.Log("<color=magenta>ON ENABLE " + specificComponent.name + "</color>");
            else
                Debug.Log("<color=magenta>ON DISABLE " + specificComponent.name + "</color>");
        }
    }
}
