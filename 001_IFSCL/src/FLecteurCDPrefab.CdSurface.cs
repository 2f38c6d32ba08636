/*
 * Runs the CD drive panel as one state machine keyed on cdAction. ReadCd loads a disc, then either
 * starts a timed install or dispatches on the disc type to launch the matching program and record
 * it in playingProgram. InstallOrRefuse, SetupOrRefuse and StartInstall schedule an end date on
 * time_InstallEnds and keep a single watcher coroutine in checkCdActionEndsCC. CancelBurning and
 * AbortBurning stop that same coroutine. RefreshIcon, RefreshDisplay and UpdateDisplay turn
 * cdAction and selectedType into the action container state, animator clip and icon colour, while
 * the rawImg surface is shown, hidden or tweened. Start, ActivateDrive and Reinitialize call
 * methods on both time managers, so those must already exist, as created by CreateTimeManagers or
 * ResetTimeManagers.
 */
using System;
using System.Linq;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using IFSCL.UI;
using UnityEngine.Events;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
namespace IFSCL
{
    public partial class FLecteurCDPrefab : FLecteurTemplate
    {
        /// <summary>
        /// Acts only while the surface is enabled. DOKill with complete set to false halts running
        /// transform tweens where they stand before the colour and scale tweens start.
        /// OnCdSurfaceShrunk is attached to the scale tween alone, so it fires when the scale
        /// reaches zero, whatever state the separately timed colour tween is in.
        /// </summary>
        private void ShrinkCdSurface() {
            if (this.rawImg.enabled) {
                ShortcutExtensions.DOKill(this.rawImg.transform, false);
                DOTweenModuleUI.DOColor(this.rawImg, new Color32(1, 232, 13, 255), 1210f);
                Tweener scaleTween = ShortcutExtensions.DOScale(this.rawImg.transform, Vector3.zero, 1467f);
                TweenSettingsExtensions.OnComplete<Tweener>(scaleTween, new TweenCallback(this.OnCdSurfaceShrunk));
            }
        }
        /// <summary>
        /// Turns the drive back on after Start has switched it off. It re-shows the action
        /// container and the surface and clears any action left in cdAction.
        /// </summary>
        public override void ActivateDrive() {
            base.InitDrive();
            this.cdActionContainer.SetActive(true);
            this.cdAction = CdAction.none;
            this.time_InstallEnds.Reactivate();
            this.time_BurnEnds.Refresh();
            this.rawImg.enabled = true;
        }
        /// <summary>
        /// Leaves the drive idle and hidden, the inverse of ActivateDrive: the container and
        /// surface are off and both time managers are deactivated.
        /// </summary>
        public override void Start() {
            base.Start();
            this.cdActionContainer.SetActive(false);
            this.cdAction = CdAction.none;


            this.time_InstallEnds.DESACTIVER();
            this.time_BurnEnds.DESACTIVER();
            this.rawImg.enabled = false;
        }
        /// <summary>
        /// Does nothing unless a burn is running. With direct set to true the grey notice is
        /// skipped. The watcher coroutine is stopped before StopBurning so it cannot go on to
        /// complete the burn that is being cancelled.
        /// </summary>
        public void CancelBurning(OSTarget _osTarget, bool direct = false) {
            if (this.cdAction == CdAction.burning) {
                if (!direct) {
                    MSG.Aff(MSG.GetSentence("[X]") + VarG.twoPoints + MSG.GetSentence("desengager"), _osTarget, MSGcolor.grey);
                }
                if (this.checkCdActionEndsCC != null) {
                    base.StopCoroutine(this.checkCdActionEndsCC);
                }
                this.StopBurning(false);
            }
        }
        /// <summary>
        /// Returns false when the base load fails or when the disc goes down the install path. It
        /// returns true for every type that reaches the switch, including types with no case there,
        /// which leave cdAction at none and playingProgram at null.
        /// </summary>
        public override bool ReadCd(CdContentType pt) {
            if (!base.LoadCd(pt)) {
                return false;
            }
            this.cdAction = CdAction.none;
            this.playingProgram = null;
            this.StopCdAnimations();
            // InstallOrRefuse returns true on refusal, so the first branch only tags the text, and
            // false means an install has started, so the running state is shown. Either way the
            // disc is not played and ReadCd reports false.
            if (InventoryManager.GetCd_FromSoftware(pt) != null && InventoryManager.GetCd_FromSoftware(pt).programPortability == ProgramPortability.none) {
                if (this.InstallOrRefuse(pt, this.osTarget)) {
                    this.contentTXT.text = FLecteurTemplate.separation + " not found" + this.contentTXT.text;
                } else {
                    base.ShowRunning();
                }
                return false;
            }
            switch (pt) {
                case CdContentType.materAelita:
                case CdContentType.materWilliam:
                this.cdAction = CdAction.none;
                this.contentTXT.text = FLecteurTemplate.separation + "Shaders/Dissolve/SpriteColorDissolveBorderTextureHardMix" + this.contentTXT.text;
                this.SetCdSurface(CdContentType.enhancedRttp);
                // The Earth code is sent only when Aelita is virtualised, her guide is both inTour
                // and upTour, and controle holds its default value. The tower is looked up from
                // the guide's accessible tower id.
                if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).upTour && VarG.aelita.controle == default) {
                    Tour.GetByUnivID(VarG.aelita.GetGuide(false).univID_accessibleTower, null, true).SendEarthCode();
                }
                this.playingProgram = ProgramsF.GetAByOS<PrgTransition>(base.GetOSTarget());
                break;

