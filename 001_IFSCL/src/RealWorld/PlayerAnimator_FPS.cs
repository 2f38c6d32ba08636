using UnityEngine;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Animates the player's body while he walks in first person (RealPlayerParametersV2
    /// switches it on and off with the controllers): the animator's Forward follows the ground
    /// speed of the player's CharacterController, Turn stays 0. RealPlayer holds it as
    /// playerFpsController.
    /// </summary>
    public class PlayerAnimator_FPS : MonoBehaviour
    {
        public Animator animator;
        public CharacterController characterController;
        /// <summary>The ground speed read as Forward 1.</summary>
        public float fullSpeed = 4f;

        private void Awake()
        {
            if (characterController == null)
            {
                characterController = GetComponentInParent<CharacterController>();
            }
            if (animator == null)
            {
                UpdateAnimator();
            }
        }

        /// <summary>After the player's model (costume) changed: takes the new model's animator.</summary>
        public void UpdateAnimator()
        {
            animator = GetComponentInChildren<Animator>(true);
        }

        private void Update()
        {
            if (animator == null || characterController == null)
            {
                return;
            }
            Vector3 velocity = characterController.velocity;
            velocity.y = 0f;
            animator.SetFloat("Forward", Mathf.Clamp01(velocity.magnitude / fullSpeed));
            animator.SetFloat("Turn", 0f);
        }
    }
}
