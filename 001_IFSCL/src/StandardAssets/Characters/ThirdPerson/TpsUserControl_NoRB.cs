/*
 * Moves the player through a CharacterController each frame. Update first turns off rigidbody use:
 * if the character has a constant force, that ConstantForce and any Rigidbody on the object are
 * destroyed. The radial menu or isKinematic then zero input and stop the character. Otherwise
 * input feeds CalculateM_Move, then gravity, rotation and movement, in that order, because gravity
 * overwrites direction.y after the horizontal part is built. The same vector moves the controller
 * and is passed to the ThirdPersonCharacter.
 */
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;
using Serialization = UnityEngine.Serialization;

namespace StandardAssets.Characters.ThirdPerson
{
    [RequireComponent (typeof (ThirdPersonCharacter))]
    [RequireComponent (typeof (CharacterController))]
    public class TpsUserControl_NoRB : MonoBehaviour
    {
        private ThirdPersonCharacter m_tpsCharacter; // A reference to the ThirdPersonCharacter on the object
        private CharacterController m_characterController;
        public  CustomFpsController m_customFps;
        public  float walkSpeedMultiplier = 6f;
        public  float runSpeedMultiplier = 12f;
        public  float clampMove = 1f;
        public  float gravity = -5f;
        public  float gravityMultiplier = 5f;
        public  bool applyRotation = true;
        public  bool applyGravity = true;
        public  float transferedVelocityMultiplier = 1f;
        private Vector3 m_CamForward;                // The current forward direction of the camera
        [SerializeField] private Vector3 direction;
        public            Camera cam;
        [Serialization.FormerlySerializedAs("hasGhostController")]
        public bool hasAutoRun;
        public  float velocity;
        public  float rotationSmoothTime = .05f;
        public  bool  isKinematic;
        public static bool mirrorControls = false;
        public  float rotationVelocity;
        public  Vector2 _input;

        public void Start()
        {
            // get the third person character ( this should never be null due to require component )
            m_characterController = GetComponent<CharacterController>();
            m_tpsCharacter = GetComponent<ThirdPersonCharacter>();
            m_customFps = GetComponent<CustomFpsController>();
            m_characterController.enabled = true;
            // Replaces any inspector camera with the camera brain's camera.
            cam = CameraBrain.instance.cam;
        }

        public static void RAZ_FromRestart()
        {
            mirrorControls = false;
        }

        //used in navigation
        public void MoveTo(Vector3 m_Move2)
        {
            m_tpsCharacter.Move(m_Move2, false, ShouldUseRunSpeed());
        }

        public void Update()
        {
            if (m_tpsCharacter.aConstantForce != null)
            {
                // useRigidBody is true only for this frame; with the force cleared, the next
                // Update takes the else branch and sets it to false.
                m_tpsCharacter.aConstantForce = null;
                m_tpsCharacter.useRigidBody = true;
                if (TryGetComponent(out ConstantForce cf))
                {
                    Destroy(cf);
                }
                if (TryGetComponent(out Rigidbody rb))
                {
                    Destroy(rb);
                }

                m_tpsCharacter.applyRotation = false;
            }
            else
            {
                m_tpsCharacter.useRigidBody = false;
            }
            
            // Returns before gravity and movement, so vertical velocity does not build while
            // frozen and the controller is not moved.
            if (RadialMenu.IsDisplayed() || isKinematic) // enum in clock menu
            {
                _input = new Vector2(0, 0);
                this.direction = Vector3.zero;
                m_CamForward = Vector3.zero;
                m_tpsCharacter.Move(Vector3.zero, false, false);
                return;
            }

            if (mirrorControls)
            {
                // Horizontal input is negated; mirrorControls is static, so this affects every
                // instance.
                _input = new Vector2(RealPlayer.GetHorizontalInput() * -1, RealPlayer.GetVerticalInput());
            }
            else
            {
                _input = new Vector2(RealPlayer.GetHorizontalInput(), RealPlayer.GetVerticalInput());
            }

            CalculateM_Move();

            if (applyGravity)
                ApplyGravity();
            if (applyRotation)
                ApplyRotation();
            ApplyMovement();
        }

        public void CalculateM_Move()
        {
            if (cam != null)
            {
                m_CamForward = Vector3.Scale(cam.transform.forward, new Vector3(1, 0, 1)).normalized;
                // Flattened camera forward plus camera right, clamped to clampMove; without a
                // camera the world axes are used unclamped.
                direction = Vector3.ClampMagnitude(_input.y * m_CamForward + _input.x * cam.transform.right, clampMove);
            }
            else
            {
                direction = _input.y * Vector3.forward + _input.x * Vector3.right;
            }
            // The multipliers scale a direction already clamped to clampMove: with the defaults,
            // full forward input gives a length of 6 when walking and 12 when running.
            if (ShouldUseRunSpeed())
            {
                direction *= runSpeedMultiplier;
            }
            else
            {
                direction *= walkSpeedMultiplier;
            }
        }

        private bool ShouldUseRunSpeed()
        {
            // hasAutoRun forces running even in the funambule state; otherwise a held run key runs
            // unless the player is funambule.
            return (hasAutoRun || (Input.GetKey(KeyboardInputs.keyRun) || Input.GetKey(KeyboardInputs.keyRunSecondary)) && !RealPlayer.instance.animStates.IsFunambule());
        }

        private void ApplyGravity()
        {
            // With the defaults, each airborne frame adds -5 × 5 = -25 per second to velocity. A
            // grounded frame with a non-zero velocity resets it to 0, while a grounded frame
            // already at 0 takes one gravity step.
            if (m_characterController.isGrounded && velocity != 0)
            {
                velocity = 0;
            }
            else
            {
                velocity += gravity * gravityMultiplier * Time.deltaTime;
            }
            var vel = new Vector3(m_characterController.velocity.x, 0f, m_characterController.velocity.z);
            // Horizontal controller speed, scaled by frame time and transferedVelocityMultiplier,
            // is handed to the character.
            m_tpsCharacter.transferedVelocity = vel.magnitude * transferedVelocityMultiplier * Time.deltaTime;
            // Replaces whatever y CalculateM_Move produced with the accumulated vertical speed.
            direction.y = velocity;
            // Footsteps go quiet 0.6 s after input stops and resume as soon as it returns; this
            // only runs when applyGravity is set.
            if (_input.magnitude == 0)
            {
                m_customFps.stepsController.DoMuteWithDelay();
            }
            else
            {
                m_customFps.stepsController.UnMute();
            }
        }

        private void ApplyRotation()
        {
            // Without input the current facing is kept.
            if (_input.sqrMagnitude == 0)
                return;
            // Atan2(x, z) gives the yaw of the move: direction (1,0,0) yields 90 degrees.
            // SmoothDampAngle then eases toward it over about rotationSmoothTime.
            var targetAngle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
            var angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref rotationVelocity, rotationSmoothTime);
            transform.rotation = Quaternion.Euler(0f, angle, 0f);
        }

        private void ApplyMovement()
        {
            // CharacterController.Move takes a displacement, hence the deltaTime factor; the
            // ThirdPersonCharacter receives the unscaled vector.
            m_characterController.Move(direction * Time.deltaTime);
            m_tpsCharacter.Move(direction, false, ShouldUseRunSpeed());
        }
    }
}
