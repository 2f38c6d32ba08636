/*
 * Runs one configurable game action. The resultType value picks a single branch in Call, and that
 * branch reads only the fields it needs and hands them to the game's managers: time, objectives,
 * characters, inventory, cutscenes, popups, music and locations. While a cutscene is playing, or
 * while the item gain overlay is visible, Call does not run the action. It adds the instance to
 * one of two shared static queues instead. OnCutsceneEnded_CallDelayedEvents and
 * OnGainOverlayHidden_CallDelayedEvents later replay those queues in first-in, first-out order,
 * each with the origin name saved in latestOrigin, and RAZ_OnRestart empties both queues. The
 * methods at the end answer validation and display queries about how an instance is configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL
{
    /// <summary>
    /// Serializable lets Unity store a configured instance inside other objects. One instance
    /// carries the fields for every result type, and Call reads only the few that its resultType
    /// uses.
    /// </summary>
    [System.Serializable]
    public class EventResultAction
    {

        #region Expected Data

        //Variables qui seront utilisées dans la fonction Call
        public EventResult resultType;

        /// <summary>
        /// Read by completeObjective, the three addObjective variants and gameOverObjective, where
        /// it also decides between a win and a fail.
        /// </summary>
        public GameObjective gameObjective;

        /// <summary>
        /// Used only by callTutoWithoutObjective.
        /// </summary>
        public ReadmeCat readmeCat;

        /// <summary>
        /// Used by callCT. An instance whose exact type is LightCutsceneContainer plays directly;
        /// any other container plays the timeline held by its linked director.
        /// </summary>
        public CutsceneContainer cutsceneAsset;
        /// <summary>
        /// Used by show and hide only when locDisplayable is none, so an assigned locDisplayable
        /// takes precedence over this reference.
        /// </summary>
        public Displayable displayable;
        /// <summary>
        /// Passed to location teleports, to the teleport behind the ready-to-go popups and to
        /// callNextStep; IsCutsceneCallWithFadeIn also reads it for callCT.
        /// </summary>
        public FadeType fadeType;

        /// <summary>
        /// The inventory item for removeItem, gainItem, gainItemNoPopup and studyItemDirect.
        /// </summary>
        public InventoryItem item;

        /// <summary>
        /// Read only by endMission, which passes it to MissionManager.StopIt.
        /// </summary>
        public bool withFade;

        /// <summary>
        /// Read by setDateTime when boolValue is true. When it is empty, the story-date path runs;
        /// otherwise its first three entries go to TimeManager.Set, so a non-empty array needs at
        /// least three entries.
        /// </summary>
        public int[] intValues;
        /// <summary>
        /// Shared numeric argument. It can be a story constant value, pulsation level, time units
        /// to add, unconscious argument, tower universe id, interruptor value, data sphere value,
        /// stat value or elevator position.
        /// </summary>
        public int intValue;

        /// <summary>
        /// Applied by setupBaseGroup, setCostumeLG, setPlayerCharacter and setPlayerCostume.
        /// </summary>
        public CostumeType costumeType;
        /// <summary>
        /// Target for teleportOnPupitre, passed together with directToScreen.
        /// </summary>
        public PupitreType pupitreType;
        /// <summary>
        /// Resolved through ResearchSubject.GetByEnum by addResearchSubject.
        /// </summary>
        public ResearchSubjectID researchSubject;

        /// <summary>
        /// When not none, show and hide act on the displayable found by this name, and the
        /// displayable field is ignored.
        /// </summary>
        public LocDisplayable locDisplayable;

        /// <summary>
        /// The time unit that setDateTime moves to or sets.
        /// </summary>
        public TimeUnitType timeUnitType;
        /// <summary>
        /// Optional story date for setDateTime. When it is null, only the time unit is set, and
        /// HasStoryDate reports this case as missing.
        /// </summary>
        public StoryDateREF storyDateValue;
        
        /// <summary>
        /// The software code whose coding status setCodingStatus changes.
        /// </summary>
        public CdContentType cdContentType;
        /// <summary>
        /// The status that setCodingStatus applies to the software code chosen by cdContentType.
        /// </summary>
        public CodingStatus codingStatus;

        /// <summary>
        /// Bubble thought for callBT and the objective results. For callBT, none means stringValue
        /// is used as the bubble key instead.
        /// </summary>
        public BubbleT btValue;
        /// <summary>
        /// Free text argument: the laptop spawn point name when location is none, or the bubble
        /// thought key when btValue is none.
        /// </summary>
        public string stringValue = "";

        /// <summary>
        /// Executed by interfaceAction through ?., so a null reference makes that result do
        /// nothing.
        /// </summary>
        public InterfaceAction interfaceAction;
        /// <summary>
        /// Executed by closeProgramsAction through ?.; null means nothing happens.
        /// </summary>
        public CloseProgramsAction closePrgAction;
        /// <summary>
        /// Executed by setAmbiance through ?.; null means nothing happens.
        /// </summary>
        public AmbianceAction ambianceAction;
        /// <summary>
        /// Shared location argument: teleport target, story constant value cast to int, lights
        /// target, laptop spawn point, goto objective and Lyoko exit location.
        /// </summary>
        public LocationProperty location;

        /// <summary>
        /// Defaults to true and is forwarded unchanged to TeleportOnPupitre.
        /// </summary>
        public bool directToScreen = true;

        /// <summary>
        /// Defaults to an empty array, so every foreach over it does nothing when no characters are
        /// set. lgKneelToLg and setPlayerCharacter index into it directly, and
        /// IsCharaBaseMValidated checks the count for two result types.
        /// </summary>
        public CharacterBase[] charaBaseM = { };
        
        /// <summary>
        /// Popup chosen by callPopup; only four values are handled, and any other value logs a
        /// critical message.
        /// </summary>
        public TypePopup typePopup;

        /// <summary>
        /// Folder passed with boolValue to the desktop folder display delegate.
        /// </summary>
        public FolderType folderType;
        /// <summary>
        /// Story constant written by setStoryConstant; exclusiveWorkLocation takes location instead
        /// of intValue.
        /// </summary>
        public StoryConstantType storyConstantType;

        /// <summary>
        /// Cast to int and used as the index into VarG.otherData.uniqueInterruptorValues.
        /// </summary>
        public UniqueInterruptor interruptor;

        /// <summary>
        /// Shared flag whose meaning depends on the result type, for example lock or unlock, direct
        /// or progressive, show feedback, or the maximum stat value.
        /// </summary>
        public bool boolValue;
        /// <summary>
        /// Cast to TextDiaryFile by the diary results, and converted with as to TimelineAsset by
        /// callDynamicTalk.
        /// </summary>
        public ScriptableObject anyScriptable;
        /// <summary>
        /// Scene object used by several results: contextual music, spawn point, ZEV move, teleport
        /// anchor, and the name match in repositionPlayer.
        /// </summary>
        public GameObject anyGameObject;

        /// <summary>
        /// The Holovis file that unlockHolovisFile unlocks.
        /// </summary>
        public HolovisType holovisType;
        
        /// <summary>
        /// Static, so all instances share it. Holds actions deferred while a cutscene plays, in
        /// call order. Add does no duplicate check, so the same instance can sit in it more than
        /// once.
        /// </summary>
        public static readonly List<EventResultAction> delayedEventResultActions = new List<EventResultAction>();
        /// <summary>
        /// Static queue for actions deferred while the gain overlay is visible; it is drained by
        /// OnGainOverlayHidden_CallDelayedEvents.
        /// </summary>
        public static readonly List<EventResultAction> delayedEventResultActions_GainOverlay = new List<EventResultAction>();

        #endregion

        /// <summary>
        /// Saved at each call so a deferred replay reports the same origin as the first call. It is
        /// not serialized as a public field.
        /// </summary>
        private string latestOrigin = "";

        /// <summary>
        /// Checks the two deferral conditions first, then runs the branch for resultType. Passing
        /// true for fromCutsceneStart skips only the cutscene deferral; the gain-overlay deferral
        /// still applies.
        /// </summary>
        public void Call(string objectOriginName, bool fromCutsceneStart = false)
        {
            // Outside play mode, for example when called from the editor, the saved origin is left
            // unchanged.
            if (Application.isPlaying) latestOrigin = objectOriginName;

            // The cutscene test comes first, so an action blocked by both conditions goes to the
            // cutscene queue. When it replays from there it can still be queued again behind the
            // overlay. updateAudioAmbience is exempt, so it runs at once even during a cutscene.
            if (CutsceneManager.IsPlayingCutscene() && !fromCutsceneStart && resultType != EventResult.updateAudioAmbience)
            {
                MSG.AffDebugInfo("EventResult <color=yellow>" + resultType + "</color> delayed: CUTSCENE is currently playing");
                delayedEventResultActions.Add(this);
                return;
            }

            // This check has no exemptions: updateAudioAmbience and calls made from a cutscene
            // start are deferred here too.
            if (RealWorldCanvas.IsGainOverlayVisible())
            {
                MSG.AffDebugInfo("EventResult <color=yellow>" + resultType + "</color> delayed: GAINOVERLAY is currently playing");
                delayedEventResultActions_GainOverlay.Add(this);
                return;
            }

            // Each case reads its own fields and ignores the rest. Cases that index charaBaseM or
            // intValues assume those arrays are filled.
            switch (resultType)
            {

                // Result types that match no case run nothing.
                default:
                    break;


                // Clears the objective list without adding a new one; razAndAddObjective does the
                // same and then adds one.
                case EventResult.removeAllObjectives:
                    GameObjectiveList.RemoveAllObjectives();
                    break;

                // Three paths. With boolValue true and an empty intValues, the story date is set.
                // With boolValue true and values, an explicit three-number date is set. With
                // boolValue false, only the time unit is set.
                case EventResult.setDateTime:

                    if (boolValue)
                        if (intValues.Length == 0)
                        {
                            // In story mode past chapter 2, abstract time is advanced one unit at
                            // a time until its current unit equals timeUnitType. For example, if
                            // the target is two units ahead, AddTimeUnits(1) runs twice before the
                            // date is set.
                            if (VarG.gameMode == GameMode.Story)
                                if (!StepContainer.IsChapter2orBelowStatic())
                                    while (TimeManager.ABSTRACT_TIME.GetCurrentUnit() != timeUnitType)
                                        TimeManager.ABSTRACT_TIME.AddTimeUnits(1);

                            // Without a story date, only the time unit is applied.
                            if (storyDateValue != null)
                                TimeManager.Set(storyDateValue, timeUnitType);
                            else
                                TimeManager.Set(timeUnitType);
                        }
                        else TimeManager.Set(intValues[0], intValues[1], intValues[2], timeUnitType);
                    else
                    {
                        // The same step-by-step advance as above, followed by a set of the time
                        // unit alone.
                        if (VarG.gameMode == GameMode.Story)
                            if (!StepContainer.IsChapter2orBelowStatic())
                                while (TimeManager.ABSTRACT_TIME.GetCurrentUnit() != timeUnitType)
                                    TimeManager.ABSTRACT_TIME.AddTimeUnits(1);

                        TimeManager.Set(timeUnitType);
                    }

                    break;

                case EventResult.interfaceAction:
                    interfaceAction?.Execution();
                    break;

                case EventResult.closeProgramsAction:
                    closePrgAction?.Execution();
                    break;

                case EventResult.setCodingStatus:
                    // The enum is resolved to its SoftwareCode instance before the status is
                    // applied.
                    SoftwareCode.GetByEnum(cdContentType).SetCodingStatus(codingStatus, false);
                    break;

                // Each listed character is marked known from the supercomputer and made available,
                // and its real guide gets costumeType. All of them receive the same costume.
                case EventResult.setupBaseGroup:
                    foreach (CharacterBase item in charaBaseM)
                    {
                        LyokoGuerrier.GetByCharacter(item).isKnownFromSC = true;
                        LyokoGuerrier.GetByCharacter(item).SetGameAvailable(true);
                        LyokoGuerrier.GetByCharacter(item).GetRealGuide().SetCostume(costumeType);
                    }
                    break;

                // boolValue only controls the on-screen added-to-team display; the team list is
                // extended either way.
                case EventResult.addTeamMember:
                    foreach (CharacterBase character in charaBaseM)
                    {
                        VarG.otherData.playerTeam.Add(character);

                        if (boolValue) RealWorldCanvas.instance.DisplayAddedToTeam(character);
                    }
                    break;

                case EventResult.removeTeamMember:
                    foreach (CharacterBase item in charaBaseM)
                    {
                        VarG.otherData.playerTeam.Remove(item);
                    }
                    break;

                // Only changes game availability and does not touch the player team list.
                case EventResult.addSquadMembers:
                    foreach (CharacterBase character in charaBaseM)
                    {
                        LyokoGuerrier.GetByCharacter(character).SetGameAvailable(true);
                    }
                    break;

                case EventResult.removeSquadMembers:
                    foreach (CharacterBase character in charaBaseM)
                    {
                        LyokoGuerrier.GetByCharacter(character).SetGameAvailable(false);
                    }
                    break;

                // Makes four fixed characters available, leaving William's availability as it is.
                case EventResult.addSquadNoWilliam:
                    VarG.aelita.SetGameAvailable(true);
                    VarG.odd.SetGameAvailable(true);
                    VarG.ulrich.SetGameAvailable(true);
                    VarG.yumi.SetGameAvailable(true);
                    break;

                // Makes all five fixed characters unavailable, William included.
                case EventResult.removeSquadFlashback:
                    VarG.aelita.SetGameAvailable(false);
                    VarG.odd.SetGameAvailable(false);
                    VarG.ulrich.SetGameAvailable(false);
                    VarG.yumi.SetGameAvailable(false);
                    VarG.william.SetGameAvailable(false);
                    break;

                case EventResult.addResearchSubject:
                    ResearchSubject.AddNew(ResearchSubject.GetByEnum(researchSubject), true);
                    break;

                case EventResult.setAmbiance:
                    ambianceAction?.Execution();
                    break;

                // Only gameOver_xanaCaptured ends the game as a win; any other objective ends it
                // as a fail.
                case EventResult.gameOverObjective:
                    if (gameObjective == GameObjective.gameOver_xanaCaptured)
                        Results.CallGameEnded(gameObjective, true, ResultType.Win, true);
                    else
                        Results.CallGameEnded(gameObjective, true, ResultType.Fail, true);
                    break;

                // Aelita is sent to the tower that her guide reports as closest, within her
                // current territory, with a zero position offset.
                case EventResult.teleportAelitaClosestTower:
                    Tour closestTower = VarG.aelita.GetGuide().GetClosestTower(false);
                    VarG.aelita.GetGuide().DirectTeleport(VarG.aelita.GetGuide().GetTerritoire(), closestTower, Vector3.zero);
                    break;


                case EventResult.teleportOnPupitre:
                    RealPlayerParametersV2.instance.TeleportOnPupitre(pupitreType, directToScreen);
                    break;

                case EventResult.completeObjective:
                    GameObjectiveList.CompleteAnObjective(gameObjective);
                    break;

                // This and addObjectiveNoFeedback differ only in the second argument, true here
                // and false there; btValue and boolValue pass through to both.
                case EventResult.addObjective:
                    GameObjectiveREF.AddNew(gameObjective, true, btValue, boolValue);
                    break;

                case EventResult.addObjectiveNoFeedback:
                    GameObjectiveREF.AddNew(gameObjective, false, btValue, boolValue);
                    break;

                // Clearing before adding matters: in the reverse order the new objective would be
                // removed as well.
                case EventResult.razAndAddObjective:
                    GameObjectiveList.RemoveAllObjectives();
                    GameObjectiveREF.AddNew(gameObjective, true, btValue, boolValue);
                    break;

                // For exclusiveWorkLocation, the location enum is stored as its int value; every
                // other constant stores intValue.
                case EventResult.setStoryConstant:
                    if (storyConstantType == StoryConstantType.exclusiveWorkLocation)
                        StoryConstantList.GetREF(storyConstantType).Set((int)location);
                    else
                        StoryConstantList.GetREF(storyConstantType).Set(intValue);
                    break;

                // Both story constants always receive the same boolValue.
                case EventResult.setRttpLock:
                    StoryConstantList.GetREF(StoryConstantType.prgRttpLocked).Set(boolValue);
                    StoryConstantList.GetREF(StoryConstantType.rttpForbidWhiteScreen).Set(boolValue);
                    break;

                case EventResult.razTimeTillReuse_Rttp:
                    FenlerenCore.instance.time_TillReuse.DESACTIVER();
                    break;

                // boolValue true locks every supercomputer circuit panel, false unlocks them all.
                case EventResult.lockScCircuits:
                    if (boolValue)
                        SupercCircuitsManager.Instance.LockAllPanels();
                    else
                        SupercCircuitsManager.Instance.UnlockAllPanels();
                    break;

                case EventResult.setPulsationLevel:
                    RealWorldCanvas.instance.pulsationOverlay.SetValue(intValue);
                    break;

                case EventResult.setLaptopAutoRetrieval:
                    VarG.otherData.laptopAutoRetrieval = boolValue;
                    break;

                case EventResult.setVcamTiltedMode:
                    VarG.otherData.vcamTiltedMode = boolValue;
                    break;

                case EventResult.retrieveLaptop:
                    // boolValue is passed through to LaptopDynamic.GrabBack unchanged.
                    LaptopDynamic.GrabBack(boolValue);
                    break;

                case EventResult.completeLatestActivity:
                    ActivitySet.CompleteLatest();
                    break;

                // The iris is first closed and locked. Then boolValue true unlocks it directly and
                // opens, while false uses the combined unlock-and-open call. Finally auto-locking
                // on close is turned off, so a later close does not lock it again.
                case EventResult.openSuperC:
                    SupercalculateurLocManager.instance.CloseAndLockIris(true);

                    if (boolValue)
                    {
                        SupercalculateurLocManager.instance.DirectUnlockIris();
                        SupercalculateurLocManager.instance.OuvrirSc(true);
                    }
                    else
                        SupercalculateurLocManager.instance.UnlockIrisAndOpen();

                    SupercalculateurLocManager.instance.supercManager.irisAutoLockOnClose = false;

                    break;

                case EventResult.openManholePark:
                    ParkEgoutsLocManager.instance.manholePark.SetOpen(boolValue);
                    break;

                // The yes callbacks read location and fadeType through this when the player
                // answers, not when the popup is shown, so a change to those fields before the
                // answer takes effect.
                case EventResult.callPopup:

                    switch (typePopup)
                    {
                        case TypePopup.readyToGo:
                            PopupManager.DisplayYesNo(TypePopup.readyToGo, "", () => RealPlayerParametersV2.instance.TeleportTo(location, fadeType));
                            break;

                        case TypePopup.readyToGoSportsClass:
                            PopupManager.DisplayYesNo(TypePopup.readyToGoSportsClass, "", () => RealPlayerParametersV2.instance.TeleportTo(location, fadeType));
                            break;

                        case TypePopup.alertsManager:
                            PopupManager.DisplayQuickManagerPopup(typePopup);
                            break;

                        case TypePopup.futurePart:
                            PopupManager.DisplayFutureOnlyPopup(typePopup, null, null);
                            break;

                        default:
                            MSG.AffCriticalInfo("popup not supported for display from eventResultAction");
                            break;
                    }
                    break;

                // completeLyokoMission is set before the mission starts; endMission clears it
                // before stopping.
                case EventResult.startMission:
                    StoryConstantREF.GetByEnum(StoryConstantType.completeLyokoMission).Set(true);
                    MissionManager.StartIt(false);
                    break;

                case EventResult.endMission:
                    StoryConstantREF.GetByEnum(StoryConstantType.completeLyokoMission).Set(false);
                    MissionManager.StopIt(withFade);
                    break;

                case EventResult.hideAllNotifs:
                    SideNotifManager.instance.HideAll();
                    break;

                // Restarts the music by calling the component's OnEnable directly; anyGameObject
                // must carry a ContextualMusic component.
                case EventResult.playStartContextualMusic:
                    anyGameObject.GetComponent<ContextualMusic>().OnEnable();
                    break;

                case EventResult.stopCurrentContextualMusic:
                    BanqueSonore.FadeOutMusicGroup(MusicType.contextual);
                    break;

                case EventResult.stopSafeMusic:
                    BanqueSonore.FadeOutMusicGroup(MusicType.safe);
                    break;

                case EventResult.restartSafeMusic:
                    BanqueSonore.FadeInMusicGroup(MusicType.safe);
                    break;

                // The terrestrial attack lock constant and RealXanaIA.forceInfiniteWait are always
                // set together from boolValue.
                case EventResult.freezeXanaAttack:
                    StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).Set(boolValue);
                    RealXanaIA.forceInfiniteWait = boolValue;
                    break;

                case EventResult.callTutoWithoutObjective:
                    ReadmeOverlay.TryShowTuto(readmeCat);
                    break;

                // Removal is skipped when the item is not owned; the owned instance is looked up
                // by the item's nom.
                case EventResult.removeItem:
                    if (InventoryManager.IsItemInstancePossessed(item))
                        InventoryManager.RemoveItem(InventoryManager.GetPossessedInstance(item.nom));
                    break;

                // The item is shown through the gain overlay, and only if not already owned. While
                // that overlay is visible, later Calls are deferred to the overlay queue.
                case EventResult.gainItem:
                    if (!InventoryManager.IsItemInstancePossessed(item)) RealWorldCanvas.instance.realGainOverlay.Show(item);
                    break;

                case EventResult.gainItemNoPopup:
                    // Adds the item directly without an overlay, so later calls are not deferred
                    // by this result.
                    if (!InventoryManager.IsItemInstancePossessed(item)) InventoryManager.AddItem(item);
                    break;

                case EventResult.studyItemDirect:
                    InventoryManager.GetPossessedInstance(item).isStudied = true;
                    break;

                case EventResult.openDamDoorDirect:
                    DamCorridorLocManager.instance.portes.TryOpenDoor(true, true);
                    break;

                // Adds intValue abstract time units; for example, 3 moves time forward three units
                // in one call.
                case EventResult.waitDayFragment:
                    TimeManager.ABSTRACT_TIME.AddTimeUnits(intValue);
                    break;

                // The mission system is locked before the mission stops, and the stop runs without
                // a fade.
                case EventResult.stopMissionButKeepXanaTower:
                    StoryConstantList.GetREF(StoryConstantType.missionSystemLocked).Set(true);
                    MissionManager.StopIt(false);
                    break;

                case EventResult.removeAllItems:
                    InventoryManager.RAZ();
                    break;

                // Passes false to DoAutoSave, while callAutoSavePUBLIC uses the default argument;
                // IsSaveResult identifies both types.
                case EventResult.callAutoSaveDEBUG:
                    SaveGameManager.DoAutoSave(false);
                    break;

                case EventResult.callAutoSavePUBLIC:
                    SaveGameManager.DoAutoSave();
                    break;

                case EventResult.launchCh01:
                    MenuBase.ReadyToStartChapter();
                    break;

                case EventResult.teleport:
                    RealPlayerParametersV2.instance.TeleportTo(location, fadeType);
                    break;

                // none entries are skipped. Each character is teleported to location. When
                // anyGameObject is set, the character is also placed at its transform and both
                // objective slots, false and true, are cleared.
                case EventResult.teleportLG:
                    foreach (CharacterBase character in charaBaseM)
                    {
                        if (character != CharacterBase.none)
                        {
                            var lgCaller = LyokoGuerrier.GetByCharacter(character);

                            lgCaller.RealTeleport_LocOrBuffer(location);
                            if (anyGameObject != null)
                            {
                                lgCaller.CutsceneTeleport(anyGameObject.transform);
                                lgCaller.SetObjectif(null, false);
                                lgCaller.SetObjectif(null, true);
                            }
                        }
                    }
                    break;

                // Gives each listed character, except none, location as its goto objective.
                case EventResult.orderGotoLG:
                    foreach (CharacterBase character in charaBaseM)
                    {
                        if (character != CharacterBase.none)
                        {
                            var lgCaller = LyokoGuerrier.GetByCharacter(character);

                            lgCaller.SetObjectif(location);
                        }
                    }
                    break;

                // Each character except none is made unconscious with intValue as the first
                // argument.
                case EventResult.setLGUnconscious:
                    foreach (CharacterBase item in charaBaseM)
                    {
                        if (item != CharacterBase.none)
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(item);

                            lg.SetUnconscious(intValue, 0);
                        }
                    }
                    break;

                case EventResult.infirmaryHeal:
                    BubbleThoughtManager.Call(BubbleT.statusNormal);
                    break;

                // The first character kneels to the second. It needs at least two entries, and
                // IsCharaBaseMValidated requires exactly two, neither none.
                case EventResult.lgKneelToLg:
                    LyokoGuerrier.GetByCharacter(charaBaseM[0]).kneelProfile.KneelToRealUnit(LyokoGuerrier.GetByCharacter(charaBaseM[1]));
                    break;

                // Each character except none leaves Lyoko in story mode towards location, with
                // boolValue passed on.
                case EventResult.lgGetOutLyoko_Story:
                    foreach (CharacterBase character in charaBaseM)
                    {
                        if (character != CharacterBase.none)
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(character);

                            lg.GetOutLyoko_Story(location, boolValue);
                        }
                    }
                    break;

                // The next three results set one story lock flag, virtualization, holoscan or
                // scan, on each listed character except none.
                case EventResult.lgSetStoryLockVirt:
                    foreach (CharacterBase item in charaBaseM)
                    {
                        if (item != CharacterBase.none)
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(item);
                            lg.storyLock_virt = boolValue;
                        }
                    }
                    break;

                case EventResult.lgSetStoryLockHScan:
                    foreach (CharacterBase item in charaBaseM)
                    {
                        if (item != CharacterBase.none)
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(item);
                            lg.storyLock_hscan = boolValue;
                        }
                    }
                    break;

                case EventResult.lgSetStoryLockScan:
                    foreach (CharacterBase item in charaBaseM)
                    {
                        if (item != CharacterBase.none)
                        {
                            LyokoGuerrier lg = LyokoGuerrier.GetByCharacter(item);
                            lg.storyLock_scan = boolValue;
                        }
                    }
                    break;

                case EventResult.razAll_HealthMode_Story:
                    Scanner.RazAll_HealthMode_Story();
                    break;

                case EventResult.razTransferts:
                    RAZ.Transferts();
                    break;

                // The object is moved to the position of the tower whose universe id is intValue;
                // nothing happens when anyGameObject is null.
                case EventResult.moveZEVToTower:
                    if (anyGameObject != null)
                        anyGameObject.transform.position = Tour.GetByUnivID(intValue, null, false).transform.position;
                    break;

                // Unlike the other character loops, this one does not skip none entries.
                case EventResult.setCostumeLG:
                    foreach (var ch in charaBaseM)
                    {
                        LyokoGuerrier.GetByCharacter(ch).realGuide.SetCostume(costumeType);
                    }

                    break;

                case EventResult.setPlayerCharacter:
                    // Only the first character in charaBaseM is used.
                    RealPlayerParametersV2.instance.SetCostume(charaBaseM[0], costumeType);
                    break;

                // The return inside the loop ends Call after the first character, so only
                // charaBaseM[0] gets the laptop, and an empty array does nothing.
                case EventResult.giveLaptopTo:
                    foreach (var character in charaBaseM)
                    {
                        DynamicTalkSequence.instance.lastLG = LyokoGuerrier.GetByCharacter(character);
                        DynamicTalkSequence.instance.Give(boolValue);
                        return;
                    }


                    break;

                // Same first-entry-only handling as giveLaptopTo, but calls GiveAndSend.
                case EventResult.giveLaptopToAndSend:
                    foreach (var character in charaBaseM)
                    {
                        DynamicTalkSequence.instance.lastLG = LyokoGuerrier.GetByCharacter(character);
                        DynamicTalkSequence.instance.GiveAndSend(boolValue);
                        return;
                    }


                    break;

                case EventResult.setPlayerCostume:
                    RealPlayerParametersV2.instance.SetCostume(costumeType);
                    break;

                case EventResult.callLaptopSpawn:

                    // The none location means none was chosen, so stringValue names the spawn
                    // point instead. The last argument opens the laptop, and callLaptopSpawnClosed
                    // passes false for it.
                    if (location != LocationProperty.none) LaptopSpawnPos.Get(location).Call(false, true);
                    else LaptopSpawnPos.Get(stringValue).Call(false, true);
                    break;

                // Same lookup as callLaptopSpawn, passing false as the last argument.
                case EventResult.callLaptopSpawnClosed:
                    if (location != LocationProperty.none) LaptopSpawnPos.Get(location).Call(false, false);
                    else LaptopSpawnPos.Get(stringValue).Call(false, false);
                    break;

                // A set btValue wins over stringValue; stringValue is used only when btValue is
                // none.
                case EventResult.callBT:
                    if (btValue != BubbleT.none) BubbleThoughtManager.Call(btValue);
                    else BubbleThoughtManager.Call(stringValue);
                    break;

                // A cutscene can already be playing here only when fromCutsceneStart is true,
                // because otherwise Call deferred the action at the top. In that case the current
                // cutscene is skipped or ended before the new one starts.
                case EventResult.callCT:

                    if (cutsceneAsset != null)
                    {
                        if (CutsceneManager.IsPlayingCutscene())
                        {
                            MSG.AffDebugInfo("CutsceneManager is already playing cutscene '" + CutsceneManager.cutscenePlayer.GetFullName() + "', cannot play '" + cutsceneAsset.name + "' (eventCaller=" + objectOriginName + "), we skip current");
                            CutsceneManager.SkipOrEndCurrent(false, false);
                        }

                        // GetType() is an exact type comparison, so a subclass of
                        // LightCutsceneContainer takes the timeline path below.
                        if (cutsceneAsset.GetType() == typeof(LightCutsceneContainer))
                            CutsceneManager.SetAndPlayCutscene((LightCutsceneContainer)cutsceneAsset);
                        else
                            CutsceneManager.SetAndPlayCutscene((TimelineAsset)cutsceneAsset.linkedDirector.playableAsset,
                                DirectorWrapMode.None,
                                true, cutsceneAsset, true);
                    }
                    break;

                // A null displayable logs a critical message, and the break leaves the switch
                // without hiding anything.
                case EventResult.hideDisplayable:
                    if (locDisplayable != LocDisplayable.none) LocDisplayableREF.GetREFByName(locDisplayable).Hide();
                    else
                    {
                        if (displayable == null)
                        {
                            MSG.AffCriticalInfo("cannot find displayable to Hide");
                            break;
                        }

                        displayable.Hide();
                    }

                    break;

                // Same precedence as hideDisplayable: a named locDisplayable is used first, then
                // the displayable field, and a null displayable logs a critical message.
                case EventResult.showDisplayable:
                    if (locDisplayable != LocDisplayable.none) LocDisplayableREF.GetREFByName(locDisplayable).Show();
                    else
                    {
                        if (displayable == null)
                        {
                            MSG.AffCriticalInfo("cannot find displayable to Show");
                            break;
                        }

                        displayable.Show();
                    }

                    break;

                // Starts the chapter through ChapterManager with fadeType.
                case EventResult.callNextStep:
                    ChapterManager.StartChapter(false, fadeType);
                    break;

                case EventResult.disableXana:
                    Camps.xana.DisableXana(false, true);
                    break;

                case EventResult.killAllMonsters:
                    LyokoGuideUtilities.KillAllMonsters();
                    break;

                case EventResult.addChapterDiaryToWrite:
                    // anyScriptable must be a TextDiaryFile or null; any other type throws
                    // InvalidCastException at this cast.
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PC_J).SetNewTextToWrite((TextDiaryFile)anyScriptable);
                    // Both diary writers are updated, the default OS one and the laptop's one, so
                    // the two stay in step.
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.LP).SetNewTextToWrite((TextDiaryFile)anyScriptable);
                    break;

                // Clearing both writers with null keeps them matched, as the add case does.
                case EventResult.removeChapterDiaryToWrite:
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.PC_J).SetNewTextToWrite(null);
                    ProgramsF.GetAByOS<PrgDiaryTextWriter>(OSTarget.LP).SetNewTextToWrite(null);
                    break;

                case EventResult.unlockTextDiaryAlreadyWritten:
                    ((TextDiaryFile)anyScriptable).Decypher(boolValue);
                    break;

                case EventResult.setBridgeReverseCam:
                    FactoryBridgeLocManager.instance.EnableReverseCam(boolValue);
                    break;

                case EventResult.displayDesktopFolder:
                    // The ?. means nothing happens when no handler is attached to the desktop
                    // folder delegate.
                    ProgramsBridge.desktopFolderDisplayFolder?.Invoke(folderType, boolValue);
                    break;

                case EventResult.callXanaChapterAtk:
                    ChAttacks.Call();
                    break;

                case EventResult.callMonstersChapter:
                    ChAttacks.CallMonsters();
                    break;

                case EventResult.callSpawnPointVirtual:
                    // anyGameObject must carry a SpawnPointVirtual component.
                    anyGameObject.GetComponent<SpawnPointVirtual>().Call();
                    break;

                case EventResult.setArtificialLights:
                    // The location must be in LocManager's loaded list.
                    LocManager.GetInLoadedList(location).TurnArtificialLights(boolValue);
                    break;

                case EventResult.hideRealUnits:
                    // Only real units that have a real guide are affected; boolValue is passed to
                    // DisableGuide for every one of them.
                    foreach (RealUnit ru in RealUnit.listeRu.Where(_ru => _ru.realGuide != null))
                        ru.realGuide.DisableGuide(boolValue);
                    break;

                case EventResult.hideRealUnitSpecific:
                    foreach (var item in charaBaseM)
                    {
                        // Characters without a real unit or guide are skipped instead of failing.
                        var realUnit = RealUnit.GetByCharacter(item);
                        if (realUnit != null && realUnit.realGuide != null)
                        {
                            realUnit.realGuide.DisableGuide(boolValue);
                        }
                    }
                    break;

                case EventResult.updateAudioAmbience:
                    // The only result that also runs during a cutscene. It refreshes the ambiance
                    // of the player's current location, read without cache.
                    LocManager.GetInLoadedList(RealPlayerParametersV2.instance.GetLocationNotCached()).UpdateAudioAmbiance(true);
                    break;

                case EventResult.removeLastObjectObserved:
                    // Clears the pause menu inventory's record of the last item observed.
                    MenuBasePause.pauseInstance.inventoryDisplay.latestItemObserved = null;
                    break;

                case EventResult.swapToInventoryA:
                    InventoryManager.SwapToA();
                    break;

                case EventResult.swapToInventoryB:
                    InventoryManager.SwapToB();
                    break;

                // boolValue true sets the blue color at once; false uses the progressive change.
                case EventResult.setSkidVmapBlue:
                    if (boolValue)
                        SkidbladnirVmap.instance.DBG_SetColorDirect_Blue();
                    else
                        SkidbladnirVmap.instance.DBG_SetColorProgressive_Blue();
                    break;

                case EventResult.setSneaking:
                    if (boolValue)
                        SneakingManager.StartSneaking();
                    else
                        SneakingManager.StopSneaking();
                    break;

                case EventResult.snkCheckpoint:
                    // Ignored when no sneaking session is running.
                    if (SneakingManager.IsSneaking()) SneakingManager.DoCheckpoint();
                    break;

                case EventResult.setUniqueInterruptor:
                    // Writes intValue into the slot that the interruptor enum indexes.
                    VarG.otherData.uniqueInterruptorValues[(int)interruptor] = intValue;
                    break;

                case EventResult.freezeAllBattles:
                    // Pauses or resumes the timers of every combat scene in the list, using
                    // boolValue.
                    foreach (var item in CombatScene.liste)
                    {
                        item.timersPaused = boolValue;
                    }

                    break;

                case EventResult.callDynamicTalk:
                    // as yields null when anyScriptable is not a TimelineAsset, and that null is
                    // passed on.
                    DynamicTalkSequence.CallInstance(anyScriptable as TimelineAsset);
                    break;

                case EventResult.setPlayerAnimHoldingCase:
                    if (boolValue)
                        RealPlayerParametersV2.instance.OnHoldingCase();
                    else
                        RealPlayerParametersV2.instance.OnUnHoldingCase();
                    break;

                case EventResult.setVirtualDataSphere:
                    if (boolValue)
                        AbstractVirtualWorld.instance.SetDataSphere(true, intValue);
                    else
                        AbstractVirtualWorld.instance.SetDataSphere(false);
                    break;

                case EventResult.repositionPlayer:
                    // Goes through every CharacterBase value in enum order and compares names
                    // case-insensitively. The first value whose name appears in anyGameObject's
                    // name is teleported to that object, and break stops the search. When several
                    // names match, enum order decides.
                    foreach (CharacterBase CURRENT_CB in Enum.GetValues(typeof(CharacterBase)))
                    {
                        if (anyGameObject.name.ToLower().Contains(CURRENT_CB.ToString().ToLower()))
                        {
                            try
                            {
                                // Any exception while getting or moving the real unit is caught
                                // and logged, so Call still continues.
                                RealUnit.GetByCharacter(CURRENT_CB).CutsceneTeleport(anyGameObject.transform);
                            }
                            catch
                            {
                                MSG.AffCriticalInfo("Issue on getting realUnit of " + CURRENT_CB + " to do cutscene repositioning of newStep");
                            }

                            break;
                        }
                    }

                    break;

                    
                case EventResult.setPlayerInspiration:
                    // boolValue true forces the value 8 and ignores intValue; false applies
                    // intValue. The next two stats follow the same rule.
                    if (boolValue) VarG.inspiration.SetDirectValue(8);
                    else VarG.inspiration.SetDirectValue(intValue);
                    break;
                
                
                case EventResult.setPlayerDiscretion:
                    if (boolValue) VarG.discretion.SetDirectValue(8);
                    else VarG.discretion.SetDirectValue(intValue);    
                    break;
                
                
                case EventResult.setPlayerVitality:
                    if (boolValue) VarG.vitality.SetDirectValue(8);
                    else VarG.vitality.SetDirectValue(intValue); 
                    break;

                case EventResult.unlockHolovisFile:
                    HolovisFile.GetByEnum(holovisType).Unlock();
                    break;

                case EventResult.setElevatorAt:
                    // Places the elevator at intValue directly, with boolValue passed on.
                    Elevator3D.Instance.SetDirectAt(intValue, boolValue);
                    break;

                case EventResult.doGlitchScreen:
                    RealWorldStage.instance.DoGlitchScreen();
                    break;

                // Both types are listed explicitly as doing nothing.
                case EventResult.aelitaVcomCall:
                case EventResult.none:
                    break;
            }
        }

        /// <summary>
        /// Returns at once during a restart and leaves the queue to RAZ_OnRestart. The head stays
        /// in the list while it runs, so if it defers itself again it lands behind the rest. Remove
        /// then deletes the first matching entry, which is still the head. Null entries are removed
        /// without running.
        /// </summary>
        public static void OnGainOverlayHidden_CallDelayedEvents()
        {
            if (RAZ.restarting) return;

            while (delayedEventResultActions_GainOverlay.Count > 0)
            {
                // A replayed action can make the overlay visible again, for example gainItem. The
                // loop then stops and the remaining entries wait for the next time the overlay
                // hides.
                if (RealWorldCanvas.IsGainOverlayVisible())
                    break;

                if (delayedEventResultActions_GainOverlay[0] != null)
                {
                    MSG.AffDebugInfo("Call delayed EventResult (by GAINOverlay) " + delayedEventResultActions_GainOverlay[0].resultType);
                    delayedEventResultActions_GainOverlay[0].Call(delayedEventResultActions_GainOverlay[0].latestOrigin, false);
                }

                delayedEventResultActions_GainOverlay.Remove(delayedEventResultActions_GainOverlay[0]);
            }
        }

        /// <summary>
        /// Replays cutscene-deferred actions in order. For example, with the queue [callCT A,
        /// addObjective B], A runs and is removed. If a cutscene is then playing, the loop stops,
        /// and B waits for that cutscene to end.
        /// </summary>
        public static void OnCutsceneEnded_CallDelayedEvents()
        {
            if (RAZ.restarting) return;

            while (delayedEventResultActions.Count > 0)
            {
                if (CutsceneManager.IsPlayingCutscene())
                    break;

                if (delayedEventResultActions[0] != null)
                {
                    if (delayedEventResultActions[0].resultType == EventResult.callCT)
                        MSG.AffDebugInfo("Call delayed CallCT " + delayedEventResultActions[0].cutsceneAsset.name);
                    else
                        MSG.AffDebugInfo("Call delayed EventResult " + delayedEventResultActions[0].resultType);

                    delayedEventResultActions[0].Call(delayedEventResultActions[0].latestOrigin, false);
                }

                delayedEventResultActions.Remove(delayedEventResultActions[0]);
            }
        }

        /// <summary>
        /// Drops every deferred action from both queues without running any of them.
        /// </summary>
        public static void RAZ_OnRestart()
        {
            delayedEventResultActions.Clear();
            delayedEventResultActions_GainOverlay.Clear();
        }

        #region CUSTOM METHODS

        /// <summary>
        /// Marked UsedImplicitly, so callers are not visible in code. lgKneelToLg needs exactly two
        /// entries, neither none. setLGUnconscious needs at least one, with the first not none.
        /// Every other type passes.
        /// </summary>
        [UsedImplicitly]
        public bool IsCharaBaseMValidated()
        {
            switch (resultType)
            {
                case EventResult.lgKneelToLg:
                    return charaBaseM.Length == 2 && charaBaseM[0] != CharacterBase.none && charaBaseM[1] != CharacterBase.none;

                case EventResult.setLGUnconscious:
                    return charaBaseM.Length >= 1 && charaBaseM[0] != CharacterBase.none;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Gives the message for the two checked types; any other type gets Unknown Error, even
        /// though it always validates.
        /// </summary>
        [UsedImplicitly]
        public string GetCharaBaseMError()
        {
            string s;

            switch (resultType)
            {
                case EventResult.setLGUnconscious:
                    s = "1 chara minimum required";
                    break;
                case EventResult.lgKneelToLg:
                    s = "2 charas are required";
                    break;

                default:
                    s = "Unknown Error";
                    break;
            }

            return s;
        }

        /// <summary>
        /// True only for callPopup with one of the two ready-to-go popups, the ones whose yes
        /// answer teleports.
        /// </summary>
        [UsedImplicitly]
        private bool IsReadyToGoPopup()
        {
            return (resultType == EventResult.callPopup) && (typePopup == TypePopup.readyToGo || typePopup == TypePopup.readyToGoSportsClass);
        }

        public bool IsSaveResult()
        {
            return resultType == EventResult.callAutoSaveDEBUG || resultType == EventResult.callAutoSavePUBLIC;
        }

        /// <summary>A call of the next cutscene that fades in: its fade belongs to that cutscene's start.</summary>
        public bool IsCutsceneCallWithFadeIn()
        {
            return resultType == EventResult.callCT && fadeType != FadeType.None;
        }


        /// <summary>
        /// True when btValue is set, which is the value callBT and the objective results prefer
        /// over stringValue.
        /// </summary>
        public bool IsBTValueNotEmpty()
        {
            return (btValue != BubbleT.none);
        }

        /// <summary>
        /// For show and hide, the result is valid when locDisplayable is named or displayable is
        /// assigned; any other result type always validates.
        /// </summary>
        [UsedImplicitly]
        private bool IsDisplayableValidated()
        {
            if ((resultType == EventResult.showDisplayable || resultType == EventResult.hideDisplayable))
                return locDisplayable != LocDisplayable.none || displayable != null || locDisplayable != LocDisplayable.none;
            else
                return true;
        }

        /// <summary>
        /// False only for setDateTime with boolValue true and no storyDateValue; any other
        /// configuration returns true.
        /// </summary>
        [UsedImplicitly]
        public bool HasStoryDate()
        {
            return !(resultType == EventResult.setDateTime && boolValue == true && storyDateValue == null);
        }

        /// <summary>
        /// Looks only at the cutscene queue, not at the gain-overlay queue.
        /// </summary>
        [UsedImplicitly]
        public static bool HasDelayedCutsceneCall()
        {
            return delayedEventResultActions.Any(e => e.resultType == EventResult.callCT);
        }

        /// <summary>
        /// For the objective results and callBT, it returns "[load] " plus the resolved bubble
        /// text, using btValue first and stringValue second, or "[noString]" when neither is set.
        /// Other result types get an empty string.
        /// </summary>
        public string GetBT_stringValue()
        {
            if (resultType == EventResult.addObjective || resultType == EventResult.addObjectiveNoFeedback || resultType == EventResult.razAndAddObjective || resultType == EventResult.callBT)
            {
                if (btValue != BubbleT.none)
                    return "[load] " + MSG.GetBubbleThought(btValue.ToString());

                if (stringValue != "")
                    return "[load] " + MSG.GetBubbleThought(stringValue);

                return "[noString]";
            }

            return "";
        }

        #endregion
    }
}
