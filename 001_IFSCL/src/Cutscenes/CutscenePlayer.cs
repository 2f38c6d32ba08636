using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using UnityEngine.Events;
using UnityEngine.Timeline;
using DG.Tweening;
using IFSCL.UI;
using IFSCL;
using TMPro;

namespace IFSCL.Cutscenes
{
    public class CutscenePlayer : MonoBehaviour
    {
        public static CutscenePlayer Instance;
        public static GameObject testedCutscene_save = null;
        public PlayableDirector playableDirector;

        public bool skipped = false;

        [HideInInspector]
        public TrackAsset track_audioEN;
        [HideInInspector]
        public TrackAsset track_audioFR;
        [HideInInspector]
        public TrackAsset track_subtitles;

        public GameObject infoCutsceneContainer;
        public TextMeshProUGUI fadingInfoTXT;
        public TextMeshProUGUI infoCutsceneTXT;
        public TextMeshProUGUI infoLocTXT;
        public TextMeshProUGUI infoLocCacheTXT;
        public TextMeshProUGUI skinnedMeshTXT;
        public TextMeshProUGUI charaSpawnTXT;
        public TextMeshProUGUI itemSpawnTXT;

        public static bool visibleInfos = false;

        public Texture blackTex;

        /// <summary>The synthesizer bound to a timeline's SYNTHE track (CutsceneTrackBindings).</summary>
        public CutsceneSynthe synthe;

        /// <summary>The animator of the split-screen fade, bound to a timeline's SPLIT_FADING track.</summary>
        public Animator splitFading;
        public void Start()
        {
            Instance = this;
            isSkippingWithTimeFreeze = false;
            UpdateVisibility(false);
        }

        private static double speedBeforePopup = 1;

        public void OnCutsceneStarted()
        {
            Debug.Log("OnCutsceneStarted " + GetFullName());
        }

        public bool isSkippingWithTimeFreeze = false;
        /// <summary>
        /// Returns false while no instance has started, so static callers need no null check.
        /// </summary>
        public static bool IsSkippingWithTimeFreeze()
        {
            return Instance != null && Instance.isSkippingWithTimeFreeze;
        }

        /// <summary>
        /// The argument is ignored; the info container is always hidden.
        /// </summary>
        public static void UpdateVisibility(bool valeur)
        {
            if (Instance != null)
            {
                if (Instance.infoCutsceneContainer != null)
                    Instance.infoCutsceneContainer.SetActive(false);
            }
        }

        public void Update()
        {
        }

        public void SetDirector(PlayableDirector _playableDirector)
        {
            if (_playableDirector == null)
            {
                DebugLogList.LogCutscene("Clearing CutscenePlayer Director");
            } else
            {
                DebugLogList.LogCutscene("Setting CutscenePlayer Director to : " + _playableDirector.name);
            }

            playableDirector = _playableDirector;
        }

        public void UnAssignBindings()
        {
            SetDirector(null);
        }

        /// <summary>
        /// Logs an error on a missing director unless canBeNull is set, but returns the null either
        /// way.
        /// </summary>
        public PlayableDirector GetDirector(bool canBeNull = false)
        {
            if (playableDirector == null && !canBeNull)
            {
                Debug.LogError("playableDirector is null");
            }
            return playableDirector;
        }

        public TimelineAsset GetDirector_TimelineAsset()
        {
            // Null when the director's asset is not a TimelineAsset. Throws if there is no
            // director.
            return playableDirector.playableAsset as TimelineAsset;
        }

        public bool IsDirector_2DCinematic()
        {
            // Name test is case-insensitive: "ct2d_intro" matches.
            return playableDirector.playableAsset.name.ToUpper().Contains("CT2D_");
        }

        public bool IsDirector_Diary()
        {
            return playableDirector.playableAsset.name.ToUpper().Contains("CT2D_");
        }

        /// <summary>
        /// Returns an empty string after reporting when there is no director or asset, so log calls
        /// like the one in OnCutsceneStarted never throw.
        /// </summary>
        public string GetFullName()
        {
            if (playableDirector == null)
            {
                MSG.AffCriticalInfo("playableDirector is null, can't get fullName");
                return "";
            }
            if (playableDirector.playableAsset == null)
            {
                MSG.AffCriticalInfo("playableDirector.playableAsset is null, can't get fullName");
                return "";
            }
            _ = playableDirector.playableAsset == GameSceneData.instance.lightCutsceneTimeline;
            return playableDirector.playableAsset.name;
        }

        public void Pause()
        {
            DebugLogList.LogCutscene("PAUSE");
            playableDirector.Stop();
        }

