/*
 * Five coroutines start a cutscene on the shared CONTAINER and differ only in the flags they pass
 * to sound, seating, overlay, elevator, screen and fade calls. Each polls, once per frame, the
 * loading counters of SceneLoadManager, CutsceneCharacterSpawner, LG_3dSwap and InventoryManager.
 * It then binds tracks, saves the seat in the statics wasInPupitre and wasOnChair, runs start
 * events and plays the timeline. Next it attaches OnPlayableDirectorStopped and fades. Each
 * routine reads the static forceFadeOutOnNextCT for its fade and then sets it, so the routine used
 * last decides the next start's fade.
 */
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
            // _timelineAsset.name is read before any wait, so a null timeline asset throws here
            // before anything else runs.
            DebugLogList.LogCutscene("DirectTeleport " + _timelineAsset.name);
            // The warning is logged once, with the count at entry. The wait loop below does not
            // log again.
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            // Inactive children are included, so spawners under disabled objects also spawn.
            CutsceneCharacterSpawner[] characters = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);

            // Every spawner found is told to spawn, and the same array is passed to AssignBindings
            // below.
            foreach (CutsceneCharacterSpawner item in characters) item.Spawn();

            // Spawn may only start the spawning, so the shared counter is polled until it returns
            // to zero. A counter that never reaches zero stalls this coroutine.
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            // The counters are waited on one after another, not together, so a counter that rises
            // again after its own loop has ended is not waited on.
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            // With _shutdownProcesses false, or before every program has loaded, the connection
            // programs are not told that a cutscene started.
            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                // Three instances are notified: GetA_SC, GetA_LP and the one on OSTarget.PC_J.
                // Each lookup result is used without a null check, so all three must exist once
                // allPrgLoaded is true.
                ProgramsF.GetA_SC<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetA_LP<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).OnCutsceneStarts();
            }

            #region OnContainerStart
            // The container's child is activated before sound, bindings and volumes are handled,
            // so those steps act on an active container.
            CONTAINER.ActivateChildContainer();
            CONTAINER.AssignActionMap();

            // The video player check gates only the real-world SFX mute; the other sound calls
            // always run.
            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);

            // This routine resumes the screensaver sound bank, where the other variants call
            // PauseSoundBank or MuteCutscene instead.
            BanqueSonore.PauseSoundBankScreensaver(false);

            // Bindings are assigned before Play below, so the timeline starts with its tracks
            // already bound.
            CutsceneTrackManager.AssignBindings(_playableDirector, _timelineAsset, true, characters);

            CONTAINER.CheckVolumes();

            // Seat state is stored in statics, so a second start before the end overwrites the
            // first saved position.
            wasInPupitre = Pupitre.GetCurrentlyUsed();

            // Unity's implicit object test means a missing or destroyed player skips all seat
            // handling, and wasOnChair then keeps whatever an earlier start stored.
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
                        // The player always leaves the chair first. The branches below only decide
                        // whether the sitting animation plays again.
                        RealPlayerParametersV2.instance.LeaveChair(true);
                        // The player is re-seated when the cutscene stays on the desk the player
                        // used, or when the player is repositioned to the same desk type as the
                        // chair.
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            // Example: stayOnPupitre false, repositionPlayer true and
                            // repopOnPupitre equal to the chair's pupitreType plays the sitting
                            // animation. With a different pupitreType and stayOnPupitre false,
                            // neither branch runs.
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            // wasOnChair is already non-null inside this block, so this branch
                            // runs whenever stayOnPupitre is set and the first test failed, for
                            // example when no desk was in use.
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            // The array is walked by index, so an empty array runs no events. A null onStartEvents
            // or linkedDirector would throw here.
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            // Start events are keyed by the linked director's asset name, which may differ from
            // _timelineAsset.
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);

            // The overlay and the thought bubble are cleared before the timeline starts playing.
            ReadmeOverlay.HideQuick();
            BubbleThoughtManager.HideFast();

            //Play Timeline
            _playableDirector.Play(_timelineAsset, _wrapMode);

            // Music shutdown runs for 2D cinematics or when the container asks for it, and
            // shutSfxDown is passed through unchanged.
            if (cutscenePlayer.IsDirector_2DCinematic() || CONTAINER.shutMusicDown) BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            #region RealPlayerParameter Anim Actions
            if (RealPlayerParametersV2.instance)
            {
                // A reposition object overrides the saved chair, so the player is not put back on
                // it.
                if (CONTAINER.repositionObject != null) wasOnChair = null;

                // OnCutsceneStarted receives the container and the keep-on-chair flag before
                // OnStartDynamicTalk_OrCutscene gets the saved seat, which is null when a
                // reposition object exists.
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                // The pause value differs per routine: InCutscene here, InCutsceneVideoFX for the
                // video variant and QuickTransition for the quick and holding routines.
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.InCutscene);
            }
            #endregion

            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.CheckDoorFX(CONTAINER);
            RadialMenuV2.VisibilityCheck();

            #region Elevator Action
            // Elevator3D.Instance is tested with Unity's implicit bool, so a destroyed elevator is
            // skipped just like a missing one.
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction();
            #endregion
            #region Screen Action
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.OnCutsceneStarted();
            #endregion
            #region Audio Action
            #endregion

            // The cursor check runs after the UI, elevator and screen calls above have taken
            // effect.
            CursorManager.Check();

            // Removing before adding keeps exactly one subscription when the same director is
            // started again.
            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene("<color=#76CB9E>" + _playableDirector);
            #endregion

            // Cleared here. The video-effect and holding variants set it true instead.
            ReadmeOverlay.authorized = false;

            // Called after the stopped handler is attached, so the end callback is already in
            // place when the player is told that the cutscene started.
            cutscenePlayer.OnCutsceneStarted();

            // A configured start fade wins. Only when the start fade is None does a pending forced
            // fade-out apply.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsAbleToFade()) FadeManager.instance.DoFadeIn(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOut(FadeType.Dark);

            // The forced fade-out is used up by this start.
            forceFadeOutOnNextCT = false;

            // If every counter was already zero, the routine never yielded, and the whole start
            // ran within the first step of the coroutine.
            yield break;
        }

        /// <summary>
        /// Video-effect variant of DirectTeleport. It spawns characters with Spawn(true), uses the
        /// Guardian connection instead of Portatil, and leaves the readme overlay authorized.
        /// </summary>
        private static IEnumerator DirectTeleport_VideoFX(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, bool _shutdownProcesses = false, PlayableDirector _playableDirector2 = null, TimelineAsset _timelineAsset2 = null, DirectorWrapMode _wrapMode = DirectorWrapMode.Hold, bool _keepOnChairIfItWas = false)
        {
            // The log reuses the DirectTeleport label, so log lines alone do not tell these two
            // routines apart.
            DebugLogList.LogCutscene("DirectTeleport " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            CutsceneCharacterSpawner[] characters = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);

            // Spawn(true) here, against the plain Spawn() of DirectTeleport and QuickTeleport.
            foreach (CutsceneCharacterSpawner item in characters) item.Spawn(true);

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetA_SC<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetA_LP<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).OnCutsceneStarts();
            }

            #region OnContainerStart
            // No AssignActionMap call follows here, unlike in DirectTeleport.
            CutsceneManager.CONTAINER.ActivateChildContainer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            BanqueSonore.PauseSoundBank(false);

            CutsceneTrackManager.AssignBindings(_playableDirector, _timelineAsset, true, characters);

            // CheckVolumes gets two true flags here. DirectTeleport calls it with none,
            // QuickTeleport with one true, and HoldingCase with true and false.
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
                        // LeaveChair gets direct true, the same value DirectTeleport passes
                        // positionally. QuickTeleport_VideoFX passes false.
                        RealPlayerParametersV2.instance.LeaveChair(direct: true);

                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            // In this routine both re-seat branches pass true to PlaySittingChair.
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                    }
                }
            }
            #endregion

            #region ContainerEventStart && Anims && FadeIn
            EventResultAction[] _onStartEvents = CONTAINER.onStartEvents;
            for (int e = 0; e < _onStartEvents.Length; e++) _onStartEvents[e].InvokeConditionEvent(CONTAINER.linkedDirector.playableAsset.name, true);

            // Uses Hide and Kill rather than the HideQuick and HideFast of DirectTeleport.
            ReadmeOverlay.Hide();
            BubbleThoughtManager.Kill();

            _playableDirector.Play(_timelineAsset, _wrapMode);

            // The test is IsDirector_2DVideo, and shutSfxDown is not passed, unlike in the other
            // four routines.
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
            // CutAction(true) here. The other routines call it with no argument.
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction(true);
            #endregion
            #region Screen Action
            // The screen call differs per routine: OnCutsceneStarted in DirectTeleport,
            // CutsceneVideoFXStart here and CutsceneStart in the other three.
            if (RealWorldCanvas.instance) RealWorldCanvas.instance.CutsceneVideoFXStart();
            #endregion
            #region Audio Action
            #endregion

            CursorManager.Check();

            _playableDirector.stopped -= CutsceneManager.OnPlayableDirectorStopped;
            _playableDirector.stopped += CutsceneManager.OnPlayableDirectorStopped;

            DebugLogList.LogCutscene($"cutscene {_playableDirector}");
            #endregion

            // Left true here, as in HoldingCase, while the remaining three routines set it false.
            ReadmeOverlay.authorized = true;

            cutscenePlayer.OnCutsceneStarted();

            // Example: fadeStart set and no fade-out in progress gives a quick fade-in. fadeStart
            // None with the flag pending from an earlier start gives DoFadeOut(FadeType.None).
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
            // Logged as QuickTeleport, the same label that QuickTeleport_VideoFX uses.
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
                ProgramsF.GetA_SC<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetA_LP<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).OnCutsceneStarts();
            }

            #region OnContainerStart
            CONTAINER.ActivateChildContainer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            BanqueSonore.PauseSoundBank(true);

            CutsceneTrackManager.AssignBindings(_playableDirector, _timelineAsset, true, characters);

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
                        RealPlayerParametersV2.instance.LeaveChair();
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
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

            // Music shutdown here is keyed on IsCinematic3D rather than a 2D check, and
            // QuickTeleport_VideoFX uses the same test.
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
            // Both fades are quick: a quick fade-in for a set fadeStart, or a quick dark fade-out
            // when fadeStart is None and the flag is pending.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsFadingScreen_Out()) FadeManager.instance.DoFadeInQuick(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOutQuick(FadeType.Dark);
            #endregion

            // Cleared whether or not the fade-out above ran, so a pending request lasts for
            // exactly one start.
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
                ProgramsF.GetA_SC<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetA_LP<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).OnCutsceneStarts();
            }

            #region OnContainerStart
            CutsceneManager.CONTAINER.ActivateChildContainer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            // The same method gets false from HoldingCase.
            BanqueSonore.MuteCutscene(true);

            CutsceneTrackManager.AssignBindings(_playableDirector, _timelineAsset, true, characters);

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
                        // The only routine that passes false for direct.
                        RealPlayerParametersV2.instance.LeaveChair(direct: false);
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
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
            // The fade-in test uses IsAbleToFade as DirectTeleport does, not the
            // IsFadingScreen_Out test of the other three.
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
            // Logged as DirectHolding, a label no other routine uses.
            DebugLogList.LogCutscene("DirectHolding " + _timelineAsset.name);
            if (SceneLoadManager.scenesBeingLoaded.Count != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + SceneLoadManager.scenesBeingLoaded.Count + "scenesBeingLoaded");

            while (SceneLoadManager.scenesBeingLoaded.Count != 0) yield return new WaitForEndOfFrame();

            // Passing false skips spawners on inactive objects, unlike the other start routines.
            CutsceneCharacterSpawner[] characters = CutsceneManager.CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(false);

            // Every gathered spawner is spawned with Spawn(true), walked by index rather than
            // foreach.
            for (int i = 0; i < characters.Length; i++) characters[i].Spawn(true);

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + CutsceneCharacterSpawner.charactersBeingSpawned + "charactersBeingSpawned");

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + LG_3dSwap.skinnedMeshesBeingLoaded + "skinnedMeshesBeingLoaded");

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0) yield return new WaitForEndOfFrame();

            if (InventoryManager.itemsBeingSpawned != 0) DebugLogList.LogCutscene("[ICON_WARNING_BROKEN_2]" + InventoryManager.itemsBeingSpawned + "itemsBeingSpawned");

            while (InventoryManager.itemsBeingSpawned != 0) yield return new WaitForEndOfFrame();

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetA_SC<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetA_LP<PrgConnexionLyoko>().OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).OnCutsceneStarts();
            }

            #region OnContainerStart
            CONTAINER.ActivateChildContainer();
            CONTAINER.AssignVideoPlayer();

            if (CONTAINER.videoPlayer) BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            // Passes false, where QuickTeleport_VideoFX passes true to this same method.
            BanqueSonore.MuteCutscene(false);

            CutsceneTrackManager.AssignBindings(_playableDirector, _timelineAsset, true, characters);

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
                        RealPlayerParametersV2.instance.LeaveChair(direct: true);
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) ||
                        (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            // The first re-seat branch passes true and the else branch below
                            // passes false, so which test matched changes the sitting call here.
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
            // BubbleThoughtManager.Hide here, while the others use HideFast or Kill.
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
            // Calls RealUnitUtilities.OnCutsceneStarted, where every other routine calls
            // CheckDoorFX.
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
            // A normal-speed fade-in behind the IsFadingScreen_Out test, but a quick fade-out with
            // FadeType.None when the flag is pending.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsFadingScreen_Out()) FadeManager.instance.DoFadeIn(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT) FadeManager.instance.DoFadeOutQuick(FadeType.None);
            #endregion

            // Leaves a forced fade-out pending for the next cutscene.
            forceFadeOutOnNextCT = true;

            yield break;
        }
        #endregion

    }

}
