/*
 * Plays the door animator's "DoubleDoorAnimate" clip on request. If the animator's object is
 * inactive in the hierarchy, a coroutine polls at each fixed update until the object becomes
 * active. It then plays the clip and clears its own handle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class AnimateOnTp : MonoBehaviour
    {
        public Animator doorAnimator;
        public Coroutine WaitForEnablingCC = null;

        public void DoAnimate()
        {
            if (doorAnimator)
            {
                if (!doorAnimator.gameObject.activeInHierarchy)
                {
                    // Only one wait coroutine runs at a time. A second request during the wait
                    // restarts the wait, so the clip is not queued to play twice.
                    if (WaitForEnablingCC != null)
                    {
                        StopCoroutine(WaitForEnablingCC);
                    }

                    WaitForEnablingCC = StartCoroutine(WaitForEnabling());
                    return;
                }

                doorAnimator.Play("DoubleDoorAnimate");
            }
        }

        public IEnumerator WaitForEnabling()
        {
            while (!doorAnimator.gameObject.activeInHierarchy)
            {
                yield return new WaitForFixedUpdate();
            }
            
            doorAnimator.Play("DoubleDoorAnimate");
            WaitForEnablingCC = null;
        }
    }
}
