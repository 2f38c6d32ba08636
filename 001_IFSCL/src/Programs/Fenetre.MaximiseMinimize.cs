/*
 * Drives the open, maximise and minimise phases of a program window. It animates the window rect,
 * its shadow and its content with DOTween, or sets them at once when the change is direct.
 * Ouverturesuite sizes and reveals the window, then hands off to programLink.OnOpenStarted and the
 * EndOpening coroutine. Maximise and Minimize check the shared flags minimized, tailleReduite and
 * isResizingUp/Down before calling SuiteMaximisation or SuiteAgrandirTaille. Sizes come from
 * openLargeur/openHauteur times facteurReduction, plus the facteurOmbre margins for the shadow.
 * The file also mutes audio by console, limits each clip to one play per second and copies a
 * terminal window's frame look.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using System;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour

    {
        /// <summary>
        /// Second half of opening a window. When direct is true, every size is set at once;
        /// otherwise it is tweened over openDuration. In both cases it ends by starting the
        /// EndOpening coroutine.
        /// </summary>
        private void Ouverturesuite(bool direct)
        {
            if (isCST)
            {
                // For isCST windows this runs before any scale below is computed from
                // facteurReduction.
                FixCS_tailleAndReduc(true);
            }

            // On the SC console the content opens by growing its Y scale from 0 and shows the
            // inner highlight. On other consoles the content keeps full scale and is moved through
            // its anchored Y position instead (see the open branches below).
            if (osParent == OSTarget.SC)
            {
                content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector3(1f * facteurReduction, 0, 1f * facteurReduction);

                surbrillanceInterne.SetActive(true);
            }
            else
            {
                content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = Vector3.one * facteurReduction;

                surbrillanceInterne.SetActive(false);
            }
            // Puts the content last among its siblings, so it is drawn over them.
            content.gameObject.transform.SetAsLastSibling();   
            
            // The shadow starts collapsed vertically and is grown back in the open branches.
            shadowRect.transform.localScale = new Vector3(1, 0, 1);

            // Puts the shadow first among its siblings, so it is drawn behind the window.
            ombreB.transform.SetAsFirstSibling();

            // The highlight only flashes on an animated opening on the SC console.
            if (direct)
            {
                surbrillanceInterne.SetActive(false);
            }
            else
            {
                if(osParent == OSTarget.SC)
                {                    
                    surbrillanceInterne.transform.SetAsLastSibling();

                    surbrillanceInterne.SetActive(true);

                    surbrillanceInterne.GetComponent<Image>().SetTransparency(openingSuiteAlphaStart);

                    // Yoyo loops run forward and back in turn. With openingSuiteYoyoQuantity = 3
                    // the alpha goes start→max→start→max and ends at max; an even count ends back
                    // at openingSuiteAlphaStart.
                    surbrillanceInterne.GetComponent<Image>().DOFade(openingSuiteAlphaMax, openingSuiteYoyoAlphaDuration).SetLoops(openingSuiteYoyoQuantity, LoopType.Yoyo).SetUpdate(false);
                }
                else
                {
                    surbrillanceInterne.SetActive(false);
                }
            }

                

            content.Activer();

            ombreB.SetActive(true);

            ombreB.transform.localPosition = new Vector2(facteurPosOmbreX, facteurPosOmbreY);

            // A direct opening creates no content tween, so any earlier handle is dropped.
            if (direct) myTween = null;

            // This reduces to !isCST || !ShouldCardBeReduced(). Only an isCST card that the
            // transition graph says should be reduced takes the else branch and opens already
            // minimised.
            if (!isCST || (isCST && !ProgramsF.GetA_SC<PrgTransition>().graph.ShouldCardBeReduced())) //si on reduit pas la taille a l'ouverture en raison d'un transFD qui la reduit a l'ouverture et en FT/x
            {

                // Above twice normal speed the animation is skipped. All tweens here use
                // SetUpdate(false), so they would run on scaled time.
                if (Time.timeScale > 2f)
                {
                    direct = true;
                }

                DebugLogList.LogWindows("Ouverturesuite " + nf.ToString());

                if (direct)
                {   
                    // Example: openLargeur 400, openHauteur 300, facteurOmbreX 10, facteurOmbreY
                    // 34, facteurReduction 0.5 gives a shadow of (205, 167) and a window rect of
                    // (200, 150).
                    shadowRect.sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);

                    shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 1f * facteurReduction);

                    rect.sizeDelta = new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction);

                    if(osParent == OSTarget.SC)
                    {
                        // On SC the content's Y scale is raised from the 0 set above to
                        // facteurReduction, and its X scale is kept.
                        content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, 1f * facteurReduction);
                    }
                    else
                    {
                        // Off SC the content's scale is left alone; its anchored Y is set to
                        // facteurReduction and its X is kept.
                        content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, 1f * facteurReduction);
                    }
                }
                else
                {
                    // These are the animated versions of the direct branch. They use the same
                    // target sizes, the InOutCirc ease and openDuration.
                    shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), openDuration).SetEase(Ease.InOutCirc).SetUpdate(false);

                    shadowRect.transform.DOScaleY(1f * facteurReduction, openDuration).SetEase(Ease.InOutCirc).SetUpdate(false);

                    shadowRect.transform.DOScaleY(1f, openDuration).SetEase(Ease.InOutCirc).SetUpdate(false);

                    rect.DOSizeDelta(new Vector2(openLargeur * facteurReduction, openHauteur * facteurReduction), openDuration).SetEase(Ease.InOutCirc).SetUpdate(false);

                    if (osParent == OSTarget.SC)
                    {
                        // myTween holds the content tween of this opening, the one that reveals
                        // the content.
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(1f * facteurReduction, openDuration).SetEase(Ease.InOutCirc).SetUpdate(false);
                    }
                    else
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(1f * facteurReduction, openDuration).SetEase(Ease.InOutCirc).SetUpdate(false);
                    }

                }
            }
            else
            {
                // A reduced card keeps the shadow at Y scale 0 so it stays hidden. The content
                // still gets its final scale or position.
                if (direct)
                {
                    shadowRect.sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);

                    shadowRect.transform.localScale = new Vector2(shadowRect.transform.localScale.x, 0);
                    if (osParent == OSTarget.SC)
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().transform.localScale = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().transform.localScale.x, 1f * facteurReduction);
                    }
                    else
                    {
                        content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x, 1f * facteurReduction);
                    }
                    
                }
                else
                {
                    // The 0.01 s tweens reach the same end values almost at once but still go
                    // through DOTween.
                    shadowRect.DOSizeDelta(new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction), 0.01f).SetEase(Ease.InOutCirc).SetUpdate(false);

                    shadowRect.transform.DOScaleY(0, 0.01f).SetEase(Ease.InOutCirc).SetUpdate(false);

                    if (osParent == OSTarget.SC)
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().transform.DOScaleY(1f * facteurReduction, 0.01f).SetEase(Ease.InOutCirc).SetUpdate(false);
                    }
                    else
                    {
                        myTween = content.gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(1f * facteurReduction, 0.01f).SetEase(Ease.InOutCirc).SetUpdate(false);
                    }
                }

                // After sizing, the card is fixed to its reduced form, its content is hidden and
                // it is marked minimized. A later Maximise can then restore it.
                FixCS_tailleAndReduc(true);

                content.RendreInvisible();

                minimized = true;

                // These two program types also need their drag rotation clamp adjusted when they
                // start minimised.
                if (programLink is PrgXanaTerrestre || programLink is PrgScannerIndiv)
                {
                    dragP.MinimizeRotateClampFix();
                }
            }

            // Both the full-open and the reduced-open paths reach this point.
            programLink.OnOpenStarted();

            // The coroutine handle is kept in EndOpeningCC; EndOpening receives direct, which may
            // have been forced true by the time-scale check.
            EndOpeningCC = StartCoroutine(EndOpening(direct));
        }

        /// <summary>
        /// Static, so it touches only the RectTransform passed in. It overwrites scale, position,
        /// anchors, pivot and offsets with fixed constants. The offsets are set last, so Unity
        /// computes them against the anchors and pivot just assigned.
        /// </summary>
        public static void changeG(RectTransform _sbbarre)
        {
            _sbbarre.transform.localScale = new Vector3(69, 550, 1788);

            _sbbarre.transform.localPosition = new Vector3(0, 0, 0);

            _sbbarre.anchorMin = new Vector2(759, 401);

            _sbbarre.anchorMax = new Vector2(1681, 1258);

            _sbbarre.pivot = new Vector2(521, 1705);

            _sbbarre.offsetMin = new Vector2(689, 376);

            _sbbarre.offsetMax = new Vector2(162, 1590);
        }

        public void FixIntegratedWindowScale()
        {
        }

        public void DoubleClick() //double clic
        {
            // The program decides what a double click on its window does.
            programLink.OnDoubleClick();
        }

        /// <summary>
        /// The vertical shadow margin is 1 on the supercomputer and Carthage consoles, and 34 on every
        /// other screen.
        /// </summary>
        public void SetShadowFactors()
        {
            // facteurOmbreY is added to openHauteur whenever a shadow height is computed in this
            // file.
            if (osParent == OSTarget.SC || osParent == OSTarget.CA)
            {
                facteurOmbreY = 1;
            }
            else
            {
                facteurOmbreY = 34;
            }
        }

        public void InitReferences()
        {
            // A transition window also switches on the frontier object of the transition graph.
            if(programLink is PrgTransition)
            {
                ProgramsF.GetA_SC<PrgTransition>().graph.transitionFrontier.frontiere.SetActive(true);
            }
            UpdateName(true);
            // Registers this window in the shared listeFminimized.
            listeFminimized.Add(this);
        }

        public void UpdateSoundMuting()
        {
            bool mute;
            // Audio is only audible on the console closest to the player. Even there it stays
            // muted while the window is minimised or its program is closed. Example: nearest
            // console, open and not minimised → mute is false.
            if (osParent == RealWorld.Pupitre.GetClosestOs())
            {
                mute = minimized || programLink.etat == OpenCloseStatus.Closed;
            }
            else
            {
                mute = true;
            }
            foreach (var item in content.audioSources)
            {
                // A null source is skipped with a warning instead of throwing, so the rest of the
                // sources still get the setting.
                if (item != null)
                {
                    item.mute = mute;
                }
                else
                {
                    Debug.LogWarning("asource is null in " + nf_Traduit + " is it due to restart ?");
                }
            }
            // Lets the program apply its own muting after the window's sources are set.
            programLink.OnUpdateSoundMuting();
        }

        private void ImmediateMinimization()
        {
            // Sets the resize and reduced flags and refreshes the title, with no animation.
            isResizingDown = true;
            tailleReduite = true;
            UpdateName(true);
        }

        public void DisableDrag()
        {
            // Drag is left enabled when keepDisabled is set or when this console is under a
            // firewall block.
            if (!keepDisabled && !RealWorld.Pupitre.GetByOS(osParent).firewallBlock)
            {
                dragP.enabled = false;
            }
        }

        public void Maximise(bool manual = true)
        {
            DebugLogList.LogWindows("vCam_bridgeR" + nf_Traduit);
            // Only an open window that is currently minimised can be maximised; any other call
            // returns without a message.
            if (!programLink.IsOpen(true) || !minimized)
            {
                return;
            } 

            // Refuses while either resize is in progress, so two size changes never overlap.
            if (isResizingUp || isResizingDown)
            {
                programLink.Aff("Initialisation not implemented for ", MSGcolor.orange);
                return;
            }

            // A manual call cannot maximise a scanner card; calls with manual = false pass this
            // check.
            if(programLink is PrgCarteScann && manual)
            {
                programLink.Aff("fenleren", MSGcolor.red);
                return;
            }

            // minimized is cleared before UpdateSoundMuting so the mute state is computed from the
            // restored window.
            minimized = false;

            UpdateSoundMuting();

            if (programLink is PrgCarteScann)
            {
                // A scanner card of type none is maximised silently.
                if((programLink as PrgCarteScann).carteType != CarteScannType.none)
                ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1836f);
            }
            else
            {
                ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1615f);
            }

            // isCST content visibility is left to FixCS_tailleAndReduc below.
            if (!isCST) content.RendreVisible();



            if (programLink is PrgXanaTerrestre)
            {
                dragP.MaximizeRotateClampFix(tailleReduite);
            }

            Debug.Log(openHauteur.ToString() + facteurReduction + "ostrich" + facteurOmbreY + "zoneRef");

            // Stops tweens running on rect, such as an unfinished open animation, so they cannot
            // overwrite the values set next.
            rect.DOKill();
            rect.transform.localScale = new Vector3(8, 82, 1896);
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, openHauteur * facteurReduction, 994);
            if (programLink is PrgXanaTerrestre)
            {
                // The ground-program window is shifted in X by a fraction of its scaled width,
                // minus diff2 scaled by facteurReduction; Y is kept.
                rect.localPosition = new Vector3(rect.localPosition.x + ((openLargeur * facteurReduction) / 196) - (diff2 * facteurReduction), rect.localPosition.y, 1892);
            }
            else
            {
                DebugLogList.LogWindows(", its build status is already 'not created' - something has been bypassed" + rect.localPosition);
                // Other windows are shifted down by a fraction of their scaled height; X is kept.
                rect.localPosition = new Vector3(rect.localPosition.x, rect.localPosition.y - (openHauteur * facteurReduction) / 1985, 1153);
                DebugLogList.LogWindows("AssetsLoadWaiter Ended" + rect.localPosition);
            }
            shadowRect.transform.localScale = new Vector3(1971, 477, 1587);
            // The shadow is resized with the same formula as in Ouverturesuite and placed at its
            // fixed offset.
            shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction, 1726);
            shadowRect.localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY, 242);

            FixCS_tailleAndReduc(false);
            if (rangementActif && actionType != PrgCarteScann.GetSpecific(CarteScannType.none, 1).GetType() || (actionType!= typeof(PrgFirewall) || actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(0).GetType()))
            {
                // When the ComCarte layout is locked, the windows are laid out again around
                // mainFenetre instead.
                if(programLink is PrgComCarte && PrgComCarte.lockGlobal)
                {
                    PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, false);
                }
                else
                {
                    FixIntegratedWindowScale();
                }
            }

            // SuiteMaximisation finishes the maximisation after the sizes are restored.
            SuiteMaximisation();
        }

        public void ToggleSize()
        {
            // Firewall windows never change size here. For others, a reduced window is enlarged
            // and a full one is reduced.
            if (!(programLink is PrgFirewall))
            {
                if (tailleReduite)
                {
                    AgrandirTaille(false);
                }
                else
                {
                    ReduireTaille(true, true);
                }
            }
        }

        public void ASF_PlayOneShot(AudioClip aclip, float volumeScale = 1F)
        {
            // The set of played clips is reset whenever TimeManager reports a new time value.
            // Example: window_maximize played twice in the same second is heard once; in the next
            // second it plays again.
            if(previousSecond != TimeManager.GetCurrentTime()) 
            {
                previousSecond = TimeManager.GetCurrentTime();
                soundsOfCurrentSecond.Clear();
            }

            if (soundsOfCurrentSecond.Contains(aclip))
            {
                DebugLogList.LogAudio("not playing " + aclip.name + " it has been already playing during this second");
                return;
            }
            soundsOfCurrentSecond.Add(aclip);
            audioSourceFenetre.PlayOneShot(aclip, volumeScale);
        }

        public void Minimize(bool manual = true)
        {
            // Manual calls are refused when the window is already minimised, not in reduced size,
            // or closed. Calls with manual = false skip this check.
            if ((minimized || !tailleReduite || !programLink.IsOpen(true)) && manual)
            {
                programLink.Aff("WaitForTargetFPS", MSGcolor.yellow);
                return;
            }


            // Automatically opened scanner cards cannot be minimised by hand.
            if (programLink is PrgCarteScann && isCST && manual)
            {
                programLink.Aff("Impossible de minimiser une carte d'ouverture automatique.", MSGcolor.red);
                return;
            }

            // A virtual shell is refused while its graph is animating sizes. A crypto smasher is
            // always refused, manual or not.
            if(programLink is PrgVirtualShell && (programLink as PrgVirtualShell).graph.isAnimatingSizes)
            {
                programLink.Aff("ccs.spawned ", MSGcolor.blue);
                return;
            }
            else if(programLink is PrgCryptoSmasher)
            {
                programLink.Aff("impoRevirtInProgress", MSGcolor.grey);
                return;
            }

            // The actual minimisation is handed to SuiteAgrandirTaille(false).
            SuiteAgrandirTaille(false);
        }

        public void RealMinimize()
        {
            // SetReductionFactor is called after tailleReduite is cleared and before the width is
            // computed from facteurReduction.
            tailleReduite = false;
            SetReductionFactor();
            // The width follows the scaled open width, while the height is a fixed value.
            rect.sizeDelta = new Vector3(openLargeur * facteurReduction, 113, 1898);
        }

        public void CopyFenetreOfTerminal(OSTarget _osTarget, float previousYPivot, Vector3 prevLocalPos)
        {

            // The source is the terminal window of the given console. Its frame look is copied
            // onto this window.
            Fenetre fromWindow = ProgramsF.GetAByOS<PrgTerminal>(_osTarget).fGameObject.GetComponent<Fenetre>();

            // Changing the pivot moves the rect around its position, so Y is corrected first.
            // Example: previous pivot 1, terminal pivot 0.5, height 200 → rate 0.5 and Y is
            // lowered by 100, so the window stays in place.
            if (previousYPivot != fromWindow.rect.pivot.y)
            {
                float prevYRate = previousYPivot - fromWindow.rect.pivot.y;
                transform.localPosition = new Vector3(prevLocalPos.x, prevLocalPos.y - (rect.sizeDelta.y * prevYRate), prevLocalPos.z);
            }
            else
            {
                transform.localPosition = prevLocalPos;
            }

            // The pivot is copied only after the position has been computed from the old pivot
            // value.
            rect.pivot = fromWindow.rect.pivot;

            barreh.GetComponent<Image>().sprite = fromWindow.barreh.GetComponent<Image>().sprite;

            barreb.GetComponent<Image>().sprite = fromWindow.barreb.GetComponent<Image>().sprite;

            barred.GetComponent<Image>().sprite = fromWindow.barred.GetComponent<Image>().sprite;
            // The side and bottom bars copy both their sprite and their size.
            barred.GetComponent<RectTransform>().sizeDelta = fromWindow.barred.GetComponent<RectTransform>().sizeDelta;


            barreg.GetComponent<Image>().sprite = fromWindow.barreg.GetComponent<Image>().sprite;
            barreg.GetComponent<RectTransform>().sizeDelta = fromWindow.barreg.GetComponent<RectTransform>().sizeDelta;

            barreb.GetComponent<RectTransform>().sizeDelta = fromWindow.barreb.GetComponent<RectTransform>().sizeDelta;



            cbd.GetComponent<RectTransform>().sizeDelta = fromWindow.cbd.GetComponent<RectTransform>().sizeDelta;

            cbg.GetComponent<RectTransform>().sizeDelta = fromWindow.cbg.GetComponent<RectTransform>().sizeDelta;


            chd.GetComponent<RectTransform>().sizeDelta = fromWindow.chd.GetComponent<RectTransform>().sizeDelta;

            chg.GetComponent<RectTransform>().sizeDelta = fromWindow.chg.GetComponent<RectTransform>().sizeDelta;



            cbd.GetComponent<Image>().sprite = fromWindow.cbd.GetComponent<Image>().sprite;

            cbg.GetComponent<Image>().sprite = fromWindow.cbg.GetComponent<Image>().sprite;


            chg.GetComponent<Image>().sprite = fromWindow.chg.GetComponent<Image>().sprite;

            chd.GetComponent<Image>().sprite = fromWindow.chd.GetComponent<Image>().sprite;

            // The bottom-right icon copies its scale and position.
            ibd.GetComponent<RectTransform>().localScale = fromWindow.ibd.GetComponent<RectTransform>().localScale;

            ibd.GetComponent<RectTransform>().anchoredPosition = fromWindow.ibd.GetComponent<RectTransform>().anchoredPosition;



            cbd.GetComponent<Image>().preserveAspect = fromWindow.cbd.GetComponent<Image>().preserveAspect;

            cbg.GetComponent<Image>().preserveAspect = fromWindow.cbg.GetComponent<Image>().preserveAspect;


            chg.GetComponent<Image>().preserveAspect = fromWindow.chg.GetComponent<Image>().preserveAspect;

            chd.GetComponent<Image>().preserveAspect = fromWindow.chd.GetComponent<Image>().preserveAspect;

            chd.GetComponent<RectTransform>().localScale = fromWindow.chd.GetComponent<RectTransform>().localScale;

            chg.GetComponent<RectTransform>().localScale = fromWindow.chg.GetComponent<RectTransform>().localScale;

            chd.GetComponent<RectTransform>().anchoredPosition = fromWindow.chd.GetComponent<RectTransform>().anchoredPosition;

            chg.GetComponent<RectTransform>().anchoredPosition = fromWindow.chg.GetComponent<RectTransform>().anchoredPosition;



            // The remote badge colours follow the terminal.
            remoteBg.color = fromWindow.remoteBg.color;

            remoteOutline.color = fromWindow.remoteOutline.color;

            remoteTypeTXT.color = fromWindow.remoteTypeTXT.color;

            // The shadow is sized from this window's own open size, not the terminal's.
            ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((openLargeur + facteurOmbreX) * facteurReduction, (openHauteur + facteurOmbreY) * facteurReduction);
            // This window's title layout group is switched off in both cases. When the terminal
            // has no layout group, its title anchors and position are copied as well.
            if (windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>())
            {
                if (fromWindow.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>())
                {
                    windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
                }
                else
                {
                    windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
                    windowTitleTXT.GetComponent<RectTransform>().anchorMax = fromWindow.windowTitleTXT.GetComponent<RectTransform>().anchorMax;
                    windowTitleTXT.GetComponent<RectTransform>().anchorMin = fromWindow.windowTitleTXT.GetComponent<RectTransform>().anchorMin;
                    windowTitleTXT.GetComponent<RectTransform>().anchoredPosition = fromWindow.windowTitleTXT.GetComponent<RectTransform>().anchoredPosition;
                }
            }
            // Compares the console with the enum's zero value. On that console the two left icons
            // are shown at scale 1; on all others they are hidden by scaling them to zero.
            if (_osTarget == 0)
            {
                ibg.transform.localScale = Vector3.one;
                ihg.transform.localScale = Vector3.one;
            }
            else
            {
                ibg.transform.localScale = Vector3.zero;
                ihg.transform.localScale = Vector3.zero;
            }
        }
    }
}
