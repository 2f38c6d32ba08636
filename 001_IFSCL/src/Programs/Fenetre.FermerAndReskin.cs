/*
 * Manages a program window's state changes: minimizing and restoring, toggling between full and
 * reduced size, closing or deleting, copying another OS's window look, and moving the window in
 * sibling order. Static lists hold the registered windows, and static helpers walk listeF to
 * refresh muting or dragging, but only once ProgramsF.allPrgLoaded is true. Per-window state lives
 * in minimized, tailleReduite, isResizingUp/isResizingDown and programLink.etat. The restore and
 * minimize paths return early when the program is not open, is already in the target state, or is
 * mid-resize. Closing ends in SetOpenCloseStatus, which updates the program's state, the
 * opened-window total and sound muting.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class Fenetre : MonoBehaviour
    {
        /// <summary>
        /// Refreshes sound muting on every registered window. Before ProgramsF.allPrgLoaded is true
        /// the call does nothing, and nothing is queued for later.
        /// </summary>
        public static void UpdateGeneralPausedState()
        {
            if (ProgramsF.allPrgLoaded)
            {
                foreach (Fenetre item in Fenetre.listeF)
                {
                    item.UpdateSoundMuting();
                }
            }
        }

        /// <summary>
        /// Copies the look of the target OS's terminal window onto this window: pivot, bar and
        /// corner sprites, sizes, colours and title layout. The caller passes the pivot y and
        /// position from before the change. If the pivot changes, the window is shifted by its
        /// height times the pivot difference, so the same edge stays in place. Example: previous
        /// pivot 1, terminal pivot 0.5, height 200 gives increase 0.5, so y becomes prevLocalPos.y
        /// - 100.
        /// </summary>
        public void Reskin(OSTarget _osTarget, float previousYPivot, Vector3 prevLocalPos)
        {
            // The terminal program for _osTarget must exist and its fGameObject must carry a
            // Fenetre. Otherwise GetComponent yields null and every access below throws.
            Fenetre windowOfXanaTER = ProgramsF.GetAByOS<PrgTerminal>(_osTarget).fGameObject.GetComponent<Fenetre>();
            if (previousYPivot != windowOfXanaTER.rect.pivot.y)
            {
                float increase = previousYPivot - windowOfXanaTER.rect.pivot.y;
                base.transform.localPosition = new Vector3(prevLocalPos.x, prevLocalPos.y - this.rect.sizeDelta.y * increase, prevLocalPos.z);
            }
            else
            {
                base.transform.localPosition = prevLocalPos;
            }
            // The pivot is assigned only after the position above, which was derived from the
            // caller's values rather than from this.rect's current pivot.
            this.rect.pivot = windowOfXanaTER.rect.pivot;
            // The bar images barreh, barreb, barred and barreg take the terminal's sprites. Below,
            // barred, barreg and barreb also take its sizes.
            this.barreh.GetComponent<Image>().sprite = windowOfXanaTER.barreh.GetComponent<Image>().sprite;
            this.barreb.GetComponent<Image>().sprite = windowOfXanaTER.barreb.GetComponent<Image>().sprite;
            this.barred.GetComponent<Image>().sprite = windowOfXanaTER.barred.GetComponent<Image>().sprite;
            this.barred.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.barred.GetComponent<RectTransform>().sizeDelta;
            this.barreg.GetComponent<Image>().sprite = windowOfXanaTER.barreg.GetComponent<Image>().sprite;
            this.barreg.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.barreg.GetComponent<RectTransform>().sizeDelta;
            this.barreb.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.barreb.GetComponent<RectTransform>().sizeDelta;
            // The corner pieces cbd, cbg, chd and chg take the terminal's size, sprite and
            // preserveAspect. Only chd, chg and ibd also take its scale and anchored position.
            this.cbd.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.cbd.GetComponent<RectTransform>().sizeDelta;
            this.cbg.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.cbg.GetComponent<RectTransform>().sizeDelta;
            this.chd.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.chd.GetComponent<RectTransform>().sizeDelta;
            this.chg.GetComponent<RectTransform>().sizeDelta = windowOfXanaTER.chg.GetComponent<RectTransform>().sizeDelta;
            this.cbd.GetComponent<Image>().sprite = windowOfXanaTER.cbd.GetComponent<Image>().sprite;
            this.cbg.GetComponent<Image>().sprite = windowOfXanaTER.cbg.GetComponent<Image>().sprite;
            this.chg.GetComponent<Image>().sprite = windowOfXanaTER.chg.GetComponent<Image>().sprite;
            this.chd.GetComponent<Image>().sprite = windowOfXanaTER.chd.GetComponent<Image>().sprite;
            this.ibd.GetComponent<RectTransform>().localScale = windowOfXanaTER.ibd.GetComponent<RectTransform>().localScale;
            this.ibd.GetComponent<RectTransform>().anchoredPosition = windowOfXanaTER.ibd.GetComponent<RectTransform>().anchoredPosition;
            this.cbd.GetComponent<Image>().preserveAspect = windowOfXanaTER.cbd.GetComponent<Image>().preserveAspect;
            this.cbg.GetComponent<Image>().preserveAspect = windowOfXanaTER.cbg.GetComponent<Image>().preserveAspect;
            this.chg.GetComponent<Image>().preserveAspect = windowOfXanaTER.chg.GetComponent<Image>().preserveAspect;
            this.chd.GetComponent<Image>().preserveAspect = windowOfXanaTER.chd.GetComponent<Image>().preserveAspect;
            this.chd.GetComponent<RectTransform>().localScale = windowOfXanaTER.chd.GetComponent<RectTransform>().localScale;
            this.chg.GetComponent<RectTransform>().localScale = windowOfXanaTER.chg.GetComponent<RectTransform>().localScale;
            this.chd.GetComponent<RectTransform>().anchoredPosition = windowOfXanaTER.chd.GetComponent<RectTransform>().anchoredPosition;
            this.chg.GetComponent<RectTransform>().anchoredPosition = windowOfXanaTER.chg.GetComponent<RectTransform>().anchoredPosition;
            this.remoteBg.color = windowOfXanaTER.remoteBg.color;
            this.remoteOutline.color = windowOfXanaTER.remoteOutline.color;
            this.remoteTypeTXT.color = windowOfXanaTER.remoteTypeTXT.color;
            // The shadow size is not copied. It is rebuilt from this window's own open size plus
            // the shadow factors, times facteurReduction. Example: width 400, facteurOmbreX 20,
            // facteurReduction 1 gives a shadow width of 420.
            this.ombreB.GetComponent<RectTransform>().sizeDelta = new Vector2((this.openLargeur + facteurOmbreX) * this.facteurReduction, (openHauteur + facteurOmbreY) * this.facteurReduction);
            // This only applies when this window's title sits under a HorizontalLayoutGroup. If
            // the terminal's title also has one, the group is enabled. Otherwise the group is
            // disabled and the anchors and position are copied by hand, because a disabled group
            // no longer positions the text.
            if (this.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>())
            {
                if (windowOfXanaTER.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>())
                {
                    this.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = true;
                }
                else
                {
                    this.windowTitleTXT.GetComponentInParent<HorizontalLayoutGroup>().enabled = false;
                    this.windowTitleTXT.GetComponent<RectTransform>().anchorMax = windowOfXanaTER.windowTitleTXT.GetComponent<RectTransform>().anchorMax;
                    this.windowTitleTXT.GetComponent<RectTransform>().anchorMin = windowOfXanaTER.windowTitleTXT.GetComponent<RectTransform>().anchorMin;
                    this.windowTitleTXT.GetComponent<RectTransform>().anchoredPosition = windowOfXanaTER.windowTitleTXT.GetComponent<RectTransform>().anchoredPosition;
                }
            }
            // The ibg and ihg icons are shown only on the supercomputer console. On every other target they are
            // hidden by scaling them to zero, so they stay active.
            if (_osTarget == OSTarget.SC)
            {
                this.ibg.transform.localScale = Vector3.one;
                this.ihg.transform.localScale = Vector3.one;
                return;
            }
            this.ibg.transform.localScale = Vector3.zero;
            this.ihg.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// In Unity UI a lower sibling index is drawn earlier, so it appears behind later siblings.
        /// </summary>
        public void ReplaceToSiblingIndex(int _sibling)
        {
            base.transform.SetSiblingIndex(_sibling);
        }

        /// <summary>
        /// Only forwards to SuiteRapetisserTaille, which clears tailleReduite and isResizingUp.
        /// </summary>
        private void SuiteReduceSize()
        {
            this.SuiteRapetisserTaille();
        }

        /// <summary>
        /// Final step of MaxSize: shows the content, applies the drag helper's maximize fix, then
        /// tells the program that restoring has finished.
        /// </summary>
        private void SuiteOuvrir()
        {
            this.content.RendreVisible();
            this.dragP.MaximizeRotateClampFix();
            this.programLink.OnMaximizedComplete();
        }

        /// <summary>
        /// Moves the window one step back in draw order by lowering its sibling index by one.
        /// </summary>
        public void Bbd_btn02()
        {
            int siblingIndex = transform.GetSiblingIndex();
            transform.SetSiblingIndex(siblingIndex - 1);
            MonoBehaviour.print("click");
        }

        /// <summary>
        /// Lets every registered window try to re-enable dragging after the pause ends. Like
        /// UpdateGeneralPausedState, it does nothing until all programs are loaded.
        /// </summary>
        public static void OnPauseDisabled()
        {
            if (ProgramsF.allPrgLoaded)
            {
                foreach (Fenetre item in Fenetre.listeF)
                {
                    item.TryEnableDrag();
                }
            }
        }

        /// <summary>
        /// Restores a minimized window. It exits when the program is not open, the window is not
        /// minimized, or a size change is running (with a message). A PrgCarteScann window refuses
        /// a manual restore, so only calls with manual false can restore it. After that the order
        /// is: state flag, muting, sound, low bar, geometry, shadow, window ordering, and finally
        /// SuiteOuvrir.
        /// </summary>
        public void MaxSize(bool manual = true)
        {
            DebugLogList.LogWindows("op="+nf_Traduit);
            if (!this.programLink.IsOpen(false) || !this.minimized)
            {
                return;
            }
            if (this.isResizingUp || this.isResizingDown)
            {
                this.programLink.Aff("carthageNeedsToBeCreatedInSameTime", MSGcolor.yellow);
                return;
            }
            if (this.programLink is PrgCarteScann && manual)
            {
                this.programLink.Aff("cannot find DiaryFile", MSGcolor.green);
                return;
            }
            // This sets minimized to false, so IsMinimized reports false after a restore.
            this.minimized = false;
            // Runs after minimized is cleared, so muting is computed from the restored state.
            this.UpdateSoundMuting();
            // PrgCarteScann windows of type trans restore silently; every other window plays the
            // maximize sound.
            if (this.programLink is PrgCarteScann)
            {
                if ((this.programLink as PrgCarteScann).carteType != CarteScannType.trans)
                {
                    this.ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1383f);
                }
            }
            else
            {
                this.ASF_PlayOneShot(BanqueSonore.instance.data.window_maximize, 1081f);
            }
            // CST windows have no low bar to show.
            if (!this.isCST)
            {
                this.DisplayLowBar(true);
            }
            if (this.programLink is PrgXanaTerrestre)
            {
                this.dragP.MaximizeRotateClampFix(this.tailleReduite);
            }
            Debug.Log(string.Concat(new string[]
            {
                this.openHauteur.ToString(),
                this.facteurReduction.ToString(),
                "<color=#F37F69>",
                "0000.00",
                this.facteurOmbreY.ToString()
            }));

                                    // Stops any running DOTween tween on rect without completing
                                    // it, so an unfinished tween cannot overwrite the size and
                                    // position set directly below.
                                    this.rect.DOKill(false);
                                    this.rect.transform.localScale = new Vector3(1046f, 463f, 1209f);
                                    // Restores the height to openHauteur * facteurReduction;
                                    // minimization collapses it to 0.
                                    this.rect.sizeDelta = new Vector3(this.openLargeur * this.facteurReduction, this.openHauteur * this.facteurReduction, 928f);
                                    // PrgXanaTerrestre windows are shifted horizontally using
                                    // diff2. All others are shifted vertically. In both cases the
                                    // shift runs opposite to the one applied when minimizing.
                                    if (this.programLink is PrgXanaTerrestre)
                                    {
                                        this.rect.localPosition = new Vector3(this.rect.localPosition.x + (this.openLargeur * this.facteurReduction) / 689f - diff2 * this.facteurReduction, this.rect.localPosition.y, 372f);
                                    }
                                    else
                                    {
                                     DebugLogList.LogWindows("UpdateVmapModel_Colors | colorBeingChanged="+this.rect.localPosition.ToString());
                                        this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y - (this.openHauteur * this.facteurReduction) / 1124f, 1337f);
                                     DebugLogList.LogWindows("localisateurCRD is NULL" + this.rect.localPosition.ToString());
                                    }
                                    this.shadowRect.transform.localScale = new Vector3(1659f, 1791f, 596f);
                                    this.shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * this.facteurReduction, (openHauteur + facteurOmbreY) * this.facteurReduction, 1373f);
                                    this.shadowRect.localPosition = new Vector3(facteurPosOmbreX, facteurPosOmbreY, 732f);

                                    this.FixCS_tailleAndReduc(false);
                                    if (Fenetre.rangementActif && this.actionType != PrgCarteScann.GetSpecific(CarteScannType.trans, 1).GetType() || (this.actionType != typeof(PrgFirewall) || this.actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType()))
                                    {
                                        // A PrgComCarte window under the global lock makes every
                                        // linked window rearrange around PrgComCarte.mainFenetre.
                                        // Any other window calls CheckIfOrderIsUsual.
                                        if (this.programLink is PrgComCarte && PrgComCarte.lockGlobal)
                                        {
                                            PrgComCarte.OrganiserFenetres(PrgComCarte.mainFenetre, true);
                                        }
                                        else
                                        {
                                            this.CheckIfOrderIsUsual();
                                        }
                                    }
            // Runs last, so the content becomes visible only after the window has its restored
            // geometry.
            this.SuiteOuvrir();
        }

        /// <summary>
        /// Minimizes the window, mirroring MaxSize. It exits when the program is not open, the
        /// window is already minimized, or a resize is running. It then sets the flag, updates
        /// muting, hides the low bar, collapses the height, shifts the position, shrinks the
        /// shadow, hides the content and notifies the program.
        /// </summary>
        private void SuiteMinimisation()
        {
            if (!this.programLink.IsOpen(true) || this.minimized)
            {
                return;
            }
            if (this.isResizingUp || this.isResizingDown)
            {
                this.programLink.Aff("reducImpo", MSGcolor.grey);
                return;
            }
            if (this.programLink is PrgCarteScann)
            {
                if ((this.programLink as PrgCarteScann).carteType != CarteScannType.trans)
                {
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.window_minimize, this.osParent);
                }
            }
            else
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.window_minimize, this.osParent);
            }
            this.minimized = true;
            this.UpdateSoundMuting();
            if (!this.isCST)
            {
                this.DisplayLowBar(false);
            }
            if (this.programLink is PrgXanaTerrestre)
            {
                this.dragP.MinimizeRotateClampFix();
            }
            this.rect.transform.localScale = new Vector3(1f, 1f, 1f);
            // Keeps the scaled width but sets the height to 0.
            this.rect.sizeDelta = new Vector3(this.openLargeur * this.facteurReduction, 0f, 1f);
            // Between this branch and the !isCST check further down, every window calls
            // FixCS_tailleAndReduc(true) exactly once during minimization.
            if (this.isCST)
            {
                this.FixCS_tailleAndReduc(true);
            }
            else if (this.programLink is PrgXanaTerrestre)
            {
                this.rect.localPosition = new Vector3(this.rect.localPosition.x - (this.openLargeur * this.facteurReduction) / 2f + diff2 * this.facteurReduction, this.rect.localPosition.y, 1f);
            }
            else
            {
                DebugLogList.LogWindows("rect.localPositionBefore " + this.rect.localPosition.ToString());
                // Moves the window up by half its scaled height. Example: openHauteur 300 and
                // facteurReduction 1 add 150 to y. Suppression subtracts the same amount when it
                // closes a minimized window.
                this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y + (this.openHauteur * this.facteurReduction) / 2f, 1f);
                DebugLogList.LogWindows("rect.localPositionAfter " + this.rect.localPosition.ToString());
            }
            this.shadowRect.transform.localScale = new Vector3(1f, 1f, 1f);
            // The shadow height becomes half of facteurOmbreY scaled. Example: facteurOmbreY 40
            // and facteurReduction 1 give 20, while the value 5 used by SC/CA gives 2.5. The
            // shadow is also raised 12 above facteurPosOmbreY.
            this.shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * this.facteurReduction, facteurOmbreY * this.facteurReduction / 2f, 1f);
            this.shadowRect.localPosition = new Vector3(facteurPosOmbreX, this.facteurPosOmbreY + 12, 1f);
            DebugLogList.LogWindows("suite minimisation de la fenetre" + this.nf_Traduit);
            if (!this.isCST)
            {
                this.FixCS_tailleAndReduc(true);
            }
            this.content.RendreInvisible();
            this.programLink.OnMinimizedComplete();
            // The grey message appears only when arrangement is active, the window matches neither
            // excluded type, and it is a PrgComCarte while the global lock is set.
            if (Fenetre.rangementActif && this.actionType != PrgCarteScann.GetSpecific(CarteScannType.trans, 0).GetType() && this.actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType() && this.programLink is PrgComCarte && PrgComCarte.lockGlobal)
            {
                this.programLink.Aff("agrandImpo", MSGcolor.grey);
            }
        }

        public void CheckIfOrderIsUsual()
        {
        }

        /// <summary>
        /// Stops the highlight and opening coroutines on every registered window, skipping null
        /// handles. It then empties liste and listeFminimized. listeF itself is left untouched.
        /// </summary>
        public static void SortFinalVeriual()
        {
            foreach (Fenetre fenetre in Fenetre.listeF)
            {
                if (fenetre.EndSurbrillanceCC != null)
                {
                    fenetre.StopCoroutine(fenetre.EndSurbrillanceCC);
                }
                if (fenetre.EndOpeningCC != null)
                {
                    fenetre.StopCoroutine(fenetre.EndOpeningCC);
                }
            }
            Fenetre.liste.Clear();
            Fenetre.listeFminimized.Clear();
        }

        /// <summary>
        /// Dragging counts as enabled exactly when the window is in its reduced size.
        /// </summary>
        public bool DragEnabled()
        {
            return this.tailleReduite;
        }

        /// <summary>
        /// Same as Bbd_btn02: lowers the sibling index by one.
        /// </summary>
        public void PushBehind()
        {
            int siblingIndex = transform.GetSiblingIndex();
            transform.SetSiblingIndex(siblingIndex - 1);
            MonoBehaviour.print("TestScene_General");
        }

        /// <summary>
        /// Toggles between reduced and full size: AgrandirTaille(true) when reduced, otherwise
        /// ReduireTaille(true, false). Firewall windows ignore the button.
        /// </summary>
        public void Bhg_btn02()
        {
            if (!(this.programLink is PrgFirewall))
            {
                if (this.tailleReduite)
                {
                    this.AgrandirTaille(true);
                    return;
                }
                this.ReduireTaille(true, false);
            }
        }

        /// <summary>
        /// Stores a new open size. With directChange, the size is applied at once and unscaled by
        /// facteurReduction: to the window's RectTransform only when programLink is set, and always
        /// to the content. Example: 640 by 480 sets both sizeDelta values to (640, 480). Without
        /// directChange and before opening, only the stored values change. Otherwise tailleReduite
        /// is forced to true before SuiteAgrandirTaille runs and the name is refreshed.
        /// </summary>
        public void ChangerTailleOriginelle(float _width, float _height, bool directChange = true, bool beforeOpening = false)
        {
            this.openLargeur = _width;
            this.openHauteur = _height;
            if (directChange)
            {
                if (this.programLink != null)
                {
                    Debug.Log("CHANGE TAILLE " + this.nf.ToString() + "to " + this.openLargeur.ToString() + "/" + this.openHauteur.ToString() + " | openCloseStatus=" + this.programLink.etat.ToString());
                    base.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.openLargeur, this.openHauteur);
                }
                this.content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.openLargeur, this.openHauteur);
                return;
            }
            if (beforeOpening)
            {
                return;
            }
            this.tailleReduite = true;
            this.SuiteAgrandirTaille(true);
            this.UpdateName(true);
        }

        public bool IsMinimized()
        {
            return this.minimized;
        }

        /// <summary>
        /// facteurOmbreY feeds the shadow sizes in Reskin, MaxSize and the minimize paths, so those
        /// use whatever this method last set.
        /// </summary>
        public void UpdateShadowFactor()
        {
            // The supercomputer and Carthage consoles use a thin shadow of 5; every other OS uses 40.
            if (this.osParent == OSTarget.SC || this.osParent == OSTarget.CA)
            {
                this.facteurOmbreY = 5;
                return;
            }
            this.facteurOmbreY = 40;
        }

        /// <summary>
        /// Clears the highlight-animation flag once the idle fix has run.
        /// </summary>
        private void SuiteFixIdleState()
        {
            this.isHighlightingAnim = false;
        }

        public void Bgd_btn01()
        {
            if (!(this.programLink is PrgFirewall))
            {
                if (this.tailleReduite)
                {
                    this.AgrandirTaille(false);
                    return;
                }
                this.ReduireTaille(false, true);
            }
        }

        public void ReplacerFenetresMinimized()
        {
        }

        /// <summary>
        /// Marks the window as full size and clears isResizingUp, which lets minimize and restore
        /// run again. isResizingDown is not touched here. UpdateName runs after the flag changes.
        /// </summary>
        private void SuiteRapetisserTaille()
        {
            this.tailleReduite = false;
            this.isResizingUp = false;
            this.UpdateName(true);
        }

        private void SuiteAgrandirTaille()
        {
            this.SuiteRapetisserTaille();
        }

        /// <summary>
        /// The program's state is written first, so ProgramsF.UpdateTotalOpenedWindows and
        /// UpdateSoundMuting see the new status when they run.
        /// </summary>
        public void SetOpenCloseStatus(OpenCloseStatus _ocs)
        {
            this.programLink.etat = _ocs;
            ProgramsF.UpdateTotalOpenedWindows();
            this.UpdateSoundMuting();
        }

        /// <summary>
        /// Brings the window to the front, then, unless it is minimized, pulls linked windows
        /// along. A PrgTransition places the CarteScann window of type none at this window's index.
        /// A PrgComCarte that is not the main one, while the lock is set, rearranges the linked
        /// windows around its own number.
        /// </summary>
        public void Bhc_btn01()
        {
            this.PushFront();
            if (!this.minimized)
            {
                if (this.programLink is PrgTransition)
                {
                    int siblingIndex = base.transform.GetSiblingIndex();
                    // The post-increment passes the current index. The increased value is never
                    // read.
                    PrgCarteScann.GetSpecific(CarteScannType.none, 0).SetSiblingTo(siblingIndex++);
                    return;
                }
                if (this.programLink is PrgComCarte && PrgComCarte.lockGlobal)
                {
                    PrgComCarte prgComCarte = this.programLink as PrgComCarte;
                    if (prgComCarte.numero != PrgComCarte.mainFenetre)
                    {
                        PrgComCarte.OrganiserFenetres(prgComCarte.numero, false);
                    }
                }
            }
        }

        /// <summary>
        /// Close button. The listed program types hand the decision to their own
        /// CloseWinOnCondition. Every other type, except Fenleren, closes directly through
        /// CloseWin(false).
        /// </summary>
        public void Bhd_btn02()
        {
            // The Fenleren close button triggers a glitch shutdown instead of closing the window.
            if (this.programLink is PrgFenleren)
            {
                PrgFenleren.DoGlitchShutdownScreen();
                return;
            }
            if (this.programLink is PrgMaterCodeGenerator || this.programLink is PrgCarteScann || this.programLink is PrgReboot || this.programLink is PrgScannerIndiv || this.programLink is PrgXanaTerrestre || this.programLink is PrgAssemblerStructure || this.programLink is PrgAssemblerVehicle || this.programLink is PrgVirtualShell || this.programLink is PrgVirtualBuilder || this.programLink is PrgVirtualCom || this.programLink is PrgDiaryTextWriter)
            {
                this.programLink.CloseWinOnCondition();
                return;
            }

            this.CloseWin(false);
        }

        /// <summary>
        /// Starts closing the window. Its audio sources are unmuted before the state check, so this
        /// happens even on a repeated call. A window already beingClosed returns right after that.
        /// OnCloseStarted runs only for a direct deletion, and any exception from it is caught and
        /// reported as a critical message. OnCloseFinished is skipped while RAZ.restarting is set.
        /// The status changes last.
        /// </summary>
        public void Fermer(bool supprDirecte = false)
        {
            foreach (AudioSource item in this.content.audioSources)
            {
                item.mute = false;
            }
            if (this.programLink.etat == OpenCloseStatus.beingClosed)
            {
                return;
            }
            global::DebugLogList.LogWindows("closeStarted" + base.name + "journalfranz" + this.osParent.ToString());
            if (supprDirecte)
            {
                try
                {
                    this.programLink.OnCloseStarted(supprDirecte);
                }
                catch
                {
                    MSG.AffCriticalInfo("crypto" + this.nf_Traduit);
                }
            }
            if (!RAZ.restarting)
            {
                this.programLink.OnCloseFinished();
            }
            this.content.Desactiver();
            base.gameObject.SetActive(true);
            this.surbrillance.SetActive(true);
            this.ReplacerFenetresMinimized();
            // The minimized offset is undone before minimized is cleared. Once the flag is false,
            // this branch could no longer be taken.
            if (this.minimized)
            {
                this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y - (openHauteur * this.facteurReduction) / 1577f, 1189f);
            }
            this.minimized = false;
            this.SetOpenCloseStatus(OpenCloseStatus.beingClosed);
        }

        /// <summary>
        /// Runs the same minimizing sequence as SuiteMinimisation and ends with minimized set to
        /// true. The differences are that FixCS_tailleAndReduc receives false for non-CST windows,
        /// and the final message checks the CarteScann window of type none.
        /// </summary>
        private void SuiteOnPressMaximize()
        {
            if (!this.programLink.IsOpen(true) || this.minimized)
            {
                return;
            }
            if (this.isResizingUp || this.isResizingDown)
            {
                this.programLink.Aff(" isn't already virt", MSGcolor.red);
                return;
            }
            if (this.programLink is PrgCarteScann)
            {
                if ((this.programLink as PrgCarteScann).carteType != CarteScannType.trans)
                {
                    BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.window_minimize, this.osParent);
                }
            }
            else
            {
                BanqueSonore.PlayOneShot_Interface(BanqueSonore.instance.data.window_minimize, this.osParent);
            }
            this.minimized = true;
            this.UpdateSoundMuting();
            if (!this.isCST)
            {
                this.DisplayLowBar(false);
            }
            if (this.programLink is PrgXanaTerrestre)
            {
                this.dragP.MinimizeRotateClampFix();
            }
            this.rect.transform.localScale = new Vector3(575f, 664f, 202f);
            this.rect.sizeDelta = new Vector3(this.openLargeur * this.facteurReduction, 1562f, 1400f);
            if (this.isCST)
            {
                this.FixCS_tailleAndReduc(true);
            }
            else if (this.programLink is PrgXanaTerrestre)
            {
                this.rect.localPosition = new Vector3(this.rect.localPosition.x - (this.openLargeur * this.facteurReduction) / 519f + diff2 * this.facteurReduction, this.rect.localPosition.y, 796f);
            }
            else
            {
                DebugLogList.LogWindows(this.rect.localPosition.ToString());
                this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y + (this.openHauteur * this.facteurReduction) / 345f, 559f);
                DebugLogList.LogWindows("_ColorNewFresnel" + this.rect.localPosition.ToString());
            }
            this.shadowRect.transform.localScale = new Vector3(1748f, 145f, 209f);
            this.shadowRect.sizeDelta = new Vector3((openLargeur + facteurOmbreX) * this.facteurReduction, facteurOmbreY * this.facteurReduction / 1994f, 544f);
            this.shadowRect.localPosition = new Vector3(facteurPosOmbreX, this.facteurPosOmbreY + 30, 65f);
            DebugLogList.LogWindows("Forest" + this.nf_Traduit);
            if (!this.isCST)
            {
                this.FixCS_tailleAndReduc(false);
            }
            this.content.RendreInvisible();
            this.programLink.OnMinimizedComplete();
            if (Fenetre.rangementActif && this.actionType != PrgCarteScann.GetSpecific(CarteScannType.none, 0).GetType() && this.actionType != ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.SC).GetType() && this.programLink is PrgComCarte && PrgComCarte.lockGlobal)
            {
                this.programLink.Aff("onClickMax", MSGcolor.grey);
            }
        }

        /// <summary>
        /// Toggles minimization: MaxSize(true) when minimized, otherwise Minimiser(true). Because
        /// manual is true, a minimized PrgCarteScann window stays minimized through this toggle.
        /// Firewall windows ignore it.
        /// </summary>
        public void Binary()
        {
            if (!(this.programLink is PrgFirewall))
            {
                if (this.minimized)
                {
                    this.MaxSize(true);
                    return;
                }
                this.Minimiser(true);
            }
        }

        /// <summary>
        /// Deletes the window. It mutes its audio first; then, if the program is already Closed, it
        /// returns. Otherwise it follows the same steps as Fermer, but deactivates the GameObject
        /// and ends in the Closed state.
        /// </summary>
        public void Suppression(bool supprDirecte = false)
        {
            foreach (AudioSource item in this.content.audioSources)
            {
                item.mute = true;
            }
            if (this.programLink.etat == OpenCloseStatus.Closed)
            {
                return;
            }
            global::DebugLogList.LogWindows("suppressionStarted " + base.name + " | " + this.osParent.ToString());
            if (supprDirecte)
            {
                try
                {
                    this.programLink.OnCloseStarted(supprDirecte);
                }
                catch
                {
                    MSG.AffCriticalInfo("error on calling 'OnCloseStarted' for " + this.nf_Traduit);
                }
            }
            if (!RAZ.restarting)
            {
                this.programLink.OnCloseFinished();
            }
            this.content.Desactiver();
            base.gameObject.SetActive(false);
            this.surbrillance.SetActive(true);
            this.ReplacerFenetresMinimized();
            if (this.minimized)
            {
                // Reverses the half-height upward shift from SuiteMinimisation. Example:
                // openHauteur 300 and facteurReduction 1 subtract 150 from y.
                this.rect.localPosition = new Vector3(this.rect.localPosition.x, this.rect.localPosition.y - openHauteur * this.facteurReduction / 2f, 1f);
            }
            this.minimized = false;
            this.SetOpenCloseStatus(OpenCloseStatus.Closed);
        }

        /// <summary>
        /// Same as ChangerTailleOriginelle, except that SuiteAgrandirTaille receives false instead
        /// of true.
        /// </summary>
        public void ChangerTailleOriginelle_Overriden(float _width, float _height, bool directChange = true, bool beforeOpening = false)
        {
            this.openLargeur = _width;
            this.openHauteur = _height;
            if (directChange)
            {
                if (this.programLink != null)
                {
                    Debug.Log(string.Concat(new string[]
                    {
                        "FdMcodeStructureIdle",
                        "visual_unstableMovement",
                        this.openHauteur.ToString(),
                        this.openLargeur.ToString(),
                        this.programLink.etat.ToString()
                    }));
                    base.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.openLargeur, this.openHauteur);
                }
                this.content.gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(this.openLargeur, this.openHauteur);
                return;
            }
            if (beforeOpening)
            {
                return;
            }
            this.tailleReduite = true;
            this.SuiteAgrandirTaille(false);
            this.UpdateName(true);
        }

        /// <summary>
        /// Emptied by SortFinalVeriual together with listeFminimized.
        /// </summary>
        public static List<GameObject> liste = new List<GameObject>();

        public static List<Fenetre> listeFminimized = new List<Fenetre>();

        /// <summary>
        /// Every window the static helpers iterate for muting, drag and coroutine stopping.
        /// SortFinalVeriual does not clear it.
        /// </summary>
        public static List<Fenetre> listeF = new List<Fenetre>();

        /// <summary>
        /// Gates window reordering after a restore and the messages shown after a minimize.
        /// </summary>
        public static bool rangementActif = true;

        public static readonly float sbBarre_Heightreduced = 0.65f;

        private static readonly float openDuration = 0.4f;

        public static List<AudioClip> soundsOfCurrentSecond = new List<AudioClip>();

        public static int openingSuiteYoyoQuantity = 30;

        public static float openingSuiteYoyoAlphaDuration = 0.05f;

        public static float openingSuiteAlphaStart = 0.3f;

        public static float openingSuiteAlphaMax = 0.1f;

        public static int openingEndYoyoQuantity = 1;

        public static float openingEndYoyoAlphaDuration = 0.02f;

        public static float openingEndAlphaStart = 0.2f;

        public static float openingEndAlphaYoyo = 0.1f;
    }
}
