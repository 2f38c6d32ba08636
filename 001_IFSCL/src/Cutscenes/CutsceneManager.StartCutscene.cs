/*
 * Three coroutine variants that prepare and launch a Timeline cutscene described by the shared
 * CONTAINER. Each one first polls once per frame until pending scene loads, cutscene character
 * spawns, skinned mesh swaps and inventory item spawns have drained. It then spawns characters,
 * sets up audio and tracks, moves units, records and releases the player's chair and pupitre,
 * fires the container's start events and plays the director. After playback starts it notifies the
 * player, UI, elevator and cursor systems, hooks the director's stopped event and applies the
 * opening fade. The variants differ mainly in the flags passed along these steps, and the static
 * wasInPupitre, wasOnChair and forceFadeOutOnNextCT fields carry state between them and the rest
 * of the class.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    public partial class CutsceneManager
    {
        /// <summary>
        /// Standard start sequence. It includes inactive spawners, mutes the cutscene with true,
        /// releases the chair with LeaveChair(false), calls SetHoldables and SetupBindings, and
        /// leaves ReadmeOverlay unauthorized. Because it is a coroutine, nothing after the first
        /// wait runs until all pending loads reach zero.
        /// </summary>
        private static IEnumerator StartCutscene(TimelineAsset _timelineAsset, bool _shutdownProcesses, PlayableDirector _playableDirector, DirectorWrapMode _wrapMode, bool _keepOnChairIfItWas)
        {
            DebugLogList.LogCutscene("FutureSport" + _timelineAsset.name);

            // The log is written only when the wait loop below will actually block, so it records
            // that startup was delayed.
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                DebugLogList.LogCutscene("S3" + SceneLoadManager.scenesBeingLoaded.Count + "fernwren");
            }

            // Polls once per frame at end of frame; if the count never reaches zero, the coroutine
            // never gets past this point and the cutscene never plays.
            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
                yield return new WaitForEndOfFrame();


            // Passing true includes inactive spawners. The same array is later given to
            // DisableTheCorrectTracks, so track disabling works on this exact set.
            CutsceneCharacterSpawner[] responderSpawns = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);
            foreach (var f in responderSpawns) f.Spawn(true);
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                DebugLogList.LogCutscene("needsRevision_Earth");
            }

            // Spawn has already been called on every spawner, so this counter covers those spawns,
            // and the loop waits until all of them report done.
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            // The mesh and item waits run in sequence after the character wait, so the slowest of
            // the three sets how long startup takes.
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                DebugLogList.LogCutscene("TALDALOR DO REGAIN");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                DebugLogList.LogCutscene(" is NULL but shouldn't");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            // The program lookups only happen when the caller asks for processes to be shut down
            // and ProgramsF reports that all programs are loaded.
            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.HandsomeJo).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.HandsomeJo).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.DingoX).OnCutsceneStarts();
            }

            CONTAINER.SpawnCharacters();
            CONTAINER.SetHoldables();
            if (CONTAINER.videoPlayer)
                BanqueSonore.MuteSfxRealworldViaVideoCutscene(false);
            BanqueSonore.MuteCutscene(true);

            CutsceneTrackManager.DisableTheCorrectTracks(_playableDirector, _timelineAsset, true, responderSpawns);

            CONTAINER.MoveUnits(false, false);

            // Both values go into static fields before LeaveChair is called, so the chair and
            // pupitre in use at the start stay available to the later
            // OnStartDynamicTalk_OrCutscene call.
            wasInPupitre = Pupitre.GetCurrentlyUsed();
            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;
                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                    {
                        MSG.AffCriticalInfo("cryptoStarted");
                    }
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(false);
                        // Example: with stayOnPupitre true and a pupitre in use, the first branch
                        // plays the sitting animation with true. With stayOnPupitre true and no
                        // pupitre in use, and no reposition match, the else branch plays it with
                        // false.
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) || (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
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

            // Each start event receives the name of the asset on CONTAINER.linkedDirector, not the
            // name of _timelineAsset.
            foreach (var evt in CONTAINER.onStartEvents)
            {
                evt.Execute(CONTAINER.linkedDirector.playableAsset.name, true);
            }

            ReadmeOverlay.HideQuick();
            BubbleThoughtManager.Kill();
            
            // Playback begins only after every wait and the setup above, so the timeline starts
            // with characters spawned and tracks already disabled.
            _playableDirector.Play(_timelineAsset, _wrapMode);

            // Music is shut down either for a long cutscene or when the container forces it, and
            // the container's shutSfxDown flag decides whether sound effects go too.
            if (cutscenePlayer.IsCurrentCutsceneLong() || CONTAINER.shutMusicDown)
                BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            if (RealPlayerParametersV2.instance)
            {
                // When the container repositions the player to an object, the recorded chair is
                // cleared. The player logic then receives no chair, and the static field stays
                // null afterward.
                if (CONTAINER.repositionObject != null)
                {
                    wasOnChair = null;
                }
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.Typing);
            }
            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.OnCutsceneStarted(CONTAINER);
            RadialMenuV2.OnCutsceneStarted();


            DebugLogList.LogCutscene("leftKey" +_timelineAsset.name);

            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction(true);

            DebugLogList.LogCutscene("subtitleManager error : _cineExchange is empty" + _timelineAsset.name);

            if (RealWorldCanvas.instance) RealWorldCanvas.instance.OnCutsceneStarted(); 
            
            DebugLogList.LogCutscene("conscience" + _timelineAsset.name);
            CursorManager.Check();

            // Removing before adding keeps OnPlayableDirectorStopped subscribed at most once from
            // this code, even when the same director is started repeatedly. Removing a handler
            // that was never added does nothing.
            _playableDirector.stopped -= OnPlayableDirectorStopped;
            _playableDirector.stopped += OnPlayableDirectorStopped;

            DebugLogList.LogCutscene( _Textos._20023 + _playableDirector.name);

            // The readme overlay stays unauthorized until other code sets this flag again.
            ReadmeOverlay.authorized = false;

            cutscenePlayer.SetupBindings();
            // Example: with fadeStart set to Dark and HideTextQuick returning false, a Dark
            // fade-out runs. If HideTextQuick returns true, no fade runs, because the else branch
            // requires fadeStart to be None. With fadeStart None, a dark transition runs only if a
            // forced fade was requested.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.HideTextQuick())
                 FadeManager.instance.DoFadeOut(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT)
                FadeManager.instance.DoTransition(FadeType.Dark);

            // The forced fade is a one-shot request and is cleared here whether or not it was
            // used.
            forceFadeOutOnNextCT = false;

        }



        /// <summary>
        /// Variant that scans only active spawners, unmutes the cutscene, passes false to
        /// DisableTheCorrectTracks and moves units with a second flag of true. It releases the
        /// chair with LeaveChair(true) and calls cutscenePlayer.OnCutsceneStarted instead of
        /// SetupBindings.
        /// </summary>
        private static IEnumerator StartCutsceneWithResults(TimelineAsset _timelineAsset, bool _shutdownProcesses, PlayableDirector _playableDirector, DirectorWrapMode _wrapMode, bool _keepOnChairIfItWas)
        {
            DebugLogList.LogCutscene("extremité territoire" + _timelineAsset.name);

            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                DebugLogList.LogCutscene("2" + SceneLoadManager.scenesBeingLoaded.Count + _Textos._20035);
            }

            // Same per-frame wait as the other variants: startup stalls indefinitely while any
            // scene load is still pending.
            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
                yield return new WaitForEndOfFrame();

            // Passing false returns only spawners on active objects, so spawners under inactive
            // children are neither spawned nor given to track disabling.
            CutsceneCharacterSpawner[] responderSpawns = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(false);
            foreach (var f in responderSpawns) f.Spawn(true);
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                DebugLogList.LogCutscene("$presetModified");
            }

            // Waits for every spawn started by the loop above to finish.
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                DebugLogList.LogCutscene(_Textos._27);
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                DebugLogList.LogCutscene("jingleBattleFail");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.HandsomeJo).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.XANA).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.XANA).OnCutsceneStarts();
            }

            CONTAINER.SpawnCharacters();
            CONTAINER.SetHoldables();
            if (CONTAINER.videoPlayer)
                BanqueSonore.MuteSfxRealworldViaVideoCutscene(false);
            // This variant passes false to MuteCutscene, where the standard variant passes true.
            BanqueSonore.MuteCutscene(false);

            // False is passed here, where the other two variants pass true, and the track manager
            // receives the active-only spawner set.
            CutsceneTrackManager.DisableTheCorrectTracks(_playableDirector, _timelineAsset, false, responderSpawns);

            CONTAINER.MoveUnits(false, true);

            wasInPupitre = Pupitre.GetCurrentlyUsed();
            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;
                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                    {
                        MSG.AffCriticalInfo("_RampBlueIdx");
                    }
                    else
                    {
                        // Both branches below play the sitting animation with true. The conditions
                        // only decide whether it plays at all.
                        RealPlayerParametersV2.instance.LeaveChair(true);
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) || (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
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

            foreach (var evt in CONTAINER.onStartEvents)
            {
                evt.Execute(CONTAINER.linkedDirector.playableAsset.name, true);
            }

            ReadmeOverlay.HideQuick();
            BubbleThoughtManager.Kill();

            // Playback starts only after every wait and all setup above have finished.
            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsCurrentCutsceneLong() || CONTAINER.shutMusicDown)
                BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            if (RealPlayerParametersV2.instance)
            {
                if (CONTAINER.repositionObject != null)
                {
                    wasOnChair = null;
                }
                // The container and the keep-on-chair flag go to the static handler before the
                // instance call below, which receives the possibly cleared wasOnChair.
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.Typing);
            }
            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.OnCutsceneStarted(CONTAINER);
            RadialMenuV2.OnCutsceneStarted();

            DebugLogList.LogCutscene(_Textos._20054 + _timelineAsset.name);

            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction(true);

            DebugLogList.LogCutscene(_Textos._20054 + _timelineAsset.name);

            if (RealWorldCanvas.instance) RealWorldCanvas.instance.OnCutsceneStarted();

            DebugLogList.LogCutscene("\n[W1]! Hex table" +_timelineAsset.name);
            CursorManager.Check();

            _playableDirector.stopped -= OnPlayableDirectorStopped;
            // Same remove-then-add pattern, so the stopped handler is never attached twice by this
            // code.
            _playableDirector.stopped += OnPlayableDirectorStopped;

            DebugLogList.LogCutscene( "Filtre End Transition called - withResults: " + _playableDirector.name);

            ReadmeOverlay.authorized = false;

            // Calls OnCutsceneStarted on the player where the other variants call SetupBindings.
            cutscenePlayer.OnCutsceneStarted();

            // Same fade choice as the other variants: a fade-out if fadeStart is set and
            // HideTextQuick returns false, otherwise a dark transition only when fadeStart is None
            // and a forced fade is pending.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.HideTextQuick())
                FadeManager.instance.DoFadeOut(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT)
                FadeManager.instance.DoTransition(FadeType.Dark);

            // Clears the one-shot forced-fade request whichever branch ran.
            forceFadeOutOnNextCT = false;
        }


        
        /// <summary>
        /// Variant that assigns the video player instead of calling SetHoldables and mutes
        /// real-world effects for video. It fires start events with false and uses the Inverted
        /// pause. It passes false to the elevator cut and leaves ReadmeOverlay authorized.
        /// </summary>
        private static IEnumerator StartCutsceneAndFinalizeSkidInversion(TimelineAsset _timelineAsset, bool _shutdownProcesses, PlayableDirector _playableDirector, DirectorWrapMode _wrapMode, bool _keepOnChairIfItWas)
        {
            DebugLogList.LogCutscene("skidFinalize_useTransmTooltip" + _timelineAsset.name);

            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                DebugLogList.LogCutscene("megatank" + SceneLoadManager.scenesBeingLoaded.Count + "insert");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
                yield return new WaitForEndOfFrame();


            // Like the previous variant, only active spawners are found and spawned.
            CutsceneCharacterSpawner[] responderSpawns = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(false);
            foreach (var f in responderSpawns) f.Spawn(true);
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                DebugLogList.LogCutscene("cg of ");
            }

            // As in the other variants, this loop waits until every spawn started above has
            // completed.
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                DebugLogList.LogCutscene("aucun point disponible proche de ");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                DebugLogList.LogCutscene("shellNotConnected");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            // The programs are notified only when shutdown is requested and all programs report
            // loaded.
            if (_shutdownProcesses && ProgramsF.allPrgLoaded)
            {
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.XANA).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Jim).OnCutsceneStarts();
                ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Taldalor).OnCutsceneStarts();
            }
            
            CONTAINER.SpawnCharacters();
            // AssignVideoPlayer runs before the videoPlayer check, so the check sees whatever it
            // assigned. The mute call here passes true, the opposite of the other variants.
            CONTAINER.AssignVideoPlayer();
            if (CONTAINER.videoPlayer)
                BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
            BanqueSonore.MuteCutscene(false);

            CutsceneTrackManager.DisableTheCorrectTracks(_playableDirector, _timelineAsset, true, responderSpawns);

            CONTAINER.MoveUnits(false, true);

            wasInPupitre = Pupitre.GetCurrentlyUsed();
            if (RealPlayerParametersV2.instance)
            {
                wasOnChair = RealPlayerParametersV2.instance.currentChair;
                if (wasOnChair != null)
                {
                    if (RealPlayerParametersV2.instance.currentChair == null)
                    {
                        MSG.AffCriticalInfo(_Textos._1073);
                    }
                    else
                    {
                        RealPlayerParametersV2.instance.LeaveChair(true);
                        // The flags are the reverse of the first variant: a matching pupitre or
                        // reposition plays the sitting animation with false, and the stay-only
                        // case plays it with true.
                        if ((CONTAINER.stayOnPupitre && wasInPupitre != null) || (CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType))
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(false);
                        }
                        else if (CONTAINER.stayOnPupitre && wasOnChair != null)
                        {
                            RealPlayerParametersV2.instance.PlaySittingChair(true);
                        }
                    }
                }
            }

            foreach (var evt in CONTAINER.onStartEvents)
            {
                // Start events receive false as their second argument here, where the other
                // variants pass true.
                evt.Execute(CONTAINER.linkedDirector.playableAsset.name, false);
            }

            ReadmeOverlay.HideQuick();
            BubbleThoughtManager.Kill();
            
            // As in the other variants, the timeline starts only after all waits and setup are
            // done.
            _playableDirector.Play(_timelineAsset, _wrapMode);

            if (cutscenePlayer.IsCurrentCutsceneLong() || CONTAINER.shutMusicDown)
                BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);

            if (RealPlayerParametersV2.instance)
            {
                if (CONTAINER.repositionObject != null)
                {
                    wasOnChair = null;
                }
                RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
                // Uses the Inverted pause where the other variants use Typing.
                RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.Inverted);
            }
            SystemWorldCanvas.OnAnyCutsceneStarted();
            RealUnitUtilities.OnCutsceneStarted(CONTAINER);
            RadialMenuV2.OnCutsceneStarted();

            DebugLogList.LogCutscene("skidCannotDetranslateLW" + _timelineAsset.name);

            // The elevator cut receives false in this variant.
            if (Elevator3D.Instance && CONTAINER.cutElevator) Elevator3D.Instance.CutAction(false);

            DebugLogList.LogCutscene("chlorophonia" + _timelineAsset.name);

            if (RealWorldCanvas.instance) RealWorldCanvas.instance.OnCutsceneStarted();

            DebugLogList.LogCutscene("SUPERC/ FermerSc | direct= " + _timelineAsset.name);
            CursorManager.Check();

            _playableDirector.stopped -= OnPlayableDirectorStopped;
            // The stopped handler is detached before being attached, so repeated starts leave a
            // single subscription from this code.
            _playableDirector.stopped += OnPlayableDirectorStopped;

            DebugLogList.LogCutscene(_Textos._1077 + _playableDirector.name);

            // Unlike the other variants, the readme overlay stays authorized while this cutscene
            // plays.
            ReadmeOverlay.authorized = true;

            cutscenePlayer.SetupBindings();
            // Same fade rules as the other variants: a fade-out when fadeStart is set and text
            // hiding returns false, or a dark transition when fadeStart is None and a forced fade
            // is pending.
            if (CONTAINER.fadeStart != FadeType.None && !FadeManager.HideTextQuick())
                FadeManager.instance.DoFadeOut(CONTAINER.fadeStart);
            else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT)
                FadeManager.instance.DoTransition(FadeType.Dark);

            // The forced-fade flag is consumed by this start, so the next cutscene will not fade
            // unless it is requested again.
            forceFadeOutOnNextCT = false;

        }
    }
}
