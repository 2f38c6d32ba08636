/*
 * Holds entry and exit origin and target Transforms and drives the hub Animator. Each method
 * enables the Animator first, then plays the activation state or fires the entry or exit effect
 * trigger; Anm_OnAnimCompleted has no body.
 */
using UnityEngine;
namespace IFSCL.VirtualWorld
{
    public class HubVmap : MonoBehaviour
    {
        public Transform exitOrigin;
        public Transform exitTarget;
        public Transform enterOrigin;
        public Transform enterTarget;

        public void AnimerActivation()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().Play("vmapHub_activation");
        }

        public void AnimerPlongeonFX()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("DoFxEntry");
        }

        public void AnimerArrivalFX()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("DoFxExit");
        }

        public void Anm_OnAnimCompleted()
        {
        }
    }
}
