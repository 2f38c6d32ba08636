/*
 * Runs a disc-drive panel that reacts to the disc put into it, installs programs from installer
 * discs, burns or copies discs, and animates a 3D image of the disc. Shared state is cdAction, one
 * watcher coroutine slot (checkCdActionEndsCC) and two timers created in Awake. Every action that
 * starts a watcher first stops the one already in the slot. WatchCdAction polls the install or
 * burn timer until it ends, then returns the drive to idle through ResetDisplay. That path clears
 * cdAction, ends the wait bar and redraws the icon via UpdateVisual and RefreshIcon. Launch and
 * Reload first defer to the template's Launch and go no further when it refuses the disc.
 */
namespace IFSCL {
    public partial class FLecteurCDPrefab : FLecteurTemplate {
        /// <summary>
        /// The two Cd colours tint the drive icon in RefreshIcon while installing or burning; the
        /// two GUI colours go to the action label and the wait bar fill when an install, burn or
        /// copy starts.
        /// </summary>
        public UnityEngine.Color installCdColor;
        public UnityEngine.Color burnCdColor;
        public UnityEngine.Color installGUIColor;
        public UnityEngine.Color burnGUIColor;
        public UnityEngine.GameObject cdActionContainer;
        public UnityEngine.Animator cdActionAnimator;
        public IFSCL.UI.InfiniteWaitBar infiniteWaitBar;
        public TMPro.TextMeshProUGUI cdActionTXT;
        /// <summary>
        /// The single watcher slot: StartBurning, StartCopying and TryStartInstall stop any
        /// coroutine held here before storing a new one, so at most one WatchCdAction runs through
        /// this field at a time.
        /// </summary>
        public UnityEngine.Coroutine checkCdActionEndsCC;
        /// <summary>
        /// Polled by WatchCdAction when it is given a program; time_BurnEnds is polled when it is
        /// given null. Both are replaced in InitTimers, which Awake runs before any other method
        /// touches them.
        /// </summary>
        public TimeUnitDateManager time_InstallEnds;
        public TimeUnitDateManager time_BurnEnds;
        /// <summary>
        /// Set by StartBurning and StartCopying; AbortBurn and CancelBurn act only while it is not
        /// NONE and then set it to READY_TO_WRITE, which still counts as not NONE, so a second
        /// abort acts again.
        /// </summary>
        public CdContentType burningCdTarget;
        public UnityEngine.UI.RawImage rawImg;
        /// <summary>
        /// Read by RefreshIcon in the idle and playing branch to choose which transparency the icon
        /// gets.
        /// </summary>
        public CdContentType selectedType;
        /// <summary>
        /// These three objects are switched by OpenDrive, CloseDrive and the multi-agent disc cases
        /// of Launch and Reload.
        /// </summary>
        public UnityEngine.GameObject cdBlocBleu;
        public UnityEngine.GameObject loadBar;
        public UnityEngine.GameObject cdOnde;
        public IFSCL.Programs.ReadySyncTooltip syncReadyTooltip;

        /// <summary>
        /// Does something only while cdAction is none. It posts a message unless direct is set,
        /// stops any watcher and returns the drive to idle with the wait bar ended. With any other
        /// action under way the call has no effect.
        /// </summary>
        public void CancelDiscAction(OSTarget _osTarget, bool direct = false) {
            if (cdAction == CdAction.none) {
                if (!direct) {
                    MSG.AffMultiple(MSG.GetWord("The data must be evenly divisible by 4.") + VarG.twoPoints + MSG.GetWord("_"), _osTarget, MSGcolor.green);
                }
                // Stopping the watcher before the reset keeps it from calling ResetDisplay or
                // installing a program later on its own.
                if (checkCdActionEndsCC != null) {
                    StopCoroutine(checkCdActionEndsCC);
                }
                ResetDisplay(true);
            }
        }

        /// <summary>
        /// Both timer managers are created when the component wakes, before PrgLecteurCD or a
        /// saved game touches them (InitTimers, as the Awake of the other versions of this class).
        /// </summary>
        private void Awake() {
            InitTimers();
        }

        /// <summary>
        /// The template calls UpdateVisual after every activation, deactivation and open; the
        /// drive's icon and action panel follow cdAction through RefreshIcon.
        /// </summary>
        public override void UpdateVisual() {
            RefreshIcon();
        }

