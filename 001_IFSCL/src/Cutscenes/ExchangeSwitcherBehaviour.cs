/*
 * Shows one line, or a run of lines, of a dialogue exchange on a bound SubtitleBanner while a
 * timeline clip plays, then holds the timeline until the player continues. ProcessFrame does the
 * work once per clip entry: it records the clip in the static latest, runs the exchange and sets
 * up play-as-one. OnBehaviourPause fires when the clip ends; unless doNotStop is set, it freezes
 * the root playable at speed 0 and enables click-to-continue on the banner. OnGraphStart and
 * OnGraphStop put the speed back to 1, and the pause, stop and clear paths clear latest so the
 * next clip can claim the banner.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Serialization;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL.Cutscenes
{
    // A behaviour that is attached to a playable
    [System.Serializable]
    public class ExchangeSwitcherBehaviour : PlayableBehaviour
    {
        SubtitleBanner m_TrackBinding;
        public CineExchange cineExchange;
        public bool doNotStop;
        public int sentenceID;
        public bool IDmaxEqualsTotalLines;
        public int sentenceIDMax = -1;
        public bool playAsOne;

        /// <summary>
        /// Identifier of the clip whose line is on screen. Because it is static, it is shared by
        /// every instance, and an empty value means no clip owns the banner.
        /// </summary>
        public static string latest = "";

        public static void ClearLatestExchange()
        {
            DebugLogList.LogCutscene("clear latest exchange");
            latest = "";
        }
        
        /// <summary>
        /// Gives the key compared with latest. With a null exchange the name part is empty, so
        /// sentence 3 gives "_3". Two exchanges with the same name and sentence ID give the same
        /// key.
        /// </summary>
        public string GetCustomIdentifier()
        {
            return (cineExchange != null ? cineExchange.name : "") + "_" + sentenceID;
        }
        
        /// <summary>
        /// With IDmaxEqualsTotalLines the end is the exchange's line count; otherwise it is the
        /// stored field, which starts at -1.
        /// </summary>
        public int GetSentenceIdMax()
        {
            return IDmaxEqualsTotalLines ? cineExchange.GetLineCount() : sentenceIDMax;
        }

        /// <summary>
        /// Builds rich text listing every line of the exchange, with lines inside the clip in pink
        /// and the rest in grey. PLAYERNAME is replaced with a fixed name.
        /// </summary>
        public string GetPreview()
        {
            string preview = "<size=12%>";
            if (cineExchange == null || cineExchange.GetValueString() == "") {
                preview = "<color=yellow>Contenu introuvable</color>";
            }
            else {
                int lineIndex = 0;
                foreach (string lineName in SubtitleBanner.GetExchangeLineNames(cineExchange.GetValueString(), cineExchange.folderName)) {
                    bool isOutsideClip = (!playAsOne && lineIndex != sentenceID) || lineIndex < sentenceID || (playAsOne && lineIndex > sentenceIDMax - 1 && !IDmaxEqualsTotalLines);
                    if (isOutsideClip) {
                        preview += "<color=grey>[" + lineIndex + "- " + cineExchange.GetCharacter(lineName) + "] " + MSG.GetChDynamic(cineExchange.folderName, lineName).Replace("PLAYERNAME", "Jérémie") + "</color>\n";
                    }
                    else {
                        preview += "<color=#E75BA1>[<b>" + lineIndex + "- " + cineExchange.GetCharacter(lineName) + "</b>] " + MSG.GetChDynamic(cineExchange.folderName, lineName).Replace("PLAYERNAME", "Jérémie") + "</color>\n";
                    }
                    lineIndex++;
                }
            }
            return preview + "</size>";
        }

        static Playable GetPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }
        /// <summary>
        /// Root speed used to hold the timeline on a line; 0 stops it.
        /// </summary>
        const double slowDownAmount = 0;
        public override void OnBehaviourPlay (Playable playable, FrameData info)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                DebugLogList.LogDialogs("OnBehaviourPlay EVALUATE (currentStatic = " + latest + ")");
            }
            if (info.evaluationType == FrameData.EvaluationType.Playback)
            {
                DebugLogList.LogDialogs("OnBehaviourPlay");
            }
        }

        public override void OnBehaviourPause (Playable playable, FrameData info)
        {
            DebugLogList.LogDialogs("OnBehaviourPause/Exit");
            // Evaluate happens during manual evaluation, such as scrubbing. Here the line is only
            // faded out and the timeline is not held.
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                if (latest == GetCustomIdentifier()) {
                    if(m_TrackBinding) m_TrackBinding.FadeAndRecycle(true, true);
                    latest = "";
                }
            }
            if (info.evaluationType == FrameData.EvaluationType.Playback)
            {
                if (latest == GetCustomIdentifier()) {
                    if (doNotStop) {
                        if(m_TrackBinding) m_TrackBinding.FadeAndRecycle(true, true);
                        latest = "";
                    }
                    else {
                        if (Application.isPlaying)
                        {
                            // Runs only while the root is still moving, so a timeline that is
                            // already frozen is not re-timed or executed again.
                            if (GetPlayable(playable).GetSpeed() != slowDownAmount)
                            {
                                
                                // At high speeds the playhead can pass the clip end. This finds
                                // the clip whose key matches latest and moves the time to 0.01
                                // past its end. The break leaves only the clip loop, so the
                                // remaining tracks are still searched.
                                if (MegaReceiver.forceRetimeOnHighSpeeds) {
                                    foreach (TrackAsset track in CutscenePlayer.Instance.GetDirector_TimelineAsset().GetOutputTracks()) {
                                        if (track.GetType() == typeof(ExchangeSwitcherTrack)) {
                                            foreach (TimelineClip clip in track.GetClips()) {
                                                if (clip.asset.GetType() == typeof(ExchangeSwitcherClip) && (clip.asset as ExchangeSwitcherClip).template.GetCustomIdentifier() == latest)
                                                {
                                                    DebugLogList.LogDialogs("FOUND " + latest);
                                                    GetPlayable(playable).SetTime (clip.end + 0.01);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Runs the exchange line again after the re-time, before the
                                // timeline is frozen.
                                cineExchange.Execute(sentenceID, m_TrackBinding);
                                if (GetPlayable(playable).GetSpeed() != slowDownAmount)
                                {
                                    GetPlayable(playable).SetSpeed(slowDownAmount);
                                    DebugLogList.LogDialogs("SetSpeed at 0");
                                }
                                
                            }
                        } else {
                            if (GetPlayable(playable).GetSpeed() != slowDownAmount) {
                                GetPlayable(playable).SetSpeed(slowDownAmount);
                                DebugLogList.LogDialogs("SetSpeed at 0");
                            }
                        }
                        // The banner is handed the graph so that a click can resume it.
                        if(m_TrackBinding) m_TrackBinding.EnableClickToContinue(playable.GetGraph());
                    }
                }
            }
        }

        /// <summary>
        /// Sets root speed to 1 when the graph starts, so a freeze left by an earlier run does not
        /// block playback. The count check keeps GetRootPlayable(0) from running on a graph with no
        /// root.
        /// </summary>
        public override void OnGraphStart(Playable playable)
        {
            DebugLogList.LogDialogs("OnExchangeGraphStart");
            if (playable.GetGraph().GetRootPlayableCount() > 0)
            {
                GetPlayable(playable).SetSpeed(1);
                DebugLogList.LogDialogs("SetSpeed at 1");
            }
        }
        public override void OnGraphStop(Playable playable)
        {
            DebugLogList.LogDialogs("OnExchangeGraphStop");
            if (playable.GetGraph().GetRootPlayableCount() > 0)
            {
                GetPlayable(playable).SetSpeed(1);
                DebugLogList.LogDialogs("SetSpeed at 1");
            }
            if (latest == GetCustomIdentifier()) {
                if(m_TrackBinding) m_TrackBinding.FadeAndRecycle(true, true);
                latest = "";
            }
        }

        /// <summary>
        /// Runs every frame the clip is active. The early return on a matching key makes everything
        /// below run once per clip entry.
        /// </summary>
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                DebugLogList.LogDialogs("ProcessFrame " + GetCustomIdentifier() + " EVALUATE");
            }
            if (latest == GetCustomIdentifier())
            {
                return;
            }
            DebugLogList.LogDialogs("ProcessFrame " + GetCustomIdentifier());
            
            // The track binding is the SubtitleBanner. If it is missing, latest is cleared and
            // nothing is shown.
            m_TrackBinding = playerData as SubtitleBanner;

            if (m_TrackBinding == null) {
                latest = "";
                return;
            }
            if(cineExchange != null) {
                // Outside play mode the text is only shown as a preview; Execute runs only while
                // playing.
                if(!Application.isPlaying) m_TrackBinding.SetTextAndAppear(cineExchange, sentenceID);
                latest = GetCustomIdentifier();
            }
            else {
                // A clip without an exchange hides the banner instead of showing a line.
                m_TrackBinding.FadeAndRecycle(true, true);
                if (latest == GetCustomIdentifier()) latest = "";
                return;
            }

            if (Application.isPlaying)
            {
                cineExchange.Execute(sentenceID, m_TrackBinding);
            }

            // This combination is reported as an error, but execution continues.
            if (doNotStop && playAsOne) {
                Debug.LogError("doNotStop + playAsOne = true ne sont pas compatibles pour le moment");
            }
            
            // The first line was already shown, so play-as-one starts from the next sentence and
            // runs up to GetSentenceIdMax.
            m_TrackBinding.SetPlayAsOne(playAsOne, cineExchange, sentenceID +1, GetSentenceIdMax());
        }
    }
}
