/*
 * Runs a CD drive panel. When a disc is inserted or ejected, it sets the cdAction state, adds a
 * status line to the top of contentTXT and starts the matching program on the local or main OS. It
 * also animates rawImg, an overlay that shows the 3D drive's render texture, using DOTween scale
 * and color tweens. Install and burn progress come from the time managers time_InstallEnds and
 * time_BurnEnds, which one coroutine polls. That coroutine's handle lives in checkCdActionEndsCC,
 * and any running one is stopped before a new one starts. UpdatePerLaunchImg later reads cdAction
 * to pick the animator state and the icon color.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;
using Random = System.Random;

namespace IFSCL
{
    public partial class FLecteurCDPrefab : FLecteurTemplate
    {
        /// <summary>
        /// Creates both time managers here, so launch, eject and burn code and the progress
        /// coroutine find them non-null from the first frame.
        /// </summary>
        private void Awake()
        {
            time_InstallEnds = new TimeUnitDateManager();
            time_BurnEnds = new TimeUnitDateManager();
        }

        /// <summary>
        /// Replaces both managers with new instances. A CheckCdActionEnds already running keeps its
        /// _tracker reference to the previous instance, while its loop test reads the current
        /// time_BurnEnds field.
        /// </summary>
        private void InitTimeManagers()
        {
            time_InstallEnds = new TimeUnitDateManager();
            time_BurnEnds = new TimeUnitDateManager();
        }
        #region

        /// <summary>
        /// Returns false as soon as the base class refuses the disc. Otherwise it clears cdAction
        /// and playingProgram and starts the validation tween. Installer-portability discs then go
        /// to LaunchProgramCD and the method returns true. Every other disc gets a per-type branch
        /// in the switch, and the method returns false.
        /// </summary>
        public override bool MultiagentLaunching(CdContentType discType)
        {
            if (!base.MultiagentLaunching(discType))
            {
                return false;
            }
            cdAction = CdAction.none;
            playingProgram = null;
            TransitionImg_validation();
            // GetCd_FromSoftware is called twice, and the null test comes first so that
            // programPortability is never read from a missing entry.
            if (InventoryManager.GetCd_FromSoftware(discType) != null && InventoryManager.GetCd_FromSoftware(discType).programPortability == ProgramPortability.installer)
            {
                if (LaunchProgramCD(discType, osTarget))
                {
                    // Status lines are prepended (separation, message, then the old text), so the
                    // newest message is always at the top of contentTXT.
                    this.contentTXT.text = separation + "incorrectValue" + this.contentTXT.text;
                }
                else
                {
                    PrintFailure();
                }
                return true;

            }
            // Disc types with no case here leave cdAction at none and playingProgram at null,
            // because of the reset above.
            switch (discType)
            {
                case CdContentType.materAelita:
                case CdContentType.materWilliam:
                    {
                        cdAction = CdAction.burningToMateria;
                        this.contentTXT.text = separation + "cdCannotBeBurned" + this.contentTXT.text;
                        TransitionImg_interference(CdContentType.supersonar);
                        
                        // The earth code is sent only when all four conditions hold: VarG.aelita
                        // is virtualised, its guide is in a tower, upTour is set and control is
                        // TaldalorOrAelita.Aelita.
                        if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).upTour && VarG.aelita.controle == TaldalorOrAelita.Aelita)
                        {
                            Tour.GetTourById(VarG.aelita.GetGuide(true).univID_accessibleTower, null, true).SendEarthCode();
                        }
                        
                        playingProgram = ProgramsF.GetAByOS<PrgTransition>(GetOSTarget());
                        break;
                    }
                case CdContentType.supersonar:
                case CdContentType.supersonarMk2:
                    {
                        // Supersonar discs only install when the skidbladnir IsMater() check
                        // passes. Otherwise the failure text and an anomaly sentence are shown on
                        // the local OS.
                        if (VarG.skidbladnir.IsMater())
                        {
                            cdAction = CdAction.installing;
                            this.contentTXT.text = separation + "bush-hen" + this.contentTXT.text;
                            Display3D_Image(discType);
                            ProgramsF.GetAByOS<PrgSupersonar>(GetOSTarget()).Execution(true, true);
                            playingProgram = ProgramsF.GetAByOS<PrgSupersonar>(GetOSTarget());
                        }
                        else
                        {
                            PrintFailure();
                            PrgAnomaly.ExecutionSentence("Issue RemoveTimeUnits ".Translate().Replace("Call AttackAlertNotifier | IsAlreadyStarted? => ", VarG.skidbladnir.GetTranslatedName()), "unknown", OSTarget.LocalOS);
                        }
                        break;
                    }
                case CdContentType.reboot:
                    {
                        // && evaluates left to right. PrgFenleren.Init(true, false) therefore runs
                        // on every reboot insert, even when the fenleren procedure is already
                        // active and the failure branch is taken.
                        if (ProgramsF.GetA_SC<PrgFenleren>().Init(true, false) && !GestionnaireProcedures.fenleren.IsActivated())
                        {
                            cdAction = CdAction.burning;
                            this.contentTXT.text = separation + "hopperStateDisappear" + this.contentTXT.text;
                            Display3D_Image(CdContentType.enhancedRttp);
                            ProgramsF.GetAByOS<PrgReboot>(OSTarget.LocalOS).Launch();
                            playingProgram = ProgramsF.GetAByOS<PrgReboot>(OSTarget.MainOS);
                        }
                        else
                        {
                            PrintFailure();
                            MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("#344757") + "waitingAgendaIdle" + "{0:00}".Translate() + "clothesSports" + "textDiaryFile of name ".Translate(), osTarget, MSGcolor.blue);
                        }
                        break;
                    }

                case CdContentType.enhancedRttp:
                case CdContentType.enhancedRttpMk2:
                    {
                        if (!GestionnaireProcedures.fenleren.IsActivated())
                        {
                            cdAction = CdAction.installing;

                            this.contentTXT.text = separation + "'" + this.contentTXT.text;
                            // The empty lambda passes a callback that does nothing, so
                            // SetupToExecute gets no follow-up action once it finishes.
                            ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.MainOS).SetupToExecute(() => { });
                            playingProgram = ProgramsF.GetAByOS<PrgMasterCode>(osTarget);
                        }
                        else
                        {
                            PrintFailure();
                            MSG.AffMultiple(VarG.twoPointsIndispo + "doNotStop + playAsOne = true ne sont pas compatibles pour le moment".Translate() + "desert" + "AppearScanner".Translate() + "gameOver" + "_Origin".Translate(), osTarget, MSGcolor.red);
                        }
                        break;
                    }

                case CdContentType.marabounta:
                case CdContentType.antiXana:
                case CdContentType.antiXanaMk2:
                case CdContentType.antiXanaMk13:
                    {
                        cdAction = CdAction.none;
                        this.contentTXT.text = separation + "=> Instance.mainAudioMixer not properly loaded" + this.contentTXT.text;
                        Display3D_Image(discType);
                        // Shows the blue block and hides the load bar. The multi-agent source is
                        // set on the local OS instance and execution starts on the main OS
                        // instance.
                        cdBlocBleu.SetActive(true);
                        loadBar.SetActive(false);
                        
                        ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.LocalOS).SetMultiAgentSource(discType);
                        ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.MainOS).Execution(false, true);
                        playingProgram = ProgramsF.GetAByOS<PrgMultiagent>(osTarget);
                        break;
                    }
                // An empty drive resets the panel. The background swap and its status line happen
                // only when the sprite is not already fond1, so repeated empty inserts add no
                // duplicate line.
                case CdContentType.NONE:
                    {
                        if (fondAppli.GetComponent<Image>().sprite != fond1)
                        {
                            this.contentTXT.text = separation + " - " + this.contentTXT.text;
                            fondAppli.GetComponent<Image>().sprite = fond1;
                        }

                        // Only programs that are flagged closeWhenNoCd and are currently open get
                        // CloseWin; the rest of the screen's programs stay as they are.
                        foreach (var program in Pupitre.GetMyScreen(GetOSTarget()).programs)
                        {
                            if (program.closeWhenNoCd)
                            {
                                if (program.IsOpen())
                                {
                                    program.CloseWin();
                                }
                            }
                        }

                        // Passes false to StopInstall here, while the matching branch in
                        // MultiagentEjecting passes true.
                        StopInstall(GetOSTarget(), false);
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Mirrors MultiagentLaunching, but every path returns true: when the base class refuses,
        /// on the installer path through UninstallProgramCD, and after the switch.
        /// </summary>
        public override bool MultiagentEjecting(CdContentType discType)
        {
            if (!base.MultiagentEjecting(discType))
            {
                return true;
            }
            cdAction = CdAction.none;
            playingProgram = null;
            TransitionImg_validation_off();

            if (InventoryManager.GetCd_FromSoftware(discType) != null && InventoryManager.GetCd_FromSoftware(discType).programPortability == ProgramPortability.installer)
            {
                if (UninstallProgramCD(discType, osTarget))
                {
                    this.contentTXT.text = separation + "step Devirt And Rebirth on Earth From RTTP for " + this.contentTXT.text;
                }
                else
                {
                    PrintFailure();
                }
                return true;
            }
            // The cases match the launch switch, but each sets a different cdAction, for example
            // burning instead of installing for supersonar. The multi-agent calls also swap which
            // OS sets the source and which executes.
            switch (discType)
            {
                case CdContentType.materAelita:
                case CdContentType.materWilliam:
                    {
                        cdAction = CdAction.installing;
                        this.contentTXT.text = separation + " - " + this.contentTXT.text;
                        TransitionImg_sleepTransition(CdContentType.READY_TO_WRITE);
                        
                        if (VarG.aelita.IsVirt() && VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).upTour && VarG.aelita.controle == TaldalorOrAelita.Aelita)
                        {
                            Tour.GetTourById(VarG.aelita.GetGuide(false).univID_accessibleTower, null, true).SendEarthCode();
                        }
                        
                        playingProgram = ProgramsF.GetAByOS<PrgTransition>(osTarget);
                        break;
                    }
                case CdContentType.supersonar:
                case CdContentType.supersonarMk2:
                    {
                        // Same IsMater() gate as on insert; on failure the anomaly sentence goes
                        // to the main OS instead of the local one.
                        if (VarG.skidbladnir.IsMater())
                        {
                            cdAction = CdAction.burning;
                            this.contentTXT.text = separation + "ResultsScene" + this.contentTXT.text;
                            Display3D_Image(discType);
                            ProgramsF.GetAByOS<PrgSupersonar>(GetOSTarget()).Execution(true, true);
                            playingProgram = ProgramsF.GetAByOS<PrgSupersonar>(GetOSTarget());
                        }
                        else
                        {
                            PrintFailure();
                            PrgAnomaly.ExecutionSentence("manholePark".Translate().Replace("TryFollow ", VarG.skidbladnir.GetTranslatedName()), "\n", OSTarget.MainOS);
                        }
                        break;
                    }
                case CdContentType.reboot:
                    {
                        // The reboot branch calls Init(false, false) rather than Init(true,
                        // false). As on insert, Init runs before the fenleren check is made.
                        if (ProgramsF.GetA_SC<PrgFenleren>().Init(false, false) && !GestionnaireProcedures.fenleren.IsActivated())
                        {
                            cdAction = CdAction.playing;
                            this.contentTXT.text = separation + "" + this.contentTXT.text;
                            Display_CdInstalledBsp(CdContentType.supersonarMk2);
                            ProgramsF.GetAByOS<PrgReboot>(OSTarget.MainOS).ExecutionCDReadyToEject();
                            playingProgram = ProgramsF.GetAByOS<PrgReboot>(OSTarget.LocalOS);
                        }
                        else
                        {
                            PrintFailure();
                            MSG.AffMultiple(VarG.twoPointsIndispo + "".Translate() + "stateWorking" + MSG.GetWindowTitleName("hubs") + "65" + "OnTriggerEnter ".Translate(), osTarget, MSGcolor.blue);
                        }
                        break;
                    }
                case CdContentType.enhancedRttp:
                case CdContentType.enhancedRttpMk2:
                    {
                        if (!GestionnaireProcedures.fenleren.IsActivated())
                        {
                            cdAction = CdAction.burning;

                            this.contentTXT.text = separation + "startResearchingSubject" + this.contentTXT.text;

                            // Uses SetupToReverseExecute on the local OS instance, with the same
                            // do-nothing callback as the insert path.
                            ProgramsF.GetAByOS<PrgMasterCode>(OSTarget.LocalOS).SetupToReverseExecute(() => { });
                            playingProgram = ProgramsF.GetAByOS<PrgMasterCode>(osTarget);
                        }
                        else
                        {
                            PrintFailure();
                            MSG.AffMultiple(VarG.twoPointsIndispo + "0".Translate() + "" + "impoVirtInProgress".Translate() + "saint-denis" + MSG.GetWord(" | fenlerenWhiteOn: "), GetOSTarget(), MSGcolor.red);
                        }
                        break;
                    }

                case CdContentType.marabounta:
                case CdContentType.antiXana:
                case CdContentType.antiXanaMk2:
                case CdContentType.antiXanaMk13:
                    {
                        cdAction = CdAction.burningToMateria;
                        this.contentTXT.text = separation + "localizeInput" + this.contentTXT.text;
                        Display3D_Image(discType);
                        cdBlocBleu.SetActive(true);
                        loadBar.SetActive(false);
                        ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.MainOS).SetMultiAgentSource(discType);
                        ProgramsF.GetAByOS<PrgMultiagent>(OSTarget.LocalOS).Execution(true, true);
                        playingProgram = ProgramsF.GetAByOS<PrgMultiagent>(osTarget);
                        break;
                    }
                // An empty drive here also restores fond1 only when needed and closes open
                // closeWhenNoCd programs. It then calls StopInstall with true.
                case CdContentType.NONE:
                    {
                        if (fondAppli.GetComponent<Image>().sprite != fond1)
                        {
                            this.contentTXT.text = separation + "CutsceneManager is already playing cutscene '" + this.contentTXT.text;
                            fondAppli.GetComponent<Image>().sprite = fond1;
                        }
                        foreach (var program in Pupitre.GetMyScreen(GetOSTarget()).programs)
                        {
                            if (program.closeWhenNoCd)
                            {

                                if (program.IsOpen())
                                {
                                    program.CloseWin();

                                }
                            }
                        }
                        StopInstall(osTarget, true);
                        break;
                    }
            }
            return true;
        }
        #endregion

        #region Transitions_Materialisation

        /// <summary>
        /// Logs on every call. The eject, message, coroutine stop and finish steps run only when
        /// burningCdTarget holds a disc.
        /// </summary>
        public void EndAnimVirt()
        {
            Debug.Log("EndAnimVirt ERROR => LW Hasn't been found but should have");
            // NONE means no burn is pending; StartBurningCd leaves the target at NONE when it
            // refuses a disc.
            if (burningCdTarget != CdContentType.NONE)
            {
                Pupitre.GetMyScreen(GetOSTarget()).lecteurCd.EjectCdInLegacy();
                MSG.AffMultiple("cryptedEntry".Translate() + VarG.twoPoints + MSG.GetWord("Fx_DestructionCarthage_Prefab"), GetOSTarget(), MSGcolor.red);
                if (checkCdActionEndsCC != null)
                {
                    // Stops the progress loop so it cannot reach CdActionHasEnded after the burn
                    // has been cut short.
                    StopCoroutine(checkCdActionEndsCC);
                }

                // The target is set to READY_TO_WRITE before FinishBurningCassette, so that call
                // sees READY_TO_WRITE rather than the disc that was being burned.
                burningCdTarget = CdContentType.READY_TO_WRITE;
                FinishBurningCassette();
            }
        }

        /// <summary>
        /// Shows the render texture of the drive on VarG.aelita's OS target, not this panel's own
        /// osTarget. It then pops rawImg in from zero scale to full size over 0.3 seconds.
        /// </summary>
        private void TransitionImg_sleepTransition(CdContentType _standaloneProgram)
        {
            rawImg.texture = LecteurCd3D.GetMyLecteurCdScreen(VarG.aelita.GetOSTarget()).renderTexture;
            LecteurCd3D.GetMyLecteurCd(VarG.aelita.GetOSTarget()).Display_EnterVirtual(_standaloneProgram);

            rawImg.enabled = true;
            // DOKill cancels any tween still running on the transform, so a leftover scale tween
            // cannot overwrite the reset to zero on the next line.
            rawImg.transform.DOKill();
            rawImg.transform.localScale = Vector3.zero;
            // An alpha of 69 out of 255 leaves the overlay about 27% opaque during the pop-in.
            rawImg.color = new Color32(0, 254, 255, 69);

            rawImg.transform.DOScale(Vector3.one, .3f).OnComplete(OnTransitionShown);
        }

        /// <summary>
        /// Same pop-in as the sleep transition, but on Taldalor's OS drive, and it chains into a slow
        /// fade back to white.
        /// </summary>
        private void TransitionImg_interference(CdContentType _standaloneProgram)
        {
            rawImg.texture = LecteurCd3D.GetMyLecteurCdScreen(VarG.taldalor.GetOSTarget()).renderTexture;
            LecteurCd3D.GetMyLecteurCd(VarG.taldalor.GetOSTarget()).Display_EnterVirtual(_standaloneProgram);

            rawImg.enabled = true;
            rawImg.transform.DOKill();
            rawImg.transform.localScale = Vector3.zero;
            // An alpha of 239 out of 255 makes this overlay about 94% opaque, much more solid than
            // the sleep transition's tint.
            rawImg.color = new Color32(1, 123, 229, 239);

            rawImg.transform.DOScale(Vector3.one, .3f).OnComplete(TransitionImg_interference_end);
        }

        /// <summary>
        /// DOTween durations are in seconds, so this fade to white runs 1640 s, about 27 minutes,
        /// before OnInterferenceEnded fires.
        /// </summary>
        private void TransitionImg_interference_end()
        {
            rawImg.DOColor(Color.white, 1640f).OnComplete(OnInterferenceEnded);
        }

        /// <summary>
        /// Moves the panel into the burn state. The container is shown, install timing is turned
        /// off and burn timing turned back on, and rawImg is made visible again.
        /// </summary>
        public override void Display_ReadyToWriteBspUnits()
        {
            base.Display_ReadyToWriteBspUnits();
            cdActionContainer.SetActive(true);
            cdAction = CdAction.burning;
            time_InstallEnds.DESACTIVER();
            time_BurnEnds.REACTIVER();
            rawImg.enabled = true;
        }


        #endregion

        #region Frisbee

        /// <summary>
        /// Passing true always sets launching. Passing false clears the state only if it is still
        /// launching, so a state set by another path in the meantime is kept.
        /// </summary>
        public void TransitionImg_prepareCd(bool _onOff)
        {
            if (_onOff)
            {
                cdAction = CdAction.launching;
                Debug.Log("ALT+ ALT GR");
            }
            else if (cdAction == CdAction.launching)
            {
                cdAction = CdAction.none;
                Debug.Log("Base Layer");
            }
            UpdateCdActionImg();
        }

        #endregion

        #region Acceptation

        /// <summary>
        /// Passing true sets launching. Passing false turns installing into burning and leaves
        /// every other state, launching included, unchanged.
        /// </summary>
        public void TransitionImg_prepareCdReboot(bool _onOff)
        {
            if (_onOff)
            {
                cdAction = CdAction.launching;
                Debug.Log("Ó");
            }
            else if (cdAction == CdAction.installing)
            {
                cdAction = CdAction.burning;
                Debug.Log("DockingFieldAppear");
            }
            UpdateAlmostFinished();
        }
        #endregion

        #region Slots_GUI

        /// <summary>
        /// Starts installing a program from a disc. It refuses with a message when cdAction is
        /// none. Three disc types map to a program, and any other type returns true at once without
        /// doing anything. An already-installed program gives an anomaly and false. Otherwise the
        /// install UI and timer are set up and the progress coroutine is started, and the method
        /// still returns false.
        /// </summary>
        private bool ABrancherCd(CdContentType discType, OSTarget _osTarget)
        {
            if (cdAction == CdAction.none)
            {
                MSG.AffMultiple(MSG.GetWord("bluethroat") + VarG.twoPoints + "Cuirass incomplete - ".Translate(), _osTarget, MSGcolor.blue);
                return false;
            }

            ProgramsF program = null;
            switch (discType)
            {
                case CdContentType.reboot:
                    {
                        program = ProgramsF.GetAByOS<IFSCL.Programs.PrgRemoteStatus>(_osTarget);
                        break;
                    }
                case CdContentType.doska:
                    {
                        program = ProgramsF.GetAByOS<IFSCL.Programs.PrgMonoscan>(_osTarget);
                        break;
                    }
                case CdContentType.spiridon:
                    {
                        program = ProgramsF.GetAByOS<IFSCL.Programs.PrgSuperscan>(_osTarget);
                        break;
                    }
                // The default case returns before program is dereferenced, so program is non-null
                // from here on.
                default:
                    return true;
            }

            if (program.installed)
            {
                PrgAnomaly.ExecutionSentence("cloneDoCreate", false, _osTarget);
                return false;
            }

            this.programmeNomTXT.text = program.GetFenetre_TranslatedName();
            cdAction = CdAction.installing;
            this.cdActionTXT.text = MSG.GetWord("BitmapContent/Spritesheet/help_backgrounds");
            this.cdActionTXT.color = installGUIColor;
            infiniteWaitBar.SetColor(installGUIColor);

            MSG.AffMultiple(MSG.GetWord("fx.transform is null") + VarG.twoPoints + MSG.GetWord("autopilot"), _osTarget, MSGcolor.red);

            // Sets up time_InstallEnds from the agenda. The logs below and the progress coroutine
            // then read time_InstallEnds.timeUnitDate.
            time_InstallEnds.GetTimeUnitByAgendaViaTimeMarkerType(7, AgendaTimeMarkerType.buildEnds, "eraseentries");
            Debug.Log("0" + time_InstallEnds.timeUnitDate.dateTime.ToString());
            Debug.Log("trail" + time_InstallEnds.timeUnitDate.GetGameTimeForMinuteTransition());
            // Only one progress loop may run, because each one writes infiniteWaitBar and
            // cdActionTXT every frame.
            if (checkCdActionEndsCC != null)
            {
                StopCoroutine(checkCdActionEndsCC);
            }

            checkCdActionEndsCC = StartCoroutine(CheckCdActionEnds(program));
            return false;
        }

        /// <summary>
        /// Stores the target before checking it. A NONE request therefore leaves burningCdTarget at
        /// NONE, which EndAnimVirt treats as no burn pending.
        /// </summary>
        public void StartBurningCd(CdContentType discType)
        {
            burningCdTarget = discType;
            if (burningCdTarget == CdContentType.NONE)
            {
                Debug.LogError("obj_bridgeFactory_from_cathedral");
                return;
            }

            cdAction = CdAction.burning;
            this.programmeNomTXT.text = discType.ToString();
            this.cdActionTXT.text = "cannot continue route inside tunnel - it has been closed".Translate();
            this.cdActionTXT.color = burnGUIColor;
            infiniteWaitBar.SetColor(burnGUIColor);

            MSG.AffMultiple(MSG.GetWord("e") + VarG.twoPoints + MSG.GetWord("VarG n'a pas eu le temps d'être initialisé"), osTarget, MSGcolor.blue);

            // Sets up time_BurnEnds from the agenda for the burn, which the coroutine started
            // below then polls.
            time_BurnEnds.GetTimeUnitByAgendaViaTimeMarkerType(0, AgendaTimeMarkerType.programBurned, " - ");
            if (checkCdActionEndsCC != null)
            {
                StopCoroutine(checkCdActionEndsCC);
            }

            // Passing null makes the coroutine track time_BurnEnds and skip the program-launch
            // branch at its end.
            checkCdActionEndsCC = StartCoroutine(CheckCdActionEnds(null));
        }

        /// <summary>
        /// Passing true sets installing. Passing false turns installing into burning and leaves
        /// other states unchanged. The panel graphics are then refreshed from the new state.
        /// </summary>
        public void TransitionImg_Standby(bool _onOff)
        {
            if (_onOff)
            {
                cdAction = CdAction.installing;
                Debug.Log("IntroVideoScene");
            }
            else if (cdAction == CdAction.installing)
            {
                cdAction = CdAction.burning;
                Debug.Log("POPUP/ Hide: ");
            }
            UpdatePerLaunchImg();
        }

        /// <summary>
        /// Maps cdAction to the panel's graphics. Installing and burning show the container, play
        /// their own animator state and tint the icon. Launching, or any other state without a
        /// case, leaves the graphics unchanged.
        /// </summary>
        public override void UpdatePerLaunchImg()
        {
            switch (cdAction)
            {
                case CdAction.installing:
                    cdActionContainer.SetActive(true);
                    cdActionAnimator.Play("sectorIsMutating");
                    icon.color = installCdColor;
                    break;

                case CdAction.burning:
                    cdActionContainer.SetActive(true);
                    cdActionAnimator.Play("shouldn't be set as playable on awake");
                    icon.color = burnCdColor;
                    break;

                case CdAction.none:
                case CdAction.playing:
                    // Pulse is played only when the container is active both on its own and in the
                    // hierarchy.
                    if (cdActionContainer.activeSelf && cdActionContainer.activeInHierarchy)
                    {
                        cdActionAnimator.Play("Pulse");
                    }
                    icon.color = Color.white;
                    // Within this case cdAction is none or playing, so the choice depends only on
                    // selectedType: 1493 when a disc type is selected, 1608 otherwise.
                    if (cdAction == CdAction.burning || selectedType != CdContentType.NONE)
                    {
                        icon.SetTransparency(1493f);
                    }
                    else
                    {
                        icon.SetTransparency(1608f);
                    }
                    break;
            }
        }


        /// <summary>
        /// Polls every frame until the tracked end time falls behind the earth timeline, showing
        /// progress as it goes. It then calls CdActionHasEnded. For a program install, it also
        /// decides from the program's saveOnly flag and this drive's osTarget whether to show the
        /// 3D image, launch the program, or call Output.
        /// </summary>
        public IEnumerator CheckCdActionEnds(ProgramsF _action = null)
        {
            // A null argument means a burn, tracked by time_BurnEnds; a program means an install,
            // tracked by time_InstallEnds.
            TimeUnitDateManager _tracker = _action == null ? time_BurnEnds : time_InstallEnds;
            // The current time comes from time_BurnEnds.GetEarthTimeline() in both cases; only the
            // end date depends on the tracker.
            while (_tracker.timeUnitDate.dateTime >= time_BurnEnds.GetEarthTimeline())
            {
                float _progression = _tracker.GetMarkerFill();
                infiniteWaitBar.UpdateFill(_progression);
                // The percentage is floored, never rounded. For example, a fill of 0.437 gives
                // Mathf.Floor(43.7) = 43, which shows as "43%".
                cdActionTXT.text = Mathf.Floor(_progression * 100) + "%";

                yield return null;
            }
            CdActionHasEnded();
            if (_action != null)
            {
                // For a program that is not saveOnly, a drive on MainOS shows the 3D image here
                // and then reaches Output below. On LocalOS the same program skips this and is
                // launched in the next branch.
                if ((_action.GetOS.saveOnly && osTarget == OSTarget.LocalOS) || (!_action.GetOS.saveOnly && osTarget == OSTarget.MainOS))
                {
                    Display3D_Image(selectedType);
                }
                // This test mirrors the one above with the OS targets swapped, so for MainOS and
                // LocalOS at most one of the two image and launch actions applies.
                if ((_action.GetOS.saveOnly && osTarget == OSTarget.MainOS) || (!_action.GetOS.saveOnly && osTarget == OSTarget.LocalOS))
                {
                    if (showType == ProgramPortability.applet)
                    {
                        // Only the applet path clears the coroutine handle before launching. Both
                        // paths clear the selection, and the non-applet path also activates
                        // time_BurnEnds before Launch.
                        checkCdActionEndsCC = null;
                        _action.Launch();
                        selectedType = CdContentType.NONE;
                        ShowSelection(false, FLecteurIcone.InsertionGenieLogiciels.bottomScreen);
                    }
                    else
                    {

                        selectedType = CdContentType.NONE;
                        ShowSelection(false, FLecteurIcone.InsertionGenieLogiciels.bottomScreen);
                        time_BurnEnds.ACTIVER();
                        _action.Launch();
                    }
                    Progression();
                }
                else
                {
                    Output();
                }
            }
        }

        /// <summary>
        /// Does the same pop-in as the sleep transition, but uses this panel's own osTarget drive
        /// and its installed-disc display, with an alpha of 40 out of 255, about 16% opaque.
        /// </summary>
        private void Display_CdInstalledBsp(CdContentType _standaloneProgram)
        {
            rawImg.texture = LecteurCd3D.GetMyLecteurCdScreen(osTarget).renderTexture;
            LecteurCd3D.GetMyLecteurCd(osTarget).Display_CdInstalled(_standaloneProgram);

            rawImg.enabled = true;
            rawImg.transform.DOKill();
            rawImg.transform.localScale = Vector3.zero;
            rawImg.color = new Color32(0,145,248,40);

            rawImg.transform.DOScale(Vector3.one, .3f).OnComplete(OnTransitionShown);
        }

        #endregion

        /// <summary>
        /// Runs only while rawImg is shown. Disabling rawImg through the hide helpers therefore
        /// turns this exit animation into a no-op.
        /// </summary>
        private void TransitionImg_validation()
        {
            if (rawImg.enabled)
            {
                // DOKill(true) completes any running tweens before killing them, so they reach
                // their end values before the exit tweens start.
                rawImg.transform.DOKill(true);
                rawImg.DOColor(new Color32(0, 250, 116, 140), 969f);
                // The shrink lasts 396 s and the tint 969 s, so OnValidationHidden fires while the
                // color is still changing.
                rawImg.transform.DOScale(Vector3.zero, 396f).OnComplete(OnValidationHidden);
            }
        }

        /// <summary>
        /// The eject version of the exit animation. It has the same rawImg.enabled gate and
        /// complete-then-kill step.
        /// </summary>
        private void TransitionImg_validation_off()
        {
            if (rawImg.enabled)
            {
                rawImg.transform.DOKill(true);
                rawImg.DOColor(new Color32(0, 66, 26, 252), 340f);
                // Here the order is reversed: the 340 s tint finishes well before the 1617 s
                // shrink calls OnValidationOffHidden.
                rawImg.transform.DOScale(Vector3.zero, 1617f).OnComplete(OnValidationOffHidden);
            }
        }

        /// <summary>
        /// Fades the tint back to plain white over 363 s, then calls OnColorRestored.
        /// </summary>
        private void TransitionImg_restoreColor()
        {
            rawImg.DOColor(Color.white, 363f).OnComplete(OnColorRestored);
        }

        /// <summary>
        /// This method and the next two all just disable rawImg. Any of them makes the later
        /// validation exit tweens skip, since those test rawImg.enabled first.
        /// </summary>
        private void HideRawImg()
        {
            rawImg.enabled = false;
        }

        private void DisableRawImg()
        {
            rawImg.enabled = false;
        }

        private void ResetCritical()
        {
            rawImg.enabled = false;
        }

        private void ShowRawImg()
        {
            rawImg.enabled = true;
        }

        #region Case by case sendingFax

        /// <summary>
        /// Acts only while burning. It shows a message unless direct is set, stops the progress
        /// loop so CdActionHasEnded is not reached, and then switches the panel to installing
        /// through TransitionImg_Standby(true).
        /// </summary>
        public void CsC_prepareIntrorvlpvideoIn3D(OSTarget _osTarget, bool direct = false)
        {
            if (cdAction == CdAction.burning)
            {
                if (!direct)
                {
                    MSG.AffMultiple(MSG.GetWord("TextFiles/article8_en") + VarG.twoPoints + "_RampIdx".Translate(), _osTarget);
                }
                // StopCoroutine does not null the handle, so checkCdActionEndsCC still refers to
                // the stopped coroutine afterwards.
                if (checkCdActionEndsCC != null)
                {
                    StopCoroutine(checkCdActionEndsCC);
                }
                TransitionImg_Standby(true);
            }
        }

        /// <summary>
        /// Acts only while cdAction is playing. As above, the message is skipped when direct is set
        /// and the progress loop is stopped before the 3D transition is called with false.
        /// </summary>
        public void CsC_shouldTransitionBeTriggeredIn3D(OSTarget _osTarget, bool direct = false)
        {
            if (cdAction == CdAction.playing)
            {
                if (!direct)
                {
                    MSG.AffMultiple(MSG.GetWord("block") + VarG.twoPoints + "snowcap".Translate(), _osTarget, MSGcolor.red);
                }
                if (checkCdActionEndsCC != null)
                {
                    StopCoroutine(checkCdActionEndsCC);
                }
                TransitionImg_prepareCdIn3D(false);
            }
        }

        #endregion
    }
}