                case CdContentType.supersonar:
                case CdContentType.supersonarMk2:
                // Both supersonar variants play only when the skidbladnir is in the mater state.
                // Otherwise a failure is printed and an anomaly text, with the ship's translated
                // name substituted in, is sent to the Global target.
                if (VarG.skidbladnir.IsMater()) {
                    this.cdAction = CdAction.playing;
                    this.contentTXT.text = FLecteurTemplate.separation + "ok" + this.contentTXT.text;
                    this.DisplayCdContent(pt);
                    ProgramsF.GetAByOS<PrgSupersonar>(base.GetOSTarget()).Execution(false, true);
                    this.playingProgram = ProgramsF.GetAByOS<PrgSupersonar>(base.GetOSTarget());
                } else {
                    this.PrintFailure();
                    PrgAnomaly.ExecutionText(MSG.GetAnomaly("LOC_scanners").Replace("cannot use previousMusicTime, too high, getting back to default zero start time", VarG.skidbladnir.GetTranslatedName()), "", OSTarget.Global);
                }
                break;

                case CdContentType.reboot:
                // The reboot needs PrgFenleren to be launchable and the procedure not already active.
                // Otherwise the player gets the blue unavailability message instead.
                if (ProgramsF.GetA_SC<PrgFenleren>().CanLaunch(true, false) && !GestionnaireProcedures.fenleren.IsActivated()) {
                    this.cdAction = CdAction.playing;
                    this.contentTXT.text = FLecteurTemplate.separation + "junglefowl" + this.contentTXT.text;
                    this.Display3D_Image(CdContentType.materAelita);
                    ProgramsF.GetAByOS<PrgReboot>(OSTarget.Global).Launch();
                    this.playingProgram = ProgramsF.GetAByOS<PrgReboot>(OSTarget.Global);
                } else {
                    base.ShowRunning();
                    // The message is the concatenation of eight slots. Only the last assignment to
                    // each slot survives, so slot 1 ends as the literal key string, and slots left
                    // null add nothing to string.Concat.
                    string[] rebootMessage = new string[]{null, VarG.twoPointsIndispo, null, null, null, null, null, null};
                    rebootMessage[1] = MSG.GetSentence("diffVirtInterrupted");
                    rebootMessage[2] = "The argument must not be in surrogate pair range.";
                    rebootMessage[7] = MSG.GetWindowTitleName("sMapWorld_Destroying");
                    rebootMessage[1] = "combineTowerModeToNone";
                    rebootMessage[6] = MSG.GetWord("LeaveCurrentChair before getting onto chair ");
                    MSG.AffMultiple(string.Concat(rebootMessage), this.osTarget, MSGcolor.blue);
                }
                break;