        /// <summary>
        /// Resume, then RebuildGraph, then Play restarts the graph that Pause stopped. Stop tears
        /// the graph down, so resuming alone would not play.
        /// </summary>
        public void UnPauseFromSubTrack()
        {
            DebugLogList.LogCutscene("UNPAUSE");
            playableDirector.Resume();
            playableDirector.RebuildGraph();
            playableDirector.Play();
        }

        public void PauseFromPopup()
        {
            // The current root speed is saved so UnPauseFromPopup restores it, not a fixed 1. The
            // value is static and holds one slot, so a second popup pause before the unpause
            // overwrites it with 0.
            speedBeforePopup = playableDirector.playableGraph.GetRootPlayable(0).GetSpeed();
            playableDirector.playableGraph.GetRootPlayable(0).SetSpeed(0d);
        }

        public void UnPauseFromPopup()
        {
            playableDirector.playableGraph.GetRootPlayable(0).SetSpeed(speedBeforePopup);
        }

        public void Skip(bool _skipAllFade = false, bool _endCallFromFadeMaker = false)
        {
            DebugLogList.LogCutscene("TRY SKIP ");
            // A repeated skip is logged but still goes ahead; the flag is cleared again in
            // ContinueSkip or OnEnding.
            if (skipped)
            {
                Debug.LogError("cutscene " + name + " already tagged as skipped");
            }
            skipped = true;
            // When the skip comes from the end marker, game time is not frozen, so the fade
            // callback continues without restoring speed.
            if (_endCallFromFadeMaker)
            {
                DebugLogList.LogCutscene("WAIT FOR CONTINUE END CALL MARKER");
                if (!_skipAllFade && CutsceneManager.CONTAINER.HasFadeEnd_OrOverride())
                {
                    FadeManager.instance.DoFadeIn(CutsceneManager.CONTAINER.GetFadeEnd_OrOverride(), 0.5f, new UnityAction(ContinueSkipAfterFade));
                    return;
                }
                ContinueSkip(false);
                return;
            }
            DebugLogList.LogCutscene("WAIT FOR CONTINUE SKIP...");
            // With an end fade, game speed goes to 0 and the flag is raised until the fade-in
            // finishes. ContinueSkipAndResumeAfterFade then lifts both.
            if (!_skipAllFade && CutsceneManager.CONTAINER.HasFadeEnd_OrOverride())
            {
                GameSpeedControl.AdjustSpeedFromCode(0f);
                isSkippingWithTimeFreeze = true;
                FadeManager.instance.DoFadeIn(CutsceneManager.CONTAINER.GetFadeEnd_OrOverride(), 0.5f, new UnityAction(ContinueSkipAndResumeAfterFade));
                return;
            }
            ContinueSkip(false);
        }

        private void ContinueSkipAfterFade()
        {
            ContinueSkip(false);
        }

        private void ContinueSkipAndResumeAfterFade()
        {
            ContinueSkip(true);
        }

        /// <summary>
        /// Pause is called before any time-scale change so the timeline does not advance while the
        /// game speed is restored.
        /// </summary>
        public void ContinueSkip(bool resumeTimeScale = false)
        {
            DebugLogList.LogCutscene("...CONTINUE SKIP!");
            if (playableDirector != null)
            {
                playableDirector.Pause();
            }
            if (resumeTimeScale)
            {
                isSkippingWithTimeFreeze = false;
                GameSpeedControl.AdjustSpeedFromCode(1f);
            }
            if (playableDirector != null)
            {
                if (playableDirector.playableAsset)
                {
                    // Stop may run stop callbacks that assign a different director; the director
                    // is cleared only if it is still the one that was stopped, so a newly set
                    // cutscene is left alone.
                    PlayableDirector previousDirector = playableDirector;
                    DebugLogList.LogCutscene(playableDirector.playableAsset.name + " has been FULLY skipped");
                    skipped = false;
                    playableDirector.Stop();
                    if (playableDirector == previousDirector)
                    {
                        SetDirector(null);
                        return;
                    }
                } else
                {
                    Debug.LogError("skip but no playableAsset found");
                }
            }
        }

        public void OnEnding()
        {
            DebugLogList.LogCutscene("OnEnding");
            skipped = false;
            CutsceneManager.CONTAINER.TryClearCharaSpawners();
            // Text is cleared only when it is not already empty, so the log line appears only on
            // an actual change.
            if (infoCutsceneTXT.text != "")
            {
                DebugLogList.LogCutscene("Set cutscene info TXT to empty");
                infoCutsceneTXT.text = "";
            }
        }
    }
}
