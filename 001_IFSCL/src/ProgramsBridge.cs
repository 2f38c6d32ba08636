using UnityEngine;
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using IFSCL.Programs.TryoN;
using TextDiaryFile = IFSCL.Database.TextDiaryFile;

#nullable enable
namespace IFSCL
{
    /// <summary>
    /// The only allowed communication between core runtime and programs/content runtime.
    /// 
    /// Core can call any method of this class, programs can subscribe/register to the relevant Actions/Funcs
    /// (still, subscribe in DMR and only unsubscribe in REM!!!)
    /// 
    /// Granularity rule : if for instance a status update must refresh two sub-areas of a same program (common),
    /// it is sufficient to register one Func/Action in this list
    /// (the targeted program being then responsible of listening to its two sub-areas).
    /// Otherwise (two separated programs), two fields must be created,
    /// one for each independant resource to refresh.
    /// 
    /// All method contracts must be COMMENTED!!!
    /// 
    /// DO NOT ADD any programs-related type in the signatures!!!
    /// Instead, prefer using a type from IFSCL.RealWorld, IFSCL.Database, etc.
    /// (if required type was part of IFSCL.Programs, create a new assembly IFSCL.Programs.Common
    /// and move the type there instead)
    /// </summary>
    public static class ProgramsBridge
    {
        #region Core to Programs

        /// <summary>
        /// Always false before both programs db files are loaded; true thereafter.
        /// </summary>
        public static bool allPrgLoaded;

        /// <summary>
        /// Always false before programs create all; true thereafter.
        /// </summary>
        public static bool allCreated;

        /// <summary>
        /// Calls the change on chip of Virtual Map (or no, but shouldn't happen in final version).
        /// In the VMap view, makes the current highlighted chips less visible, searches the new highlighted chip and makes it more visible.
        /// </summary>
        public static Action? vmapOnChipChange;

        /// <summary>
        /// Calls the method to update chip states on Virtual Map (or no, but shouldn't happen in final version).
        /// </summary>
        public static Action? vmapUpdateChipStates;

        /// <summary>
        /// One of the subject of the L2 research program has been added.
        /// </summary>
        public static Action? onResearchSubjectAdded;

        /// <summary>
        /// Takes a distance along the autobus path; gmapAutobusPathLength gives the upper bound of
        /// that distance.
        /// </summary>
        public static Func<float, Vector3>? gmapAutobusPointAtDistance;

        /// <summary>
        /// Func with no subscriber is null; a caller invoking it directly throws, so null-check
        /// before reading the length.
        /// </summary>
        public static Func<float>? gmapAutobusPathLength;

        public static Action<Vector3>? gmapSetAutobusItemPosition;

        /// <summary>
        /// Returns a bool per meteor tick. With several subscribers only the last result counts.
        /// </summary>
        public static Func<RealMeteore, bool>? gmapMeteorDisplayTick;

        /// <summary>
        /// Notifies 3D elevator that it is time to close to a given level.
        /// </summary>
        public static Action<int>? elevatorOnCloseDoorFrom3D;

        public static Action? videoOnLeaveChairAll;

        public static Action? scStatusOnTemperatureUpdate;

        public static Action? scStatusCheckUpdateToRequiredConfig;

        public static Action? scStatusOnRealCircuitsUpdated;

        /// <summary>
        /// Only one answer is kept if several programs register, so a single calibration owner is
        /// expected.
        /// </summary>
        public static Func<bool>? scStatusIsCalibrationMatching;

        public static Action<bool>? scStatusCallCalibration;

        public static Action? scStatusSetConfirmCalibrationRequired;

        /// <summary>
        /// The bool result reflects only the last subscriber when several are registered.
        /// </summary>
        public static Func<bool>? fenlerenIsRunning;

        public static Func<bool>? fenlerenWhiteOn;

        public static Action? netControlExecute;

        public static Action? netControlUpdateContent;

        /// <summary>
        /// Returns a status value. Whether a null delegate means "not connected" is decided by each
        /// caller, not here.
        /// </summary>
        public static Func<ConnexionStatus>? lyokoConnectStatusSC;

        public static Action<TowerAttack>? xanaEarthLinkTick;

        public static Action? xanaEarthLinkOpen;

        public static Action? monoscanSuperscanUpdateEnergyze;

        public static Action? elevatorSetInstance;

        public static Action<bool, float>? elevatorUpdateDoorPressureStatus;

        public static Action? elevatorUpdateXanaHackStatus;

        /// <summary>
        /// Notifies the Elevator instance that it is time to open to a given level.
        /// </summary>
        public static Action<int>? elevatorOnOpenDoorFrom3D;

        /// <summary>
        /// Notifies the Elevator instance that it is time to open to a given level via the sliding door.
        /// </summary>
        public static Action<int>? elevatorOnOpenDoorCoulissanteFrom3D;

        /// <summary>
        /// Notifies the Elevator instance that it is time to close to a given level via the sliding door.
        /// </summary>
        public static Action<int>? elevatorOnCloseDoorCoulissanteFrom3D;

        /// <summary>
        /// Notifies the Elevator instance that the 3D elevator has started moving.
        /// </summary>
        public static Action<Elevator3D, bool>? elevatorStartMoveFrom3D;

        /// <summary>
        /// Notifies the Elevator instance that the 3D elevator is currently moving, with a reference to it.
        /// </summary>
        public static Action? elevatorMoveUpdateFrom3D;

        public static Action<int>? elevatorOnLevelNumUpdateFrom3D;

        /// <summary>
        /// Notifies the Elevator instance that the 3D elevator has stopped moving.
        /// </summary>
        public static Action<Elevator3D>? elevatorOnEndMoveFrom3D;

        /// <summary>
        /// The doors are forcibly locked by something else (avion, stay, scanographe...).
        /// Called from 3D elevator when its status changes to Blocked.
        /// </summary>
        public static Action? elevatorOnLockDoorFrom3D;

        /// <summary>
        /// The doors are forcibly unlocked by something else (avion, stay, scanographe...).
        /// Called from 3D elevator when its status changes from Blocked to something else.
        /// </summary>
        public static Action? elevatorOnUnlockDoorFrom3D;

        public static Action? gmapPylonUpdateItem3D;

        public static Action? gmapPylonOnDischargeUpdate;

        public static Action? gmapBipReseauElectriqueIfOpen;

        public static Action? laptopCloseMacroCodeWindows;

        public static Action? transferBarOnCutsceneInterruption;

        public static Action? transitionOnCutsceneInterruption;

        public static Action<string>? telephoneOnTransferEvent;

        /// <summary>
        /// Callled whenever an OS logs in/out/change of user
        /// </summary>
        public static Action<OSTarget>? terminalOnLoginChangedIfInstalled;

        /// <summary>
        /// Trigger an anomaly by running a query against the destination zone.
        /// </summary>
        public static Action<string, bool, OSTarget>? anomalyExecuteSentence;

        /// <summary>
        /// Notifies the transfer bar that it has to (de)activate, and show (or not) the labyrinth results around.
        /// </summary>
        public static Action<bool>? transferBarAffichage;

        /// <summary>
        /// Notifies all fenetre (cameras) that sound muting has changed.
        /// </summary>
        public static Action? fenetreUpdateAllSoundMuting;

        /// <summary>
        /// Triggers the notification of real pupitre closest change.
        /// </summary>
        public static Action<Pupitre>? onClosestChangedMoveFenetres;

        /// <summary>
        /// Notifies an OS which has lyoko connection installed and because then mandatory, that is it now connected.
        /// </summary>
        public static Action<OSTarget>? lyokoConnectConnexionObligatoireDirecte;

