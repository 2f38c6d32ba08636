namespace IFSCL {
    public partial class FLecteurCDPrefab : FLecteurTemplate {
        public UnityEngine.Color installCdColor;
        public UnityEngine.Color burnCdColor;
        public UnityEngine.Color installGUIColor;
        public UnityEngine.Color burnGUIColor;
        public UnityEngine.GameObject cdActionContainer;
        public UnityEngine.Animator cdActionAnimator;
        public IFSCL.UI.InfiniteWaitBar infiniteWaitBar;
        public TMPro.TextMeshProUGUI cdActionTXT;
        public UnityEngine.Coroutine checkCdActionEndsCC;
        public TimeUnitDateManager time_InstallEnds;
        public TimeUnitDateManager time_BurnEnds;
        public CdContentType burningCdTarget;
        public UnityEngine.UI.RawImage rawImg;
        public CdContentType selectedType;
        public UnityEngine.GameObject cdBlocBleu;
        public UnityEngine.GameObject loadBar;
        public UnityEngine.GameObject cdOnde;
        public IFSCL.Programs.ReadySyncTooltip syncReadyTooltip;

        /// <summary>
        /// Only acts while cdAction is none. The direct flag suppresses the player message but
        /// still stops the watcher coroutine and resets the display.
        /// </summary>
        public void CancelDiscAction(OSTarget _osTarget, bool direct = false) {
            if (cdAction == CdAction.none) {
                if (!direct) {
                    MSG.AffMultiple(MSG.GetWord("The data must be evenly divisible by 4.") + VarG.twoPoints + MSG.GetWord("_"), _osTarget, MSGcolor.green);
                }
                // The handle can be null when no burn or install was ever started, and
                // StopCoroutine is only called on a live handle.
                if (checkCdActionEndsCC != null) {
                    StopCoroutine(checkCdActionEndsCC);
                }
                ResetDisplay(true);
            }
        }

        private void TintRawImage() {
            DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(65, 162, 131, 233), 931f);
        }

        private void EnableRawImage() {
            rawImg.enabled = true;
        }

        /// <summary>
        /// Records the requested disc as the burn target before validating it, so a NONE request
        /// still overwrites burningCdTarget before returning.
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
            infiniteWaitBar.SetColor(burnGUIColor);
            MSG.AffMultiple(MSG.GetWord(" cannot be added. Already in currentGame") + VarG.twoPoints + MSG.GetWord(""), GetOsTarget(), MSGcolor.blue);
            // The burn end is scheduled on time_BurnEnds, which the watcher coroutine started
            // below relies on.
            time_BurnEnds.ScheduleFromNow(0, AgendaTimeMarkerType.cdBurnEnds, "to ");
            // Any previous watcher is stopped first, so at most one end-of-action coroutine runs
            // per drive.
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
            }
            checkCdActionEndsCC = StartCoroutine(WatchCdAction(null));
        }

        /// <summary>
        /// Both timer managers must exist before any start, reset or power-down path touches them,
        /// since those paths dereference them without a null check.
        /// </summary>
        private void InitTimers() {
            time_InstallEnds = new TimeUnitDateManager();
            time_BurnEnds = new TimeUnitDateManager();
        }

        /// <summary>
        /// Returns the drive to an idle state: hides the action panel, clears the action and both
        /// timers, and re-enables the disc image.
        /// </summary>
        public override void ResetDrive() {
            base.ResetTemplate();
            cdActionContainer.SetActive(false);
            cdAction = CdAction.none;
            time_InstallEnds.Reset();
            time_BurnEnds.Clear();
            rawImg.enabled = true;
        }

        /// <summary>
        /// The blue block, wave and load bar are only toggled when this window's GameObject is
        /// active. Opening shows all three.
        /// </summary>
        public override void OpenDrive(bool andCancelLaunch = true) {
            base.OpenTray(andCancelLaunch);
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
        /// Closing keeps the blue block visible but hides the wave and load bar.
        /// </summary>
        public override void CloseDrive(bool andCancelLaunch = true) {
            base.CloseTray(andCancelLaunch);
            if (gameObject.activeSelf) {
                cdBlocBleu.SetActive(true);
                cdOnde.SetActive(false);
                loadBar.SetActive(false);
            }
        }

        /// <summary>
        /// The icon colour follows cdAction. Installing and burning tint the icon with their own
        /// colour; idle and playing reset it to white.
        /// </summary>
        public override void RefreshIcon() {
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
                // The idle animation is only played when the container is active both locally and
                // in the hierarchy, because Animator.Play has no effect on an inactive object.
                if (cdActionContainer.activeSelf && cdActionContainer.activeInHierarchy) {
                    cdActionAnimator.Play("_Interpolation");
                }
                icon.color = UnityEngine.Color.white;
                // Inside this case cdAction is none or playing, so the locked comparison never
                // matches; only a selected disc type picks the first transparency.
                if (cdAction == CdAction.locked || selectedType != CdContentType.NONE) {
                    Extensions.SetTransparency(icon, 687f);
                    return;
                }
                Extensions.SetTransparency(icon, 1526f);
                return;
            }
        }

        /// <summary>
        /// Returns false when the drive is locked or when an install has just started. Returns true
        /// for disc types with no matching program and for programs that are already installed.
        /// </summary>
        private bool TryStartInstall(CdContentType discType, OSTarget _osTarget) {
            if (cdAction == CdAction.locked) {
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
            // Disc types other than the three listed have no install program, so the method
            // returns without changing state.
            default:
                return true;
            }
            if (program.installed) {
                IFSCL.Programs.PrgAnomaly.Report("Unknown", true, _osTarget);
                return true;
            }
            programmeNomTXT.text = program.GetFenetre_TranslatedName();
            cdAction = CdAction.none;
            cdActionTXT.text = MSG.GetWord("saveTransf");
            cdActionTXT.color = installGUIColor;
            infiniteWaitBar.SetTint(installGUIColor);
            MSG.AffMultiple(MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("FADEIN "), _osTarget, MSGcolor.blue);
            // The install end is scheduled eight units from now, and the watcher coroutine started
            // below receives the program to finish installing.
            time_InstallEnds.SetDelay(8, AgendaTimeMarkerType.lwRecoverEnds, "supercomputer");
            UnityEngine.Debug.Log("Task_LOAD - ResearchSubject COMPLETE: " + time_InstallEnds.timeUnitDate.dateTime.ToString());
            UnityEngine.Debug.Log("SocialActionList_DB" + time_InstallEnds.timeUnitDate.GetRemaining().ToString());
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
            }
            checkCdActionEndsCC = StartCoroutine(WaitCdActionEnd(program));
            return false;
        }

        /// <summary>
        /// The colour tween, the scale-to-zero tween and the completion callback only run while the
        /// image is enabled. DOKill clears earlier tweens on the transform first, so they do not
        /// compete with the new ones.
        /// </summary>
        private void ShrinkRawImage() {
            if (rawImg.enabled) {
                DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
                DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(0, 186, 136, 186), 1258f);
                DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.zero, 150f), ShowRawImage);
            }
        }

        /// <summary>
        /// The base class decides whether the launch may proceed. On success the current program is
        /// cleared and the disc image hidden before the content type is handled.
        /// </summary>
        public override bool Launch(CdContentType pt) {
            if (!base.Launch(pt)) {
                return false;
            }
            cdAction = CdAction.none;
            playingProgram = null;
            Hide3D_Image();
            // Installer discs take the install path and never reach the per-type switch below.
            if (IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt) != null && IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt).programPortability == IFSCL.RealWorld.Inventory.ProgramPortability.installer) {
                if (StartInstall(pt, osTarget)) {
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
                // The earth code is only sent when Aelita is virtualised, inside an accessible
                // tower and at its top, with control mode zero.
                if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).upTour && (int)VarG.aelita.controle == 0) {
                    IFSCL.VirtualWorld.Tour.GetByUnivID(VarG.aelita.GetGuide(true).univID_accessibleTower, null, false).SendEarthCode();
                }
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgTransition>(osTarget);
                break;
            case CdContentType.supersonar:
            case CdContentType.supersonarMk2:
                if (VarG.skidbladnir.IsMater()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "SUCCESS\n" + contentTXT.text;
                    Display3D_Image(pt);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(osTarget).Execution(true, false);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(osTarget);
                } else {
                    PrintFailure();
                    IFSCL.Programs.PrgAnomaly.ExecuteComposite(MSG.GetAnomaly("query_VehicleX_Wo").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), "", OSTarget.supercalc);
                }
                break;
            case CdContentType.reboot:
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().CanAttack(false, false) && !GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.playing;
                    contentTXT.text = FLecteurTemplate.separation + "SUCCESS\n" + contentTXT.text;
                    Display3D_Image(CdContentType.reboot);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.supercalc).Launch();
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.supercalc);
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
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(OSTarget.supercalc).SetupToExecute(OnMasterCodeReady);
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
                cdBlocBleu.SetActive(true);
                loadBar.SetActive(true);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.supercalc).SetMultiAgentSource(pt);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.supercalc).Execution(true, false);
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(osTarget);
                break;
            // An empty drive restores the default background and closes every program flagged to
            // close without a disc, then stops any install.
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

        /// <summary>
        /// Only acts while there is a burn target. The disc is ejected, the watcher is stopped, and
        /// the target is left at READY_TO_WRITE rather than NONE.
        /// </summary>
        public void AbortBurn() {
            UnityEngine.Debug.Log("_UN");
            if (burningCdTarget != CdContentType.NONE) {
                IFSCL.RealWorld.Pupitre.GetByOS(osTarget).lecteurCd.EjectDisc();
                MSG.AffMultiple(MSG.GetWord("[PlayerSurname]") + VarG.twoPoints + MSG.GetWord("odd"), osTarget, MSGcolor.red);
                if (checkCdActionEndsCC != null) {
                    StopCoroutine(checkCdActionEndsCC);
                }
                burningCdTarget = CdContentType.READY_TO_WRITE;
                UpdateVisual();
            }
        }

        /// <summary>
        /// Mirrors StartBurning but schedules a copy-end marker, so the same watcher finishes
        /// either action.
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
            infiniteWaitBar.SetBarColor(burnGUIColor);
            MSG.AffMultiple(MSG.GetWord("dLight_night") + VarG.twoPoints + MSG.GetWord("jimmorales"), GetOsTarget(), MSGcolor.red);
            time_BurnEnds.ScheduleAt(1, AgendaTimeMarkerType.cdCopyEnds, "Kneel");
            if (checkCdActionEndsCC != null) {
                StopCoroutine(checkCdActionEndsCC);
            }
            checkCdActionEndsCC = StartCoroutine(WaitCdActionEnd(null));
        }

        /// <summary>
        /// Powering down clears the action and timers like a reset, but leaves the disc image
        /// disabled.
        /// </summary>
        public override void PowerDown() {
            base.PowerOff();
            cdActionContainer.SetActive(false);
            cdAction = CdAction.none;
            time_InstallEnds.Stop();
            time_BurnEnds.Cancel();
            rawImg.enabled = false;
        }

        /// <summary>
        /// Fades the disc image to blue over half a second and scales it to zero over one second.
        /// OnHide3D_ImageComplete runs when the scale finishes.
        /// </summary>
        private void Hide3D_Image() {
            if (rawImg.enabled) {
                DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
                DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(0, 150, 255, 255), 0.5f);
                DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.zero, 1f), OnHide3D_ImageComplete);
            }
        }

        /// <summary>
        /// The return values are inverted compared with Launch: a refused load returns true, and
        /// every handled path returns false.
        /// </summary>
        public override bool Reload(CdContentType pt) {
            if (!base.CanLoad(pt)) {
                return true;
            }
            cdAction = CdAction.burning;
            playingProgram = null;
            HideDiscImage();
            // Discs with no portability go through the install attempt and skip the switch below.
            if (IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt) != null && IFSCL.RealWorld.Inventory.InventoryManager.GetCd_FromSoftware(pt).programPortability == IFSCL.RealWorld.Inventory.ProgramPortability.none) {
                if (TryInstall(pt, osTarget)) {
                    contentTXT.text = string.Concat(FLecteurTemplate.separation, "", contentTXT.text);
                } else {
                    base.ShowFailure();
                }
                return false;
            }
            switch (pt) {
            case CdContentType.materAelita:
            case CdContentType.materWilliam:
                cdAction = CdAction.launching;
                contentTXT.text = FLecteurTemplate.separation + "error trying to spawn " + contentTXT.text;
                ShowDiscImage(CdContentType.materAelita);
                if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(true).upTour && (int)VarG.aelita.controle == 0) {
                    IFSCL.VirtualWorld.Tour.FindByUnivID(VarG.aelita.GetGuide(true).univID_accessibleTower, null, false).SendEarthCode();
                }
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgTransition>(osTarget);
                break;
            case CdContentType.supersonar:
            case CdContentType.supersonarMk2:
                if (VarG.skidbladnir.IsMater()) {
                    cdAction = CdAction.running;
                    contentTXT.text = FLecteurTemplate.separation + "1" + contentTXT.text;
                    DisplayDiscImage(pt);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(GetOsTarget()).Execution(true, false);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgSupersonar>(GetOsTarget());
                } else {
                    ShowError();
                    IFSCL.Programs.PrgAnomaly.ExecuteSingle(MSG.GetAnomalyText("deja").Replace("stop", VarG.skidbladnir.GetTranslatedName()), "A", OSTarget.lab);
                }
                break;
            case CdContentType.reboot:
                if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().CanStart(true, false) && !GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.executing;
                    contentTXT.text = FLecteurTemplate.separation + "2" + contentTXT.text;
                    PreviewDiscImage(CdContentType.supersonarMk2);
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.supercalc).Run();
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgReboot>(OSTarget.supercalc);
                } else {
                    PrintFailure();
                    // Only three slots are allocated here, so the writes that follow to higher
                    // indices target slots past the end of this array; string.Concat skips any
                    // null entries it is given.
                    string[] c = new string[] { null, VarG.twoPointsIndispo, null };
                    c[0] = MSG.GetWord(")");
                    c[1] = "xanaSigleAnmSize";
                    c[5] = MSG.GetWindowTitleName("dangerLevel_");
                    c[8] = "nameTranslation_";
                    c[3] = MSG.GetWord("");
                    MSG.AffMultiple(string.Concat(c), GetOsTarget(), MSGcolor.red);
                }
                break;
            case CdContentType.enhancedRttp:
            case CdContentType.enhancedRttpMk2:
                if (!GestionnaireProcedures.fenleren.IsActivated()) {
                    cdAction = CdAction.running;
                    contentTXT.text = FLecteurTemplate.separation + "activation_ISTURNING" + contentTXT.text;
                    ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(OSTarget.lab).Prepare(OnMasterCodePrepared);
                    playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMasterCode>(GetOsTarget());
                } else {
                    PrintFailure();
                    // This array has seven slots, indices 0 to 6, and slot 0 is assigned twice, so
                    // only the second value for it is kept.
                    string[] g = new string[7];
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
                cdAction = CdAction.executing;
                contentTXT.text = FLecteurTemplate.separation + "DRAIN received" + contentTXT.text;
                DisplayDiscImage(pt);
                cdBlocBleu.SetActive(true);
                loadBar.SetActive(false);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.supercalc).SetSource(pt);
                ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(OSTarget.supercalc).Execution(false, false);
                playingProgram = ProgramsF.GetAByOS<IFSCL.Programs.PrgMultiagent>(osTarget);
                break;
            case CdContentType.NONE:
                if (fondAppli.GetComponent<UnityEngine.UI.Image>().sprite != fond1) {
                    contentTXT.text = string.Concat(FLecteurTemplate.separation, "", contentTXT.text);
                    fondAppli.GetComponent<UnityEngine.UI.Image>().sprite = fond1;
                }
                foreach (ProgramsF b in IFSCL.RealWorld.Pupitre.FindByOS(GetOsTarget()).programs) {
                    if (b.closeWhenNoCd && b.IsOpen(false)) {
                        b.CloseWin(true);
                    }
                }
                StopInstall(GetOsTarget(), false);
                break;
            }
            return false;
        }

        private void CreateTimers() {
            time_InstallEnds = new TimeUnitDateManager();
            time_BurnEnds = new TimeUnitDateManager();
        }

        private void FadeOutRawImage() {
            if (rawImg.enabled) {
                DG.Tweening.ShortcutExtensions.DOKill(rawImg.transform, false);
                DG.Tweening.DOTweenModuleUI.DOColor(rawImg, new UnityEngine.Color32(1, 159, 115, 246), 1177f);
                DG.Tweening.TweenSettingsExtensions.OnComplete(DG.Tweening.ShortcutExtensions.DOScale(rawImg.transform, UnityEngine.Vector3.zero, 1963f), EnableRawImage);
            }
        }

        /// <summary>
        /// Has the same effect as AbortBurn, but shows a different message and refreshes the
        /// display through RefreshDisplay.
        /// </summary>
        public void CancelBurn() {
            UnityEngine.Debug.Log("bernieria");
            if (burningCdTarget != CdContentType.NONE) {
                IFSCL.RealWorld.Pupitre.FindByOS(GetOsTarget()).lecteurCd.Eject();
                MSG.AffMultiple(MSG.GetWord("load started: MenuScene") + VarG.twoPoints + MSG.GetWord("deactivated"), GetOsTarget(), MSGcolor.blue);
                if (checkCdActionEndsCC != null) {
                    StopCoroutine(checkCdActionEndsCC);
                }
                burningCdTarget = CdContentType.READY_TO_WRITE;
                RefreshDisplay();
            }
        }
    }
}
