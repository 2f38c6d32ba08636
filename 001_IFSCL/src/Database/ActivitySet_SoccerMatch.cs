/*
 * Soccer-match social activity: SetBefore shows its interactive element if one is assigned, and
 * completing an activity whose first selected social action is observe fires a static event that
 * Raz_FromRestart strips of all subscribers.
 */
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.Database {
    public class ActivitySet_SoccerMatch : ActivitySet_Social {
        public override void Randomize() {
            base.Randomize();
        }


        public void SetBefore() {
            if (interactiveElement) {
                interactiveElement.SetActive(true);
            }
        }


        public override void OnCompleteActivity() {
            // Read before the base completion runs, so the check uses the selection as it stood at
            // that point.
            var sat = socialActionsSelected[0];
            base.OnCompleteActivity();

            if (sat == SocialActionType.observe) {
                ObserveEnd_Delegate?.Invoke();
            }
        }


        public static void Raz_FromRestart() {
            ObserveEnd_Delegate = null;
        }

        public delegate void ObserveEndSocialDelegate();
        public static event ObserveEndSocialDelegate ObserveEnd_Delegate;
    }
}