        /// <summary>
        /// Triggered when the OS specified was have finished it's booting sequence.
        /// </summary>
        public static Action<OSTarget>? lyokoConnectOnBootUpSequenceFinished;

        /// <summary>
        /// Sae as lc.AutomaticConnexionOrNot;
        /// </summary>
        public static Func<OSTarget, bool>? lyokoConnectAutoConnexion;

        /// <summary>
        /// Calls the lyokoConnect object of the OSTarget specified to try a fast connexion
        /// </summary>
        public static Action<OSTarget>? lyokoConnectTryFastConnexion;

        /// <summary>
        /// Per-OS query. With several subscribers only the last one's answer is returned.
        /// </summary>
        public static Func<OSTarget, bool>? canHaveLyokoConnectInstalled;

        public static Action<bool>? scVirtualShellTryConnexion;

        public static Action<OSTarget>? superscanSetupAutoScanOnStartup;

        public static Action? killAllKeyboardFocus;

        public static Action<OSTarget>? closeAllWindowsByShutdown;

        public static Func<bool>? proceduresVirtIsActivated;

        /// <summary>
        /// Calls prgHistory.RunInit();
        /// </summary>
        public static Action? prgHistoryRaz;

        /// <summary>
        /// Part of the commands Beta system, forwards keyboard command calls to the CmdBeta class.
        /// </summary>
        public static Action<string>? commandsBetaClavierCMD;

        /// <summary>
        /// Forwards main menu command check from core to the commands Beta system
        /// </summary>
        public static Action? commandsBetaCheckInputsMainMenu;

        public static Func<bool>? overCheckCursorCarte;

        public static Func<bool>? corruptedCodeIsAnticipatingAttackSC;

        public static Action? popupCloseMacroCodeWindows;

        public static Action<MonoBehaviour>? setPupitreTooltip;

        public static Action? webBrowserExecuteSC;

        public static Action? terminalExecuteOrCloseSC;

        /// <summary>
        /// Calls the use of an F column shortcut on visible win terminal or swapping focus to the next one under.
        /// </summary>
        public static Action<string>? terminalCallFShortcutSC;

        /// <summary>
        /// Tell whether any element any object needs the FENLEREN to be launched
        /// </summary>
        public static Func<bool>? fenlerenIsNeeded;

        public static Func<bool>? journalDecryptProtectCondition;

        public static Func<bool>? lyokoConnectAlertOrObjectiveCondition;

        public static Func<bool>? firewallIsOpenSC;

        public static Func<bool>? transitionCarthageIsSecuredBlock;

        public static Action? closeAllClosingWindows;

        public static Action? createProgramTimeMarkersA;

        public static Action? createProgramTimeMarkersCd;

        public static Action? virtualBuilderCheckFromAgenda;

        /// <summary>
        /// Part of the virtual developer, asks whether the VBuilder has stopped or just stopped waiting for the final confirm.
        /// </summary>
        public static Func<bool>? virtualBuilderWaitFinalConfirmJustStopped;

        /// <summary>
        /// Tell if any of the program targeted is finished while executing.
        /// </summary>
        public static Func<OSTarget[], bool>? anyAcceleratedProgramFinished;

        public static Action? virtualPackerOnClockTimeSkipEnd;

        /// <summary>
        /// Notify the call to all timeskip systems from the clock.
        /// </summary>
        public static Action? timeSkipAllFromClock;

        /// <summary>
        /// Raiz all phones from restart
        /// </summary>
        public static Action? phoneGuideRazAllPhones;

        /// <summary>
        /// Notifies all phoneGuide instances that active animations should update.
        /// </summary>
        public static Action? phoneGuideUpdateAllTimers;

        /// <summary>
        /// Cancels the followTarget of all phoneGuide instances and send them back to their starting 3D point.
        /// </summary>
        public static Action? phoneGuideCancelAllMoves;

        /// <summary>
        /// Factory method for phone guides.
        /// </summary>
        public static Func<string, RealUnit, MonoBehaviour>? createPhoneGuide;

        /// <summary>
        /// Calls the end of the virtual scan animation's y-moving state, in order to be able to re-translate 
        /// guides or for phoneguides to de-follow.
        /// </summary>
        public static Action? transitionOnEndAnimScan;

        /// <summary>
        /// Called by the UI system when the player hover the zoom in button directly, while the window remains opened
        /// (Instead of ZoomOut from replikaMorph which closes).
        /// As a consequence, triggers movement of portraits followed by MapOnMoveCarte()
        /// </summary>
        public static Action? replikaFactoryMapZoomIn;

        /// <summary>
        /// Call the one shot playback from the ultrascan Audio Source.
        /// </summary>
        public static Action<AudioClip>? ultrascanPlayOneShot;

        public static Func<bool>? televisionCheckInstallClosest;

        public static Action? televisionOnChannelSetClosest;

        public static Action<OSTarget>? macroCompilerRazAllCarreau;

        public static Action<OSTarget, int>? macroCompilerCompleteCarreau;

        public static Action<OSTarget, int>? macroCompilerRazCarreau;

        public static Action<OSTarget>? macroCompilerOnCompletePass;

        public static Action? scStatusAnmDisplayScCards;

        public static Action? scStatusAnmHideScCards;

        public static Action? scStatusOnCircuitsHideEnd;

        /// <summary>
        /// Always return false if there is no primary scan currently.
        /// </summary>
        public static Func<bool>? superscanScannedTowerIsKo;

        public static Action<AudioClip>? superscanPlayOneShot;

        public static Func<bool>? superscanHasScannedTower;

        public static Func<Camp>? superscanScannedTowerCampMineur;

        public static Action<float>? superscanRemplissageImmediatHP;

        public static Action? superscanMajInfo;

        public static Action<AudioClip>? weaponReloadPlayOneShot;

        public static Func<bool>? weaponReloadCanAddAP;

        public static Action? weaponReloadDoAddAP;

        public static Action? weaponReloadCloseWin;

        public static Action? virtualComCloseAllWin;

        public static Func<bool>? virtualComClosestCloseStoryLocked;
        
        public static Action<VideoDiaryFile>? videoOnEnterDiaryBoth;

        public static Action? videoRemoveInfoTextBoth;

        public static Action<PlaybackActions>? videoOnPlaybackActionConfirmedBoth;

        public static Action? factoryDestinationArrayUpdateAllContents;

        /// <summary>
        /// What to do with Replika Plan whenever the damage state changes
        /// </summary>
        public static Action? replikaFactoryPlanOnDamageStateChanged;

        /// <summary>
        /// Calls the method to draw doors paths from given terminal.
        /// </summary>
        public static Action<MonoBehaviour>? replikaFactoryPlanDrawDoorsPathsFromTerminal;

        /// <summary>
        /// In replikaPlan, calls the method to clear then disable all targets then treat each target again,
        /// calling TreatAsTarget()
        /// </summary>
        public static Action? replikaFactoryPlanUpdateSelectableTargets;

        /// <summary>
        /// Returns the plan's level. A caller with no subscriber must choose its own default.
        /// </summary>
        public static Func<int>? replikaFactoryPlanCurrentLevel;

        /// <summary>
        /// Used whenever an object is removed from runtime, its isSelected static field is updated in SelectableLocation table
        /// so that it can be visible by Replika Map.
        /// </summary>
        public static Action<GameObject>? gmapObjectTryDeselect;

        /// <summary>
        /// Tells whether the point is inside an ongoing battle zone.
        /// </summary>
        public static Func<Vector3, bool>? combatIsInsideOngoingBattleZone;

