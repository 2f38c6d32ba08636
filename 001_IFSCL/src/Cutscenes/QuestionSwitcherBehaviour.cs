/*
 * Drives a question banner from a Timeline clip. On a clip's first processed frame, ProcessFrame
 * fills the banner's buttons from the bound question event and records the clip's identifier in
 * the shared static latest, so later frames of the same clip skip the refill. When the clip pauses
 * during playback, the root playable's speed is set to zero so the timeline halts on the question,
 * optionally after jumping just past the clip's end. Graph start and stop put the speed back to 1,
 * and destroying the playable empties and hides the buttons and the banner.
 */
namespace IFSCL.Cutscenes
{
    using UnityEngine;
    using UnityEngine.Playables;
    using UnityEngine.UI;
    using UnityEngine.Timeline;
    using TMPro;
    using System;

    using static DebugLogList;

    // A behaviour that is attached to a playable
    [Serializable]
    public class QuestionSwitcherBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// Identifier of the question clip whose buttons are currently filled, or empty when none.
        /// It is static, so it is shared across instances, and callbacks generally clear it only
        /// when it matches their own clip.
        /// </summary>
        public static string latest = "";

        public CineEventQuestion cineQuestionEvent;

        /// <summary>
        /// The identifier is the event asset's name, so two clips using the same event are treated
        /// as one question by latest.
        /// </summary>
        public string GetCustomIdentifier(){ return cineQuestionEvent.name; }

        private QuestionBanner m_TrackBinding;
        /// <summary>
        /// Holds the text each button ended up with after the last fill, indexed like
        /// questionButtonList.
        /// </summary>
        private string[] m_DefaultTexts = new string [9];

        private static Playable GetPlayable(Playable origin)
        {
            // Root playable 0 is used as the driver for the whole graph, so setting its speed or
            // time pauses, resumes or moves the whole cutscene rather than just this clip.
            return origin.GetGraph().GetRootPlayable(0);
        }

        public override void OnGraphStart(Playable playable)
        {
            LogDialogs("OnQuestionGraphStart");
            // Speed 1 undoes a speed of 0 left by a question pause. The count check avoids asking
            // for a root on a graph that has none.
            if (playable.GetGraph().GetRootPlayableCount() > 0)
            {
                GetPlayable(playable).SetSpeed(1);
            }
        }

