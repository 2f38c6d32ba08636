using UnityEngine;
using UnityEngine.Playables;
namespace IFSCL
{
    /// <summary>
    /// Represents a Playable Behaviour that carries the voice event of a cutscene clip.
    /// </summary>
    [System.Serializable]
    public class VoiceSwitcherBehaviour : PlayableBehaviour
    {
        /// <summary>
        /// Serialized so the event assigned per clip survives into the playable copy.
        /// </summary>
        public CineEvent cineVoiceEvent;
    }
}
