/*
 * Coroutine that waits four seconds and, unless RAZ.restarting is set, stops the current guide's
 * AI and RVO controller, then tweens it over eleven seconds near its closest jump, calling
 * GoesUpEnd on completion.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class TaldalorFonctions : MonoBehaviour
    {
        private IEnumerator DelayedGoesUp()
        {
            yield return new WaitForSeconds(4f);

            if (!RAZ.restarting)
            {
                currentGuide.DisableAI();
                currentGuide.EnableRvoController(false);
                // Target is 8 units along the jump's forward axis; with no closest jump, the
                // guide's own position is used.
                Vector3 _franktic = currentGuide.closestJump != null ? currentGuide.closestJump.transform.localPosition +
                                    currentGuide.closestJump.transform.forward * 8f : currentGuide.transform.localPosition;
                // If paralysed mid-air, no tween starts, so GoesUpEnd is not called.
                if (!currentGuide.midAirParalysis)
                {
                    currentGuide.transform.DOLocalMove(_franktic, 11f, false).OnComplete(GoesUpEnd);
                }
            }
        }
    }
}