        /// <summary>
        /// If not already part of the battle, attempts to add the LyokoWarrior at the specified point.
        /// </summary>
        public static Func<Vector3, LyokoGuide, bool>? combatTryAddGuideToBattleAt;
        
        /// <summary>
        /// Transitively calls HandleBattleStack
        /// </summary>
        public static Action<LyokoGuide, LyokoGuide>? combatBattleCollide;

        /// <summary>
        /// If a content is currently in a pausable state (not booting system, or other).
        /// Performance is not a problem here, as we need to have a bool in every replikaPortrait, even if there is no Menu/Plan.
        /// </summary>
        public static Func<bool>? replikaFactoryMapContentIsOver;

        /// <summary>
        /// Updates the destination display with a call to setContent in all icon displays for this window instance.
        /// </summary>
        public static Action? replikaFactoryMapUpdateDestinationDisplay;

        /// <summary>
        /// Calls the current value of factoryMap.doorOpeningInProgress, telling whether any door has opened
        /// on Factory map
        /// </summary>
        public static Func<bool>? replikaFactoryMapIsUnlockingDoors;

        /// <summary>
        /// Calls an event only related to replika map.
        /// </summary>
        public static Action<MonoBehaviour>? replikaFactoryMapOnLwExitProximityFromElement;

        /// <summary>
        /// Returns if an scContent of type Plan Map is active and doesn't pausing reasons
        /// </summary>
        public static Func<bool>? replikaFactoryPlanContentIsOver;

        /// <summary>
        /// Calls the method to update the information descriptor with the group leader's destination info
        /// </summary>
        public static Action<MonoBehaviour>? replikaFactoryPlanInfoDescriptorDisplay;

        public static Action<int>? replikaFactoryPlanTryScrollPlan;

        public static Func<bool>? factoryTargetArrayExists;

        /// <summary>
        /// Call to the precedent display of a path between two points
        /// from a given selectable location associated terminal.
        /// </summary>
        public static Action<MonoBehaviour>? factoryTargetArrayDrawDoorsPathsFromTerminal;

        public static Action<MonoBehaviour, MonoBehaviour>? factoryTargetArrayDrawAPathFromB;

        /// <summary>
        /// Calls the method to set the outline of relevant portraits,
        /// or all component's outlines to black otherwise.
        /// </summary>
        public static Action? factoryTargetArrayUpdateOutlineDisplay;

        /// <summary>
        /// Forwards to TextDisplay the methods to update location portraits in the Replika Map.
        /// </summary>
        public static Action? replikaFactoryMapUpdatePortraits;

        /// <summary>
        /// In replika map, call an upsort of points sprites + update of positions.
        /// </summary>
        public static Action? replikaFactoryMapUpdatePortraitsPoints;

        /// <summary>
        /// Calls properties to set outline in replika Map context.
        /// </summary>
        public static Action? replikaFactoryMapUpdateLeaderOutline;

        /// <summary>
        /// Calls only a canvas on/off
        /// </summary>
        public static Action? replikaFactoryMapUpdateBattleButton;

        /// <summary>
        /// Forwards to TextDisplay the call to update contents of replika map array :
        /// in this precise case, the counter "active vpns" for given location.
        /// </summary>
        public static Action? replikaFactoryMapUpdateArrayContent;

        /// <summary>
        /// What to do when leader's team is changed.
        /// </summary>
        public static Action? replikaFactoryMapOnTEPchanged;

        public static Action? replikaFactoryMapOnGroupLeaderLevelChanged;

        public static Action? replikaFactoryMapCallToActionTryRecall;

        public static Action? replikaFactoryMapCallToActionOnLeaderStateChanged;

        /// <summary>
        /// Hides call to action panel
        /// </summary>
        public static Action? replikaFactoryMapCallToActionHide;

        public static Action<CharacterBase>? replikaFactoryMapFollowChara;

        /// <summary>
        /// From computer, update number of doors remaining
        /// </summary>
        public static Action? replikaFactoryPlanUpdateCounters;

        public static Action? replikaFactoryPlanOnGroupLeaderLevelChanged;

        public static Action? terminalScUpdateEnergyDisplay;

        public static Action? energyTransmScExtraire;

        public static Action<int>? energyTransmScSendEnergy;

        public static Action? energyTransmScAnomalyNotEnoughEnergy;

        /// <summary>
        /// AccessorIF returns TourDecryptage tour du cache in journalDecrypt prg,
        /// only if created, otherwise null.
        /// </summary>
        public static Func<Tour>? journalDecryptTourDecryptageSC;

        public static Func<bool>? journalDecryptRunningSC;

        public static Func<float>? journalDecryptTauxSC;

        public static Func<bool>? fenlerenCanAttack;

        public static Action? corruptedCodeExecutionSC;

        public static Action<MonoBehaviour>? transferBarCarteIsOnTop;

        public static Action<int>? transferBarCallNextCard;

        /// <summary>
        /// The returned list is the program's own object, so callers that change it affect what the
        /// program sees.
        /// </summary>
        public static Func<System.Collections.Generic.List<MonoBehaviour>>? transferBarCartes;

        /// <summary>
        /// Internally in the DDEX, sets the text of the com card desc to the description for the given card id
        /// </summary>
        public static Action<int, string>? comCardShowDescription;

        public static Action<int>? comCardHideDescription;

        public static Action<int>? comCardAnimPertePV;

        public static Action<int>? comCardAnimRegainPV;

        public static Action<int>? comCardAnimPerteAP;

        public static Action<int>? comCardAnimRegainAP;

        /// <summary>
        /// Called from TEP 3d as LG takes damage out of battle: power is removed aswell
        /// </summary>
        public static Action<int>? comCardAnimPerteAPOutBattle;

        /// <summary>
        /// Maps a card id to its view; the id is the same int used by the comCardAnim* actions.
        /// </summary>
        public static Func<int, IComCardView>? comCardViewById;

        /// <summary>
        /// Inverse of a name lookup: string in, card id out, for use with comCardViewById and
        /// comCardShowSecondaryMenuById.
        /// </summary>
        public static Func<string, int>? comCardIdentifier;

        public static Action<string, bool, bool>? comCardOpenForName;

        /// <summary>
        /// Only if desktop view
        /// </summary>
        public static Action<int>? comCardShowSecondaryMenuById;
        
        /// <summary>
        /// Call one shot on the VHMAP's little screen survey source 3D.
        /// </summary>
        public static Action<AudioClip>? vmapScGraphPlayOneShot;

        public static Action? legendExecuteOrHighlightSC;

        /// <summary>
        /// Overvehicule "Emul" must refuse to execute its programs when it is in an off-panel state.
        /// </summary>
        public static Action<string>? overvehiculeExecuteOnlyIfMaterialized;

        public static Action? virtualCloningExecutionSC;

        /// <summary>
        /// Combat scene calls one shot for a tap or character skill
        /// </summary>
        public static Action<MonoBehaviour, AudioClip>? fcombatPlayOneShot;

        /// <summary>
        /// Accessor in scene component
        /// </summary>
        public static Func<MonoBehaviour, CombatScene>? fcombatCombatScene;

        public static Action<MonoBehaviour>? fcombatClearDescription;

        /// <summary>
        /// Called by FCombatBattleAction to forward a click to the scene behaviour
        /// </summary>
        public static Action<MonoBehaviour, BattleAction, bool>? fcombatOnBattleActionClick;

        /// <summary>
        /// Called by FCombatBattleAction to forward hovering start/end to the scene behaviour
        /// </summary>
        public static Action<MonoBehaviour, BattleAction, string>? fcombatOnEnterBattleActionBtn;

        public static Action<MonoBehaviour>? fcombatOnExitBattleActionBtn;

        public static Action<LyokoGuerrier>? telephoneOnBloqueurSet;

