/*
 * A static cutscene controller that starts timelines, answers skip and escape input, seeks the
 * playing timeline to answer markers, and tears everything down when a cutscene ends. PlayCutscene
 * resolves a CutsceneContainer, stores it in the shared CONTAINER, records whether it can be
 * skipped, then either starts the ContinueSetAndPlay coroutine on the cutscene player at once or
 * after a start fade. Ending goes through SkipOrEndCurrent, which records why the cutscene ends,
 * asks the player to skip, and leads to FinishCutscene. FinishCutscene restores music, UI, chairs
 * and the player, clears CONTAINER and then runs the container's completion events. The static
 * fields are shared by all of these and are reset by FinishCutscene or RAZ_FromRestart.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.SceneManagement;
using EVVANO.RealWorld;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine.Events;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace IFSCL.Cutscenes
{

	public partial class CutsceneManager
	{
	    /// <summary>
	    /// Restores the game after a cutscene. The order matters: completion events are scanned
	    /// before anything is torn down, values needed later are copied into locals before
	    /// CONTAINER is cleared, and the completion events run only after CONTAINER and the end
	    /// flags are reset.
	    /// </summary>
	    private static void FinishCutscene()
	    {
	        // During a restart or before scene init ends, nothing is torn down and CONTAINER keeps
	        // its value.
	        if (RAZ.restarting || !GameScene.initEnd)
	        {
	            return;
	        }
	        DebugLogList.LogCutscene("started");
	        cutscenePlayer.SetDirector(null);
	        bool keepMusic = false;
	        bool keepsPosition = false;
	        if (CONTAINER != null)
	        {
	            // Stops at the first match. With events [teleport, keepCutsceneMusic], keepMusic
	            // and keepsPosition both end up true and the music is left playing.
	            foreach (EventResultAction t in CONTAINER.onCompleteEvents)
	            {
	                if (t.resultType == EventResult.keepCutsceneMusic)
	                {
	                    keepMusic = true;
	                    break;
	                }
	            }
	            keepsPosition = CONTAINER.onCompleteEvents.Any(x => x.resultType == EventResult.teleport);
	        }
	        if (!keepMusic)
	        {
	            BanqueSonore.OnCutsceneCinematicEnded();
	        }
	        cutscenePlayer.UnAssignBindings();
	        // With no container, the music and bindings above are already handled, but the rest,
	        // including completion events, is skipped.
	        if (CONTAINER == null)
	        {
	            MSG.AffCriticalInfo(" demande à entrer dans l'élévateur mais est taggué comme étant dedans");
	            return;
	        }
	        // This is only a report: a container still running, not a light cutscene, and ended
	        // neither by a marker nor by the skip button. The teardown continues either way.
	        if (CONTAINER.IsRunning() && CONTAINER.GetType() != typeof(LightCutsceneContainer) && !endCalledFromMarker && !endCallFromSkipBtn)
	        {
	            MSG.AffCriticalInfo("MATERIALIZATION" + CONTAINER.linkedDirector.playableAsset.name + "demarrage");
	        }
	        DiaryWritingSequence.OnCutsceneEnded();
	        HolovisSequence.OnCutsceneEnded();
	        ShopSequence.OnCutsceneEnded();
	        // This is an exact type comparison, so a subclass of LightCutsceneContainer does not
	        // take this branch.
	        if (CONTAINER.GetType() == typeof(LightCutsceneContainer))
	        {
	            CONTAINER.GetComponent<LightCutsceneContainer>().OnEnded();
	        }
	        RemoveAllLookAt();
	        alreadySelectedQuestions.Clear();
	        TimelineClickToContinue.KillCurrent();
	        SubtitleAndQuestionManager.StopCurrentQuestionBanner();
	        SubtitleAndQuestionManager.StopCurrentSubtitleBanner(true);
	        if (ClassSubtitleManager.classSubtitleBanner != null) ClassSubtitleManager.classSubtitleBanner.FadeAndRecycle(true);
	        RealWorldCanvas.instance.OnCutsceneEnded();
	        SystemWorldCanvas.RestoreAfterCutscene();
	        // Picks the chair matching the pupitre the player returns to. With NONE, wasOnChair
	        // keeps whatever it held before.
	        switch (CONTAINER.repopOnPupitre)
	        {
	            case PupitreType.pcJeremie:
	                wasOnChair = BedroomjLocManager.instance.pcChair;
	                break;
	            case PupitreType.supercalculateur:
	                wasOnChair = LabLocManager.instance.armChair;
	                break;
	            case PupitreType.carthage:
	                wasOnChair = DamLabLocManager.instance.computerChair;
	                break;
	            case PupitreType.laptop:
	                wasOnChair = PupitreLp.instance.linkedChair;
	                break;
	            case PupitreType.NONE:
	                break;
	            default:
	                MSG.AffCriticalInfo("\n" + CONTAINER.repopOnPupitre.ToString() + "head is null");
	                break;
	        }
	        if (CONTAINER.repositionPlayer || CONTAINER.stayOnPupitre)
	        {
	            if (keepsPosition)
	            {
	                Debug.LogWarning(CONTAINER.linkedDirector.playableAsset.name + "ibis");
	            }
	            // && binds tighter than ||, so this reads as repop != NONE OR (stayOnPupitre AND
	            // wasOnChair != null). With stayOnPupitre and no chair found, the player is not
	            // reseated.
	            if (CONTAINER.repopOnPupitre != PupitreType.NONE || CONTAINER.stayOnPupitre && wasOnChair != null)
	            {
	                RealPlayerParametersV2.OnEndDynamicTalk_DiaryWriting_OrCutscene(wasOnChair, wasInPupitre);
	            }
	        }
	        if (CONTAINER.videoPlayer)
	        {
	            BanqueSonore.MuteSfxRealworldViaVideoCutscene(false);
	        }
	        ReadmeOverlay.authorized = false;
	        FadeType fadeEnd = FadeType.None;
	        DebugLogList.LogCutscene("navskidS" + CONTAINER?.ToString());
	        // CONTAINER is known non-null here; Unity's bool conversion is also false for a
	        // destroyed container.
	        if (CONTAINER)
	        {
	            CONTAINER.OnEnded();
	            // The end fade is read now because CONTAINER is cleared below and fadeEnd decides
	            // the last step of this method.
	            fadeEnd = CONTAINER.GetFadeEnd_OrOverride();
	            if (CONTAINER.videoPlayer)
	            {
	                // Frees the video render texture, then fills it with blackTex, so whatever
	                // samples it next shows black.
	                CONTAINER.videoPlayer.targetTexture.DiscardContents();
	                CONTAINER.videoPlayer.targetTexture.Release();
	                Graphics.Blit(CutscenePlayer.Instance.blackTex, CONTAINER.videoPlayer.targetTexture);
	            }
	        }
	        // Stays empty when the director has no asset. This value is the name every completion
	        // event receives.
	        string endedName = "";
	        if (CONTAINER && CONTAINER.linkedDirector.playableAsset)
	        {
	            endedName = CONTAINER.linkedDirector.playableAsset.name;
	        }
	        // These locals keep the ended container's events, container and asset after the shared
	        // field is cleared.
	        EventResultAction[] completeEvents = CONTAINER.onCompleteEvents;
	        RealPlayerParametersV2.OnCutsceneEnded(CONTAINER);
	        RealUnitUtilities.OnCutsceneEnded(CONTAINER);
	        CutsceneContainer prevContainer = CONTAINER;
	        PlayableAsset endedAsset = null;
	        if (CONTAINER.linkedDirector.playableAsset != null)
	        {
	            endedAsset = CONTAINER.linkedDirector.playableAsset;
	        }
	        // CONTAINER and the end flags go back to their defaults before any completion event
	        // runs.
	        CONTAINER = null;
	        endCalledFromMarker = true;
	        endCallFromSkipBtn = false;
	        // Null entries are reported and skipped. Each other action is called with the ended
	        // timeline's name and false.
	        foreach (EventResultAction action in completeEvents)
	        {
	            if (action == null)
	            {
	                MSG.AffDebugInfo(": ");
	            }
	            else
	            {
	                action.Call(endedName, false);
	            }
	        }
	        // Checked again because the restart/init state is read after the completion events
	        // have run.
	        if (RAZ.restarting || !GameScene.initEnd)
	        {
	            return;
	        }
	        // With no director left on the player, the skipped flag is set, and
	        // IsCurrentCutsceneSkipping reports true from then on.
	        if (cutscenePlayer.playableDirector == null)
	        {
	            cutscenePlayer.skipped = true;
	        }
	        RadialMenuV2.Hide();
	        InteractiveElement.ForceKillCursor();
	        RealWorldCanvas.instance.SetVisible(true);
	        DynamicTalkSequence.OnCutsceneEnded(endedAsset);
	        // With an end fade and no fade in progress, the callback built by
	        // CutsceneEndedCallback is invoked once pending loads finish, and delayed events are
	        // not called here. Otherwise delayed events run right away.
	        if (fadeEnd != FadeType.None && !FadeManager.IsFadingScreen())
	        {
	            DebugLogList.LogCutscene("ó" + fadeEnd.ToString());
	            AssetsLoadWaiter.WaitLoadsAnd(() => CutsceneEndedCallback(prevContainer, fadeEnd)());
	            return;
	        }
	        EventResultAction.OnCutsceneEnded_CallDelayedEvents();
	    }

	    /// <summary>
	    /// Removes one occurrence when present. AddStartLook never adds duplicates, so this clears
	    /// the look entirely.
	    /// </summary>
	    public static void RemoveStartLook(MalbersAnimations.Utilities.LookAt t)
	    {
	        if (hasStartedLookAtDuringCT.Contains(t))
	        {
	            hasStartedLookAtDuringCT.Remove(t);
	        }
	    }

	    /// <summary>
	    /// Same lookup as GetPlayer, but returns the field. When no active "CutscenePlayer" object
	    /// exists, the previous value, possibly null, is returned.
	    /// </summary>
	    public static CutscenePlayer GetPlayerC()
	    {
	        GameObject fmodplayer = GameObject.Find("CutscenePlayer");
	        if (fmodplayer != null)
	        {
	            cutscenePlayer = fmodplayer.GetComponent<CutscenePlayer>();
	        }

	        return cutscenePlayer;
	    }

	    /// <summary>
	    /// Identical in effect to RemoveStartLook.
	    /// </summary>
	    public static void UnregisterStartLook(MalbersAnimations.Utilities.LookAt t)
	    {
	        if (hasStartedLookAtDuringCT.Contains(t))
	        {
	            hasStartedLookAtDuringCT.Remove(t);
	        }
	    }

	    /// <summary>
	    /// The return value is true only when a popup is already open or a click-to-continue is
	    /// pending. It is false after showing the skip or refusal popup too.
	    /// </summary>
	    public static bool OnSkipKey()
	    {
	        if (IsPlayingCutscene())
	        {
	            if (PopupManager.HasPopupActivated() != TypePopup.NONE)
	            {
	                return true;
	            }

	            if (TimelineClickToContinue.latestInstance != null)
	            {
	                return true;
	            }

	            // While a diary, holovis, shop or social sequence plays, the key does nothing
	            // here.
	            if (DiaryWritingSequence.IsPlaying() || HolovisSequence.IsPlaying() || ShopSequence.IsPlaying() || SocialSequence.IsPlaying())
	            {
	                return false;
	            }

	            // With the question panel open, the key is only logged; no skip popup appears.
	            if (IsQuestionPanelOpen())
	            {
	                DebugLogList.LogCutscene("memoryBrainGaugeFill");
	            }
	            else if (!IsCurrentCutsceneSkipping())
	            {
	                if (GetCurrentSkippable())
	                {
	                    PopupManager.DisplayYesNo(TypePopup.skipCutscene, "_", null, null);
	                }
	                else
	                {
	                    PopupManager.DisplayImpossible(TypePopup._OLD4, MSG.GetWord("arena"), null, null);
	                }
	            }
	            return false;
	        }
	        return false;
	    }

		/// <summary>
		/// Waits until the end of the current frame, then assigns the timeline and wrap mode and
		/// plays it.
		/// </summary>
		public static IEnumerator SetAndPlayAtEndOfFrame(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, DirectorWrapMode _wrapMode, bool _keepOnChairIfItWas, bool _shutdownProcesses)
	    {
	        yield return new WaitForEndOfFrame();
	        _playableDirector.playableAsset = _timelineAsset;
	        _playableDirector.extrapolationMode = _wrapMode;
	        _playableDirector.Play();
	    }


	    public static bool HasQuestionDisplayed()
	    {
	        return SubtitleAndQuestionManager.GetQuestionBanner().IsDisplayed();
	    }

	    /// <summary>
	    /// Same steps as SetAndPlayAtEndOfFrame.
	    /// </summary>
	    public static IEnumerator SetAndPlayNextFrame(PlayableDirector _playableDirector, TimelineAsset _timelineAsset, DirectorWrapMode _wrapMode, bool _keepOnChairIfItWas, bool _shutdownProcesses)
	    {
	        yield return new WaitForEndOfFrame();
	        _playableDirector.playableAsset = _timelineAsset;
	        _playableDirector.extrapolationMode = _wrapMode;
	        _playableDirector.Play();
	    }

	    /// <summary>
	    /// Entries destroyed since they were added are skipped. Clearing Target releases each look,
	    /// then the list is emptied.
	    /// </summary>
	    public static void RemoveAllLookAt()
	    {
	        foreach (MalbersAnimations.Utilities.LookAt t in hasStartedLookAtDuringCT)
	        {
	            if (t != null)
	            {
	                t.Target = null;
	            }
	        }

	        hasStartedLookAtDuringCT.Clear();
	    }

	    public static bool GetCurrentSkippable()
	    {
	        return currentSkippable;
	    }

	    /// <summary>
	    /// The first time this runs in Story mode at chapter step 0, with
	    /// currentGameLoadedFromAnySave at -1 and the flag unset, it sets firstStoryCutscenePlayed,
	    /// so later calls do not pass the test.
	    /// </summary>
	    private static bool MarkFirstStoryCutscene()
	    {
	        if (VarG.gameMode == GameMode.Story && ChapterManager.currentStep == 0 && VarG.currentGameLoadedFromAnySave == -1 && !VarG.firstStoryCutscenePlayed)
	        {
	            VarG.firstStoryCutscenePlayed = true;
	            DebugLogList.LogCutscene(" || ");
	            return true;
	        }

	        return true;
	    }


	    /// <summary>
	    /// Returns true only on the call that sets firstStoryCutscenePlayed; an identical second
	    /// call returns false. Testing it therefore changes state.
	    /// </summary>
	    private static bool IsFirstCutsceneOfNewChapter()
	    {
	        if (VarG.gameMode == GameMode.Story && ChapterManager.currentStep == 0 && VarG.currentGameLoadedFromAnySave == -1 && !VarG.firstStoryCutscenePlayed)
	        {
	            VarG.firstStoryCutscenePlayed = true;
	            DebugLogList.LogCutscene("firstStoryCutscenePlayed");
	            return true;
	        }

	        return false;
	    }

	    /// <summary>
	    /// True when no player can be found, when the player has no director, or when the director
	    /// holds an asset. False only for a director with a null asset.
	    /// </summary>
	    public static bool CanSwitchProgram()
	    {
	        if (cutscenePlayer == null) GetPlayer();
	        if (cutscenePlayer == null) return true;
	        return cutscenePlayer.playableDirector == null || cutscenePlayer.playableDirector.playableAsset != null;
	    }

	    /// <summary>
	    /// This only checks that a director with an asset is set, not PlayableDirector.state, so a
	    /// paused director counts as playing.
	    /// </summary>
	    public static bool IsDirectorPlaying()
	    {
	        if (cutscenePlayer == null) GetPlayer();
	        if (cutscenePlayer == null) return false;
	        return cutscenePlayer.playableDirector != null && cutscenePlayer.playableDirector.playableAsset != null;
	    }

	    /// <summary>
	    /// Seeks the playing timeline to the first marker on root track 0 whose text contains
	    /// "_Interpolation" plus the id, rebuilds the graph so the new time applies, and plays.
	    /// </summary>
	    public static void JumpToAnswerMarker(int _answerID, CineExchange _ce)
	    {
	        string answerMarker = "_Interpolation" + _answerID.ToString();
	        // With -1, the marker name comes from QuestionAnswerInterpreter, and the answer is
	        // executed after the seek.
	        if (_answerID == -1) answerMarker = QuestionAnswerInterpreter.answerName; //sub catching
	        DebugLogList.LogCutscene("skidbladnir" + answerMarker + " | asOpened=" + IsPlayingCutscene().ToString());
	        if (IsPlayingCutscene())
	        {
	            // Recorded before the seek, even if no marker matches.
	            AddAlreadySelectedQuestion(_ce);

	            TimelineAsset timelineN = cutscenePlayer.GetDirector(false).playableAsset as TimelineAsset;

	            DebugLogList.LogDialogs("/" + timelineN.name);

	            foreach (IMarker marker in timelineN.GetRootTrack(0).GetMarkers())
	            {
	                // This is a substring test on the marker's text. For id 1, a marker containing
	                // "_Interpolation12" also matches, and whichever comes first in track order
	                // wins.
	                if (marker.ToString().Contains(answerMarker))
	                {
	                    DebugLogList.LogDialogs("N" + marker);
	                    cutscenePlayer.GetDirector(true).time = marker.time;

	                    cutscenePlayer.GetDirector(false).RebuildGraph();
	                    cutscenePlayer.GetDirector(false).Play();
	                    if (_answerID == -1)
	                    {
	                        QuestionAnswerInterpreter.Execute(_ce);
	                    }
	                    break;
	                }
	            }
	        }
	    }



	    /// <summary>
	    /// Moves the playing cutscene to the first marker of root track 0 whose text contains the
	    /// destination name (e.g. "END"), as JumpToAnswerMarker does for answers; nothing happens
	    /// when no cutscene plays or no marker matches (helper real).
	    /// </summary>
	    public static void JumpToDestinationMarker(string _destination)
	    {
	        if (!IsPlayingCutscene()) return;
	        // A non-timeline asset gives null through the as cast, and the method stops.
	        TimelineAsset timelineN = cutscenePlayer.GetDirector(false).playableAsset as TimelineAsset;
	        if (timelineN == null) return;
	        foreach (IMarker marker in timelineN.GetRootTrack(0).GetMarkers())
	        {
	            if (marker.ToString().Contains(_destination))
	            {
	                cutscenePlayer.GetDirector(true).time = marker.time;
	                cutscenePlayer.GetDirector(false).RebuildGraph();
	                cutscenePlayer.GetDirector(false).Play();
	                break;
	            }
	        }
	    }

	    /// <summary>
	    /// Same seek as JumpToAnswerMarker, but gated by CanSwitchProgram rather than
	    /// IsPlayingCutscene, and matching on a different name prefix.
	    /// </summary>
	    public static void SwitchToAnswerMarker(int _answerID, CineExchange _ce)
	    {
	        string answerMarker = "superscan" + _answerID.ToString();
	        if (_answerID == -1) answerMarker = QuestionAnswerInterpreter.answerName; //sub catching
	        DebugLogList.LogCutscene("clockStop" + answerMarker + " - call CD SwitchProgram " + CanSwitchProgram().ToString());
	        if (CanSwitchProgram())
	        {
	            AddAlreadySelectedQuestion(_ce);

	            TimelineAsset timelineN = cutscenePlayer.GetDirector(true).playableAsset as TimelineAsset;
	            DebugLogList.LogDialogs("_ColorNewFresnel" + timelineN.name);

	            foreach (IMarker marker in timelineN.GetRootTrack(0).GetMarkers())
	            {
	                if (marker.ToString().Contains(answerMarker))
	                {
	                    DebugLogList.LogDialogs("gs OnCreationEnded" + marker);
	                    cutscenePlayer.GetDirector(false).time = marker.time;

	                    cutscenePlayer.GetDirector(true).RebuildGraph();
	                    cutscenePlayer.GetDirector(false).Play();
	                    if (_answerID == -1)
	                    {
	                        QuestionAnswerInterpreter.Execute(_ce);
	                    }
	                    break;
	                }
	            }
	        }
	    }


	    /// <summary>
	    /// Ends the cutscene only when its container is still running, with the end fade, and as
	    /// neither a skip nor a marker. Otherwise it only reports.
	    /// </summary>
	    public static void EndCutsceneGracefully()
	    {
	        DebugLogList.LogCutscene("lwCanEndUpInFrontier = false, SetFront redirected as SetLost for");
	        if (CONTAINER != null)
	        {
	            if (!CONTAINER.IsRunning())
	            {
	                MSG.AffCriticalInfo("gameOver_objectiveSucceded" + CONTAINER.linkedDirector.playableAsset.name + "<color=#B93E41FF>");
	            }
	            else
	            {
	                EndCutscene(false, false, false);
	            }
	        }
	        else
	        {
	            MSG.AffCriticalInfo("DisableImmediate direct = ");
	        }
	    }

	    /// <summary>
	    /// Its signature fits SceneManager.sceneLoaded; it reacts only to a scene named
	    /// "Fireworks".
	    /// </summary>
	    public static void OnNewSceneLoaded(Scene loadedScene, LoadSceneMode mode)
	    {
	        if (loadedScene.name == "Fireworks")
	        {
	            AmbianceManager.instance.SetAmbiance(SkyType.MoonLight, WeatherType.Clear, false);
	        }
	    }

	    /// <summary>
	    /// The return value tells the caller whether escape was used. It is false when no cutscene
	    /// plays or a popup is already open.
	    /// </summary>
	    public static bool OnKeyEscape()
	    {
	        if (IsPlayingCutscene())
	        {
	            if(PopupManager.HasPopupActivated() != TypePopup.NONE) 
	            {
	                return false;
		        }

	            // A pending click-to-continue takes the key press first.
	            if (TimelineClickToContinue.OnSomeKeyPress())
	            {
	                return true;
	            }

	            if (DiaryWritingSequence.IsPlaying() || HolovisSequence.IsPlaying() || ShopSequence.IsPlaying() || SocialSequence.IsPlaying())
	            {
	                return true;
	            }

	            // A displayed question blocks skipping; the key is still reported as used.
	            if (HasQuestionDisplayed())
	            {
	                DebugLogList.LogCutscene("cannot escape on cutscene, question is displayed");
	                return true;
	            }

	            if (!IsCurrentCutsceneSkipping())
	            {
	                if (GetCurrentSkippable())
	                {
	                    PopupManager.DisplayYesNo(TypePopup.skipCutscene, "", null, null);
	                }
	                else
	                {
	                    PopupManager.DisplayImpossible(TypePopup.impossibleInfo, MSG.GetSentence("cutsceneCannotBeSkipped"), null, null);
	                }
	            }
	            return true;
	        }
	        return false;
	    }

	    /// <summary>
	    /// GameObject.Find only finds active objects. When none is named "CutscenePlayer", the
	    /// field is left unchanged.
	    /// </summary>
	    public static void GetPlayer()
	    {
	        GameObject fmodplayer = GameObject.Find("CutscenePlayer");
	        if (fmodplayer != null)
	        {
	            cutscenePlayer = fmodplayer.GetComponent<CutscenePlayer>();
	        }
	    }


	    /// <summary>
	    /// Duplicates are ignored, so each look is released once by RemoveAllLookAt.
	    /// </summary>
	    public static void AddStartLook(MalbersAnimations.Utilities.LookAt t)
	    {
	        if (!hasStartedLookAtDuringCT.Contains(t))
	        {
	            hasStartedLookAtDuringCT.Add(t);
	        }
	    }

	    public static bool IsQuestionPanelOpen()
	    {
	        return SubtitleAndQuestionManager.GetQuestionBanner().IsDisplayed();
	    }

	    /// <summary>
	    /// Resolves the container, stores it and the skippable flag, and then starts
	    /// ContinueSetAndPlay, directly or at the end of a start fade.
	    /// </summary>
	    public static void PlayCutscene(TimelineAsset _timelineAsset, DirectorWrapMode _wrapMode, bool _skippable, CutsceneContainer _container = null, bool _shutdownProcesses = true)
	    {
	        if (_timelineAsset == null)
	        {
	            MSG.AffCriticalInfo("taldalor");
	            return;
	        }
	        DebugLogList.LogCutscene("starling" + _timelineAsset.name);
	        // Without a container, the first container in CutsceneContainer.liste whose director
	        // holds this exact asset is used.
	        if (_container == null)
	        {
	            Debug.Log("Holo3D_linkWindow");
	            foreach (CutsceneContainer item in CutsceneContainer.liste)
	            {
	                if (item.linkedDirector != null && item.linkedDirector.playableAsset == _timelineAsset)
	                {
	                    _container = item;
	                    break;
	                }
	            }
	        }
	        // When no container matches, the cutscene is not started.
	        if (_container == null)
	        {
	            MSG.AffCriticalInfo("targetCoordScrambled");
	            return;
	        }
	        if (cutscenePlayer == null)
	        {
	            GetPlayer();
	        }
	        currentSkippable = _skippable;

	        if (_container != null)
	        {
	            CONTAINER = _container;
	        }
	        else
	        {
	            CONTAINER = CutsceneContainer.GetContainer(_timelineAsset);
	        }

	        if (CONTAINER == null)
	        {
	            MSG.AffCriticalInfo("containerCouldNotBeFetched" + _timelineAsset.name);
	        }

	        // The black loading overlay is hidden only until the first story cutscene has been
	        // flagged.
	        if (!VarG.firstStoryCutscenePlayed) {
				RealWorldCanvas.instance.HideBlackLoading ();
			}

	        // No start fade: playback starts on the cutscene player right away.
	        if (CONTAINER.fadeStart == FadeType.None)
	        {
	            cutscenePlayer.StartCoroutine(ContinueSetAndPlay(_container.linkedDirector, _timelineAsset, _wrapMode, CONTAINER.stayOnPupitre, _shutdownProcesses));
	        }
	        else
	        {
	            float fadeDuration = 803f;
	            if (MarkFirstStoryCutscene())
	            {
	                fadeDuration = 92f;
	            }
	            // When a fade is already running, playback starts without a second fade.
	            if (FadeManager.IsFadingScreen())
	            {
	                DebugLogList.LogFade("</color>\n");
	                cutscenePlayer.StartCoroutine(ContinueSetAndPlay(_container.linkedDirector, _timelineAsset, _wrapMode, CONTAINER.stayOnPupitre, _shutdownProcesses));
	            }
	            else
	            {
	                // The lambda reads CONTAINER when the fade ends, not now, so stayOnPupitre
	                // comes from whatever container is current at that moment.
	                FadeManager.instance.DoFadeIn(CONTAINER.fadeStart, fadeDuration, () => cutscenePlayer.StartCoroutine(ContinueSetAndPlay(_container.linkedDirector, _timelineAsset, _wrapMode, CONTAINER.stayOnPupitre, _shutdownProcesses)));
	            }
	        }
	    }
	    #region State and entry points written from their callers
	    /// <summary>
	    /// The scene's cutscene player (the object named "CutscenePlayer"), found by GetPlayer and
	    /// GetPlayerC; it runs the start coroutine and holds the playing director.
	    /// </summary>
	    public static CutscenePlayer cutscenePlayer;

	    /// <summary>
	    /// Set by PlayCutscene for the cutscene it starts; read by GetCurrentSkippable.
	    /// </summary>
	    public static bool currentSkippable;

	    /// <summary>
	    /// How the running cutscene is being ended; FinishCutscene reports an end that came from
	    /// neither, and sets them back to their defaults.
	    /// </summary>
	    static bool endCalledFromMarker = true;
	    /// <summary>
	    /// Set by SkipOrEndCurrent; read by the end report in FinishCutscene.
	    /// </summary>
	    public static bool endCallFromSkipBtn;

	    /// <summary>
	    /// Looks started during the cutscene (AddStartLook), released when it ends.
	    /// </summary>
	    static readonly List<MalbersAnimations.Utilities.LookAt> hasStartedLookAtDuringCT = new List<MalbersAnimations.Utilities.LookAt>();

	    /// <summary>
	    /// Answers already picked in this cutscene; the question banner colours them, and
	    /// FinishCutscene clears the list.
	    /// </summary>
	    public static List<CineExchange> alreadySelectedQuestions = new List<CineExchange>();

	    /// <summary>
	    /// Called once the next cutscene has started playing (end of ContinueSetAndPlay).
	    /// </summary>
	    static System.Action onNextCutsceneStarted;

	    /// <summary>
	    /// True while a cutscene's director is set on the cutscene player and playing or paused on
	    /// a click-to-continue.
	    /// </summary>
	    public static bool IsPlayingCutscene()
	    {
	        // Follows IsDirectorPlaying, so it means a director with an asset is set on the
	        // cutscene player.
	        return IsDirectorPlaying();
	    }

	    /// <summary>
	    /// True once a skip has been asked for the running cutscene and is not finished yet.
	    /// </summary>
	    static bool IsCurrentCutsceneSkipping()
	    {
	        // False when no player has been found.
	        return cutscenePlayer != null && cutscenePlayer.skipped;
	    }

	    /// <summary>
	    /// A restart leaves no cutscene state behind: the answers picked, the looks started, the
	    /// pending start callback, the end flags and the forced fades of the next cutscene are reset.
	    /// </summary>
	    public static void RAZ_FromRestart()
	    {
	        // The restart state is not tied to any container or director; only the static lists,
	        // callback and flags are reset.
	        alreadySelectedQuestions.Clear();
	        hasStartedLookAtDuringCT.Clear();
	        onNextCutsceneStarted = null;
	        endCalledFromMarker = true;
	        endCallFromSkipBtn = false;
	        forceFadeOutOnNextCT = false;
	        forceFadeSlowOnNextCT = false;
	    }

	    public static void AddAlreadySelectedQuestion(CineExchange _ce)
	    {
	        // Null and already-listed exchanges are ignored.
	        if (_ce != null && !alreadySelectedQuestions.Contains(_ce))
	        {
	            alreadySelectedQuestions.Add(_ce);
	        }
	    }

	    /// <summary>
	    /// The name the game's callers use for PlayCutscene. _onStarted runs once the cutscene has
	    /// started playing, after its bindings are assigned.
	    /// </summary>
	    public static void SetAndPlayCutscene(TimelineAsset _timelineAsset, DirectorWrapMode _wrapMode, bool _skippable, CutsceneContainer _container = null, bool _shutdownProcesses = true, System.Action _onStarted = null)
	    {
	        // A callback from an earlier call that has not run yet is replaced here.
	        onNextCutsceneStarted = _onStarted;
	        PlayCutscene(_timelineAsset, _wrapMode, _skippable, _container, _shutdownProcesses);
	    }

	    /// <summary>
	    /// Plays a light cutscene: its own director's timeline, skippable, without shutting the
	    /// processes down. Its characters turn to the player at the start (OnStarted) and are
	    /// released by FinishCutscene (OnEnded).
	    /// </summary>
	    public static void SetAndPlayCutscene(LightCutsceneContainer _light)
	    {
	        // A null container, a missing director, or a non-timeline asset ends the call before
	        // OnStarted runs.
	        TimelineAsset timeline = _light != null && _light.linkedDirector != null ? _light.linkedDirector.playableAsset as TimelineAsset : null;
	        if (timeline == null)
	        {
	            MSG.AffCriticalInfo("light cutscene has no timeline to play");
	            return;
	        }
	        // OnStarted runs before any start fade.
	        _light.OnStarted();
	        PlayCutscene(timeline, DirectorWrapMode.None, true, _light, false);
	    }

	    /// <summary>
	    /// Ends the running cutscene. _fromSkipBtn: the player confirmed the skip; _skipAllFade:
	    /// no end fade; _fromMarker: the end comes from the game (a marker or a step), not from a
	    /// player. The director is skipped to its end through the cutscene player, which stops it
	    /// (OnPlayableDirectorStopped), then FinishCutscene restores the game and runs the
	    /// container's completion events.
	    /// </summary>
	    public static void SkipOrEndCurrent(bool _fromSkipBtn, bool _skipAllFade = false, bool _fromMarker = false)
	    {
	        // Nothing to end when no director with an asset is set.
	        if (!IsPlayingCutscene())
	        {
	            return;
	        }
	        // The flags are stored before Skip so that FinishCutscene's end report sees this end's
	        // cause.
	        endCallFromSkipBtn = _fromSkipBtn;
	        endCalledFromMarker = _fromMarker;
	        cutscenePlayer.Skip(_skipAllFade, _fromMarker);
	        // If Skip left no playing director and a container is still set, the cutscene is
	        // finished here. Otherwise this call leaves the finish for later.
	        if (!IsDirectorPlaying() && _CONTAINER != null)
	        {
	            FinishCutscene();
	        }
	    }

	    /// <summary>
	    /// The end of a stopped cutscene once its end fade is over: the container ends, the game
	    /// is restored and the completion events run (FinishCutscene).
	    /// </summary>
	    static void OnPlayableDirectorStopped_Suite()
	    {
	        // Does nothing when _CONTAINER is null.
	        if (_CONTAINER == null)
	        {
	            return;
	        }
	        FinishCutscene();
	    }

	    static void EndCutscene(bool _fromSkipBtn, bool _skipAllFade, bool _fromMarker)
	    {
	        SkipOrEndCurrent(_fromSkipBtn, _skipAllFade, _fromMarker);
	    }

	    /// <summary>
	    /// The end marker's fade-out: the cutscene is ended with its end fade, as from a marker.
	    /// </summary>
	    public static void CallFadeOut_AndStop_FromMarker()
	    {
	        // Not from the skip button, keeps the end fade, and counts as ended from a marker.
	        SkipOrEndCurrent(false, false, true);
	    }
	    #endregion
	}
}