        /// <summary>
        /// Puts the drive back to idle after an action is stopped: the action is cleared, the wait
        /// bar is ended when asked and the icon refreshed.
        /// </summary>
        private void ResetDisplay(bool endWaitBar) {
            // cdAction is cleared before UpdateVisual so that RefreshIcon takes the idle branch
            // and paints the icon white.
            cdAction = CdAction.none;
            if (endWaitBar) {
                // Ends the wait bar animation that WatchCdAction started with StartTimerAnm.
                infiniteWaitBar.EndAll(false);
            }
            UpdateVisual();
        }

        /// <summary>
        /// Stops a running install (PrgLecteurCD calls it when the drive is installing; Launch
        /// calls it when the drive is emptied). Does nothing when no install runs. The direct flag
        /// suppresses the player message.
        /// </summary>
        public void StopInstall(OSTarget _osTarget, bool direct = false) {
            // Example: during a burn cdAction is burning, so the call returns here and the burn
            // keeps running. When Launch empties the drive, the failure message therefore appears
            // only if an install was actually running.
            if (cdAction != CdAction.installing) {
                return;
            }
            if (!direct) {
                MSG.AffMultiple(MSG.GetWord("install") + VarG.twoPoints + MSG.GetWord("failed"), _osTarget, MSGcolor.red);
            }
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
                // Clearing the handle keeps a later starter from trying to stop a coroutine that
                // is already dead.
                checkCdActionEndsCC = null;
            }
            // The install timer is switched off so a later watcher does not find it still running.
            time_InstallEnds.DESACTIVER();
            ResetDisplay(true);
        }

        /// <summary>
        /// Watches the running install (a program given) or burn (null) once a second until its
        /// timer ends; an install then installs the program. The drive goes back to idle after.
        /// </summary>
        private System.Collections.IEnumerator WatchCdAction(ProgramsF _action) {
            infiniteWaitBar.StartTimerAnm();
            // A program means an install, so its timer is watched; null means a burn or copy.
            TimeUnitDateManager timer = _action != null ? time_InstallEnds : time_BurnEnds;
            // Checked once a second, so the end of a timer is seen up to about a second late. An
            // install also stops waiting early if the program becomes installed by another route.
            while (timer.IsRUNNING() && (_action == null || !_action.installed)) {
                yield return new UnityEngine.WaitForSeconds(1f);
            }
            // Installs only when the program is still not installed, so the same program is never
            // installed twice; a burn skips this step.
            if (_action != null && !_action.installed) {
                _action.Install(true);
            }
            // The slot is cleared before the reset so a new action can start without stopping this
            // finished coroutine.
            checkCdActionEndsCC = null;
            ResetDisplay(true);
        }

