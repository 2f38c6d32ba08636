/*
 * Drives the window's highlight animations around opening. Surbrillance flickers the highlight for
 * eight short steps, then hands off to the opening continuation or to removal, depending on the
 * linked program's state. Ouvrir waits out any running tween, then plays the LiftOS fade or
 * toggles the inner highlight. Finally it lifts the mask, marks the window Open and notifies the
 * program.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        protected IEnumerator Surbrillance()
        {
            // Eight passes of 0.06 s each give a flicker of about 0.48 s before the handoff.
            for (int i = 0; i <= 7; i++)
            {
                Color c = surbrillance.GetComponent<Image>().color;
                // On LiftOS the flicker swings between nearly clear and opaque; on other targets
                // it stays faint.
                if (osParent == OSTarget.LiftOS)
                {
                    c.a = UnityEngine.Random.Range(0.1f, 1f);
                }
                else
                {
                    c.a = UnityEngine.Random.Range(0.05f, 0.3f);
                }
                surbrillance.GetComponent<Image>().color = c;
                yield return new WaitForSeconds(0.06f);
            }
            // During a restart the handoff is skipped, so the highlight stays visible and no
            // opening or removal is triggered.
            if (!RAZ.restarting)
            {
                surbrillance.SetActive(false);
                if (programLink.etat != OpenCloseStatus.Open)
                {
                    // Any state other than Open or Opening leads to removal.
                    if (this.programLink.etat == OpenCloseStatus.Opening)
                    {
                        Ouverturesuite(false);
                    }
                    else
                    {
                        Suppression(false);
                    }
                }
            }
            yield break;
        }

        public virtual IEnumerator Ouvrir(bool direct)
        {
            DebugLogList.LogWindows("icPersoAnimOff" + nf.ToString());
            if (myTween != null)
            {
                // Dragging is disabled on each frame while the previous tween plays.
                // WaitForCompletion then also covers a tween that is paused but not yet complete.
                while (myTween.active && myTween.IsPlaying() && !this.myTween.IsComplete())
                {
                    dragP.Desactivecore();
                    yield return new WaitForEndOfFrame();
                }
                yield return this.myTween.WaitForCompletion();
            }
            if (direct)
            {
                surbrillanceInterne.SetActive(false);
            }
            else if (osParent == OSTarget.LiftOS)
            {
                surbrillanceInterne.GetComponent<Image>().DOKill(false);
                surbrillanceInterne.GetComponent<Image>().SetTransparency(openingEndAlphaStart);
                // Each loop restarts from the start alpha, and the window waits for all loops to
                // finish.
                this.myTween = surbrillanceInterne.GetComponent<Image>().DOFade(openingEndAlphaYoyo, openingEndYoyoAlphaDuration).SetLoops(openingEndYoyoQuantity, LoopType.Restart).SetUpdate(false);
                yield return this.myTween.WaitForCompletion();
            }
            else
            {
                surbrillanceInterne.SetActive(true);
            }
            // Turning off the Mask and its image stops the content from being clipped.
            this.maskContent.GetComponent<Image>().enabled = false;
            this.maskContent.GetComponent<Mask>().enabled = false;
            // The status is set before OnOpenFinished, so the callback already sees the window as
            // Open.
            SetOpenCloseStatus(OpenCloseStatus.Open);
            this.programLink.OnOpenFinished();
            yield break;
        }
    }
}