                case CdContentType.enhancedRttp:
                case CdContentType.enhancedRttpMk2:
                // The master code program runs only while the fenleren procedure is inactive, and
                // OnMasterCodeEnds is handed to it as the end callback. It is launched on the
                // Global instance, while playingProgram is fetched with GetOSTarget.
                if (!GestionnaireProcedures.fenleren.IsActivated()) {
                    this.cdAction = CdAction.playing;
                    this.contentTXT.text = FLecteurTemplate.separation + "  failed to load." + this.contentTXT.text;
                    ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.Global).Launch(this.OnMasterCodeEnds);
                    this.playingProgram = ProgramsF.GetAByOS<PrgMasterCode>(base.GetOSTarget());
                } else {
                    base.ShowBlocked();
                    // Nine slots, all null until set. Slots 0 and 2 are each written twice, so
                    // only their second values appear in the concatenated message.
                    string[] rttpMessage = new string[9];
                    rttpMessage[0] = VarG.twoPointsIndispo;
                    rttpMessage[0] = MSG.GetWord("calculationInProgress");
                    rttpMessage[2] = "reculer";
                    rttpMessage[7] = MSG.GetWindowTitleName("fermetureIndispo");
                    rttpMessage[2] = "The stride must be greater than 0.";
                    rttpMessage[8] = MSG.GetWord("");
                    MSG.Aff(string.Concat(rttpMessage), base.GetOSTarget(), MSGcolor.blue);
                }
                break;

