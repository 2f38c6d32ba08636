/*
 * Gates a scan panel behind a lock flag: while locked, a click shows a locked-mechanism thought
 * bubble instead of opening it. Lock and Unlock also turn the switch interactor's switch action
 * off or on and set its animator's lock state. Animation completion events are forwarded to that
 * interactor.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class HolosocleScanPanel : InteractiveElementLink
    {  
        public bool hasLock;
        public InteractiveElement switchInteractor;
        public void AnmOnOpenCompleted() {
            switchInteractor.AnmOnOpenCompleted();
        }
        public void Unlock() {
            hasLock = false;
            Debug.Log("UnlockHoloscanPanel");
            switchInteractor.hasSwitchAction = true;
            switchInteractor.overrideAnimator.SetBool("Lock", false);
            
        }
        public void AnmOnCloseCompleted() {
            switchInteractor.AnmOnCloseCompleted();
        }
        public override void PreOpen_OnClick() {
            if(hasLock) {
                BubbleThoughtManager.Call(BubbleT.mecanismLocked, "", "");
                return;
            }
            interactiveElement.Open(false);
        }
        public void Lock() {
            hasLock = true;
            Debug.Log("LockHoloscanPanel");
            // An open switch is closed before its action is disabled, so locking does not leave it
            // open and unusable.
            if(switchInteractor.openCloseStatus == OpenCloseStatus.Open)
                switchInteractor.Close(false);
            switchInteractor.hasSwitchAction = false;
            switchInteractor.overrideAnimator.SetBool("Lock", true);
            
        }
    }
}