        public static Action<LyokoGuerrier>? telephoneOnLiberationCompletedOsRedirect;

        public static Action<LyokoGuerrier>? portraitPhoneLocOnLwChangeBlockingStatus;

        /// <summary>
        /// Called from SMChara to it changes to non-transportable state.
        /// </summary>
        public static Action<LyokoGuerrier>? vbrainOnLwWakeUpSC;

        /// <summary>
        /// Callabcks from SMChara's hibernation bug patch. Only one is used at a time.
        /// </summary>
        public static Action<LyokoGuerrier>? vbrainExecuteForSC;

        public static Action<ScyphozoaSkill>? vbrainSetModeSkillSC;

        public static Action<bool>? vbrainMajSC;

        /// <summary>
        /// Called by core when the story is changed, so that terminal can update its background to the correct
        /// new skin every time it has its instances create,
        /// if the condition for the skin has just switched to true (in chapter 7 for BLUE skins)
        /// </summary>
        public static Action? terminalOnStoryConstantChangedAllOs;

        /// <summary>
        /// Must be forwarded because webbrowser instances skin must be set BEFORE startup,
        /// so they can have the correct background from the start.
        /// </summary>
        public static Action<int>? webBrowserSetSkinOnStartup;

        public static Action<MonoBehaviour, AudioClip>? fcontentPlayAudioSourceZero;

        /// <summary>
        /// Unlike vmapScViewOrNull, no null contract is stated for the returned view.
        /// </summary>
        public static Func<IVirtualMapView>? vmapScView;

        public static Action<string, Territoire>? vmapAnomalyDetailledIfDisplayedSC;

        /// <summary>
        /// (True if the replika map content is active and has the update required flag set to false)
        /// OR (the map scroll has been selected)
        /// </summary>
        public static Func<bool>? replikaFactoryMapOrPlanOpenSC;

        /// <summary>
        /// Triggers the event when camera pan follow gives up (see factory map plan txt manager)
        /// </summary>
        public static Action? replikaFactoryPlanOnPanBreakFollow;

        public static Action? virtualComOnPlayerExit;

        public static Action<OSTarget, CallType>? virtualComExecuteCallIndiv;

        /// <summary>
        /// Simulate writing click from resolve prg
        /// </summary>
        public static Action<OSTarget>? diaryWriterOnWritingComplete;

        public static Action<OSTarget>? diaryWriterOnDiaryExitEndIfOpen;

        /// <summary>
        /// Returns true if reboot is currently running
        /// </summary>
        public static Func<bool>? rebootIsRunningSC;

        public static Action? folderUpdateAllFilesLists;

        public static Action<FolderType>? desktopFolderOnNewFileRead;

        public static Action? carthageSensorsExecuteIfClosedSC;

        public static Action? carthageSensorsUpdateTextColorSC;

        public static Action? carthageSensorsOnMazeOpenSC;

        public static Action? carthageSensorsKeyActivatedSC;

        public static Action? carthageSensorsMazeClosingSC;

        public static Action? carthageCountdownSetReadySC;

        /// <summary>
        /// Calls the command tree updates.
        /// Uses the current executed file type and other parameters.
        /// </summary>
        public static Action? carthageCountdownExecutionSC;

        public static Action? carthageCountdownStartCloseDelaySC;

        public static Action? carthageCountdownCloseIfOpenSC;

        public static Action? carthageCountdownStopAudioSC;

        public static Action<bool>? virtualCloningSetTransmitDataModeSC;

        public static Action? virtualCloningEndCloneSC;

        /// <summary>
        /// Send cancellation to the liberation timer.
        /// </summary>
        public static Action? bubbleGuardianOnCancelLiberateSC;

        /// <summary>
        /// Update a given integer liberation timer.
        /// </summary>
        public static Action<float>? bubbleGuardianOnLiberateStepSC;

        /// <summary>
        /// Calls Liberate UI update without checking whether liberation is running or not.
        /// </summary>
        public static Action? bubbleGuardianUpdateLwSetupSC;

        public static Action<CountdownUnit>? bubbleGuardianAddCuDisplaySC;

        /// <summary>
        /// Bridge method to be able not to wait two physics updates
        /// between a Vslot set reorder and the return of CanBeCallByChrono.
        /// </summary>
        public static Func<bool>? megascanTimeTillReuseRunningSC;

        /// <summary>
        /// Returns a string for save-blocking checks; only the last subscriber's string is
        /// returned.
        /// </summary>
        public static Func<string>? saveBlockerTest;
        
        public static Func<bool>? mainGameViewHasFocus;

        public static Func<string>? proceduresActiveDebugList;

        /// <summary>
        /// Returns lists of guerrier per rank (0 LL, 1 GR...).
        /// </summary>
        public static Func<System.Collections.Generic.List<LyokoGuerrier>[]>? skidTransDbgSelectionsSC;

        /// <summary>
        /// Open the folder with column interaction multiple in virtual files.
        /// </summary>
        public static Action<OSTarget, FolderType>? folderExecutionMultiple;
        
        /// <summary>
        /// The core passes a save object for programs to fill. Programs write into it and must not
        /// keep it.
        /// </summary>
        public static Action<IFSCL.Save.ProgramsFData>? saveFillProgramsFData;

        /// <summary>
        /// Interacts with Tower Scan RT Data
        /// </summary>
        public static Action<IFSCL.Save.KernelSaveData>? saveFillKernelData;

        /// <summary>
        /// Call the of preload behaviour in the timer managers.
        /// </summary>
        public static Action<IFSCL.Save.KernelSaveData, IFSCL.Save.ProgramsFData>? saveLoadProgramsPre;

        /// <summary>
        /// Runs after saveLoadProgramsPre; the pre step gets both kernel and program data, and this
        /// one gets program data only.
        /// </summary>
        public static Action<IFSCL.Save.ProgramsFData>? saveLoadProgramsPost;

        public static Func<IOverCheckView>? vmapScContentOverCheckView;

        public static Func<IOverCheckView>? replikaFactoryMapContentOverCheckView;

        public static Func<IOverCheckView>? gmapScContentOverCheckView;

        public static Func<IOverCheckView>? netHackLpContentOverCheckView;

        public static Func<IOverCheckView>? replikaFactoryPlanContentOverCheckView;

        public static Func<IOverCheckView>? carthageSensorsContentOverCheckView;

        public static Func<IOverCheckView>? seaMapScContentOverCheckView;

        public static Func<IOverCheckView>? skidControlScContentOverCheckView;

        public static Action<Vector2, Vector3>? seaMapScOnRawOver;

        public static Action<bool, Vector3>? seaMapScOnRawHit;

        public static Func<bool>? vmapScRawColliderReady;

        public static Action<bool>? rtcamSetRawCollidersCooking;

        public static Action? fenetreOnCameraTypeChange;

        /// <summary>
        /// Resolves which OS a content behaviour belongs to. The result comes only from the last
        /// subscriber.
        /// </summary>
        public static Func<MonoBehaviour, OSTarget>? fcontentLinkOsTarget;

        public static Action<int>? storyChapterCallInit;

        /// <summary>
        /// Three arguments: two ints and a flag, forwarded to the story chapter program.
        /// </summary>
        public static Action<int, int, bool>? storyChapterCallStep;

        public static Action<string>? chapterLyokoActionCall;

        public static Action? chapterLyokoActionCallMonsters;

        public static Action<string>? chapterProgramActionCall;

        public static Action<FolderType,bool>? desktopFolderDisplayFolder;

