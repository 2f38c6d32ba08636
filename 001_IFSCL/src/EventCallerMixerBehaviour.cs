/*
 * Each frame, this Timeline mixer scans its playable's inputs and keeps in latest the CineEvent of
 * the most heavily weighted input, carrying it across frames. A first-frame flag is set by
 * ProcessFrame and cleared on destroy.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL
{
    public class EventCallerMixerBehaviour : PlayableBehaviour
    {
        public UnityEngine.Timeline.TrackAsset track;

        private CineEvent latest;

        private bool m_FirstFrameHappened;

        public override void OnPlayableDestroy(Playable playable)
        {
            m_FirstFrameHappened = false;
        }

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            if (!m_FirstFrameHappened)
            {
                m_FirstFrameHappened = true;
            }

            int inputCount = playable.GetInputCount();

            float greatestWeight = 0f;
            float totalWeight = 0f;
            
            // A muted track returns before the loop, so latest keeps its previous value.
            if (track.muted) return;
            
            
            int activeInputs = 0;
            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                // The cast assumes every input is an EventCallerBehaviour script playable.
                ScriptPlayable<EventCallerBehaviour> inputPlayable = (ScriptPlayable<EventCallerBehaviour>)playable.GetInput(i);
                EventCallerBehaviour input = inputPlayable.GetBehaviour();

                totalWeight += inputWeight;


                if (inputWeight > greatestWeight)
                {
                    if (latest != input.cineEvent)
                    {
                        latest = input.cineEvent;
                    }
                    greatestWeight = inputWeight;
                }
                else if (latest == input.cineEvent)
                {
                    // This clears latest when a weaker input holds its event; weights 0.7 then 0.3
                    // for the same event leave latest null.
                    latest = null;
                }

                // Mathf.Approximately counts near-zero weights as inactive.
                if (!Mathf.Approximately(inputWeight, 0f))
                {
                    activeInputs++;
                }
            }
        }
    }
}
