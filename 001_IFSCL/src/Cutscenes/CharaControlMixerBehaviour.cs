/*
 * Empty mixer behaviour that adds nothing beyond PlayableBehaviour's default callbacks.
 */
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class CharaControlMixerBehaviour : PlayableBehaviour
    {
    }
}
