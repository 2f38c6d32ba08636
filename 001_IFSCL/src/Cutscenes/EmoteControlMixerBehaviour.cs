/*
 * Declares an empty playable behaviour that overrides no callbacks.
 */
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{

    public class EmoteControlMixerBehaviour : PlayableBehaviour
    {
    }
}
