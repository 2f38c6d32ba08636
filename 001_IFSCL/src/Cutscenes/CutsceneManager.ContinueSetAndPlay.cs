/*
 * Coroutine that finishes setting up a cutscene and starts it. It first waits, one frame at a
 * time, until pending scene loads, character spawns, skinned-mesh loads and item spawns all reach
 * zero. It then binds the timeline tracks, takes the player off their chair, fires the start
 * events, plays the timeline and notifies sound, UI and player systems. It shares static state
 * with the rest of the class: wasOnChair, wasInPupitre, forceFadeOutOnNextCT and the one-shot
 * onNextCutsceneStarted callback.
 */
using System.Collections;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
	public partial class CutsceneManager
	{
		private static IEnumerator ContinueSetAndPlay(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, DirectorWrapMode _wrapMode, bool _keepOnChairIfItWas, bool _shutdownProcesses)
		{
			DebugLogList.LogCutscene("ContinueSetAndPlay: " + _timelineAsset.name);

			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
				DebugLogList.LogCutscene("Waiting for " + SceneLoadManager.scenesBeingLoaded.Count + " scenes to be loaded");

			// The counter is checked at the end of each frame; if it never returns to zero, the
			// coroutine stays here and the cutscene never plays.
			while (SceneLoadManager.scenesBeingLoaded.Count != 0)
			{
				yield return new WaitForEndOfFrame();
			}
			
			// The spawners are kept so that AssignBindings can bind the spawned characters to the
			// timeline tracks later on.
			var charSpawners = CONTAINER.transform.GetComponentsInChildren<CutsceneCharacterSpawner>(true);
			foreach (var spawner in charSpawners)
			{
				spawner.Spawn(false);
			}

			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
				DebugLogList.LogCutscene("Waiting for characters to be loaded");

			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				yield return new WaitForEndOfFrame();
			}
			
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
				DebugLogList.LogCutscene("Waiting for skinnedMeshes to be loaded");

			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				yield return new WaitForEndOfFrame();
			}
			
			if (InventoryManager.itemsBeingSpawned != 0)
				DebugLogList.LogCutscene("Waiting for items to be loaded");

			while (InventoryManager.itemsBeingSpawned != 0)
			{
				yield return new WaitForEndOfFrame();
			}

			// The getters run only once all programs are loaded; the connection program is
			// notified on the SC, LP and PC_J targets.
			if (_shutdownProcesses && ProgramsF.allPrgLoaded)
			{
				ProgramsF.GetA_SC<PrgConnexionLyoko>().OnCutsceneStarts();
				ProgramsF.GetA_LP<PrgConnexionLyoko>().OnCutsceneStarts();
				ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PC_J).OnCutsceneStarts();
			}
			
			CONTAINER.ActivateChildContainer();
			CONTAINER.AssignVideoPlayer();

			if (CONTAINER.videoPlayer)
			{
				BanqueSonore.MuteSfxRealworldViaVideoCutscene(true);
			}

			BanqueSonore.MuteCutscene(false);

			CutsceneTrackManager.AssignBindings(_playableDirector, _timelineAsset, true, charSpawners);
			
			CONTAINER.CheckVolumes(true, true);
			
			wasInPupitre = IFSCL.RealWorld.Pupitre.GetCurrentlyUsed();
			
			if (RealPlayerParametersV2.instance)
			{
				// The chair is saved before LeaveChair so OnStartDynamicTalk_OrCutscene can use it
				// later.
				wasOnChair = RealPlayerParametersV2.instance.currentChair;
				
				if(wasOnChair != null)
				{
					if (RealPlayerParametersV2.instance.currentChair  == null)
						MSG.AffCriticalInfo("Cutscene // trying to leave chair but no assign");
					else
					{
						RealPlayerParametersV2.instance.LeaveChair(true, false);
						
						// Because && binds tighter than ||, the player sits again either when
						// staying on a desk that was in use, or when being repositioned onto a
						// desk of the chair's type.
						if(CONTAINER.stayOnPupitre && wasInPupitre != null ||
							CONTAINER.repositionPlayer && CONTAINER.repopOnPupitre == wasOnChair.pupitreType)
							RealPlayerParametersV2.instance.PlaySittingChair(true);
						else
						{
							// wasOnChair is known to be non-null here, so stayOnPupitre alone
							// decides.
							if(CONTAINER.stayOnPupitre && wasOnChair != null)
								RealPlayerParametersV2.instance.PlaySittingChair(true);
						}
					}
				}
			}
			
			// OnStart events
			foreach (var onStartEvent in CONTAINER.onStartEvents)
			{
				onStartEvent.Call(CONTAINER.linkedDirector.playableAsset.name, true);
			}

			ReadmeOverlay.HideQuick();
			BubbleThoughtManager.Kill();
			
			// Play comes after the bindings and start events, so tracks are bound when playback
			// begins.
			_playableDirector.Play(_timelineAsset, _wrapMode);

			if (cutscenePlayer.IsDirector_2DCinematic() || CONTAINER.shutMusicDown)
			{
				BanqueSonore.OnCutsceneShutdownMusic_Started(CONTAINER.shutSfxDown);
			}
			
			if (RealPlayerParametersV2.instance)
			{
				// With a reposition object set, the saved chair is dropped so the player is not
				// put back on it.
				if (CONTAINER.repositionObject != null)
					wasOnChair = null;

				RealPlayerParametersV2.OnCutsceneStarted(CONTAINER, _keepOnChairIfItWas);
				RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.none);
			}

			SystemWorldCanvas.OnAnyCutsceneStarted();
			RealUnitUtilities.OnCutsceneStarted(CONTAINER);
			RadialMenuV2.OnCutsceneStarted();
			DebugLogList.LogCutscene("ContinueSetAndPlay P4: " + _timelineAsset.name);
			
			if (Elevator3D.Instance)
			{
				if (CONTAINER.cutElevator)
					Elevator3D.Instance.CutAction();
			}
			
			DebugLogList.LogCutscene("ContinueSetAndPlay P5: " + _timelineAsset.name);
			
			if (RealWorldCanvas.instance)
			{
				RealWorldCanvas.instance.OnCutsceneStarted();
			}
			
			DebugLogList.LogCutscene("ContinueSetAndPlay P6: " + _timelineAsset.name);
			
			CursorManager.Check();
			
			// Removing the handler before adding it keeps a single subscription when the same
			// director plays again.
			_playableDirector.stopped -= OnPlayableDirectorStopped;
			_playableDirector.stopped += OnPlayableDirectorStopped;
			
			DebugLogList.LogCutscene("ContinueSetAndPlay ADDEVENT: 'OnPlayableDirectorStopped' to playableDirector: " + _playableDirector.name);

			ReadmeOverlay.authorized = false;
			
			cutscenePlayer.OnCutsceneStarted();

			// A configured fade is skipped if the screen is already fading out; with no fade
			// configured, a pending forced request gives a dark fade. The flag is cleared either
			// way.
			if (CONTAINER.fadeStart != FadeType.None && !FadeManager.IsFadingScreen_Out())
			{
				FadeManager.instance.DoFadeOut(CONTAINER.fadeStart, 0.5f);
			} 
			else if (CONTAINER.fadeStart == FadeType.None && forceFadeOutOnNextCT)
			{
				FadeManager.instance.DoFadeOut(FadeType.Dark, 0.5f);
			}

			forceFadeOutOnNextCT = false;

			// The caller's start callback (SetAndPlayCutscene) runs once, now that the cutscene
			// plays with its bindings.
			System.Action onStarted = onNextCutsceneStarted;
			// The field is cleared before the call, so a callback that queues another cutscene can
			// set a new callback without it being wiped here.
			onNextCutsceneStarted = null;
			onStarted?.Invoke();
		}
	}
}
