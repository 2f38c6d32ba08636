/*
 * Finishes a window's opening highlight as a coroutine. It waits out any running tween, then hides
 * the inner highlight: at once when direct is true or the window is not on the Kernel OS,
 * otherwise after a blink and fade. Only then does it drop the content mask, mark the window Open
 * and notify the program link.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        private IEnumerator Surbrillance_Close(bool direct = false)
        {
            DebugLogList.LogWindows("EndOpening " + nf.ToString());

            if (myTween != null)
            {
                // Polling every frame lets a tween whose speed changes still end the wait, and the
                // clamp keeps the window inside its container while it moves.
                while (myTween.active && myTween.IsPlaying() && !myTween.IsComplete())
                {
                    //The loop with WaitForEndOfFrame is used to support variable speed 
                    dragP.ClampToWindowContainer();
                    yield return new WaitForEndOfFrame();
                }
                yield return myTween.WaitForCompletion();
            }

            if (direct == true)
            {
                surbrillanceInterne.SetActive(false);
            }
            else
            {
                if (osParent == OSTarget.Kernel)
                {
                    surbrillanceInterne.GetComponent<Image>().DOKill(false);

                    // Resets alpha to the start value so the yoyo begins from the same
                    // transparency whatever fade DOKill interrupted.
                    surbrillanceInterne.GetComponent<Image>().SetTransparency(openingEndAlphaStart);

                    // SetUpdate(false) keeps the fade on scaled game time.
                    myTween = surbrillanceInterne.GetComponent<Image>()
                        .DOFade(openingEndAlphaYoyo, openingEndYoyoAlphaDuration)
                        .SetLoops(openingEndYoyoQuantity, LoopType.Yoyo)
                        .SetUpdate(false); //Change fading value

                    yield return myTween.WaitForCompletion();

                    // A final 0.2 second fade to full transparency, so the highlight does not
                    // vanish abruptly.
                    myTween = surbrillanceInterne.GetComponent<Image>()
                        .DOFade(0f, 0.2f)
                        .SetUpdate(false);

                    yield return myTween.WaitForCompletion();

                    surbrillanceInterne.SetActive(false);
                }
                else
                {
                    surbrillanceInterne.SetActive(false);
                }
            }

            maskContent.GetComponent<Image>().enabled = false;
            maskContent.GetComponent<Mask>().enabled = false;

            // The status becomes Open only after the highlight and mask are gone.
            SetOpenCloseStatus(OpenCloseStatus.Open);

            programLink.OnOpenFinished();
        }
    }
}
