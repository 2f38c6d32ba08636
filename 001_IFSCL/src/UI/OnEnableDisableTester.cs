/*
 * Logging helper with two modes. With specificComponent assigned, it polls that component every
 * frame and logs whenever its enabled flag flips. Without it, the helper logs this object's own
 * enable, disable and destroy events, naming the parent when there is one.
 */
using IFSCL.Database;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    // Juste le même comportement qu'un MonoBehavior, mais avec log dans la console de OnEnable et OnDisable.

    public class OnEnableDisableTester : MonoBehaviour
    {
        public Behaviour specificComponent = null;

        // METHODES PRIVEES
        // ================
        private bool lastComponentState = false;
        private void Start()
        {
            if (specificComponent)
            {
                // Records the starting state so the first Update does not log a change.
                lastComponentState = specificComponent.enabled;
            }
        }

        private void Update()
        {
            // Polling sees only the state at each frame, so a component switched off and on again
            // within one frame is not logged. Once the component is destroyed, Unity's null check
            // stops the polling.
            if (specificComponent)
            {
                if (specificComponent.enabled != lastComponentState)
                {
                    lastComponentState = specificComponent.enabled;
                    if (lastComponentState == true)
                    {
                        Debug.Log("<color=magenta>ON ENABLE " + specificComponent.name + "</color>");
                    }
                    else
                    {
                        Debug.Log("<color=magenta>ON DISABLE " + specificComponent.name + "</color>");
                    }
                }
            }
        }

        private void OnDestroy()
        {
            if (specificComponent != null)
            {
                return;
            }

            Debug.Log("ON DESTROY " + name);
        }

        private void OnEnable()
        {
            // These lifecycle logs are skipped whenever a component is being watched.
            if (specificComponent != null)
            {
                return;
            }

            if (transform.parent)
                Debug.Log("ON ENABLE " + name + " || parent = " + transform.parent.name);
            else
                Debug.Log("<color=magenta>ON ENABLE " + name + "</color>");
        }
        private void OnDisable()
        {
            if (specificComponent != null)
            {
                return;
            }

            if (transform.parent)
                Debug.Log("ON DISABLE " + name + " || parent = " + transform.parent.name);
            else
                Debug.Log("<color=magenta>ON DISABLE " + name + "</color>");
        }
    }
}