        /// <summary>
        /// Calls uninstall directly by program targetted
        /// </summary>
        public static Action<OSTarget, ProgramConfigName> programUninstallDirectByName;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned. The array holds
        /// the programs to leave open.
        /// </summary>
        public static Action<ProgramConfigName[]> programsCloseAllBut;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Action<ProgramConfigName[], bool> programsSetOpenStoryLocked;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Action<ProgramConfigName[], bool> programsSetCloseStoryLocked;

        public static Action? fenlerenDisableTimeTillReuse;

        /// <summary>
        /// Takes a callback to hand to the program rather than a value. Pair it with
        /// fenlerenWhiteDelegateUnsubscribe, passing the same delegate instance, or the removal finds
        /// nothing to remove.
        /// </summary>
        public static Action<Action>? fenlerenWhiteDelegateSubscribeOnce;

        /// <summary>
        /// Removal must use the same delegate instance that was given to
        /// fenlerenWhiteDelegateSubscribeOnce.
        /// </summary>
        public static Action<Action>? fenlerenWhiteDelegateUnsubscribe;

        public static Func<string>? gmapLpAutobusSelectedIdentifiant;

        public static Func<bool>? scStatusIsConfirmCalibrationRequired;

        public static Action<OSTarget, TextDiaryFile>? diaryWriterSetNewTextToWrite;

        public static Action<CharacterBase, CostumeType, string, bool>? chatClosestCallMessage;

        public static Func<bool>? diffVirtIsRunning;

        public static Func<AudioSource>? virtualComClosestAudioSourceFenetre;

        public static Action<bool>? tryoNetPcrOnNetworkStateChanged;

        /// <summary>
        /// Pair with diaryWriterOpenSaveWindowUnsubscribe using the same delegate instance.
        /// </summary>
        public static Action<Action>? diaryWriterOpenSaveWindowSubscribe;

        public static Action<Action>? diaryWriterOpenSaveWindowUnsubscribe;

        /// <summary>
        /// Pair with diaryWriterSaveCompleteUnsubscribe using the same delegate instance.
        /// </summary>
        public static Action<Action>? diaryWriterSaveCompleteSubscribe;

        public static Action<Action>? diaryWriterSaveCompleteUnsubscribe;

        public static Func<OnPupitreEvent, bool>? pupitreEventCheckCondition;

        /// <summary>
        /// Also declared without '?' and so null until assigned. Eight positional parameters mean
        /// any signature change must be matched by every caller and every subscriber at once.
        /// </summary>
        public static Action<OsEventType, OSTarget, bool, ProgramConfigName, Vector2, int, LocationProperty, CallType> osEventCall;

        public static Func<ISkidControlView>? skidControlScView;

        public static Func<string, int>? towerScanIdUnivForCommand;

        public static Action<int>? towerScanClickTower;

        /// <summary>
        /// Any action which is based on tower events, as thrown by core MV
        /// </summary>
        public static Action<Tour>? monoscanOnTowerEventSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until a program subscribes.
        /// </summary>
        public static Action<Tour> monoscanOnTowerDestroyedSC;

        /// <summary>
        /// Contract : one shell must be connected by guard "factory destination array".
        /// </summary>
        public static Action monoscanOnShellConnectedSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until a program subscribes.
        /// </summary>
        public static Action monoscanOnShellDisconnectedSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until a program subscribes.
        /// </summary>
        public static Action<Territoire> monoscanOnSectorCreationStartedSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until a program subscribes.
        /// </summary>
        public static Action<Territoire> monoscanOnSectorDestructionEndedSC;

        /// <summary>
        /// For a multicast Func, invoking it returns only the last subscriber's result; earlier
        /// subscribers run but their answers are dropped. Keep one subscriber per Func.
        /// </summary>
        public static Func<Tour, bool> monoscanIsScanningTowerSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Action<int> superscanOnTowerDestroyedSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Action<int, Camp> superscanAlerteDesactivationSC;

        public static Action<int, Tour>? superscanDisplayTowerIfActiveSC;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Action<LyokoGuerrier, bool> superscanCallBoxSC;

        /// <summary>
        /// Non-nullable declaration; with several subscribers only the last result is returned.
        /// </summary>
        public static Func<Tour, bool> superscanIsScanningTowerSC;

        /// <summary>
        /// Non-nullable declaration; with several subscribers only the last result is returned.
        /// </summary>
        public static Func<bool> superscanInstalledAndAutoSC;

        /// <summary>
        /// Non-nullable declaration; with several subscribers only the last result is returned.
        /// </summary>
        public static Func<bool> superscanCheckInstallAndAutoSC;

        /// <summary>
        /// Ultrascan only displays tower health percentage if installed.
        /// </summary>
        public static Action<int>? ultrascanDisplayTowerIfInstalledSC;

        /// <summary>
        /// Returns null if the vvmap view present is not initialized yet.
        /// </summary>
        public static Func<IVirtualMapView>? vmapScViewOrNull;
        
        public static Func<float>? carthageCoreStatusGetTotalSC;

        /// <summary>
        /// Forwards this request to DDEX command processing method.
        /// </summary>
        public static Action? carthageCoreStatusExecuteOrHighlightSC;

        /// <summary>
        /// Virtual builder only accepts submits if the display label is unlocked and a command which ends with "lock"
        /// has not been validated.
        /// Optionnal argument : unknown instruction error
        /// </summary>
        public static Action<string, VirtualBuildValue, string>? virtualBuilderTrySubmit;

        /// <summary>
        /// Non-nullable declaration with four string/value arguments, unlike
        /// virtualBuilderTrySubmit, which is nullable and takes three; both are null until
        /// assigned.
        /// </summary>
        public static Action<string, VirtualBuildValue, string, string> virtualBuilderTrySubmit2;

        /// <summary>
        /// Set a flag until the end of skid control to install new paths
        /// </summary>
        public static Action virtualShellOnCarthageCreationStarted;

        public static Action<Supercalculateur>? virtualShellSetFromMv;

        /// <summary>
        /// Non-nullable declaration; when several programs subscribe, only the last one's answer is
        /// returned.
        /// </summary>
        public static Func<Supercalculateur, bool> virtualShellExistsForMv;

        public static Action<Supercalculateur>? virtualShellOnCoreSectorDestructionCompletedByMv;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Action<Supercalculateur, bool, bool> virtualShellExecutionByMv;

        public static Action? wayTowerInfoOnTowerStatusChangedSC;

        public static Action? wayTowerInfoOnSectorCreatedSC;

        public static Func<IDataInterfaceView>? towerDataInterfaceScView;

        public static Func<IDataInterfaceView>? carthageDataInterfaceScView;

        public static Action<int>? towerDataInterfaceOnTowerDestroyedSC;

        public static Func<Tour, bool>? journalDecryptTryOpenSC;

        public static Action<LyokoGuide>? journalDecryptSetCurrentUserSC;

        public static Func<bool>? codeEarthIsOpenSC;

        public static Func<bool>? codeEarthFirstLoadCompletedSC;

        public static Func<bool>? transitionCmdCanDevirtCallCdPlayerSC;

        public static Func<CdContentType>? cdPlayerSelectedTypeSC;

        public static Action? cdPlayerPrintNotOpenedSC;

        public static Func<bool>? earthCodeDevirtValidateSC;

        public static Func<CharacterBase>? codeEarthTargetSC;

        public static Action? journalDecryptRazFromRestartSC;

        public static Action? energyTransmOnAnyTowerDeactivatedSC;

        public static Action? energyTransmOnAnyTowerDestroyedSC;

        public static Func<string, IOvervehiculeView>? overvehiculeViewByName;

        public static Func<string, OverVehicle>? overvehiculeLinkByName;

        public static Action<vBrainState>? vbrainSetModeStateSC;
        
