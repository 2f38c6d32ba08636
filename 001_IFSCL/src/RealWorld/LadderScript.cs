/*
 * Handles a ladder that moves the player to another location. OnClick records the destination and
 * target, puts the player into the climb action at ladderPosStart and starts DelayFade. After 0.5
 * seconds a ladder sound plays. After 0.5 seconds more, if the player is still climbing, the
 * screen fades to dark and FadeToLoc requests the teleport.
 */
using UnityEngine;
using System.Collections;

namespace IFSCL.RealWorld
{
    public class LadderScript : TeleportTransitioner
    {
        public GameObject ladderPosStart;

        public void OnClick(IFSCL.LocationProperty _locDestination, string objTarget)
        {
            // A click is ignored while another specific action is running.
            if (RealPlayer.instance.specificAction != SpecificPlayerAction.none)
            {
                return;
            }
            locDestination = _locDestination;
            target = objTarget;
            RealPlayer.OnSpecificActionStart(ladderPosStart.transform, SpecificPlayerAction.climb);
            StartCoroutine(DelayFade());
        }

        public IEnumerator DelayFade()
        {
            yield return new WaitForSeconds(0.5f);

            BanqueSonore.PlayOneShot_Sfx(Singleton<BanqueSonore>.Instance.data.ladderTransition, 0.4f);

            yield return new WaitForSeconds(0.5f);

            // The fade is skipped if the climb action ended or changed during the two waits.
            if (RealPlayer.instance && RealPlayer.instance.specificAction == SpecificPlayerAction.climb)
            {
                IFSCL.UI.FadeManager.instance.DoFadeIn(IFSCL.FadeType.Dark, 1f, FadeToLoc);
            }
            else
            {
                Debug.Log("ladder fade cancelled");
            }
        }
    }
}