        /// <summary>
        /// Shows the disc's 3D visual in rawImg: the drive's render texture, grown from zero in
        /// blue, then faded to white.
        /// </summary>
        private void Display3D_Image(CdContentType _standaloneProgram) {
            // The 3D drive is looked up by this panel's osTarget, so each OS shows its own render
            // texture.
            IFSCL.AbstractWorld.LecteurCd3D lecteur3D = IFSCL.AbstractWorld.LecteurCd3D.GetByOS(osTarget);
            rawImg.texture = lecteur3D.renderTexture;
            lecteur3D.SetProgramVisual(_standaloneProgram);
            rawImg.enabled = true;
            // Killing pending tweens cancels a shrink from Hide3D_Image, whose completion would
            // otherwise disable the image right after it is shown here.
            DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
            rawImg.transform.localScale = UnityEngine.Vector3.zero;
            rawImg.color = new UnityEngine.Color32(0, 150, 255, 255);
            // Scale grows from zero to one over 1 second; only when that tween completes does the
            // blue tint fade to white over 0.5 seconds.
            DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.one, 1f), () => DG.Tweening.DOTweenModuleUI.DOColor(rawImg, UnityEngine.Color.white, 0.5f));
        }

        /// <summary>
        /// Called when the master code set up by an enhanced RTTP disc runs; the drive has nothing
        /// more to do then (the other versions pass an empty callback).
        /// </summary>
        private void OnMasterCodeReady() {
        }

        /// <summary>
        /// End of Hide3D_Image's shrink: the image is hidden.
        /// </summary>
        private void OnHide3D_ImageComplete() {
            // Disabling the image after the shrink is what lets Hide3D_Image skip its tweens on
            // the next call.
            rawImg.enabled = false;
        }

        private void TintRawImage() {
            DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(65, 162, 131, 233), 931f);
        }

        private void EnableRawImage() {
            // Completion callback of FadeOutRawImage: it leaves the image enabled but at zero
            // scale, unlike Hide3D_Image, which disables it.
            rawImg.enabled = true;
        }

        /// <summary>
        /// The target is stored before the NONE check, so an invalid call leaves burningCdTarget at
        /// NONE and later aborts do nothing. cdAction is set to none, so RefreshIcon draws the idle
        /// state during the burn.
        /// </summary>
        public void StartBurning(CdContentType discType) {
            burningCdTarget = discType;
            if (burningCdTarget == CdContentType.NONE) {
                UnityEngine.Debug.LogError("erreurCoord");
                return;
            }
            cdAction = CdAction.none;
            programmeNomTXT.text = discType.ToString();
            cdActionTXT.text = MSG.GetWord("Lock");
            cdActionTXT.color = burnGUIColor;
            infiniteWaitBar.SetFillColorByCode(burnGUIColor);
            MSG.AffMultiple(MSG.GetWord(" cannot be added. Already in currentGame") + VarG.twoPoints + MSG.GetWord(""), osTarget, MSGcolor.blue);
            // The burn timer must run before the watcher starts; the watcher checks IsRUNNING
            // before its first wait and would otherwise reset the drive at once.
            time_BurnEnds.Set(0, AgendaTimeMarkerType.programBurned, "to ");
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
            }
            // Passing null makes the watcher poll time_BurnEnds and skip the install step.
            checkCdActionEndsCC = StartCoroutine(WatchCdAction(null));
        }

        /// <summary>
        /// Replacing both managers drops whatever state the old ones held, including a running
        /// timer.
        /// </summary>
        private void InitTimers() {
            time_InstallEnds = new TimeUnitDateManager();
            time_BurnEnds = new TimeUnitDateManager();
        }

        /// <summary>
        /// Resets the template with base.Start, hides the action panel, returns to idle and
        /// switches off both timers. Unlike PowerDown, it leaves the 3D image enabled.
        /// </summary>
        public void ResetDrive() {
            base.Start();
            cdActionContainer.SetActive(false);
            cdAction = CdAction.none;
            time_InstallEnds.DESACTIVER();
            time_BurnEnds.DESACTIVER();
            rawImg.enabled = true;
        }

        /// <summary>
        /// OpenDrive and CloseDrive run the same template deactivation and differ only in whether
        /// cdOnde and loadBar end up shown. The widgets are touched only while this object is
        /// active itself.
        /// </summary>
        public void OpenDrive(bool andCancelLaunch = true) {
            base.Deactivation(andCancelLaunch);
            if (gameObject.activeSelf) {
                cdBlocBleu.SetActive(true);
                cdOnde.SetActive(true);
                loadBar.SetActive(true);
            }
        }

        private void ShowRawImage() {
            rawImg.enabled = true;
        }

        /// <summary>
        /// Same deactivation as OpenDrive, but the wave and load bar are hidden while the blue
        /// block stays shown.
        /// </summary>
        public void CloseDrive(bool andCancelLaunch = true) {
            base.Deactivation(andCancelLaunch);
            if (gameObject.activeSelf) {
                cdBlocBleu.SetActive(true);
                cdOnde.SetActive(false);
                loadBar.SetActive(false);
            }
        }

        /// <summary>
        /// States not listed, such as launching, return at once and leave the icon as it is.
        /// Installing and burning hide the action panel, play their animation and tint the icon.
        /// </summary>
        public void RefreshIcon() {
            switch (cdAction) {
            default:
                return;
            case CdAction.installing:
                cdActionContainer.SetActive(false);
                cdActionAnimator.Play("alreadyAdded");
                icon.color = installCdColor;
                return;
            case CdAction.burning:
                cdActionContainer.SetActive(false);
                cdActionAnimator.Play("CodeBlockPreviewSim");
                icon.color = burnCdColor;
                return;
            case CdAction.none:
            case CdAction.playing:
                // The animation plays only when the container and all its parents are active, so
                // nothing is played on a hidden panel.
                if (cdActionContainer.activeSelf && cdActionContainer.activeInHierarchy) {
                    cdActionAnimator.Play("_Interpolation");
                }
                icon.color = UnityEngine.Color.white;
                if (cdAction == CdAction.launching || selectedType != CdContentType.NONE) {
                    Extensions.SetTransparency(icon, 687f);
                    return;
                }
                Extensions.SetTransparency(icon, 1526f);
                return;
            }
        }

        /// <summary>
        /// Returns false when a burn blocks the install or when an install has just started.
        /// Returns true when the disc type has no installer program here or the program is already
        /// installed. Example: a monoscan disc with PrgMonoscan not installed sets installing,
        /// starts the timer and watcher, and returns false.
        /// </summary>
        private bool TryStartInstall(CdContentType discType, OSTarget _osTarget) {
            if (cdAction == CdAction.burning) {
                MSG.AffMultiple(MSG.GetWord("set year = ") + VarG.twoPoints + MSG.GetWord(")"), _osTarget, MSGcolor.yellow);
                return false;
            }
            ProgramsF program;
            switch (discType) {
            case CdContentType.materAelita:
                program = ProgramsF.GetAByOS<IFSCL.Programs.PrgRemoteStatus>(_osTarget);
                break;
            case CdContentType.monoscan:
                program = ProgramsF.GetAByOS<IFSCL.Programs.PrgMonoscan>(_osTarget);
                break;
            case CdContentType.superscan:
                program = ProgramsF.GetAByOS<IFSCL.Programs.PrgSuperscan>(_osTarget);
                break;
            default:
                return true;
            }
            // An installed program is not installed again; an anomaly message is shown and the
            // call reports true.
            if (program.installed) {
                IFSCL.Programs.PrgAnomaly.ExecutionSentence("Unknown", true, _osTarget);
                return true;
            }
            programmeNomTXT.text = program.GetFenetre_TranslatedName();
            // Setting installing lets StopInstall's guard pass and gives the icon the install tint
            // in RefreshIcon.
            cdAction = CdAction.installing;
            cdActionTXT.text = MSG.GetWord("saveTransf");
            cdActionTXT.color = installGUIColor;
            infiniteWaitBar.SetFillColorByCode(installGUIColor);
            MSG.AffMultiple(MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("FADEIN "), _osTarget, MSGcolor.blue);
            // The timer is set before the watcher starts for the same reason as in StartBurning:
            // the watcher leaves as soon as it finds the timer not running.
            time_InstallEnds.Set(8, AgendaTimeMarkerType.lwRecoverEnds, "supercomputer");
            UnityEngine.Debug.Log("Task_LOAD - ResearchSubject COMPLETE: " + time_InstallEnds.timeUnitDate.dateTime.ToString());
            UnityEngine.Debug.Log("SocialActionList_DB" + time_InstallEnds.timeUnitDate.Print());
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
            }
            // Passing the program makes the watcher poll time_InstallEnds and call Install when
            // the timer ends.
            checkCdActionEndsCC = StartCoroutine(WatchCdAction(program));
            return false;
        }

        private void ShrinkRawImage() {
            // Shrinks only a shown image. Its completion re-enables the image, leaving it
            // invisible through zero scale rather than disabled.
            if (rawImg.enabled) {
                DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
                DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(0, 186, 136, 186), 1258f);
                DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.zero, 150f), ShowRawImage);
            }
        }

        public override bool Launch(CdContentType pt) {
            // A disc the template refuses leaves this drive's state untouched.
            if (!base.Launch(pt)) {
                return false;
            }
            cdAction = CdAction.none;
            playingProgram = null;
            // Hiding the previous disc's image first lets each case below show its own.
            // Display3D_Image kills this shrink so its completion cannot hide the new image.
            Hide3D_Image();
            // The inventory entry is read twice, and the null check guards the second read. Any
            // installer disc goes to TryStartInstall and the method returns true whatever that
            // call reports.
            if (IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt) != null && IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt).programPortability == IFSCL.RealWorld.Inventory.ProgramPortability.installer) {
                if (TryStartInstall(pt, osTarget)) {
                    // Each log line is prepended to contentTXT, so the newest entry sits at the
                    // top, after the separation marker.
                    contentTXT.text = FLecteurTemplate.separation + "START INSTALLATION\n" + contentTXT.text;
                } else {
                    PrintFailure();
                }
                return true;
            }
            switch (pt) {
            case CdContentType.materAelita:
            case CdContentType.materWilliam:
                cdAction = CdAction.playing;
                contentTXT.text = FLecteurTemplate.separation + "LOOP_RUN\n" + contentTXT.text;
                Display3D_Image(CdContentType.materAelita);
                // SendEarthCode is sent only when every VarG.aelita condition holds; otherwise the
                // disc still plays and only the image and playingProgram are set.
                if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).upTour && VarG.aelita.controle == 0) {
                    IFSCL.VirtualWorld.Tour.GetByUnivID(VarG.aelita.GetGuide(true).univID_accessibleTower, null, false).SendEarthCode();
                }
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgTransition>(osTarget);
                break;
            case CdContentType.supersonar:
            case CdContentType.supersonarMk2:
                // Without the VarG.skidbladnir condition the disc fails, and the anomaly text has
                // its [X] marker replaced by the vehicle's translated name.
                if (VarG.skidbladnir.IsMater()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "SUCCESS\n" + contentTXT.text;
                    Display3D_Image(pt);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(osTarget).Execution(true, false);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(osTarget);
                } else {
                    PrintFailure();
                    IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("query_VehicleX_Wo").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), "", OSTarget.SC);
                }
                break;
            case CdContentType.reboot:
                // Reboot plays only when the PrgFenleren check allows it and the fenleren
                // procedure is not active; otherwise the drive stays idle and a message is shown.
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().CanAttack(false, false) && !GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "SUCCESS\n" + contentTXT.text;
                    Display3D_Image(CdContentType.reboot);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.SC).Launch();
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.SC);
                } else {
                    PrintFailure();
                    MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("procedure") + " " + MSG.GetWindowTitleName("fenleren") + " " + MSG.GetWord("init"), osTarget, MSGcolor.blue);
                }
                break;
            case CdContentType.enhancedRttp:
            case CdContentType.enhancedRttpMk2:
                if (!GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "SUCCESS\n" + contentTXT.text;
                    // The SC copy of PrgMasterCode is set up with OnMasterCodeReady as its
                    // callback, while playingProgram records the copy for this drive's osTarget;
                    // no 3D image is shown for this disc.
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(OSTarget.SC).SetupToExecute(OnMasterCodeReady);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(osTarget);
                } else {
                    PrintFailure();
                    MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("procedure") + " " + MSG.GetWindowTitleName("fenleren") + " " + MSG.GetWord("init"), osTarget, MSGcolor.blue);
                }
                break;
            case CdContentType.marabounta:
            case CdContentType.antiXana:
            case CdContentType.antiXanaMk2:
            case CdContentType.antiXanaMk13:
                cdAction = CdAction.playing;
                contentTXT.text = FLecteurTemplate.separation + "SUCCESS\n" + contentTXT.text;
                Display3D_Image(pt);
                // Here the blue block and load bar are shown; the Reload version of this case
                // hides the load bar and executes with false.
                cdBlocBleu.SetActive(true);
                loadBar.SetActive(true);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.SC).SetMultiAgentSource(pt);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.SC).Execution(true, false);
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(osTarget);
                break;
            // An empty drive restores the first background once, closes open programs flagged
            // closeWhenNoCd, and stops any install with its failure message. Disc types not listed
            // leave cdAction at none and still return true.
            case CdContentType.NONE:
                if (fondAppli.GetComponent<UnityEngine.UI.Image>().sprite != fond1) {
                    contentTXT.text = FLecteurTemplate.separation + "UNLOAD PROGRAMS\n" + contentTXT.text;
                    fondAppli.GetComponent<UnityEngine.UI.Image>().sprite = fond1;
                }
                foreach (ProgramsF b in IFSCL.RealWorld.Pupitre.GetByOS(osTarget).programs) {
                    if (b.closeWhenNoCd && b.IsOpen(false)) {
                        b.CloseWin(false);
                    }
                }
                StopInstall(osTarget, false);
                break;
            }
            return true;
        }

        public void AbortBurn() {
            UnityEngine.Debug.Log("_UN");
            if (burningCdTarget != CdContentType.NONE) {
                // The drive is opened through the console of this panel's osTarget before the burn
                // is cancelled.
                IFSCL.RealWorld.Pupitre.GetByOS(osTarget).lecteurCd.CallOpen();
                MSG.AffMultiple(MSG.GetWord("[PlayerSurname]") + VarG.twoPoints + MSG.GetWord("odd"), osTarget, MSGcolor.red);
                if (checkCdActionEndsCC != null) {
                    StopCoroutine(checkCdActionEndsCC);
                }
                // Only the watcher is stopped; time_BurnEnds is not switched off here.
                burningCdTarget = CdContentType.READY_TO_WRITE;
                UpdateVisual();
            }
        }

        /// <summary>
        /// Same flow as StartBurning with a different label and message colour. It shares
        /// time_BurnEnds and the watcher slot, so starting it replaces a running burn's watcher.
        /// </summary>
        public void StartCopying(CdContentType discType) {
            burningCdTarget = discType;
            if (burningCdTarget == CdContentType.NONE) {
                UnityEngine.Debug.LogError("ECNOMUS");
                return;
            }
            cdAction = CdAction.none;
            programmeNomTXT.text = discType.ToString();
            cdActionTXT.text = MSG.GetWord("replika");
            cdActionTXT.color = burnGUIColor;
            infiniteWaitBar.SetFillColorByCode(burnGUIColor);
            MSG.AffMultiple(MSG.GetWord("dLight_night") + VarG.twoPoints + MSG.GetWord("jimmorales"), osTarget, MSGcolor.red);
            time_BurnEnds.Set(1, AgendaTimeMarkerType.programBurned, "Kneel");
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
            }
            checkCdActionEndsCC = StartCoroutine(WatchCdAction(null));
        }

        /// <summary>
        /// Same reset as ResetDrive, except the 3D image is left disabled.
        /// </summary>
        public void PowerDown() {
            base.Start();
            cdActionContainer.SetActive(false);
            cdAction = CdAction.none;
            time_InstallEnds.DESACTIVER();
            time_BurnEnds.DESACTIVER();
            rawImg.enabled = false;
        }

        private void Hide3D_Image() {
            // The reverse of Display3D_Image: tint back to blue over 0.5 seconds, shrink to zero
            // over 1 second, then disable. A hidden image starts no tweens.
            if (rawImg.enabled) {
                DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
                DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(0, 150, 255, 255), 0.5f);
                DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.zero, 1f), OnHide3D_ImageComplete);
            }
        }

        /// <summary>
        /// Follows Launch with its own texts and visuals. It returns true only when the template
        /// refuses the disc; every other path returns false. Discs whose portability is none go to
        /// TryStartInstall.
        /// </summary>
        public bool Reload(CdContentType pt) {
            if (!base.Launch(pt)) {
                return true;
            }
            cdAction = CdAction.none;
            playingProgram = null;
            Hide3D_Image();
            if (IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt) != null && IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt).programPortability == IFSCL.RealWorld.Inventory.ProgramPortability.none) {
                if (TryStartInstall(pt, osTarget)) {
                    contentTXT.text = string.Concat(FLecteurTemplate.separation, "", contentTXT.text);
                } else {
                    PrintFailure();
                }
                return false;
            }
            switch (pt) {
            case CdContentType.materAelita:
            case CdContentType.materWilliam:
                // This case sets launching, which RefreshIcon leaves unhandled, so the icon keeps
                // its previous look.
                cdAction = CdAction.launching;
                contentTXT.text = FLecteurTemplate.separation + "error trying to spawn " + contentTXT.text;
                Display3D_Image(CdContentType.materAelita);
                if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(true).upTour && VarG.aelita.controle == 0) {
                    IFSCL.VirtualWorld.Tour.GetByUnivID(VarG.aelita.GetGuide(true).univID_accessibleTower, null, false).SendEarthCode();
                }
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgTransition>(osTarget);
                break;
            case CdContentType.supersonar:
            case CdContentType.supersonarMk2:
                if (VarG.skidbladnir.IsMater()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "1" + contentTXT.text;
                    Display3D_Image(pt);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(osTarget).Execution(true, false);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(osTarget);
                } else {
                    PrintFailure();
                    IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("deja").Replace("stop", VarG.skidbladnir.GetTranslatedName()), "A", OSTarget.SC);
                }
                break;
            case CdContentType.reboot:
                // Unlike Launch, CanAttack is asked with true as its first argument.
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().CanAttack(true, false) && !GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "2" + contentTXT.text;
                    Display3D_Image(CdContentType.supersonarMk2);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.SC).Launch();
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.SC);
                } else {
                    PrintFailure();
                    // Nine slots are allocated here, so the writes that follow to higher
                    // indices stay within this array; string.Concat skips any
                    // null entries it is given.
                    string[] c = new string[] { null, VarG.twoPointsIndispo, null, null, null, null, null, null, null };
                    c[0] = MSG.GetWord(")");
                    c[1] = "xanaSigleAnmSize";
                    c[5] = MSG.GetWindowTitleName("dangerLevel_");
                    c[8] = "nameTranslation_";
                    c[3] = MSG.GetWord("");
                    MSG.AffMultiple(string.Concat(c), osTarget, MSGcolor.red);
                }
                break;
            case CdContentType.enhancedRttp:
            case CdContentType.enhancedRttpMk2:
                if (!GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "activation_ISTURNING" + contentTXT.text;
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(OSTarget.SC).SetupToExecute(OnMasterCodeReady);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(osTarget);
                } else {
                    PrintFailure();
                    // This array has nine slots, indices 0 to 8, and slot 0 is assigned twice, so
                    // only the second value for it is kept.
                    string[] g = new string[9];
                    g[0] = VarG.twoPointsIndispo;
                    g[0] = MSG.GetWord("CreateMonsters_TYPE3");
                    g[7] = "OnDemater ";
                    g[3] = MSG.GetWindowTitleName(" </color> | ");
                    g[2] = "load started: ResultsScene";
                    g[8] = MSG.GetWord("");
                    MSG.AffMultiple(string.Concat(g), osTarget, MSGcolor.blue);
                }
                break;
            case CdContentType.marabounta:
            case CdContentType.antiXana:
            case CdContentType.antiXanaMk2:
            case CdContentType.antiXanaMk13:
                // Multi-agent discs here hide the load bar and execute with false, where Launch
                // shows the bar and executes with true.
                cdAction = CdAction.playing;
                contentTXT.text = FLecteurTemplate.separation + "DRAIN received" + contentTXT.text;
                Display3D_Image(pt);
                cdBlocBleu.SetActive(true);
                loadBar.SetActive(false);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.SC).SetMultiAgentSource(pt);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.SC).Execution(false, false);
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(osTarget);
                break;
            // The empty-drive case matches Launch but closes the flagged programs with
            // CloseWin(true).
            case CdContentType.NONE:
                if (fondAppli.GetComponent<UnityEngine.UI.Image>().sprite != fond1) {
                    contentTXT.text = string.Concat(FLecteurTemplate.separation, "", contentTXT.text);
                    fondAppli.GetComponent<UnityEngine.UI.Image>().sprite = fond1;
                }
                foreach (ProgramsF b in IFSCL.RealWorld.Pupitre.GetByOS(osTarget).programs) {
                    if (b.closeWhenNoCd && b.IsOpen(false)) {
                        b.CloseWin(true);
                    }
                }
                StopInstall(osTarget, false);
                break;
            }
            return false;
        }

        private void CreateTimers() {
            // Builds the same pair of timers as InitTimers, with the same effect of discarding any
            // running state.
            time_InstallEnds = new TimeUnitDateManager();
            time_BurnEnds = new TimeUnitDateManager();
        }

        private void FadeOutRawImage() {
            // Like ShrinkRawImage with other tint and durations; its completion re-enables the
            // image at zero scale.
            if (rawImg.enabled) {
                DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
                DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(1, 159, 115, 246), 1177f);
                DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.zero, 1963f), EnableRawImage);
            }
        }

        /// <summary>
        /// Same steps as AbortBurn, differing only in the message and its colour; it also acts
        /// whenever burningCdTarget is not NONE, READY_TO_WRITE included.
        /// </summary>
        public void CancelBurn() {
            UnityEngine.Debug.Log("bernieria");
            if (burningCdTarget != CdContentType.NONE) {
                IFSCL.RealWorld.Pupitre.GetByOS(osTarget).lecteurCd.CallOpen();
                MSG.AffMultiple(MSG.GetWord("load started: MenuScene") + VarG.twoPoints + MSG.GetWord("deactivated"), osTarget, MSGcolor.blue);
                if (checkCdActionEndsCC != null) {
                    StopCoroutine(checkCdActionEndsCC);
                }
                burningCdTarget = CdContentType.READY_TO_WRITE;
                UpdateVisual();
            }
        }
    }
}