        public static Action<Supercalculateur>? energyTransmOnShellDisconnectedSC;

        public static Action? seaMapScGraphUpdateLists;

        public static Action? carthageSensorsUpdateRebootStatusSC;

        /// <summary>
        /// True if main data transmit connection is anoter process from same content type.
        /// </summary>
        public static Func<bool>? virtualCloningIsTransmittingDataSC;

        /// <summary>
        /// Triggered by Terminal DNAInterface
        /// </summary>
        public static Action? terminalOnDNAchanged;

        /// <summary>
        /// Tells whether yellow is activated AND supported by connected guerriers.
        /// </summary>
        public static Func<bool>? resolveIsThereYellowOpened;

        /// <summary>
        /// Play bubble guardian sound on virtual map click
        /// </summary>
        public static Action? bubbleGuardianOnVmapClickSC;

        public static Action? bubbleTaldalorOnVmapClickSC;

        public static Action? bubbleJeremyOnVmapClickSC;

        /// <summary>
        /// Kill bubble guardian liberation step coroutine and remove coroutine
        /// </summary>
        public static Action? bubbleGuardianCloseWinSC;

        /// <summary>
        /// Toggle A.E.L.I.T.A. visual with a flag for each guerrier.
        /// </summary>
        public static Action<bool, bool, bool>? visuelAelitaSetVisualSC;

        public static Action? virtualCloningCloseWinSC;

        /// <summary>
        /// Count of com cards. Ids passed to the other comCard members are expected within that
        /// count.
        /// </summary>
        public static Func<int>? comCardCount;

        public static Action? carthageTunnelCloseAllOnCreationSC;

        public static Action? carthageTunnelOnCarthageStartDestructionSC;

        public static Action? carthageSensorsOnCarthageStartDestructionSC;

        public static Action? carthageCoreStatusOnCarthageDestructionSC;

        public static Action? replikaFactoryMapOnReplikaMorphSC;

        public static Action? replikaFactoryPlanOnCountdownCompleteSC;

        public static Action? replikaFactoryPlanOnCountdownStopSC;

        public static Action? replikaFactoryPlanOnCountdownLaunchSC;

        /// <summary>
        /// Calls on cu display end to launch automaton behaviour, either memory remanence for
        /// abstract, or OpenDoorConfig from computer.
        /// </summary>
        public static Action<CountdownUnit>? replikaFactoryPlanAddDoorsSealedDisplay;

        /// <summary>
        /// The float goes with the countdown unit when it is marked ready.
        /// </summary>
        public static Action<CountdownUnit,float>? replikaFactoryPlanSetCountdownReady;

        public static Func<bool>? fenlerenIsInFadings;

        public static Func<bool>? commandsBetaInputChecking;

        public static Action<string, OSTarget, ReadmeCat>? warningExecuteComposite;

        public static Func<OSTarget, bool>? terminalExistsForOs;

        public static Action<OSTarget, string>? terminalAddHistory;

        public static Action? carthageCoreStatusStopRegenFXSC;

        public static Action? carthageCoreStatusStartRegenFXSC;

        /// <summary>
        /// True : against ch10 tower, don't add damage FX.
        /// </summary>
        public static Action<bool, bool>? carthageCoreStatusDoDamageFXSC;

        public static Action? carthageCoreStatusResetOpenedOnceSC;

        /// <summary>
        /// Individual terminals call their commands/dates refresh for this OS.
        /// </summary>
        public static Action? horlogeOnAbstractDateChangedAllOs;

        public static Action? codeLiberatorRefreshOnDateChangeSC;

        /// <summary>
        /// Forwards to superscan.installed + handles only Superscan with Main menu focus
        /// </summary>
        public static Func<bool>? superscanInstalledSC;

        public static Func<bool>? superscanAutoEnabledSC;

        public static Func<bool>? cdPlayerIsTherePreparingLaunch;

        public static Func<bool>? fdPlayerIsTherePreparingLaunch;

        public static Func<bool>? rebootCanTimeSkipSC;

        public static Func<bool>? superscanCanTimeSkipSC;

        public static Func<bool>? monoscanCanTimeSkipSC;

        public static Func<bool>? energyTransmCanTimeSkipSC;

        public static Func<bool>? megascanIsOpenSC;

        public static Func<bool>? masterCodeSolverCanTimeSkipSC;

        public static Func<bool>? fenlerenIsOpenSC;

        public static Func<bool>? xanaEarthLinkIsOpenSC;

        /// <summary>
        /// Transitive call to DDEX.
        /// </summary>
        public static Action<Supercalculateur, bool, bool>? virtualShellTryConnexionByMv2;

        /// <summary>
        /// Triggers the preparation by lyokoConnect object of the fast connexion, as needed by carthage transport API.
        /// </summary>
        public static Action? lyokoConnectTryFastConnexionSC;

        /// <summary>
        /// Ch07 special : calls increment of connection presence.
        /// </summary>
        public static Action<bool>? transitionTerminerDevirtSC;

        public static Func<bool>? transitionScanInProgress;

        public static Action? navskidControlCloseWindowsWithoutDriver;

        public static Action<bool>? fenlerenSetIsNeeded;

        public static Action<bool>? telephoneOnMissionStarted;

        public static Action? telephoneOnMissionEnded;

        /// <summary>
        /// After moving of containers hooks has been cancelled, send them back to their last pos and cancel any sound.
        /// </summary>
        public static Action? carthageTransporterCancelMidMoveSC;

        /// <summary>
        /// Render targets are handed from core to the program views that display them.
        /// </summary>
        public static Action<RenderTexture>? vmapSetRawImageTextureSC;

        public static Action<RenderTexture>? skidDockingSetRawImageTextureSC;

        public static Action<RenderTexture>? skidControlSetRawImageTextureSC;

        /// <summary>
        /// Takes a plain Texture, not a RenderTexture, unlike the vmap and skid setters above.
        /// </summary>
        public static Action<Texture>? superscanSetRawImageTextureSC;

        public static Action<Texture>? gmapSetRawCityMapTextureSC;

        public static Action<Texture>? transitionSetRawFusionTextureSC;

        public static Action<Texture>? transitionSetRawConfusionTextureSC;

        public static Action<Texture>? transitionSetRawEchangeTextureSC;

        public static Action<Texture>? transitionSetRawTransLgTextureSC;

        public static Action? combatOnQualityChange;

        /// <summary>
        /// Notifies gsm's sounds to be frozen whern entering pause.
        /// </summary>
        public static Action<bool>? freezeSounds;

        /// <summary>
        /// Notifies specific gameObjects (efront eyes, Markov) to refresh the state of their cameraoff render.
        /// </summary>
        public static Action<TryoNetModuleType, TryoNetState, bool>? tryoNetPcrOnAnyModuleStateChangedIfOpen;

        /// <summary>
        /// Clears combat state the way a domain reload would.
        /// </summary>
        public static Action? combatClearLikeDomainReload;

        public static Action? globalMapLocationTargetClearLikeDomainReload;

        public static Action? virtualShellClearLikeDomainReload;

        /// <summary>
        /// Clears state the way a domain reload would, for runs where Unity keeps static state
        /// between plays.
        /// </summary>
        public static Action? overvehiculeClearLikeDomainReload;

        public static Action? fenetreFocusManagerSetCurrentNull;

        public static Action? devicePlayerRazAllFromRestart;

        public static Action? diaryFolderPreLoad;

        public static Action? rvColorListPreLoad;

        public static Action? fenetreReTranslateAll;

        /// <summary>
        /// Sets the flag directly; scStatusSetConfirmCalibrationRequired sets it without a value.
        /// </summary>
        public static Action<bool>? scStatusSetConfirmCalibrationRequiredValue;

