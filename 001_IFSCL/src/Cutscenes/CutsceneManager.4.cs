using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.Video;
using IFSCL.UI;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneManager
    {
        #region Start Cutscene
        /// <summary>
        /// Starts a cutscene after every pending scene, character, skinned mesh and inventory item
        /// load has finished, polling once per frame. It then sets up sound, seating, events, the
        /// timeline, UI and fades in that order. _playableDirector2 and _timelineAsset2 are not
        /// read here.
        /// </summary>
        private static IEnumerator DirectTeleport(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, bool _shutdownProcesses = false, PlayableDirector _playableDirector2 = null, TimelineAsset _timelineAsset2 = null, DirectorWrapMode _wrapMode = DirectorWrapMode.Hold, bool _keepOnChairIfItWas = false)
        {
            DebugLogList.LogCutscene("DirectTeleport " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            // Inactive children are included, so spawners under disabled objects also spawn.
            CutsceneCharacterSpawner[] characters = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);

            foreach (CutsceneCharacterSpawner item in characters) item.Spawn();

            // Spawn may only start the spawning, so the shared counter is polled until it returns
            // to zero. A counter that never reaches zero stalls this coroutine.
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Multiplan).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Portatil).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Manta).OnCutsceneStarts();
            }

            #region OnContainerStart
            CONTAINER.ActivateChildContainer();
            CONTAINER.AssignActionMap();

            // The video player check gates only the real-world SFX mute; the other sound calls
            // always run.
            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);

            BanqueSonore.PauseSoundBankScreensaver(false);

            CutsceneTrackManager.Turnon(_playableDirector, _timelineAsset, true, characters);

            CONTAINER.CheckVolumes();

            // Seat state is stored in statics, so a second start before the end overwrites the
            // first saved position.
            wasInPupitre = Pupitre.GetCurrentlyUsed();

            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;

                // The inner null check repeats a value just read into wasOnChair, so the warning
                // branch is only reached if currentChair changes between the two reads.
                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                        MSG.AffDebugInfo(CONTAINER.gameObject.name + " on Chair but don't have a currentChair saved");
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(true);
                        // The player is re-seated when the cutscene stays on the desk the player
                        // used, or when the player is repositioned to the same desk type as the
                        // chair.
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair();
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            // Start events are keyed by the linked director's asset name, which may differ from
            // _timelineAsset.
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);

            ReadmeOverlay.HideQuick();
            BubbleThoughtManager.HideFast();

            //Play Timeline
            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsDirector_2DCinematic() || CONTAINER.shutMusicDown) BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            #region RealPlayerParameter Anim Actions
            if (RealPlayerParametersV2.instance)
            {
                // A reposition object overrides the saved chair, so the player is not put back on
                // it.
                if (CONTAINER.repositionObject != null) wasOnChair = null;

                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.InCutscene);
            }
            #endregion

            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.CheckDoorFX(CONTAINER);
            RadialMenuV2.VisibilityCheck();

            #region Elevator Action
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction();
            #endregion
            #region Screen Action
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.OnCutsceneStarted();
            #endregion
            #region Audio Action
            #endregion

            CursorManager.Check();

            // Removing before adding keeps exactly one subscription when the same director is
            // started again.
            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene("<color=#76CB9E>" + _playableDirector);
            #endregion

            ReadmeOverlay.authorized = false;

            cutscenePlayer.OnCutsceneStarted();

            // A configured start fade wins. Only when the start fade is None does a pending forced
            // fade-out apply.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsAbleToFade()) FadeManager.instance.DoFadeIn(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOut(FadeType.Dark);

            // The forced fade-out is used up by this start.
            forceFadeOutOnNextCT = false;

            yield break;
        }

        /// <summary>
        /// Video-effect variant of DirectTeleport. It spawns characters with Spawn(true), uses the
        /// Guardian connection instead of Portatil, and leaves the readme overlay authorized.
        /// </summary>
        private static IEnumerator DirectTeleport_VideoFX(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, bool _shutdownProcesses = false, PlayableDirector _playableDirector2 = null, TimelineAsset _timelineAsset2 = null, DirectorWrapMode _wrapMode = DirectorWrapMode.Hold, bool _keepOnChairIfItWas = false)
        {
            DebugLogList.LogCutscene("DirectTeleport " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            CutsceneCharacterSpawner[] characters = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);

            foreach (CutsceneCharacterSpawner item in characters) item.Spawn(true);

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Multiplan).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Guardian).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Manta).OnCutsceneStarts();
            }

            #region OnContainerStart
            CutsceneManager.CONTAINER.ActivateChildContainer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            BanqueSonore.PauseSoundBank(false);

            CutsceneTrackManager.Turnon(_playableDirector, _timelineAsset, true, characters);

            CONTAINER.CheckVolumes(true, true);

            wasInPupitre = Pupitre.GetCurrentlyUsed();

            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;

                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                        MSG.AffDebugInfo(CONTAINER.gameObject.name + " On Chair but don't have a currentChair saved");
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(forceInstant: true, forceSeat: true);

                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair();
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);

            ReadmeOverlay.Hide();
            BubbleThoughtManager.Kill();

            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsDirector_2DVideo() || CONTAINER.shutMusicDown) BanqueSonore.OnCutsceneShutdownMusic_Started();

            #region RealPlayerParameter Anim Actions
            if (RealPlayerParametersV2.instance)
            {
                if (CONTAINER.repositionObject != null) wasOnChair = null;

                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.InCutsceneVideoFX);
            }
            #endregion

            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.CheckDoorFX(CONTAINER);
            RadialMenuV2.VisibilityCheck();

            #region Elevator Action
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction(true);
            #endregion
            #region Screen Action
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneVideoFXStart();
            #endregion
            #region Audio Action
            #endregion

            CursorManager.Check();

            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene($"cutscene {_playableDirector}");
            #endregion

            ReadmeOverlay.authorized = true;

            cutscenePlayer.OnCutsceneStarted();

            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsFadingScreen_Out()) FadeManager.instance.DoFadeInQuick(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOut(FadeType.None);

            // Unlike the other routines except HoldingCase, this one leaves a forced fade-out
            // pending for the next cutscene.
            forceFadeOutOnNextCT = true;

            yield break;
        }

        /// <summary>
        /// Quick variant. The sound bank is paused, and the seated animation runs with the
        /// quick-transition pause.
        /// </summary>
        private static IEnumerator QuickTeleport(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, bool _shutdownProcesses = false, PlayableDirector _playableDirector2 = null, TimelineAsset _timelineAsset2 = null, DirectorWrapMode _wrapMode = DirectorWrapMode.Hold, bool _keepOnChairIfItWas = false)
        {
            DebugLogList.LogCutscene("QuickTeleport " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            CutsceneCharacterSpawner[] characters = CutsceneManager.CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);

            foreach (CutsceneCharacterSpawner item in characters) item.Spawn();

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Multiplan).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Portatil).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Manta).OnCutsceneStarts();
            }

            #region OnContainerStart
            CONTAINER.ActivateChildContainer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            BanqueSonore.PauseSoundBank(true);

            CutsceneTrackManager.Turnon(_playableDirector, _timelineAsset, true, characters);

            CONTAINER.CheckVolumes(true);

            wasInPupitre = Pupitre.GetCurrentlyUsed();

            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;

                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                        MSG.AffDebugInfo(CONTAINER.gameObject.name + " On Chair but don't have a currentChair saved");
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(forceSeat: true);
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair();
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);
            ReadmeOverlay.HideQuick();
            BubbleThoughtManager.Kill();

            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsCinematic3D() || CONTAINER.shutMusicDown) BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            #region RealPlayerParameter Anim Actions
            if (RealPlayerParametersV2.instance)
            {
                if (CONTAINER.repositionObject != null) wasOnChair = null;
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.QuickTransition);
            }
            #endregion

            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.CheckDoorFX(CONTAINER);
            RadialMenuV2.VisibilityCheck();

            #region Elevator Action
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction();
            #endregion
            #region Screen Action
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneStart();
            #endregion
            #region Audio Action
            #endregion

            CursorManager.Check();

            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene($"Cutscene {_playableDirector}");

            ReadmeOverlay.authorized = false;

            cutscenePlayer.OnCutsceneStarted();
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsFadingScreen_Out()) FadeManager.instance.DoFadeInQuick(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOutQuick(FadeType.Dark);
            #endregion

            forceFadeOutOnNextCT = false;

            yield break;
        }

        /// <summary>
        /// Quick video-effect variant. The cutscene sound is muted, and characters spawn with
        /// Spawn(true).
        /// </summary>
        private static IEnumerator QuickTeleport_VideoFX(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, bool _shutdownProcesses = false, PlayableDirector _playableDirector2 = null, TimelineAsset _timelineAsset2 = null, DirectorWrapMode _wrapMode = DirectorWrapMode.Hold, bool _keepOnChairIfItWas = false)
        {
            DebugLogList.LogCutscene("QuickTeleport " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            CutsceneCharacterSpawner[] characters = CutsceneManager.CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);

            foreach (CutsceneCharacterSpawner item in characters) item.Spawn(true);

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Multiplan).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Guardian).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Manta).OnCutsceneStarts();
            }

            #region OnContainerStart
            CutsceneManager.CONTAINER.ActivateChildContainer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            BanqueSonore.MuteCutscene();

            CutsceneTrackManager.Turnon(_playableDirector, _timelineAsset, true, characters);

            CONTAINER.CheckVolumes(true, true);

            wasInPupitre = Pupitre.GetCurrentlyUsed();

            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;

                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                        MSG.AffDebugInfo(CONTAINER.gameObject.name + " On Chair but don't have a currentChair saved");
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(forceInstant: false, forceSeat: true);
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair();
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);

            ReadmeOverlay.Hide();
            BubbleThoughtManager.Kill();

            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsCinematic3D() || CONTAINER.shutMusicDown) BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            #region RealPlayerParameter Anim Actions
            if (RealPlayerParametersV2.instance)
            {
                if (CONTAINER.repositionObject != null) wasOnChair = null;
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.QuickTransition);
            }
            #endregion

            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.CheckDoorFX(CONTAINER);
            RadialMenuV2.VisibilityCheck();

            #region Elevator Action
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction();
            #endregion
            #region Screen Action
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneStart();
            #endregion
            #region Audio Action
            #endregion

            CursorManager.Check();

            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene($"Cutscene {_playableDirector}");

            ReadmeOverlay.authorized = false;

            cutscenePlayer.OnCutsceneStarted();
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsAbleToFade()) FadeManager.instance.DoFadeInQuick(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOutQuick(FadeType.Dark);
            #endregion

            forceFadeOutOnNextCT = false;

            yield break;
        }

        /// <summary>
        /// Holding variant. Only active spawners are gathered, the video player is assigned before
        /// the mutes, and the readme overlay stays authorized.
        /// </summary>
        private static IEnumerator HoldingCase(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, bool _shutdownProcesses = false, PlayableDirector _playableDirector2 = null, TimelineAsset _timelineAsset2 = null, DirectorWrapMode _wrapMode = DirectorWrapMode.Hold, bool _keepOnChairIfItWas = false)
        {
            DebugLogList.LogCutscene("DirectHolding " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            // Passing false skips spawners on inactive objects, unlike the other start routines.
            CutsceneCharacterSpawner[] characters = CutsceneManager.CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(false);

            for (int i = 0; i < characters.Length; i++) characters[i].Spawn(true);

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Multiplan).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Guardian).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Manta).OnCutsceneStarts();
            }

            #region OnContainerStart
            CONTAINER.ActivateChildContainer();
            CONTAINER.AssignVideoPlayer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(false);
            BanqueSonore.MuteCutscene(false);

            CutsceneTrackManager.Turnon(_playableDirector, _timelineAsset, true, characters);

            CONTAINER.CheckVolumes(true, false);

            wasInPupitre = Pupitre.GetCurrentlyUsed();

            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;

                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                        MSG.AffDebugInfo(CONTAINER.gameObject.name + " On Chair but don't have a currentChair saved");
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(forceInstant: true, forceSeat: true);
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);

            ReadmeOverlay.Hide();
            BubbleThoughtManager.Hide();

            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsDirector_2DCinematic() || CONTAINER.shutMusicDown) BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            #region RealPlayerParameter Anim Actions
            if (RealPlayerParametersV2.instance)
            {
                if (CONTAINER.repositionObject != null) wasOnChair = null;
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.QuickTransition);
            }
            #endregion

            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.OnCutsceneStarted(CONTAINER);
            RadialMenuV2.VisibilityCheck();

            #region Elevator Action
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction();
            #endregion
            #region Screen Action
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneStart();
            #endregion
            #region Audio Action
            #endregion

            CursorManager.Check();

            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene($"Cutscene {_playableDirector}");

            ReadmeOverlay.authorized = true;

            cutscenePlayer.OnCutsceneStarted();
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsFadingScreen_Out()) FadeManager.instance.DoFadeIn(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOutQuick(FadeType.None);
            #endregion

            // Leaves a forced fade-out pending for the next cutscene.
            forceFadeOutOnNextCT = true;

            yield break;
        }
        #endregion

        #region End Cutscene
        public static void OnCutsceneEnded(FadeType fadeEnd = FadeType.None)
        {
            // Captured before anything runs so the fade helper still sees the container that just
            // ended.
            CutsceneContainer prevContainer = CONTAINER;

            // Unsubscribed first so a later stop of this director cannot run the end sequence a
            // second time.
            CONTAINER.linkedDirector.stopped -= OnPlayableDirectorStopped;

            if(ReadmeOverlay.mustShowInUnloading) ReadmeOverlay.ProcessReadme(true);

            CONTAINER.DestroyLightParticles();

            Debug.Log(CONTAINER.terminateLocation);

            switch (CONTAINER.terminateLocationState)
            {
                case LocationState.Everything:

                    GameObject prefab_onEnd = null;
                    Vector3 prefab_pos = Vector3.zero;
                    Quaternion prefab_rot = new Quaternion();

                    // Position and rotation stay zero and identity-less unless the player reports
                    // a terminate prefab.
                    if (cutscenePlayer.GetPrefabTerminate(ref prefab_onEnd))
                    {
                        prefab_pos = cutscenePlayer.CutsceneGetPrefabTrans().position;
                        prefab_rot = cutscenePlayer.CutsceneGetPrefabTrans().rotation;
                    }

                    // With no game mode the game returns to title first. The player state is reset
                    // only inside that callback, after the title return has started.
                    if (VarG.gameMode == GameMode.None)
                    {
                        IFSCL.QAManager.QualityAssuranceManager.ReturnToTitle(() =>
                        {
                            RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);

                            if (DebugManager.bypassLoadSlotForTest)
                            {
                                WorldFade.FadeIn(true, VarG.achievementObtainedText, CONTAINER.toEndTransitionText, () => { done(); });
                            }
                            else
                            {
                                PoolCaches.OnCutsceneEnded(true, done);
                            }
                        }, true);
                    }
                    else if (VarG.gameMode == GameMode.Story)
                    {
                        RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);

                        if (DebugManager.bypassLoadSlotForTest)
                        {
                            WorldFade.FadeIn(true, VarG.achievementObtainedText, CONTAINER.toEndTransitionText, () => { done(); });
                        }
                        else
                        {
                            PoolCaches.OnCutsceneEnded(true, done);
                        }
                    }
                        

                    // Shared completion for both game-mode branches. It runs after the pool caches
                    // or the world fade finish, and prefab_onEnd, prefab_pos and prefab_rot are
                    // captured from above.
                    void done()
                    {
                        CONTAINER.OnContainerEnd();

                        if (VarG.gameMode == GameMode.Story)
                        {
                            if (DebugManager.levelTestActivated)
                            {
                                DebugLevelManager.QuitLevel(prefab_onEnd, prefab_pos, prefab_rot);
                            }
                            else
                                ChapterManager.OnCutsceneEnded_CheckStep();
                        }
                        else if (VarG.gameMode == GameMode.None)
                        {
                            LG_Manager.LoadUIScene();
                            BanqueSonore.OnCutsceneShutdownMusic_End();
                        }
                    }

                    break;

                // Ends in place: the container is torn down, the player, UI and sound are
                // restored, and the container task is marked complete for the current step.
                case LocationState.RealWorld_or_Sandbox:
                    CONTAINER.DeactivateChildContainer();
                    CONTAINER.OnContainerEnd();

                    // Runs after OnContainerEnd but before the task completion and the player
                    // restore, so delayed events fire before the world state is put back.
                    fadeOutFromPreviousContainer();

                    MissionManager.CompleteContainerTask(ChapterManager.currentStep, CONTAINER.thisContainerNumber);

                    RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);

                    CONTAINER.DeactivateChildContainer();

                    CONTAINER.AssignActionMap();

                    SystemWorldCanvas.CutsceneEnd();

                    BubbleThoughtManager.Kill();
                    RadialMenuV2.VisibilityCheck();

                    if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneEnd();


                    BanqueSonore.PauseSoundBankScreensaver(true);
                    BanqueSonore.OnCutsceneShutdownMusic_End();

                    if (VoiceActorPlayer.instance) VoiceActorPlayer.instance.StopClips();

                    IFSCL.UI.HUDV2.RefreshHUDMask();


                    if (Elevator3D.scenePersist_elevator != null)
                        Elevator3D.scenePersist_elevator.OnCutsceneEnded();

                    // A recap step hands control back to the chapter and is cleared at once so the
                    // callback runs once, then the screen is darkened quickly.
                    if ((VarG.gameMode == GameMode.Story) && ChapterManager.recapStepping)
                    {
                        ChapterManager.RecapOrTest_Callback();
                        ChapterManager.recapStepping = false;
                        FadeManager.instance.DoFadeInQuick(FadeType.Dark);
                    }
                    else if (VarG.gameMode == GameMode.None)
                    {
                        LG_Manager.LoadUIScene();
                    }

                    break;
            }

            // Local helper. It reads prevContainer, captured before any of the end steps ran, and
            // fadeEnd from the enclosing call.
            void fadeOutFromPreviousContainer()
            {
                EventResultAction.OnCutsceneEnded_CallDelayedEvents();

                // Light containers and a null previous container never fade, but delayed events
                // above have already fired for them.
                if (prevContainer == null || prevContainer.GetType() == typeof(LightCutsceneContainer)) return;

                // A fade-out already running is left alone rather than restarted.
                if (FadeManager.IsFadingScreen_Out()) return;

                // A story loading step that will itself call a cutscene skips the fade-out. It
                // goes dark at once instead and leaves forceFadeOutOnNextCT set, so the next start
                // routine (or the stop handler) fades out from black.
                if (VarG.gameMode == GameMode.Story && QuickScene.instance == null && ChapterManager.stepContainers[ChapterManager.currentStep].isLoadingStep && ChapterManager.stepContainers[ChapterManager.currentStep].WillCurrentStepCallCT())
                {
                    MSG.AffDebugInfo("currentStepWillCallCT, we don't fade out from previous CT but we force fadeOut on next CT if there isn't one");
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 0f, null);
                    forceFadeOutOnNextCT = true;
                    return;
                }

                DebugLogList.LogCutscene("DoFadeOut from cutsceneContainer " + prevContainer.name);
                FadeManager.instance.DoFadeOut(fadeEnd, 0.5f, null, 0f);
            }
        }
        #endregion

        /// <summary>
        /// Subscribed to the director's stopped event by each start routine. A non-None fade skips
        /// the ending branch, so ending in that case has to be triggered elsewhere.
        /// </summary>
        public static void OnPlayableDirectorStopped(PlayableDirector _playableDirector)
        {
            ReadmeOverlay.AssignActionMap();
            cutscenePlayer.OnFionaChargeBar_TreeMoveString();
            CursorManager.Check();

            CutsceneContainer _endingCT = CONTAINER;
            cutsceneEnding_CT = _endingCT;

            // Fade to apply when the director stops. A Dark end fade with a zero
            // toEndHasTransitionText, or a pending forceFadeOutOnNextCT, collapses to None, which
            // is what lets the cutscene end right here. For example, fadeEnd Dark with
            // toEndHasTransitionText 0 gives None; fadeEnd Dark with toEndHasTransitionText 1 and
            // no forced fade keeps Dark.
            FadeType _asotrCT = ((cutsceneEnding_CT.fadeEnd == FadeType.Dark && cutsceneEnding_CT.toEndHasTransitionText == 0) || forceFadeOutOnNextCT) ? FadeType.None : cutsceneEnding_CT.fadeEnd;
            // The slow-fade request only survives while a forced fade-out is pending; otherwise it
            // is cleared before the check below may set it again.
            if (!forceFadeOutOnNextCT) forceFadeSlowOnNextCT = false;

            if (_asotrCT == FadeType.None)
            {
                // Light containers, or no container at all, stop here and never reach
                // OnCutsceneEnded.
                if (cutsceneEnding_CT == null || cutsceneEnding_CT.GetType() == typeof(LightCutsceneContainer)) return;
            }

            // With a QuickScene present and a Dark end fade, the next cutscene is asked to fade in
            // slowly.
            if(!forceFadeOutOnNextCT && cutsceneEnding_CT.fadeEnd == FadeType.Dark && QuickScene.instance != null)
            {
                CutsceneManager.forceFadeSlowOnNextCT = true;
            }

            if (_asotrCT == FadeType.None)
            {
                // OnCutsceneEnded is skipped only for container 0 of a story loading step, before
                // the open space first spawn has run and outside a QuickScene. In every other None
                // case the cutscene ends at once.
                if (!(VarG.gameMode == GameMode.Story && cutsceneEnding_CT.thisContainerNumber == 0 && QuickScene.instance == null && !IFSCL.OpenSpaceController.FirstSpawnOpenSpace.hasDone && ChapterManager.stepContainers[ChapterManager.currentStep].isLoadingStep && ChapterManager.stepContainers[ChapterManager.currentStep].currentStepWasALoadingStep)) OnCutsceneEnded();
                // Runs whether or not OnCutsceneEnded was called above, so a loading step still
                // advances when the end was skipped.
                if (cutsceneEnding_CT.onLoadingCheck) ChapterManager.CheckStepLoading_CallBack();
            }
        }

        #region Variables
        public static bool cutsceneStarted;

        //Previous Position?
        static Pupitre wasInPupitre;
        /// <summary>
        /// Saved at start and cleared when a reposition object exists; passed to the player
        /// animation at start.
        /// </summary>
        static Chair wasOnChair;

        public static CutsceneContainer _CONTAINER;

        /// <summary>
        /// Set by the end fade logic and by some start routines; consumed by the stop handler and
        /// the fade branch of the next start.
        /// </summary>
        public static bool forceFadeOutOnNextCT;
        public static bool forceFadeSlowOnNextCT;

        /// <summary>
        /// Falls back to CutsceneContainer.GetInstance when no container has been assigned, logging
        /// a warning, so callers never see null from this getter unless GetInstance itself returns
        /// null.
        /// </summary>
        public static CutsceneContainer CONTAINER
        {
            get
            {
                if (_CONTAINER) return _CONTAINER;
                else
                {
                    Debug.LogWarning("Issue AFFECTATION CONTAINER?");
                    return CutsceneContainer.GetInstance;
                }
            }

            set { _CONTAINER = value; }
        }

        static CutsceneContainer cutsceneEnding_CT;
        #endregion
    }

}
