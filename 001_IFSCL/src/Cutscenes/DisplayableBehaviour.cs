/*
 * Timeline behaviour that shows a Displayable when its clip starts playing and hides it when the
 * clip pauses or ends, unless keepVisibleAfterClip is set. DisplayableControlClip fills both
 * public fields when it builds the playable. When displayable is null, both callbacks return at
 * once.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class DisplayableBehaviour : PlayableBehaviour
    {
        public Displayable displayable;
        
        [Tooltip("If true, the Displayable stays visible after the clip ends")]
        public bool keepVisibleAfterClip;

        private bool _wasVisibleBeforeClip;

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            if (displayable == null) return;
            
            // Notes whether the container was active before Show runs; a null container counts as
            // not visible.
            _wasVisibleBeforeClip = displayable.container != null && displayable.container.activeSelf;
            displayable.Show();
        }

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            if (displayable == null) return;
            
            // With keepVisibleAfterClip set, the Displayable is left as the clip made it, so it
            // stays shown past the clip end.
            if (keepVisibleAfterClip) return;
            displayable.Hide();
        }

        public override void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
            
        }
    }
}
