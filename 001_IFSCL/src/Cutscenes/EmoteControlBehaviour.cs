/*
 * Drives emote animations on an EmoteSprite from a Timeline track. The same behaviour type is used
 * twice: each EmoteControlClip holds one as its clip data, and EmoteControlTrack creates another
 * as the track mixer and gives it the track reference. Each frame the mixer reads its inputs'
 * weights. It shows the emote of a clip that becomes active while nothing is showing, and hides
 * that emote once every input weight has fallen back to zero. GetTarget uses the binding cached by
 * ProcessFrame to find a named transform under the enclosing CutsceneContainer.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace IFSCL.Cutscenes
{

    [System.Serializable]
    [DisplayName("IFSCL/EmoteControlBehaviour")]
    [CustomStyle("EmoteControl")]
    public class EmoteControlBehaviour : PlayableBehaviour
    {
        public EmoteType emoteType;

        [HideInInspector]
        public EmoteControlTrack track;

        [HideInInspector]
        public EmoteSprite m_TrackBinding;

        private Color GetColor()
        {
            return Color.cyan;
        }
        /// <summary>
        /// Returns false only when no emote is chosen; any other emote value counts as complete.
        /// </summary>
        public bool HasAllParams()
        {
            if (emoteType == EmoteType.none)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs for clip and mixer playables alike and sets the playable's own duration to 0.2
        /// seconds.
        /// </summary>
        public override void OnPlayableCreate(Playable playable)
        {
            playable.SetDuration(0.2f);
        }

        /// <summary>
        /// Highest input weight from the previous frame; a drop from above zero to zero is what
        /// triggers Hide.
        /// </summary>
        private float previousWeight;

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            // Cached so GetTarget can use it later; GetTarget returns null until a frame has been
            // processed with a binding.
            m_TrackBinding = playerData as EmoteSprite;
            float currentWeight = 0f;

            int inputCount = playable.GetInputCount();

            for (int i = 0; i < inputCount; i++)
            {
                float inputWeight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<EmoteControlBehaviour>)playable.GetInput(i);
                EmoteControlBehaviour input = inputPlayable.GetBehaviour();

                if (inputWeight > 0f)
                {
                    // An emote is latched only while none is showing, so with overlapping clips
                    // the first active one stays until all weights drop. Example: a clip's weight
                    // goes from 0 to 1, emoteType takes the clip's emote and Show runs once; later
                    // frames at weight 1 skip this block.
                    if (emoteType == EmoteType.none)
                    {
                        emoteType = input.emoteType;

                        if (m_TrackBinding != null)
                        {
                            m_TrackBinding.Show(emoteType);
                        }
                    }

                    if (inputWeight > currentWeight)
                    {
                        currentWeight = inputWeight;
                    }
                }
            }

            // Runs after the loop, so currentWeight is the highest weight over all inputs and
            // previousWeight is updated once per frame.
            if (previousWeight != currentWeight && previousWeight > 0 && currentWeight <= 0 && emoteType != EmoteType.none)
            {
                if (m_TrackBinding != null)
                {
                    m_TrackBinding.Hide(emoteType);
                }
                emoteType = EmoteType.none;
            }

            previousWeight = currentWeight;
        }

        /// <summary>
        /// Walks up at most four parent levels from the bound sprite to find a CutsceneContainer.
        /// It then returns the first descendant, inactive ones included, whose name matches
        /// objectName ignoring case. It logs and returns null when the track or binding is missing
        /// or no name matches.
        /// </summary>
        public Transform GetTarget(string objectName)
        {
            if (track == null)
            {
                MSG.AffCriticalInfo("cannot find charaControl target track is NULL");
                return null;
            }

            if (m_TrackBinding == null)
            {
                MSG.AffCriticalInfo("cannot find charaControl target trackbinding is NULL");
                return null;
            }

            CutsceneContainer cutsceneContainer = m_TrackBinding.transform.parent.GetComponent<CutsceneContainer>();

            if (cutsceneContainer == null && m_TrackBinding.transform.parent.parent.GetComponent<CutsceneContainer>())
            {
                cutsceneContainer = m_TrackBinding.transform.parent.parent.GetComponent<CutsceneContainer>();
            }

            if (cutsceneContainer == null && m_TrackBinding.transform.parent.parent.parent.GetComponent<CutsceneContainer>())
            {
                cutsceneContainer = m_TrackBinding.transform.parent.parent.parent.GetComponent<CutsceneContainer>();
            }

            if (cutsceneContainer == null && m_TrackBinding.transform.parent.parent.parent.parent.GetComponent<CutsceneContainer>())
            {
                cutsceneContainer = m_TrackBinding.transform.parent.parent.parent.parent.GetComponent<CutsceneContainer>();
            }

            Transform[] alltransforms = cutsceneContainer.GetComponentsInChildren<Transform>(true);

            foreach (var item in alltransforms)
            {
                if (item.name.ToLower() == objectName.ToLower())
                {
                    return item;
                }
            }

            MSG.AffCriticalInfo("transform " + objectName + " not found");

            return null;
        }
    }
}
