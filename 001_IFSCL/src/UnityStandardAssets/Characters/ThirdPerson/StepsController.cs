/*
 * Holds footstep clip sets and a mute flag. DoMuteWithDelay sets the flag after 0.6 seconds
 * through a coroutine. UnMute stops any pending coroutine and clears the flag at once. The stored
 * coroutine handle keeps at most one delayed mute pending at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;


namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class StepsController : MonoBehaviour
    {

        public bool footstepsEnabled = true;

        public bool muteFootsteps = false;

        [SerializeField] public AudioClip[] m_FootstepSounds; 
        public AudioClip[] m_FootstepSoundsMetal;
        public AudioClip[] m_FootstepSoundsGlass;

        /// <summary>
        /// Non-null only while a delayed mute is waiting. The coroutine itself sets it back to null
        /// when it finishes.
        /// </summary>
        public Coroutine muteWithDelayCC = null;
        public void UnMute()
        {
            if(muteWithDelayCC != null)
            {
                StopCoroutine(muteWithDelayCC);
            }
            muteWithDelayCC = null;

            if (muteFootsteps == true)
            {
                muteFootsteps = false;
            }
        }

        public void DoMuteWithDelay()
        {
            // Nothing starts while already muted or while a delayed mute is already pending, so
            // repeated calls every frame don't stack coroutines.
            if (muteFootsteps == false && muteWithDelayCC == null)
            {
                muteWithDelayCC = StartCoroutine(MuteWithDelayEnumerator());
            }
        }

        public IEnumerator MuteWithDelayEnumerator()
        {
            yield return new WaitForSeconds(0.6f);

            muteFootsteps = true;
            // Clearing the handle lets a later DoMuteWithDelay start a new delay.
            muteWithDelayCC = null;
        }
    }
}
