/*
 * Handles a hatch that moves the player to another location. OnClick stores the destination and
 * target, puts the player into the openHatch action at posStart and starts DelayFade. After
 * hatchDelay it plays a sound and opens the InteractiveElement. Half a second later, if the player
 * is still in openHatch, it fades to dark with FadeToLoc as the callback. FadeToLoc closes the
 * element and then requests the teleport through the base class.
 */
using UnityEngine;

using System.Collections;

using UnityEngine.Events;

using IFSCL.Database;
using IFSCL.UI;

namespace IFSCL.RealWorld
{

    public class HatchScript : TeleportTransitioner
    {

        public float hatchDelay = 1f;

        public GameObject posStart;


        public void OnClick(LocationProperty _locDestination, string objTarget)
        {
            // A click is ignored while the player is already doing another specific action.
            if (RealPlayer.instance.specificAction != SpecificPlayerAction.none)
            {
                return;
            }
            locDestination = _locDestination;
            target = objTarget;
            RealPlayer.OnSpecificActionStart(posStart.transform, SpecificPlayerAction.openHatch);
            StartCoroutine(DelayFade());
        }

        public IEnumerator DelayFade()
        {
            yield return new WaitForSeconds(hatchDelay);

            BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.manholeUse, 0.8f);

            GetComponent<InteractiveElement>().Open();

            yield return new WaitForSeconds(0.5f);

            // The action can change during the waits. Without this check the fade and teleport
            // would run even though the action had changed.
            if (RealPlayer.instance && RealPlayer.instance.specificAction == SpecificPlayerAction.openHatch)
            {
                // The teleport happens only when the fade-in finishes, through the FadeToLoc
                // callback.
                FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, FadeToLoc);
                yield return new WaitForSeconds(0.5f);
                BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.ladderTransition, 0.4f);
            }
            else
            {
                Debug.Log("openingHatch fade cancelled");
            }
        }

        public override void FadeToLoc()
        {
            GetComponent<InteractiveElement>().Close(true);
            base.FadeToLoc();
        }
    }
}
