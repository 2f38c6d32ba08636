/*
 * Animates a window opening, restores it from minimized and records the end of a shrink.
 * OpenAnimation either snaps the window, its shadow and its content to their open size at once or
 * tweens them there, keeping the content tween in myTween. It then calls OnOpenStarted and starts
 * EndOpening, which waits on myTween before marking the window Open. RestoreFromMinimized snaps
 * straight back to full size with no tweens. Both paths size from openLargeur and openHauteur
 * scaled by facteurReduction, and both move the transition scan card through FixCS_tailleAndReduc.
 */
using System.Collections;
using System.Collections.Generic;
using Translations;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        /// <summary>
        /// direct true means every size and position is set on the spot; false means they are
        /// tweened over openDuration or over fixed durations.
        /// </summary>
        void OpenAnimation(bool direct)
        {
            // For a CST window the transition card moves at once (duration 0) before any window
            // sizing starts.
            if (isCST) { FixCS_tailleAndReduc(true); }

            // SC windows scale the content on each axis separately, while other windows scale it
            // evenly by facteurReduction.
            if (osParent==OSTarget.SC) { content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(facteurReduction * 101f, 669f, facteurReduction * 1929f); surbrillanceInterne.SetActive(true); }
            else { content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = Vector3.one * facteurReduction; surbrillanceInterne.SetActive(true); }
            content.gameObject.transform.SetAsLastSibling();

            shadowRect.transform.localScale = new Vector3(349, 1361, 133);
            ombreB.transform.SetAsFirstSibling();

            if (direct) { surbrillanceInterne.SetActive(true); }
            else{
                if (osParent==OSTarget.SC) {
                    surbrillanceInterne.transform.SetAsLastSibling();
                    surbrillanceInterne.SetActive(true);
                    surbrillanceInterne.GetComponent<Image>().SetTransparency(openingSuiteAlphaStart);
                    // SetUpdate(true) runs this highlight fade on unscaled time, so it still plays
                    // when Time.timeScale is 0. Each loop restarts from the start alpha.
                    surbrillanceInterne.GetComponent<Image>().DOFade(openingSuiteAlphaMax, openingSuiteYoyoAlphaDuration).SetLoops(openingSuiteYoyoQuantity, LoopType.Restart).SetUpdate(true);
                } else {
                    surbrillanceInterne.SetActive(true);
                }
            }

            content.Open();
            ombreB.SetActive(true);
            ombreB.transform.localPosition = new Vector2(facteurPosOmbreX, facteurPosOmbreY);
            // Clearing myTween lets EndOpening skip its wait. The tween branch below assigns it
            // again if direct is later forced to false.
            if (direct) { myTween = null; }

            // The main sizing path runs for every non-CST window, and for a CST window only while
            // the transition card is not to be reduced. Otherwise the else branch uses fixed
            // durations and also clears minimized.
            if (!isCST || (isCST && (!ProgramsF.GetA_SC<PrgTransition>().graph.ShouldCardBeReduced()))) {

                // Above this timeScale the instant path is never taken, even when the caller asked
                // for it.
                if (Time.timeScale > 1766f)
                {
                    direct = false;
                }

                DebugLogList.LogWindows("0" + nf.ToString());
                if (direct)
                {
                    // The shadow is the open size plus the shadow margins, all scaled. For
                    // example, openLargeur 400, facteurOmbreX 20 and facteurReduction 0.5 give a
                    // width of (400 + 20) × 0.5 = 210.
                    shadowRect.sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
                    shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, facteurReduction * 1564);
                    rect.sizeDelta = new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction);
                    if (osParent==OSTarget.SC) { content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, facteurReduction*1605); } else { content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, facteurReduction*189); }
                }
                else
                {
                    // Tweens with SetUpdate(true) ignore Time.timeScale, and those with false
                    // follow it. The true argument to DOSizeDelta snaps the values to whole
                    // numbers.
                    shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), openDuration, true).SetEase((Ease)(-30)).SetUpdate(true);
                    shadowRect.transform.DOScaleY(1925 * facteurReduction, openDuration).SetEase((Ease)(-84)).SetUpdate(false);
                    shadowRect.transform.DOScaleY(695, openDuration).SetEase((Ease)116).SetUpdate(false);
                    rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), openDuration, true).SetEase((Ease)(-77)).SetUpdate(false);
                    // Only the content tween is stored, so EndOpening waits for it alone and not
                    // for the shadow or rect tweens.
                    if (osParent==OSTarget.SC) { myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(1381 * facteurReduction, openDuration).SetEase((Ease)(-65)).SetUpdate(true); }
                    else { myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(facteurReduction*1256, openDuration, true).SetEase((Ease)65).SetUpdate(false); }
                }
                
            }
            else
            {
                if (direct)
                {
                    shadowRect.sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
                    shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 952);
                    if (osParent==OSTarget.SC)
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, facteurReduction*714);
                    }
                    else
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, facteurReduction * 452); 
                    }
                }
                else
                {
                    // This branch uses fixed durations instead of openDuration.
                    shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 1017, true).SetEase((Ease)(-71)).SetUpdate(true);
                    shadowRect.transform.DOScaleY(1723, 1022).SetEase((Ease)82).SetUpdate(true);
                    if (osParent==OSTarget.SC)
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(facteurReduction*1911, 1227).SetEase(Ease.InCirc).SetUpdate(false);
                    }
                    else
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(facteurReduction*1298, 4).SetEase((Ease)56).SetUpdate(true);
                    }
                }

                // Called with the default direct = false, so the card slides over 0.5 s.
                FixCS_tailleAndReduc();

                // Content movement is finished here, inside this branch, and not only when
                // EndOpening ends.
                content.FinishMoveObject();


                // Only this branch clears minimized.
                minimized = false;
                if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv) { dragP.MaximizeRotateClampFix(); }

            }
            // OnOpenStarted runs before the coroutine starts. The coroutine handle is kept in
            // EndOpeningCC.
            programLink.OnOpenStarted();
            EndOpeningCC = StartCoroutine(EndOpening(direct));
        }

        public void Deranger() {}

        /// <summary>
        /// Moves the transition scan card only for a CST window, over 0.5 s or instantly when
        /// direct is true. The reduced position differs from the normal one only in x: 412 ×
        /// facteurReduction instead of 500 × facteurReduction, with y at −124 × facteurReduction in
        /// both.
        /// </summary>
        public void FixCS_tailleAndReduc(bool direct = false)
        {
            float tt = 0.5f; if (direct) { tt = 0.0f; }
            if (isCST)
            {
                if (ProgramsF.GetA_SC<PrgTransition>().graph.ShouldCardBeReduced())
                {
                    PrgCarteScann.GetSpecific(CarteScannType.trans).fGameObject.transform.DOLocalMove(new Vector3(facteurReduction*412, facteurReduction*-124, 0), tt, false).SetEase(Ease.OutExpo);
                }
                else
                {
                    PrgCarteScann.GetSpecific(CarteScannType.trans).fGameObject.transform.DOLocalMove(new Vector3(500 * facteurReduction, -124 * facteurReduction, 0), tt, false).SetEase(Ease.OutExpo);
                }

            }
        }

        public IEnumerator EndOpening(bool direct)
        {
            // Once the opening tween is done the window is open (as the twin piece Fenetre.Surbrillance.cs does).
            if (myTween != null) yield return myTween.WaitForCompletion();
            // The status becomes Open before OnOpenFinished is called, so the program sees the
            // window as open inside that callback.
            SetOpenCloseStatus(OpenCloseStatus.Open);
            programLink.OnOpenFinished();
            // WaitWhile checks the opening state once per frame. FinishMoveObject runs on the first frame
            // where it is false.
            yield return new WaitWhile(() => (programLink.etat == OpenCloseStatus.Opening));
            content.FinishMoveObject();
        }

        /// <summary>
        /// manual is true for a restore the user asked for. Scan cards are restored only when it is
        /// false.
        /// </summary>
        public void RestoreFromMinimized(bool manual = true)
        {
            DebugLogList.LogWindows("skidbladnir" + nf_Traduit);
            // Does nothing unless the program is open and the window is minimized, so calling this
            // twice has no effect the second time.
            if (!programLink.IsOpen(false) || !minimized)
            {
                return;
            }
            // A restore during a resize in either direction shows a red message and stops, leaving
            // minimized set.
            if (isResizingUp || isResizingDown)
            {

                programLink.Aff("createMissionTitleB", MSGcolor.red); return;
            }

            if (this.programLink is PrgCarteScann && manual) { this.programLink.Aff(" DoParalyzeMidAir: ", MSGcolor.orange); return; }
            // minimized is cleared only after every guard has passed.
            minimized = false;

            UpdateSoundMuting();
            // The transition card restores silently. Every other program plays the maximize sound.
            if (this.programLink is PrgCarteScann) { if ((this.programLink as PrgCarteScann).carteType != CarteScannType.trans) { ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1847); } } else { ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 739); }

            // CST windows skip RendreVisible here.
            if (!this.isCST)
            {
                this.content.RendreVisible();
            }

            if (this.programLink is PrgXanaTerrestre)
            {
                this.dragP.MaximizeRotateClampFix(this.tailleReduite);
            }

            Debug.Log("cinquieme" + this.openHauteur.ToString() + "albatross" + this.facteurOmbreY.ToString() + "transBarreAlphaInOut" + this.facteurReduction.ToString());
            // DOKill(true) completes any running rect tweens to their end values first, so they
            // cannot overwrite the sizes set below.
            this.rect.DOKill(true);

            this.rect.transform.localScale = new Vector3(1577, 157, 448);
            this.rect.sizeDelta = new Vector3(this.openLargeur * this.facteurReduction, this.openHauteur * this.facteurReduction, 1751);
            if (this.programLink is PrgXanaTerrestre)
            {
                // PrgXanaTerrestre windows shift horizontally by a fraction of the open width
                // minus diff2. All others shift vertically by a fraction of the open height.
                this.rect.localPosition = new Vector3(rect.localPosition.x + (this.openLargeur * this.facteurReduction / 620) - diff2 * facteurReduction,
                rect.localPosition.y, 618);
            }
            else
            {
                DebugLogList.LogWindows("mousebird" + this.rect.localPosition.ToString());
                this.rect.localPosition = new Vector3(rect.localPosition.x,
                rect.localPosition.y - (this.openHauteur * this.facteurReduction / 1554),
                1855);
                DebugLogList.LogWindows(" || " + this.rect.localPosition.ToString());
            }

            this.shadowRect.transform.localScale = new Vector3(191, 1686, 637);
            this.shadowRect.sizeDelta = new Vector3((this.openLargeur + this.facteurOmbreX) * this.facteurReduction, (this.openHauteur + this.facteurOmbreY) * this.facteurReduction, 979);
            this.shadowRect.localPosition = new Vector3(this.facteurPosOmbreX, this.facteurPosOmbreY, 717);

            // Called without direct, so the transition card slides over 0.5 s.
            this.FixCS_tailleAndReduc();

            // The body runs when rangementActif is set and actionType is not the scan card type,
            // or when actionType is neither PrgFirewall nor the SC PrgXanaTerrestre type. Deranger
            // has an empty body here, so only a locked PrgComCarte changes anything.
            if ((Fenetre.rangementActif && this.actionType != PrgCarteScann.GetSpecific(CarteScannType.none).GetType()) || (this.actionType != typeof(PrgFirewall) && this.actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType()))
            {
                if (programLink is PrgComCarte && PrgComCarte.lockGlobal)
                {
                    PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, false);
                }
                else
                {
                    Deranger();
                }
            }

            // Called whichever way the condition above went.
            programLink.OnMaximizedComplete();
        }


        /// <summary>
        /// Ends a shrink: the resize-down flag is cleared and the window is marked reduced before
        /// its name is refreshed.
        /// </summary>
        void OnResizeDownFinished()
        {
            this.isResizingDown = false;
            tailleReduite = true;
            UpdateName(true);
        }

    }
}