        public static Action? globalMapLocationTargetInitAll;

        /// <summary>
        /// Runs after programsCreateAll.
        /// </summary>
        public static Action? programsCallPostInit;

        /// <summary>
        /// Creation of all programs. allCreated is expected to become true only after this
        /// completes.
        /// </summary>
        public static Action? programsCreateAll;

        /// <summary>
        /// One flag applied to all OSes.
        /// </summary>
        public static Action<bool>? lyokoConnectSetAutoConnexionAllOs;

        public static Action<MazeManager>? carthageSensorsSetMazeManagerSC;

        /// <summary>
        /// Sets the maximum energy used by the energy transmission program.
        /// </summary>
        public static Action<int>? energyTransmSetMaxESC;

        public static Action<bool>? scStatusActiverSC;

        public static Action? journalDecryptCompleteDirectlySC;

        public static Action? carthageCoreStatusInitAfterMVSC;

        public static Action<bool>? codeEarthSetFirstLoadCompletedSC;

        public static Action? transferBarInitialisation;

        /// <summary>
        /// Callers get an array of timer interfaces, so the core can drive program timers without
        /// knowing program types.
        /// </summary>
        public static Func<IProgramTimers[]>? gameSceneLoopCacheSC;

        public static Action? energyTransmUpdateBarreEnergieSC;

        public static Action? vehicleCompilerUpdateTimersSC;

        public static Action? megascanUpdateTimersSC;

        public static Action? carthageCoreStatusUpdateTimersSC;

        public static Action? terminalUpdateTimersAllOs;

        public static Action? telephoneUpdateTimersAll;

        /// <summary>
        /// Fast-rate counterpart of telephoneUpdateTimersAll.
        /// </summary>
        public static Action? telephoneUpdateTimersFastAll;

        public static Func<bool>? firewallTryOnKeyReturn;

        /// <summary>
        /// Fast-rate counterpart of the devicePlayer timers.
        /// </summary>
        public static Action? devicePlayerUpdateTimersFastAll;

        public static Action? fenetreFocusManagerShortcutsTrigger;

        public static Action? fenetreFocusManagerCheckFocusStatus;

        public static Action? diffVirtUpdateTimersFast;

        /// <summary>
        /// Polled update for reopening programs after a reboot; pairs with programsRazTimerReOpen.
        /// </summary>
        public static Action? programsRebootReOpenUpdate;

        public static Action? combatUpdateTimersVisible;

        public static Action? transferBarGraphUpdateOpenedWindowsStat;

        /// <summary>
        /// Resets every program on a game restart; the other *RazFromRestart members cover programs
        /// outside this one.
        /// </summary>
        public static Action? programsRazAllPrgFromRestart;

        public static Action? navskidControlRazAll;

        public static Action? fenetreClearAllLists;

        public static Action? programsFRPClearListe;

        public static Action? carthageTunnelOpenAllOnDestructionSC;

        public static Action? carthageSensorsLinkCamToAbstractSC;

        public static Action? overvehiculeOnVehiclesInitEnded;

        public static Action? programsResetReuseTimersSC;

        public static Action? carthageTransporterLandingSC;

        public static Action? carthageTransporterDepartureSC;

        public static Action<LyokoGuerrier>? scanCardTransUpdateTimerIfSelectedVisible;

        public static Action<LyokoGuerrier>? scanCardOnUpdateLgTimer;

        public static Action<LyokoGuerrier>? scanCardExecuteDevirtFor;

        /// <summary>
        /// Returns a usable scanner index; scannersReturnUtilisable is a separate field with the
        /// same shape, and both need their own subscriber.
        /// </summary>
        public static Func<int>? scannersReturnScannerUtilisableSC;

        /// <summary>
        /// Maps a character to its scanner id; result from the last subscriber only.
        /// </summary>
        public static Func<CharacterBase, int>? scannersReturnScanneridSC;

        public static Action? scannersCompAnomalyScannerUnfindableSC;

        public static Action<int, bool>? scannersUpdateGaugesSC;

        public static Action? visuelAelitaUpdateTimerFromLGSC;

        public static Func<CharacterBase, bool>? codeLiberatorDevirtCheckSC;

        public static Action<LyokoGuerrier>? portraitPhoneLocOnLwChangeListStatus;

        /// <summary>
        /// Both implementations wait for an agenda event to call program timers.
        /// </summary>
        public static Action? replikaFactoryMapExecutionSC;

        public static Action<CharacterBase>? replikaFactoryMapCallToActionOnDetranslation;

        public static Action<int>? scannersKillBarreVirtSC;

        public static Action? transitionOnRAZlistsSC;

        public static Action? transitionOnRAZscannersSC;

        public static Action? globalMapLocationTargetRazFromRestart;

        public static Action? kernelUpdaterRazFromRestart;

        /// <summary>
        /// Old video playback application to PausableVideo.
        /// </summary>
        public static Action? pausableVideoRazFromRestart;

        public static Action? superscanSetupAutoScanSC;

        public static Action? comCardRazAllFromRestart;

        public static Action? comCardRazLock;

        public static Action? scannerIndivRazAllFromRestart;

        public static Action<bool>? transferBarRaz;

        public static Action? resolveRazAll;

        public static Action? folderRazAll;

        public static Action? pictureViewerRazAll;

        public static Action<bool>? virtualShellRazAll;

        public static Action<bool>? telephoneRazAll;

        public static Action? fenetreRazAll;

        public static Action? anomalyRazAll;

        public static Action? warningRazAll;

        public static Action? overvehiculeRazAll;

        public static Action? fScanCardPrefabRazAll;

        public static Action? fComCardPrefabRazAll;

        public static Action? scanCardRazListe;

        public static Action? fResolvePrefabRazAll;

        public static Action? fAnomalyPrefabRazAll;

        public static Action? fWarningPrefabRazAll;

        public static Action? diffVirtRaz;

        public static Action<bool>? combatRazAll;

        public static Action? gestionnaireProceduresRazAll;

        public static Action? portraitPhoneLocRazFromRestart;

        public static Action? fenlerenRazFromRestart;

        public static Action? programsFRPRazFromRestart;

        public static Action? lightSyncFeedbackRazFromRestart;

        public static Action? scannerHealthPanelRazFromRestart;

        public static Action? carthageCoreStatusRazFromFenlerenSC;

        public static Action? carthageTunnelRazFromRestartSC;

        public static Action? rebootRazFromFenlerenSC;

        public static Action? megascanRazFromFenlerenSC;

        public static Action? carthageTransporterRazFromRestartSC;

        public static Action? virtualCloningRazFromRestartSC;

        public static Action? fenetreCloseAllDirectly;

        /// <summary>
        /// Resets the reopen timer used by programsRebootReOpenUpdate.
        /// </summary>
        public static Action? programsRazTimerReOpen;

        /// <summary>
        /// Called by E08 to dealloc all 
        /// </summary>
        public static Action? programsClearCreateTasks;

        /// <summary>
        /// Request a RefreshSub with the current discovered chunks segments ; forwards the call to the managers.
        /// </summary>
        public static Action<SeaVehicle>? navskidControlOnReconZoneDiscoveredFor;

        /// <summary>
        /// Territory of guardian A; the V3 member gives its position.
        /// </summary>
        public static Func<Territoire>? chapterLyokoGetGuardianTPA;

        /// <summary>
        /// Non-nullable declaration, unlike chapterLyokoGetGuardianTPA just above; it is still null
        /// until assigned.
        /// </summary>
        public static Func<Vector3> chapterLyokoGetGuardianTPV3A;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Func<Territoire> chapterLyokoGetGuardianTPB;

