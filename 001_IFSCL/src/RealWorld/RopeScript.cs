/*
 * Handles a rope the player can use. A click is ignored if the player is busy. Otherwise it stores
 * the destination and target, then starts the useRope action at posStart with a callback that
 * plays the rope element's director. When fadeDelay is positive and a destination is set,
 * DelayFade waits that long and fades to dark, with FadeToLoc requesting the teleport. Otherwise
 * the player only plays the rope sequence.
 */
using System.Collections;
using IFSCL.Database;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;

using static IFSCL.BanqueSonore;

namespace IFSCL.RealWorld
{
    public class RopeScript : TeleportTransitioner
    {
        public float fadeDelay = 3f;

        public GameObject posStart;

        [FormerlySerializedAs("jumpingRopeAction")]
        public RopeScriptElement ropeScriptElement;

        public void OnClick(LocationProperty _locDestination, string objTarget)
        {
            if (RealPlayer.instance.specificAction != SpecificPlayerAction.none)
            {
                return;
            }
            locDestination = _locDestination;
            target = objTarget;
            RealPlayer.OnSpecificActionStart(posStart.transform, SpecificPlayerAction.useRope, () =>
            {
                ropeScriptElement.PlayDirector(true);
            });

            // With fadeDelay 0 or no destination no teleport is scheduled.
            if (fadeDelay > 0 && locDestination != LocationProperty.none)
            {
                StartCoroutine(DelayFade());
            }
        }

        IEnumerator DelayFade()
        {
            yield return new WaitForSeconds(fadeDelay);
            FadeManager.instance.DoFadeIn(FadeType.Dark, 1f, FadeToLoc);
        }
    }
}
