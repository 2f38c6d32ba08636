/*
 * Starts a climb when clicked, then plays a ladder sound after half a second and, after another
 * half second, fades to dark and teleports to the stored destination. OnClick fills the inherited
 * destination fields before DelayFade runs, and the fade callback reaches FadeToLoc.
 */
using System.Collections;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL
{
    public class LadderScript : TeleportTransitioner
    {
        public GameObject ladderPosStart;


        public void OnClick(LocationProperty _locDestination, string objTarget)
        {
            // A click while any other specific action is running is ignored, so it cannot restart
            // the climb.
            if (RealPlayerParametersV2.instance.specificAction != SpecificPlayerAction.none) return;

            locDestination = _locDestination;
            target = objTarget;


            RealPlayerParametersV2.OnSpecificActionStart(ladderPosStart.transform, SpecificPlayerAction.climb);



            StartCoroutine(DelayFade());
        }

        public IEnumerator DelayFade()
        {
            yield return new WaitForSeconds(0.5f);

            BanqueSonore.PlayOneShot_Sfx(BanqueSonore.instance.data.ladderTransition, 0.4f);

            yield return new WaitForSeconds(0.5f);

            // If the climb ended or the player object is gone during the wait, no fade or teleport
            // happens.
            if (RealPlayerParametersV2.instance && RealPlayerParametersV2.instance.specificAction == SpecificPlayerAction.climb)
            {
                FadeManager.instance.DoFadeIn(FadeType.Dark, 1, () => FadeToLoc());
            }
            else
            {
                Debug.Log("ladder fade cancelled");
            }
        }
    }
}
