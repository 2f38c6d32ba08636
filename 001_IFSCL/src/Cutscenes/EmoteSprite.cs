/*
 * Plays animator states named after the emote: "<emote>_on" to show it and "<emote>_off" to hide
 * it. Outside play mode the animator is not ticking. Each call therefore plays a state at
 * normalized time 1 and forces Animator.Update to sample that pose, so Timeline scrubbing shows
 * the result.
 */
using MalbersAnimations;
using UnityEngine;

namespace IFSCL.Cutscenes
{

    [ExecuteInEditMode]
    public class EmoteSprite : MonoBehaviour, IAnimatorListener
    {
        public Animator animator;
        public CharacterBase target;

        public void Show(EmoteType emoteType)
        {
            if (Application.isPlaying)
            {
                animator.Play($"{emoteType}_on", -1, -1);
            }
            else
            {
                animator.Play($"none", -1, 1);
                animator.Update(Time.deltaTime);
                animator.Play($"{emoteType}_on", -1, 1);
                animator.Update(Time.deltaTime);
            }
        }

        public void Hide(EmoteType emoteType)
        {
            Debug.Log("Hide " + emoteType);
            if (Application.isPlaying)
            {
                animator.Play($"{emoteType}_off", -1, -1);
            }
            else
            {
                animator.Play($"none", -1, 1);
                animator.Update(Time.deltaTime);
            }
        }


        /// <summary>
        /// Renames the GameObject to "emo_" plus the target, and leaves the name alone when target
        /// is none.
        /// </summary>
        public void OnValueChange()
        {
            if (target != CharacterBase.none)
            {
                name = "emo_" + target;
            }
        }

        public void OnAnimatorBehaviourMessage(string message, object value)
        {
        }
    }
}
