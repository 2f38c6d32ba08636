/*
 * Starts a superspeed use. A call while a use is running does nothing. Otherwise any earlier use
 * coroutine is stopped, the trail is shown, the sound plays, listeners are notified, and ehs runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.VirtualWorld
{
    public class FocusProfile : MonoBehaviour
    {
        public void Use_Superspeed()
        {
            if (isUsing)
            {
                return;
            }
            // useCC holds the running coroutine, so at most one use coroutine runs at a time.
            if (useCC != null)
            {
                StopCoroutine(useCC);
            }

            if (trail != null)
            {
                trail.gameObject.SetActive(true);
            }
            ProgramsBridge.vmapScView().PlayOneShot(Singleton<BanqueSonore>.Instance.data.comCardFocusUse);
            isUsing = true;
            
            OnSuperspeedUse?.Invoke();
            useCC = StartCoroutine(ehs());
        }
    }
}
