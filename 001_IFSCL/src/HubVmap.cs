/*
 * Drives the Animator on the same object: three methods re-enable it, then play the activation
 * state or set the exit or entry effect trigger, while four public transforms are exposed for
 * scene setup.
 */
using UnityEngine;

namespace IFSCL
{
    public class HubVmap : MonoBehaviour
    {
        public Transform exitOrigin;
        public Transform exitTarget;
        public Transform enterOrigin;
        public Transform enterTarget;

        public void AnimerActivation()
        {
            // Enabling comes first so a disabled Animator is turned on before it is asked to play.
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().Play("vmapHub_activation");
        }

        public void AnimerArrivalFX()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("DoFxExit");
        }

        /// <summary>
        /// Has no body, so calling it does nothing.
        /// </summary>
        public void Anm_OnAnimCompleted()
        {
        }

        public void AnimerPlongeonFX()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("DoFxEntry");
        }
    }
}
