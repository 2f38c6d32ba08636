/*
 * Behaviour that serves both as each SyntheControlClip's data and as the SyntheControlTrack mixer
 * that drives the bound CutsceneSynthe. As a mixer, it pushes its stored date settings to the
 * binding and shows the binding while any clip has weight. When it holds no settings, it copies
 * them from an active clip. It also sets currentFrame from that clip's local time. When the
 * strongest weight drops from positive to zero, it hides the binding and resets its settings. On
 * destroy, it restores the frame captured on the first processed frame and hides the binding.
 */
using System.ComponentModel;
using IFSCL.Database;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    [DisplayName("IFSCL/SyntheControlBehaviour")]
    [CustomStyle("SyntheControl")]
    [System.Serializable]
    public class SyntheControlBehaviour : PlayableBehaviour
    {
        public SyntheControlTrack track;
        /// <summary>
        /// Set from playerData on each frame; it is null when the track has no binding.
        /// </summary>
        [HideInInspector] public CutsceneSynthe m_TrackBinding;

        public SyntheDateReplacer m_dateReplacer;
        public StoryDateREF m_dateRef;
        public bool m_dateDisplayYearOnly;
        public StoryDateREF m_dateRef2;
        public bool m_date2DisplayYearOnly;
        public SyntheStyle m_style;

        private float m_currentFrame;
        bool m_FirstFrameHappened;

        float previousWeight;

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            base.OnBehaviourPause(playable, info);
        }

        public override void OnPlayableDestroy(Playable playable)
        {
            m_FirstFrameHappened = false;
            if (m_TrackBinding == null) {
                return;
            }
            // Puts back the currentFrame value read before the timeline first drove the binding.
            m_TrackBinding.currentFrame = m_currentFrame;
            m_TrackBinding.UpdateFromTimeline();
            m_TrackBinding.Hide();
        }

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            m_TrackBinding = playerData as CutsceneSynthe;

            if (m_TrackBinding == null) {
                return;
            }

            if (!m_FirstFrameHappened) {
                m_currentFrame = m_TrackBinding.currentFrame;
                m_FirstFrameHappened = true;
            }

            // These are the settings the mixer already holds. Settings copied from a clip later in
            // this call reach the binding on the next frame.
            m_TrackBinding.dateReplacer = m_dateReplacer;
            m_TrackBinding.dateRef = m_dateRef;
            m_TrackBinding.dateDisplayYearOnly = m_dateDisplayYearOnly;
            m_TrackBinding.dateRef2 = m_dateRef2;
            m_TrackBinding.date2DisplayYearOnly = m_date2DisplayYearOnly;
            m_TrackBinding.UpdateTxtContent();

            float totalWeight = 0f;

            int inputCount = playable.GetInputCount();
            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<SyntheControlBehaviour>)playable.GetInput(i);
                var input = inputPlayable.GetBehaviour();

                if (inputWeight > 0f)
                {
                    if (m_TrackBinding != null)
                    {
                        m_TrackBinding.Show();
                    }

                    // totalWeight holds the highest single input weight, not a sum. Weights of 0.4
                    // and 0.6 give 0.6.
                    if (inputWeight > totalWeight)
                    {
                        totalWeight = inputWeight;
                    }

                    // Settings are copied only while the mixer holds none, meaning no date
                    // reference and a replacer of None. So the first active clip's settings stay
                    // until the reset below.
                    if (m_dateRef == null && m_dateReplacer == SyntheDateReplacer.None)
                    {
                        m_dateReplacer = input.m_dateReplacer;
                        m_dateRef = input.m_dateRef;
                        m_dateDisplayYearOnly = input.m_dateDisplayYearOnly;
                        m_dateRef2 = input.m_dateRef2;
                        m_date2DisplayYearOnly = input.m_date2DisplayYearOnly;
                        m_style = input.m_style;

                        if (m_TrackBinding != null)
                        {
                            m_TrackBinding.Show();
                        }
                    }
                }

                if (inputWeight > 0f && inputPlayable.GetTime() >= 0)
                {
                    // Rounds the clip's local time up to hundredths. For example, 1.234 s gives
                    // CeilToInt(123.4) = 124, which becomes 1.24.
                    m_TrackBinding.currentFrame = Mathf.CeilToInt((float)inputPlayable.GetTime() * 100) / 100f;
                }
                else if (inputWeight > 0f)
                {
                    // A negative local time on an active clip is clamped to frame 0.
                    m_TrackBinding.currentFrame = 0f;
                }
            }

            // Fires only on the frame where the strongest weight goes from above zero to zero,
            // such as 0.5 then 0. A track that starts with no weight never triggers it.
            if (previousWeight != totalWeight && previousWeight > 0f && totalWeight <= 0f)
            {
                if (m_TrackBinding != null)
                {
                    m_TrackBinding.Hide();
                }
                m_dateReplacer = SyntheDateReplacer.None;
                m_dateRef = null;
                m_dateDisplayYearOnly = false;
                m_dateRef2 = null;
                m_date2DisplayYearOnly = false;
                m_style = SyntheStyle.SHOW_INSTANTLY;
            }
            // Updated once per frame, so it holds the highest weight over all inputs.
            previousWeight = totalWeight;

            m_TrackBinding.UpdateTxtContent();
            m_TrackBinding.UpdateFromTimeline();

        }
    }
}