        /// <summary>
        /// Non-nullable declaration, but the field is still null until assigned.
        /// </summary>
        public static Func<Vector3> chapterLyokoGetGuardianTPV3B;

        public static Action? lyokoConnectOnCutsceneStartsAllOs;

        /// <summary>
        /// Pause enter and exit come as separate members; both must be subscribed, or a program may
        /// stay paused.
        /// </summary>
        public static Action? terminalOnPauseEnabledSC;

        public static Action? terminalOnPauseDisabledSC;

        public static Action? vocalSynthOnPauseEnabledSC;

        public static Action? vocalSynthOnPauseDisabledSC;

        /// <summary>
        /// Pair with pausableVideoOnPauseDisabledAll.
        /// </summary>
        public static Action? pausableVideoOnPauseEnabledAll;

        public static Action? pausableVideoOnPauseDisabledAll;

        /// <summary>
        /// Pair with fenetreOnPauseDisabled.
        /// </summary>
        public static Action? fenetreOnPauseEnabled;

        public static Action? fenetreOnPauseDisabled;

        /// <summary>
        /// Ch10 special : called when kernel is opening and avion complete animation is over.
        /// </summary>
        public static Action? superUltraScanOpenIfInstalledSC;

        public static Func<ITransitionView>? transitionScView;

        /// <summary>
        /// Classifies a sector's virtualisation stability for the transition program.
        /// </summary>
        public static Func<Territoire, UnstableVirtType>? transitionCheckUnstableVirt;

        public static Action? transitionUpdateSectorStatusIfExists;

        public static Action? transitionFrontierComplete7;

        public static Action<float>? transitionFrontierSetChargeFill;

        public static Action<string, float>? transitionFrontierChargesCrossFade;

        public static Action? transitionSetUpperTabFromSelected;

        public static Action<string>? transitionPlayAnalysisRepairAnim;

        /// <summary>
        /// Options + message
        /// </summary>
        public static Action<AnomalyString, ReadmeCat>? transitionExecuteQueryFast;

        public static Action<string>? anomalyExecuteDetailledSkidControlSC;

        public static Func<ISkidTransView>? skidTransScView;

        public static Func<ISkidDockingFieldView>? skidDockingFieldScView;

        public static Action? superscanCheckSkidDockingStatusSC;

        public static Action<Tour>? inhibitorsCloseIfShowingTowerSC;

        public static Action? monoscanOnSkidSectorChangedSC;

        /// <summary>
        /// FD program. Call the glitch effect update
        /// </summary>
        public static Action? seaSensorsScExecution;

        public static Action? seaSensorsScCloseWin;

        public static Action<OSTarget, string, ProgramConfigName>? resolveExecutionMultiple;

        public static Func<bool>? virtualBuilderWaitForFinalConfirm;

        public static Action<string>? virtualBuilderTrySubmitSkidCommand;

        /// <summary>
        /// Throws the request in WayControl content
        /// </summary>
        public static Action<string, Skid.Navskid, bool>? navskidControlTryOpenFor;

        public static Action<Skid.Navskid>? navskidControlCloseWinFor;

        /// <summary>
        /// Per-vehicle view lookup; only the last subscriber's view is returned.
        /// </summary>
        public static Func<SeaVehicle, INavskidControlView>? navskidControlViewFor;

        public static Action? navskidControlAllGraphOnShellDisconnected;

        public static Action<Supercalculateur>? virtualShellCloseWinByMv;

        public static Action<Supercalculateur, float>? virtualShellStackDelayedCloseByMv;

        public static Action<Supercalculateur>? virtualShellExecutionMultiple;

        public static Action<Supercalculateur>? virtualShellTryConnexionByMv;

        public static Action? seaMapScUpdateDangerContent;

        public static Action<SupercalculateurHub>? seaMapScOnSkidTakingRoute;

        public static Action<SupercalculateurHub>? seaMapScOnSkidTakingRouteEnded;

        public static Func<ISeaMapView>? seaMapScView;

        public static Action? replikaFactoryMapOnDockingStatusChangeSC;

        public static Action? replikaFactoryMapOnSkidUndockSC;

        public static Action? replikaFactoryMapUpdateDangerContentIfOpen;

        public static Action? replikaFactoryPlanOnSkidUndockSC;

        public static Action<Tour>? energyTransmScOnSkidUndock;

        public static Action<VirtualWorld.Territoire>? virtualCloningOnSkidChangeSector;

        public static Action<DematerOriginType>? skidDematerNotifyProgramsSC;

        public static Action<AudioClip>? scannersPlayOneShot;

        public static Action<bool>? scannersMajApparences;

        public static Action<string,string,ReadmeCat>? scannersCompAnomaly;

        /// <summary>
        /// Same shape as scannersUpdateGaugesSC; each field needs its own subscriber.
        /// </summary>
        public static Action<int, bool>? scannersUpdateGauges;

        public static Action<int>? scannersUpdateHealth;

        public static Action<int>? scannersAnimerBarreVirtDevirt;

        public static Func<int>? scannersReturnUtilisable;

        /// <summary>
        /// Same shape as scannersKillBarreVirtSC; each field needs its own subscriber.
        /// </summary>
        public static Action<int>? scannersKillBarreVirt;

        public static Action<LyokoGuerrier>? transitionOnLwEntersScanographe;

        public static Action? transitionOnScanographeChange;

        /// <summary>
        /// Returns the selected character, which may be null if the transition program returns
        /// none.
        /// </summary>
        public static Func<CharacterBase>? transitionSelectedLwName;

        public static Action<LyokoGuerrier>? transitionHScanToScan;

        public static Action? transitionUpdateCamCasesLG;

        public static Action? transitionUpdateScanographesGauges;
        
        public static Action<string, OSTarget>? anomalyExecuteCompositeStr;

        /// <summary>
        /// Two-string variant; the Cat variant below adds a readme category.
        /// </summary>
        public static Action<string, string, OSTarget>? anomalyExecuteCompositeStr2;

        public static Action<string, string, OSTarget, ReadmeCat>? anomalyExecuteCompositeStr2Cat;

        public static Action<string, OSTarget>? anomalyExecuteCompositeWord;

        public static Action<AnomalyString, OSTarget>? anomalyExecuteComposite;

        public static Action<int>? diffVirtOnScanographeBranchingChange;

        public static Func<bool>? proceduresDiffvirtIsActivated;

        /// <summary>
        /// The bool is passed to the program with the OS target.
        /// </summary>
        public static Action<bool, OSTarget>? playerSwitchProgramNone;

        public static Action<bool, OSTarget, bool>? playerOnRemoveItem;

        /// <summary>
        /// Notifies the player program of a new inventory item on the given OS.
        /// </summary>
        public static Action<bool, OSTarget, InventoryItemInstance>? playerOnNewItem;

        /// <summary>
        /// Selection state per scanner index; pairs with scannersSelectionner and
        /// scannersDeselectionner.
        /// </summary>
        public static Func<int, bool>? scannersIsSelected;

        public static Action<int>? scannersDeselectionner;

        public static Action<int, bool>? scannersSelectionner;

        public static Func<bool>? scannersIsOpen;

        /// <summary>
        /// Technical not-null cast
        /// </summary>
        public static Func<bool, Texture>? scannersSilhouetteTexture;

        /// <summary>
        /// Seven positional arguments; callers and the subscriber must agree on their order.
        /// </summary>
        public static Action<Vector3, Vector3, string, OSTarget, ReadmeCat, bool, GameObject>? pupitreTooltipDisplay;

        public static Action? pupitreTooltipHide;

        #endregion
    }
}
