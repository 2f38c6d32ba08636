/*
 * Mixer for PlayableDiaryXTrack that sends the bound VideoPlayer3D the diary file of the strongest
 * clip. It signals exit when the weight left unclaimed outweighs that clip. It does nothing while
 * its track is muted, so track must be set before the first frame; PlayableDiaryXTrack sets it on
 * creation. The static latest field is shared by every instance.
 */
using IFSCL.Database;
using IFSCL.AbstractWorld;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{
    public class PlayableDiaryXMixerBehaviour : PlayableBehaviour
    {
        private static VideoDiaryFile latest;
        VideoPlayer3D trackBinding;
        public TrackAsset track;
        
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            trackBinding = playerData as VideoPlayer3D;
            if (track.muted) {
                return;
            }
            if (!trackBinding) {
                return;
            }

            int inputCount = playable.GetInputCount();

            float totalWeight = 0f;
            float greatestWeight = 0f;
            int contributingInputs = 0;

            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<PlayableDiaryXBehaviour>)playable.GetInput(i);
                PlayableDiaryXBehaviour input = inputPlayable.GetBehaviour();

                totalWeight += inputWeight;
                
                // Each new maximum calls enter. With weights 0.2 then 0.8, it is called for both
                // inputs in that order.
                if (inputWeight > greatestWeight)
                {
                    latest = input.diaryFile;
                    greatestWeight = inputWeight;
                    trackBinding.OnEnteringDiaryFile(input.diaryFile);
                }
                else if (latest == input.diaryFile)
                {
                    latest = null;
                }

                if (!Mathf.Approximately(inputWeight, 0f))
                    contributingInputs++;
            }

            // With exactly one contributing input, no exit is sent. With none, the remaining
            // weight of 1 beats greatest 0, so exit is sent on every processed frame.
            if (contributingInputs != 1)
            {
                float remainingWeight = 1f - totalWeight;
                if (remainingWeight > greatestWeight)
                {
                    trackBinding.OnExitingDiaryFile();
                }
            }
        }
    }
}
