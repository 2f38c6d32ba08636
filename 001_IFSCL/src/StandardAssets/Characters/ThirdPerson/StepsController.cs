/*
 * Holds footstep clip sets and a mute flag with a delayed mute: DoMuteWithDelay sets muteFootsteps
 * after 0.6 s unless UnMute stops the pending coroutine first. muteWithDelayCC tracks the single
 * pending delay.
 */
using System.Collections;
using IFSCL;
using IFSCL.RealWorld;
using UnityEngine;

namespace StandardAssets.Characters.ThirdPerson
{
    public class StepsController : MonoBehaviour
    {
        [SerializeField] public AudioClip[] m_FootstepSounds;    // an array of footstep sounds that will be randomly selected from.
        public AudioClip[] m_FootstepSoundsMetal;
        public AudioClip[] m_FootstepSoundsGlass;
        public bool        footstepsEnabled = true;
        public bool        muteFootsteps;
        public Coroutine   muteWithDelayCC;

        public void UnMute()
        {
            if (muteWithDelayCC != null)
                StopCoroutine(muteWithDelayCC);
            muteWithDelayCC = null;
            if (muteFootsteps)
                muteFootsteps = false;
        }

        public void DoMuteWithDelay()
        {
            // Does nothing when already muted or a delay is pending, so calling it every frame
            // does not restart the 0.6 s wait.
            if(!muteFootsteps && muteWithDelayCC == null)
                muteWithDelayCC = StartCoroutine(MuteWithDelayEnumerator());
        }

        public IEnumerator MuteWithDelayEnumerator()
        {
            yield return new WaitForSeconds(0.6f);
            muteFootsteps = true;
            // Cleared so a later DoMuteWithDelay can start a new delay.
            muteWithDelayCC = null;
        }
    }
}
