/*
 * Track mixer that tells the bound VideoPlayer3D each frame which diary file is playing, and when
 * none is. It walks the clip inputs and calls OnEnteringDiaryFile for each input whose weight
 * beats the highest weight seen so far in this frame. It calls OnExitingDiaryFile when the weight
 * left unclaimed exceeds the strongest input. The static latest field is shared by every instance
 * of this mixer.
 */
using IFSCL.Database;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using static UnityEngine.GraphicsBuffer;

namespace IFSCL.Cutscenes
{
    public class PlayableDiaryMixerBehaviour : PlayableBehaviour
    {
        private string m_DefaultText;
        private static VideoDiaryFile latest;
        VideoPlayer3D m_TrackBinding;
        bool m_FirstFrameHappened;

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            m_TrackBinding = playerData as VideoPlayer3D;

            if (m_TrackBinding == null)
                return;

            if (!m_FirstFrameHappened) {
                m_FirstFrameHappened = true;
            }

            int inputCount = playable.GetInputCount();

            float totalWeight = 0f;
            float greatestWeight = 0f;
            int contributingInputs = 0;

            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<PlayableDiaryBehaviour>)playable.GetInput(i);
                PlayableDiaryBehaviour input = inputPlayable.GetBehaviour();

                totalWeight += inputWeight;
                
                // Enter is called for each new maximum, not just for the final winner. With
                // weights 0.3 then 0.7, it is called twice: first for input 0, then for input 1.
                if (inputWeight > greatestWeight)
                {
                    if (latest != input.diaryFile)
                    {
                        latest = input.diaryFile;
                    }
                    greatestWeight = inputWeight;
                    m_TrackBinding.OnEnteringDiaryFile(input.diaryFile);
                }
                else if (latest == input.diaryFile)
                {
                // A weaker input whose file is the one in latest clears it.
                latest = null;
                }

                // Approximately treats a near-zero weight as not contributing.
                if (!Mathf.Approximately(inputWeight, 0f))
                    contributingInputs++;
            }

            // This check is skipped when exactly one input contributes. With no active clips,
            // totalWeight is 0 and the remaining weight of 1 beats greatest 0, so exit fires.
            if (contributingInputs != 1)
            {
                float remainingWeight = 1f - totalWeight;
                if (remainingWeight > greatestWeight)
                {
                    m_TrackBinding.OnExitingDiaryFile();
                }
            }

        }

        public override void OnPlayableDestroy(Playable playable)
        {
            m_FirstFrameHappened = false;
        }
    }
}
