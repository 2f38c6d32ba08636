/*
 * Mixes a Timeline audio track: each frame, when an AudioSource is bound, it reads every clip
 * input's voice event into a static field, so the field ends up holding the last input's event.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class AudioSwitcherMixerBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// Static, so all mixer instances share it and it keeps its value between frames.
        /// </summary>
        private static CineEvent latest;
        
        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            var trackBinding = playerData as AudioSource;

            // Unity's bool check fails both for a null cast result and for a destroyed
            // AudioSource.
            if (!trackBinding)
                return;

            var inputCount = playable.GetInputCount ();
            
            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight (i);
                
                // This cast expects every input on the track to be an AudioSwitcherBehaviour clip.
                ScriptPlayable<AudioSwitcherBehaviour> inputPlayable = (ScriptPlayable<AudioSwitcherBehaviour>)playable.GetInput(i);
                AudioSwitcherBehaviour input = inputPlayable.GetBehaviour ();

                if (latest != input.cineVoiceEvent)
                {
                    latest = input.cineVoiceEvent;
                }
            }
        }
    }
}