        public override void OnGraphStop(Playable playable)
        {
            LogDialogs("OnQuestionGraphStop");
            if (playable.GetGraph().GetRootPlayableCount() > 0)
            {
                GetPlayable(playable).SetSpeed(1);
            }

            // Releases latest only if this clip owns it, leaving another clip's claim intact.
            if (latest == GetCustomIdentifier())
            {
                latest = "";
            }
        }

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                LogDialogs("OnBehaviourPlay EVALUATE (currentStatic = "+ latest +")");
            }
            if (info.evaluationType == FrameData.EvaluationType.Playback)
            {
                LogDialogs("OnBehaviourPlay");
            }
        }

        public override void OnPlayableDestroy(Playable playable)
        {
            LogDialogs("OnPlayableDestroy");

            if (m_TrackBinding == null)
                return;

            // Empties and hides every button so a destroyed clip leaves no question text behind.
            foreach (GameObject button in m_TrackBinding.questionButtonList)
            {
                button.GetComponentInChildren<TextMeshProUGUI>().text = "";
                button.SetActive(false);
            }

            // Restore defaults
            m_TrackBinding = null;

            // Update UI
            SubtitleAndQuestionManager.GetQuestionBanner().Hide();
        }

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                // Evaluate pauses only hide the banner and release latest; the timeline speed is
                // left as it is.
                if (  latest == GetCustomIdentifier()  ) {
                    if (m_TrackBinding)
                    {
                        m_TrackBinding.Hide();
                    }
                    latest = "";
                }
            }
            
            if (info.evaluationType == FrameData.EvaluationType.Playback)
            {
                if (latest == GetCustomIdentifier())
                {
                    if (Application.isPlaying)
                    {
                        // Acts only while the timeline is still moving; at speed 0 it is already
                        // stopped, so the event is not run again.
                        if (GetPlayable(playable).GetSpeed() != 0)
                        {
                            if (MegaReceiver.forceRetimeOnHighSpeeds){
                                // Scans every QuestionSwitcherTrack for the clip showing latest
                                // and moves the root to 0.01 past its end. For example, a clip
                                // ending at 12.5 moves the time to 12.51. The break leaves only
                                // the clip loop, so later tracks are still scanned.
                                foreach (TrackAsset trackAsset in CutscenePlayer.Instance.GetDirector_TimelineAsset().GetOutputTracks()) {
                                
                                    if (trackAsset.GetType() == typeof(QuestionSwitcherTrack)) //Only Track QuestionSwitcherClip
                                    {
                                        foreach (TimelineClip timelineClip in trackAsset.GetClips())
                                        {
                                            if (timelineClip.asset.GetType() == typeof(QuestionSwitcherClip) && (timelineClip.asset as QuestionSwitcherClip).template.GetCustomIdentifier() == latest)
                                            {
                                                LogDialogs("FOUND "+latest);

                                                GetPlayable(playable).SetTime(timelineClip.end + 0.01);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            
                            //Nulify speed to lower processing time.
                            cineQuestionEvent.Execute();
                            // Zeroing root speed after the event makes the cutscene wait on the
                            // question until something sets the speed again.
                            GetPlayable(playable).SetSpeed(0);
                        }
                    }
                    else
                    {
                        //Not playing!
                        GetPlayable(playable).SetSpeed(0);
                    }
                    // Released after the pause so a later ProcessFrame refills the banner.
                    latest = "";
                }
            }
        }

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (info.evaluationType == FrameData.EvaluationType.Evaluate)
            {
                LogDialogs("ProcessFrame "+ GetCustomIdentifier()+" EVALUATE");
            }

            // The early return means the buttons are filled only on the first frame after latest
            // changes away from this clip.
            if (latest == GetCustomIdentifier())
            {
                return;
            }

            LogDialogs("ProcessFrame "+ GetCustomIdentifier());
            // Fetch the QuestionBanner from the TimelineAsset
            m_TrackBinding = playerData as QuestionBanner;

            // With no bound banner there is nothing to fill, so latest is cleared.
            if (m_TrackBinding == null)
            {
                latest = "";
                return;
            }

            // Update with current values if there is a TimelineClip associated with this currently
            int i = 0;
            // Button index maps to question index. With 3 questions and 4 buttons, buttons 0 to 2
            // get text and are shown, and button 3 is emptied and hidden. Buttons whose question
            // is in alreadySelectedQuestions get the already-used colour; the others get the light
            // colour.
            foreach (GameObject button in m_TrackBinding.questionButtonList)
            {
                if (cineQuestionEvent != null)
                {
                    if (i < cineQuestionEvent.GetTotalQuestion())
                    {
                        button.GetComponentInChildren<TextMeshProUGUI>().text = cineQuestionEvent.GetIndividualQuestion(i);
                        button.SetActive(true);

                        if (CutsceneManager.alreadySelectedQuestions.Contains(cineQuestionEvent.GetIndividualQuestion_CE(i)) == true){
                            button.GetComponent<IFSCL.UI.ButtonColorSetter>().SetColorAlreadyUse();
                        }else{
                            button.GetComponent<IFSCL.UI.ButtonColorSetter>().SetColorLight();
                        }

                        

                    }
                    else
                    {
                        button.GetComponentInChildren<TextMeshProUGUI>().text = "";
                        button.SetActive(false);
                    
                    }

                }

                m_DefaultTexts[i] = button.GetComponentInChildren<TextMeshProUGUI>().text;

                i++;
            }

            if (cineQuestionEvent != null)
            {
                // Claims latest for this clip and shows the banner object, so following frames
                // return early at the check above.
                latest = GetCustomIdentifier();
                m_TrackBinding.gameObject.SetActive(true);
            }
            else
            {
                if (latest == GetCustomIdentifier()) {
                    latest = "";
                }
            }
            
            if (Application.isPlaying)
            {
                // The event is executed only in play mode; outside it the buttons are filled
                // without running it.
                cineQuestionEvent.Execute();
            }

            m_TrackBinding.GetComponent<Image>().enabled = true;
        }
    }
}