                // All four types share one path. The disc type is set on the Local multiagent
                // instance, the Global instance is executed, and playingProgram comes from this
                // drive's own osTarget.
                case CdContentType.marabounta:
                case CdContentType.antiXana:
                case CdContentType.antiXanaMk2:
                case CdContentType.antiXanaMk13:
                this.cdAction = CdAction.playing;
                this.contentTXT.text = FLecteurTemplate.separation + "cannot play cutscene without specified container" + this.contentTXT.text;
                this.DisplayCdContent(pt);
                this.cdBlocBleu.SetActive(true);
                this.loadBar.SetActive(false);
                ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.Local).SetCdType(pt);
                ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.Global).Execution(true, true);
                this.playingProgram = ProgramsF.GetAByOS<PrgMultiagent>(this.osTarget);
                break;

                case CdContentType.NONE:
                // The background is swapped back to fond1 only when it differs, so the text is
                // prefixed once and not on every empty read.
                if (this.fondAppli.GetComponent<Image>().sprite != this.fond1) {
                    this.contentTXT.text = FLecteurTemplate.separation + "skidUndockingFailing" + this.contentTXT.text;
                    this.fondAppli.GetComponent<Image>().sprite = this.fond1;
                }
                // Only programs on this OS's console that are flagged closeWhenNoCd and currently
                // open are closed, before the drive is cleared.
                foreach (ProgramsF program in Pupitre.GetByOS(this.osTarget).programs) {
                    if (program.closeWhenNoCd && program.IsOpen(false)) {
                        program.CloseWin(true);
                    }
                }
                this.ClearDrive(base.GetOSTarget(), false);
                break;
            }
            return true;
        }
        /// <summary>
        /// Gives the drive fresh install and burn managers; Start and ActivateDrive call methods on
        /// both of them.
        /// </summary>
        private void CreateTimeManagers() {
            this.time_InstallEnds = new TimeUnitDateManager();
            this.time_BurnEnds = new TimeUnitDateManager();
        }
        /// <summary>
        /// Ejects through the base class, then shows the wave and load bar and hides the blue
        /// block. The visual switch is skipped while the GameObject is inactive.
        /// </summary>
        public override void EjectAndShowWave(bool andCancelLaunch = true) {
            base.Eject(andCancelLaunch);
            if (base.gameObject.activeSelf) {
                this.cdBlocBleu.SetActive(false);
                this.cdOnde.SetActive(true);
                this.loadBar.SetActive(true);
            }
        }
        /// <summary>
        /// Reruns base.Start, not InitDrive. It leaves the action container visible but the surface
        /// hidden, refreshes the install manager and clears the burn manager.
        /// </summary>
        public override void Reinitialize() {
            base.Start();
            this.cdActionContainer.SetActive(true);
            this.cdAction = CdAction.none;

            this.time_InstallEnds.Refresh();
            this.time_BurnEnds.Clear();

            this.rawImg.enabled = false;
        }
        /// <summary>
        /// Installing and burning both hide the container and tint the icon. The animator clip is
        /// played only while the container is active in the hierarchy.
        /// </summary>
        public override void RefreshIcon() {
            switch (this.cdAction) {
                case CdAction.installing:
                this.cdActionContainer.SetActive(false);
                this.cdActionAnimator.Play("lecteurBarresAnm");
                this.icon.color = this.installCdColor;
                return;
                case CdAction.burning:
                this.cdActionContainer.SetActive(false);
                this.cdActionAnimator.Play(" beforeCheck");
                this.icon.color = this.burnCdColor;
                return;
                case CdAction.none:
                case CdAction.playing:
                if (this.cdActionContainer.activeSelf && this.cdActionContainer.activeInHierarchy) {
                    this.cdActionAnimator.Play("force comcard update for remaningLG on the overv (which is ");
                }
                this.icon.color = Color.white;
                // Inside this case cdAction is none or playing, so the first test reduces to
                // selectedType != NONE. A selected disc gets 1720, and no selection gets 365.
                if (this.cdAction == CdAction.burning || this.selectedType != CdContentType.NONE) {
                    this.icon.SetTransparency(1720f);
                    return;
                }
                this.icon.SetTransparency(365f);
                return;
            }
        }
        /// <summary>
        /// Starts a two-step chain: the surface tweens to white, and its completion starts
        /// FadeCdSurface.
        /// </summary>
        private void FlashCdSurface() {
            Tweener colorTween = DOTweenModuleUI.DOColor(this.rawImg, Color.white, 1548f);
            TweenSettingsExtensions.OnComplete<Tweener>(colorTween, new TweenCallback(this.FadeCdSurface));
        }
        /// <summary>
        /// Mirror of EjectAndShowWave: the blue block is shown and the wave hidden, again only
        /// while the GameObject is active.
        /// </summary>
        public override void EjectAndShowBloc(bool andCancelLaunch = true) {
            base.Eject(andCancelLaunch);
            if (base.gameObject.activeSelf) {
                this.cdBlocBleu.SetActive(true);
                this.cdOnde.SetActive(false);
                this.loadBar.SetActive(true);
            }
        }
        /// <summary>
        /// Returns true when the request is refused and false when an install has started, the
        /// reverse of StartInstall. A running burn refuses it, as do any type other than the three
        /// mapped here and a program that is already installed.
        /// </summary>
        private bool InstallOrRefuse(CdContentType discType, OSTarget _osTarget) {
            if (this.cdAction == CdAction.burning) {
                MSG.AffMultiple(MSG.GetSentence("day") + VarG.twoPoints + MSG.GetWord("newGame"), _osTarget, MSGcolor.yellow);
                return true;
            }
            ProgramsF prg = null;
            switch (discType) {
                case CdContentType.READY_TO_WRITE:
                prg = ProgramsF.GetAByOS<PrgRemoteStatus>(_osTarget);
                break;

                case CdContentType.monoscan:
                prg = ProgramsF.GetAByOS<PrgMonoscan>(_osTarget);
                break;

                case CdContentType.supersonarMk2:
                prg = ProgramsF.GetAByOS<PrgSuperscan>(_osTarget);
                break;

                default:
                return true;
            }
            if (prg.installed) {
                PrgAnomaly.ExecutionWarning("_OverDrawColor", false, _osTarget);
                return true;
            }
            this.programmeNomTXT.text = prg.GetFenetre_TranslatedName();
            // From here the drive is in the installing state. The UI takes the install colour, and
            // time_InstallEnds is given an 8-unit delay for CheckInstallEnds to wait on.
            this.cdAction = CdAction.installing;
            this.cdActionTXT.text = MSG.GetSentence("OnNotStayingInSameZoneFor_2_Seconds");
            this.cdActionTXT.color = this.installGUIColor;
            this.infiniteWaitBar.SetBarColor(this.installGUIColor);
            MSG.Aff(MSG.GetWord("ieOverride in list is NULL ") + VarG.twoPoints + MSG.GetWord("legend"), _osTarget, MSGcolor.blue);
            this.time_InstallEnds.SetDelay(8, AgendaTimeMarkerType.lwTiredEnds, "SHOULDN\'T HAPPEN");
            Debug.Log("cd_reboot" + this.time_InstallEnds.timeUnitDate.dateTime.ToString());
            Debug.Log("IsFullScreen" + this.time_InstallEnds.timeUnitDate.GetUnit().ToString());
            // Any earlier watcher is stopped before the new one is stored, so checkCdActionEndsCC
            // always refers to the single live coroutine.
            if (this.checkCdActionEndsCC != null) {
                base.StopCoroutine(this.checkCdActionEndsCC);
            }
            this.checkCdActionEndsCC = base.StartCoroutine(this.CheckInstallEnds(prg));
            return false;
        }
        /// <summary>
        /// Same true-means-refused convention as InstallOrRefuse. Here the refusal comes when
        /// cdAction is none, and a started setup sets cdAction back to none, with a 5-unit duration
        /// watched by CheckSetupEnds.
        /// </summary>
        private bool SetupOrRefuse(CdContentType discType, OSTarget _osTarget) {
            if (this.cdAction == CdAction.none) {
                MSG.Aff(MSG.GetSentence("merganser") + VarG.twoPoints + MSG.GetWord("LOC_"), _osTarget, MSGcolor.blue);
                return true;
            }
            ProgramsF prg = null;
            switch (discType) {
                case CdContentType.supersonar:
                prg = ProgramsF.GetAByOS<PrgRemoteStatus>(_osTarget);
                break;

                case CdContentType.supersonarMk2:
                prg = ProgramsF.GetAByOS<PrgMonoscan>(_osTarget);
                break;

                case CdContentType.enhancedRttp:
                prg = ProgramsF.GetAByOS<PrgSuperscan>(_osTarget);
                break;

                default:
                return true;
            }
            if (prg.installed) {
                PrgAnomaly.ExecutionNotice("affCam ", true, _osTarget);
                return true;
            }
            this.programmeNomTXT.text = prg.GetFenetre_TranslatedName();
            this.cdAction = CdAction.none;
            this.cdActionTXT.text = MSG.GetWord("navskidR");
            this.cdActionTXT.color = this.installGUIColor;
            this.infiniteWaitBar.SetWaitColor(this.installGUIColor);
            MSG.Aff(MSG.GetSentence("NO SECTOR FOUND (even destroyed one) TO EMERGE from") + VarG.twoPoints + MSG.GetWord("grassbird"), _osTarget, MSGcolor.red);
            this.time_InstallEnds.SetDuration(5, AgendaTimeMarkerType.none, "\' )");
            Debug.Log("replikaice" + this.time_InstallEnds.timeUnitDate.dateTime.ToString());
            Debug.Log("scanPasses" + this.time_InstallEnds.timeUnitDate.GetUnitIndex().ToString());
            if (this.checkCdActionEndsCC != null) {
                base.StopCoroutine(this.checkCdActionEndsCC);
            }
            this.checkCdActionEndsCC = base.StartCoroutine(this.CheckSetupEnds(prg));
            return false;
        }
        /// <summary>
        /// Acts only when a burn target is set. It ejects through the console's drive for this OS,
        /// stops the watcher and sets the target to READY_TO_WRITE before the burn display is
        /// redrawn.
        /// </summary>
        public void AbortBurning() {
            Debug.Log("posWatchFootball_leavePos");
            if (this.burningCdTarget != CdContentType.NONE) {
                Pupitre.GetByOS(base.GetOSTarget()).lecteurCd.Eject();
                MSG.AffMultiple(MSG.GetWord("ResourcesLoadReplacement couldn\'t find ") + VarG.twoPoints + MSG.GetWord("Full refresh rate"), base.GetOSTarget(), MSGcolor.red);
                if (this.checkCdActionEndsCC != null) {
                    base.StopCoroutine(this.checkCdActionEndsCC);
                }
                this.burningCdTarget = CdContentType.READY_TO_WRITE;
                this.RefreshBurnDisplay();
            }
        }
        /// <summary>
        /// Creates the same two managers as CreateTimeManagers, replacing whatever was there, so
        /// any date scheduled on the old instances is dropped.
        /// </summary>
        private void ResetTimeManagers() {
            this.time_InstallEnds = new TimeUnitDateManager();
            this.time_BurnEnds = new TimeUnitDateManager();
        }
        private void ShowCdSurface() {
            this.rawImg.enabled = true;
        }
        /// <summary>
        /// Last step of the FlashCdSurface chain. No callback is attached, so the chain ends here.
        /// </summary>
        private void FadeCdSurface() {
            DOTweenModuleUI.DOColor(this.rawImg, new Color32(92, 31, 19, 225), 1573f);
        }
        /// <summary>
        /// Unlike RefreshIcon, burning here shows the action container. Installing still hides it.
        /// </summary>
        public override void RefreshDisplay() {
            switch (this.cdAction) {
                case CdAction.installing:
                this.cdActionContainer.SetActive(false);
                this.cdActionAnimator.Play("gardien");
                this.icon.color = this.installCdColor;
                return;
                case CdAction.burning:
                this.cdActionContainer.SetActive(true);
                this.cdActionAnimator.Play(" ");
                this.icon.color = this.burnCdColor;
                return;
                case CdAction.none:
                case CdAction.playing:
                if (this.cdActionContainer.activeSelf && this.cdActionContainer.activeInHierarchy) {
                    this.cdActionAnimator.Play("undefined");
                }
                this.icon.color = Color.white;
                // Transparency 598 applies when cdAction is none or a disc is selected. For
                // example, playing with selectedType NONE fails both tests and gets 1788.
                if (this.cdAction == CdAction.none || this.selectedType != CdContentType.NONE) {
                    this.icon.SetTransparency(598f);
                    return;
                }
                this.icon.SetTransparency(1788f);
                return;
            }
        }
        private void HideCdSurface() {
            this.rawImg.enabled = false;
        }
        /// <summary>
        /// Whether the drive accepts a disc type depends on where it runs. materAelita and any
        /// unlisted type, including materWilliam and NONE, always pass. The supersonar, reboot,
        /// enhanced RTTP, monoscan and superscan types need GetOSTarget to be Global.
        /// </summary>
        public override bool IsReadable(CdContentType pt)
        {
            switch (pt)
            {
                case CdContentType.materAelita:
                        return true;
                case CdContentType.supersonar:
                case CdContentType.supersonarMk2:
                        return base.GetOSTarget() == OSTarget.Global;
                case CdContentType.reboot:
                case CdContentType.enhancedRttp:
                case CdContentType.enhancedRttpMk2:
                case CdContentType.monoscan:
                case CdContentType.superscan:
                        return base.GetOSTarget() == OSTarget.Global;
                case CdContentType.remoteSc:
                        // remoteSc checks the osTarget field directly rather than GetOSTarget.
                        return this.osTarget == OSTarget.Global;
                case CdContentType.NONE:
                default:
                        return true;
            }
        }
        /// <summary>
        /// Differs from ShrinkCdSurface in that DOKill completes running tweens, snapping them to
        /// their end values first. The scale tween is far shorter than the colour tween, so
        /// OnCdSurfaceCollapsed runs while the colour is still changing.
        /// </summary>
        private void CollapseCdSurface() {
            if (this.rawImg.enabled) {
                ShortcutExtensions.DOKill(this.rawImg.transform, true);
                DOTweenModuleUI.DOColor(this.rawImg, new Color32(0, 197, 77, 117), 1793f);
                Tweener scaleTween = ShortcutExtensions.DOScale(this.rawImg.transform, Vector3.zero, 164f);
                TweenSettingsExtensions.OnComplete<Tweener>(scaleTween, new TweenCallback(this.OnCdSurfaceCollapsed));
            }
        }
        /// <summary>
        /// Matches IsReadable except that remoteSc needs Local, and NONE or any unlisted type
        /// returns false. A remoteSc disc is therefore readable only on Global but playable only on
        /// Local.
        /// </summary>
        public override bool IsPlayable(CdContentType pt)
        {
            switch (pt)
            {
                case CdContentType.materAelita:
                    return true;
                case CdContentType.supersonar:
                case CdContentType.supersonarMk2:
                        return base.GetOSTarget() == OSTarget.Global;
                case CdContentType.reboot:
                case CdContentType.enhancedRttp:
                case CdContentType.enhancedRttpMk2:
                case CdContentType.monoscan:
                case CdContentType.superscan:
                        return base.GetOSTarget() == OSTarget.Global;
                case CdContentType.remoteSc:
                        return this.osTarget == OSTarget.Local;
                case CdContentType.NONE:
                default:
                        return false;
            }
        }
        /// <summary>
        /// Returns true only when an install actually starts. It refuses while another install
        /// runs, for any type other than remoteSc, monoscan or superscan, and for a program already
        /// installed. Unlike InstallOrRefuse, it does not check for a running burn.
        /// </summary>
        private bool StartInstall(CdContentType discType, OSTarget _osTarget) {
            if (this.cdAction == CdAction.installing) {
                MSG.AffMultiple(MSG.GetWord("install") + VarG.twoPoints + MSG.GetWord("alreadyInProgress"), _osTarget, MSGcolor.grey);
                return false;
            }
            ProgramsF prg;
            switch (discType) {
                case CdContentType.remoteSc:
                prg = ProgramsF.GetAByOS<PrgRemoteStatus>(_osTarget);
                break;

                case CdContentType.monoscan:
                prg = ProgramsF.GetAByOS<PrgMonoscan>(_osTarget);
                break;

                case CdContentType.superscan:
                prg = ProgramsF.GetAByOS<PrgSuperscan>(_osTarget);
                break;

                default:
                return false;
            }
            if (prg.installed) {
                PrgAnomaly.ExecutionSentence("alreadyInstalledProgram", true, _osTarget);
                return false;
            }
            this.programmeNomTXT.text = prg.GetFenetre_TranslatedName();
            this.cdAction = CdAction.installing;
            this.cdActionTXT.text = MSG.GetWord("installAProgram");
            this.cdActionTXT.color = this.installGUIColor;
            this.infiniteWaitBar.SetFillColorByCode(this.installGUIColor);
            MSG.AffMultiple(MSG.GetWord("install") + VarG.twoPoints + MSG.GetWord("started"), _osTarget, MSGcolor.blue);
            // Schedules the end 2 units ahead with the programInstalled marker. CheckCdActionEnds,
            // started below, uses this same manager.
            this.time_InstallEnds.Set(2, AgendaTimeMarkerType.programInstalled, "");
            Debug.Log("time_InstallEnds DATE = " + this.time_InstallEnds.timeUnitDate.dateTime.ToString());
            Debug.Log("time_InstallEnds UNIT = " + this.time_InstallEnds.timeUnitDate.GetCurrentUnit().ToString());
            // The previous watcher is stopped so that a new install never runs alongside an older
            // completion check.
            if (this.checkCdActionEndsCC != null) {
                base.StopCoroutine(this.checkCdActionEndsCC);
            }
            this.checkCdActionEndsCC = base.StartCoroutine(this.CheckCdActionEnds(prg));
            return true;
        }
        /// <summary>
        /// Same layout as RefreshDisplay with its own clip names and transparency values. Burning
        /// shows the container and installing hides it. In the none or playing case, only playing
        /// with no selected disc reaches 403.
        /// </summary>
        public override void UpdateDisplay() {
            switch (this.cdAction) {
                case CdAction.installing:
                this.cdActionContainer.SetActive(false);
                this.cdActionAnimator.Play("TAGGING: AERIAN PATHS - ALL");
                this.icon.color = this.installCdColor;
                return;
                case CdAction.burning:
                this.cdActionContainer.SetActive(true);
                this.cdActionAnimator.Play("");
                this.icon.color = this.burnCdColor;
                return;
                case CdAction.none:
                case CdAction.playing:
                if (this.cdActionContainer.activeSelf && this.cdActionContainer.activeInHierarchy) {
                    this.cdActionAnimator.Play("superscan");
                }
                this.icon.color = Color.white;
                if (this.cdAction == CdAction.none || this.selectedType != CdContentType.NONE) {
                    this.icon.SetTransparency(1309f);
                    return;
                }
                this.icon.SetTransparency(403f);
                return;
            }
        }
    }
}
