/*
 * Cycles a radio through music clips: looping playback starts on Awake, and each interaction plays
 * a switch sound, advances the index with wraparound, then starts looping the new clip one second
 * later.
 */
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class OldRadio : InteractiveElement
    {
        public override void Awake()
        {
            base.Awake();
            audioSource.loop = true;
            audioSource.Play();
        }

        public override void InteractiveOverrideEffect()
        {
            // Wraps to the first clip after the last: with 3 clips, index 2 goes back to 0.
            if (currentMusicIndex >= musiques.Length - 1)
                currentMusicIndex = 0;
            else
                currentMusicIndex++;

            audioSource.loop = false;
            audioSource.PlayOneShot(radioSwitch);
            // ChangeMusic reads currentMusicIndex when it runs, one second from now.
            Invoke(nameof(ChangeMusic), 1);
        }

        private void ChangeMusic()
        {
            audioSource.clip = musiques[currentMusicIndex];
            audioSource.loop = true;
            audioSource.Play();
        }

        public AudioClip[] musiques;

        public AudioClip radioSwitch;
        public int currentMusicIndex;
    }
}
