/*
 * Drives a subtitle banner from a Timeline clip. Each frame, ProcessFrame takes the bound
 * ClassSubtitleBanner, shows or executes one sentence of a CineExchange, and stores the
 * exchange-plus-sentence key in the static latest so the same sentence is not replayed on later
 * frames. When the clip pauses during playback, the root playable's speed is set to 0 and
 * click-to-continue is enabled on the banner, unless doNotStop is set. Graph stop and pause
 * handlers clear latest and fade the banner out. GetPreview builds a rich-text listing of the
 * exchange's lines with the active ones highlighted.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    [Serializable]
    public class ClassExchangeSwitcherBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// Taken from the track's player data in ProcessFrame and null until a frame gets past the
        /// latest check, so the pause and stop handlers test it before use.
        /// </summary>
        ClassSubtitleBanner m_TrackBinding;
        public CineExchange cineExchange;
        public bool doNotStop;
        /// <summary>
        /// Upper sentence bound passed to SetPlayAsOne and used by the preview; it defaults to -1
        /// and is ignored when IDmaxEqualsTotalLines is set.
        /// </summary>
        public int sentenceIDMax = -1;
        public int sentenceID;

        public bool IDmaxEqualsTotalLines;

        public bool playAsOne;

        /// <summary>
        /// Shared by every instance: the key of the sentence currently shown, or empty when none is
        /// shown. Because it is static, another clip with the same exchange name and sentenceID
        /// counts as already shown.
        /// </summary>
        public static string latest = "";

        /// <summary>
        /// Key is the exchange name, an underscore and the sentence index, e.g. exchange "Intro"
        /// with sentenceID 2 gives "Intro_2"; a null exchange gives "_2".
        /// </summary>
        public string GetCustomIdentifier(){return (cineExchange != null ? cineExchange.name : "") + "_" + sentenceID;}

        public int GetSentenceIdMax()
        {
            // When this flag is set, the bound comes from the exchange's line count, so
            // cineExchange must not be null.
            if (IDmaxEqualsTotalLines)
                return cineExchange.GetLineCount();
            else return sentenceIDMax;
        }

        public static void ClearLatestClassExchange()
        {
            DebugLogList.LogCutscene("clear latest ClassExchange");
            latest = "";
        }


        

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                DebugLogList.LogDialogs("OnBehaviourPlay EVALUATE (currentStatic = " + latest + ")");
            }
            if (info.evaluationType == FrameData.EvaluationType.Playback)
            {
                DebugLogList.LogDialogs($"OnBehaviourPlay");
            }
        }


        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                DebugLogList.LogDialogs("ProcessFrame " + GetCustomIdentifier() + " EVALUATE");
            }


            // Once this sentence's key is stored, all later frames return here, so banner setup
            // and Execute run once per sentence rather than on every frame.
            if (latest == GetCustomIdentifier())
            {
                return;
            }
            DebugLogList.LogDialogs("ProcessFrame " + GetCustomIdentifier());

            m_TrackBinding = playerData as ClassSubtitleBanner;



            // Unity null check. With no banner bound, latest is cleared so that a later frame with
            // a binding tries again.
            if (!m_TrackBinding)
            {
                latest = "";
                return;
            }


            if (cineExchange != null)
            {
                // In edit mode the text is set directly; in play mode the Execute call below
                // handles the sentence instead.
                if (!Application.isPlaying)
                    m_TrackBinding.SetTextAndAppear(cineExchange, sentenceID);
                latest = GetCustomIdentifier();
            }
            else
            {
                m_TrackBinding.FadeAndRecycle(true, true);
                if (latest == GetCustomIdentifier())
                    latest = "";
                return;
            }


            // Prend en compte le changement en live
            if (Application.isPlaying)
            cineExchange.Execute(sentenceID, m_TrackBinding);

            if (doNotStop && playAsOne) Debug.LogError("doNotStop + playAsOne = true ne sont pas compatibles pour le moment");
            // Passes the next index and the resolved bound, e.g. sentenceID 3 with
            // IDmaxEqualsTotalLines over a 7-line exchange passes 4 and 7.
            m_TrackBinding.SetPlayAsOne(playAsOne, cineExchange, sentenceID + 1, GetSentenceIdMax()); 



        }

        public string GetPreview()
        {
            var preview = "<size=12%>";
          

            // A missing exchange or an empty value string replaces the opening size tag with a
            // yellow message, which is still followed by the closing size tag.
            if (cineExchange == null || cineExchange.GetValueString() == "")
                preview = "<color=yellow>Contenu introuvable</color>";
            else
            {
                int k = 0;

                foreach (string dialog in ClassSubtitleBanner.GetExchangeLineNames(cineExchange.GetValueString(), cineExchange.folderName)
                                         )
                {
                    if (!playAsOne && k != sentenceID || (k < sentenceID || (playAsOne && k > sentenceIDMax-1 && !IDmaxEqualsTotalLines)))
                        preview += $"<color=grey>[{k}- {cineExchange.GetCharacter(dialog)}] {MSG.GetChDynamic(cineExchange.folderName, dialog)
                        .Replace("PLAYERNAME","Jérémie")}</color>\n";
                    else
                        preview += $"<color=#E75BA1>[<b>{k}- {cineExchange.GetCharacter(dialog)}</b>] {MSG.GetChDynamic(cineExchange.folderName, dialog)
                            .Replace("PLAYERNAME", "Jérémie")}</color>\n";

                    k += 1;
                }
            }

            return preview + "</size>";
        }



        #region override PlayableBehaviour
        /// <summary>
        /// Speed and time changes go to the graph's first root playable, so they act on the whole
        /// timeline; the pause handler calls this without checking the root count.
        /// </summary>
        private static Playable GetPlayable(Playable origin)
        {
            return origin.GetGraph().GetRootPlayable(0);
        }

        public override void OnGraphStart(Playable playable)
        {
            DebugLogList.LogDialogs("OnClassExchangeGraphStart");
            if (playable.GetGraph().GetRootPlayableCount() > 0)
            {
                // Restores normal speed on start and on stop so that a speed of 0 left by
                // OnBehaviourPause does not carry over.
                GetPlayable(playable).SetSpeed(1d);
                DebugLogList.LogDialogs("SetSpeed at 1");
            }
        }

        public override void OnGraphStop(Playable playable)
        {
            DebugLogList.LogDialogs("OnClassExchangeGraphStop");
            if (playable.GetGraph().GetRootPlayableCount() > 0)
            {
                GetPlayable(playable).SetSpeed(1d);
                DebugLogList.LogDialogs("SetSpeed at 1");
            }

            // Clears the shared key only when this clip owns it, so stopping one graph does not
            // hide another clip's sentence.
            if (latest == GetCustomIdentifier())
            {
                if (m_TrackBinding) m_TrackBinding.FadeAndRecycle(true, true);
                latest = "";
            }
        }



        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            DebugLogList.LogDialogs("OnBehaviourPause/Exit");


            // Evaluate exits, such as scrubbing, only hide the banner and clear the key.
            if (info.evaluationType == FrameData.EvaluationType.Evaluate
                && latest == GetCustomIdentifier())
            {
                if (m_TrackBinding) m_TrackBinding.FadeAndRecycle(true, true);
                latest = "";
            }

            if (info.evaluationType == FrameData.EvaluationType.Playback
                && latest == GetCustomIdentifier())
            {

                // Without doNotStop, a playback exit freezes the timeline and enables
                // click-to-continue; with doNotStop, the banner is hidden and playback continues.
                if (!doNotStop)
                {
                    // Prend en compte le changement en live
                    if (Application.isPlaying)
                    {
                        if (GetPlayable(playable).GetSpeed() != 0f)
                        {
                            // prend en compte le changement de temps en live
                            if (MegaReceiver.forceRetimeOnHighSpeeds) foreach (var track in CutscenePlayer.Instance.GetDirector_TimelineAsset().GetOutputTracks())
                                    if (track.GetType() == typeof(ClassExchangeSwitcherTrack))
                                        foreach (var clip in track.GetClips())
                                            if (clip.asset.GetType() == typeof(ClassExchangeSwitcherClip) && ((ClassExchangeSwitcherClip)clip.asset).template.GetCustomIdentifier() == latest)
                                            {
                                                DebugLogList.LogDialogs("FOUND " + latest);
                                                GetPlayable(playable).SetTime(clip.end + 0.01); // on termine légèrement après la fin pour ne pas lancer la même CE plusieurs fois
                                                break;
                                            }

                            // Execute runs again on exit, after ProcessFrame already called it on
                            // entry.
                            cineExchange.Execute(sentenceID, m_TrackBinding);
                            if (GetPlayable(playable).GetSpeed() != 0f)
                            {
                                GetPlayable(playable).SetSpeed(0f);
                                DebugLogList.LogDialogs("SetSpeed at 0");
                            }

                        }
                    }
                    // editor mode non propi'
                    else
                    {
                        if (GetPlayable(playable).GetSpeed() != 0f)
                        {
                            GetPlayable(playable).SetSpeed(0f);
                            DebugLogList.LogDialogs("SetSpeed at 0");
                        }
                    }


                    // Runs in both play and edit mode whenever a banner is bound.
                    if (m_TrackBinding) m_TrackBinding.EnableClickToContinue(playable.GetGraph());
                }
                else // doNotStop
                {
                    if (m_TrackBinding) m_TrackBinding.FadeAndRecycle(true, true);
                    latest = "";
                }

            }
        }

        #endregion

    }
}
