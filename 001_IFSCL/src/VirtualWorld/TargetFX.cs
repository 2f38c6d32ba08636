/*
 * Shows a targeting effect on a Lyoko element and moves it onto that element every physics step.
 * FX_at turns on the renderer, animator and sound, stores the target and starts the target
 * animation. For a guide target, calling endAnim sets afterAnim. FixedUpdate then plays a blip
 * animation only while the guide's T_chute timer is not running. A null target turns every part
 * off.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class TargetFX : LyokoElement
    {
        public Animator animator;
        [SerializeField] private LyokoElement target;

        /// <summary>
        /// Called when a tower chip changes (ChipCode.OnAnyChange): the effect is placed again on
        /// its current target, if it has one.
        /// </summary>
        public void OnTowerChipChanged()
        {
            if (target != null)
            {
                FX_at(target);
            }
        }
        public LyokoGuide asLyokoGuide;
        public bool afterAnim;
        public MeshRenderer meshRenderer;
        public AudioSource audioSource;
        /// <summary>
        /// Tracks whether the blip phase is showing, so FixedUpdate turns parts on or off only when
        /// that state changes.
        /// </summary>
        private bool isAnimated;

        public void FixedUpdate()
        {
            if (target == null)
            {
                // Writes to the components only while something is still on, so an idle effect
                // does no work each step.
                if (isAnimated || meshRenderer.enabled || animator.enabled || audioSource.enabled)
                {
                    animator.enabled = false;
                    meshRenderer.enabled = false;
                    audioSource.enabled = false;
                    isAnimated = false;
                }

                return;
            }

            gameObject.transform.position = target.transform.position;
            if (afterAnim)
            {
                // Starts the blip only when T_chute is not running; the check below stops it again
                // once T_chute runs.
                if (!isAnimated && !asLyokoGuide.T_chute.IsRunning())
                {
                    meshRenderer.enabled = true;
                    animator.enabled = true;
                    animator.Play("Fx_BlipLife");
                    audioSource.enabled = true;
                    isAnimated = true;
                }

                if (isAnimated && asLyokoGuide.T_chute.IsRunning())
                {
                    animator.enabled = false;
                    meshRenderer.enabled = false;
                    audioSource.enabled = false;
                    isAnimated = false;
                }
            }
        }

        public void FX_at(LyokoElement e)
        {
            if (e == null)
            {
                animator.enabled = false;
                meshRenderer.enabled = false;
                audioSource.enabled = false;
                isAnimated = false;
                target = null;
                asLyokoGuide = null;
                return;
            }

            // Clears afterAnim so the blip phase of an earlier guide does not carry over to the
            // new target.
            afterAnim = false;
            isAnimated = false;
            meshRenderer.enabled = true;
            animator.enabled = true;
            audioSource.enabled = true;
            target = e;
            // Exact type check: a subclass of LyokoGuide, like any non-guide target, leaves
            // asLyokoGuide null.
            asLyokoGuide = target.GetType() == typeof(LyokoGuide) ? target.GetComponent<LyokoGuide>() : null;
            // Layer -1 with time 0 restarts the clip from its beginning, even if it is already
            // playing.
            animator.Play("FXtargetAnm", -1, 0f);
        }

        public void endAnim()
        {
            if (target == null)
            {
                return;
            }
            
            // For a target that is not a guide, afterAnim is never set, so the effect stays on the
            // target animation.
            if (asLyokoGuide != null)
            {
                afterAnim = true;
            }
        }
    }
}
