/*
 * Drives a third-person character each frame through a CharacterController. Player input (with the
 * horizontal axis optionally mirrored) becomes a camera-relative direction, scaled by the walk or
 * run multiplier. Gravity is then written into its y component, the body turns toward the
 * movement, the controller moves, and the same direction goes to ThirdPersonCharacter for
 * animation. While the radial menu is open or isKinematic is set, input is zeroed and the
 * character is told to stand still. The presence of input also drives footstep muting through the
 * StepsController of the CustomFpsController.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof(ThirdPersonCharacter))]
    [RequireComponent(typeof(CharacterController))]
    public class TpsUserControl_NoRB : MonoBehaviour
    {
        private ThirdPersonCharacter m_tpsCharacter;
        private CharacterController m_characterController;
        public IFSCL.RealWorld.CustomFpsController m_customFps;

        private Vector3 m_CamForward;
        [SerializeField] private Vector3 direction;
        public Camera cam;
        public bool hasGhostController = false;

        public float velocity;
        public bool isKinematic = false;

        /// <summary>
        /// Static, so one setting applies to every instance. RAZ_FromRestart turns it back off.
        /// </summary>
        public static bool mirrorControls = false;


        public void Start()
        {
            m_characterController = GetComponent<CharacterController>();
            m_tpsCharacter = GetComponent<ThirdPersonCharacter>();
            m_customFps = GetComponent<IFSCL.RealWorld.CustomFpsController>();
            m_characterController.enabled = true;
            // The camera is captured once at Start. If it is null, movement falls back to world
            // axes.
            cam = IFSCL.RealWorld.CameraBrain.instance.cam;
        }

        public static void RAZ_FromRestart()
        {
            mirrorControls = false;
        }

        public void MoveTo(Vector3 m_Move2)
        {
            // Only passes the vector to ThirdPersonCharacter. The CharacterController is not moved
            // here.
            m_tpsCharacter.Move(m_Move2, false, ShouldUseRunSpeed());
        }

        public void Update()
        {
            // When a constant force has been handed to the character, it is dropped and the
            // ConstantForce and Rigidbody components are destroyed. useRigidBody is true for this
            // frame only, because on the next frame aConstantForce is null and the else branch
            // sets it false. applyRotation stays false until something sets it again.
            if (m_tpsCharacter.aConstantForce != null)
            {
                m_tpsCharacter.aConstantForce = null;
                m_tpsCharacter.useRigidBody = true;
                if (GetComponent<ConstantForce>())
                {
                    Destroy(GetComponent<ConstantForce>());
                }
                if (GetComponent<Rigidbody>())
                {
                    Destroy(GetComponent<Rigidbody>());
                }
                m_tpsCharacter.applyRotation = false;
            }
            else
            {
                m_tpsCharacter.useRigidBody = false;
            }

            if (IFSCL.UI.RadialMenuV2.IsDisplayed() == true)
            {
                // Clearing input and direction keeps stale values from carrying over. The vertical
                // velocity is kept, and gravity is not applied while the menu is open.
                _input = new Vector2(0, 0); 
                direction = Vector3.zero;
                m_CamForward = Vector3.zero;
                m_tpsCharacter.Move(Vector3.zero, false, false);
            }
            else if(isKinematic)
            {
                _input = new Vector2(0, 0);
                direction = Vector3.zero;
                m_CamForward = Vector3.zero;
                m_tpsCharacter.Move(Vector3.zero, false, false);


            }
            else
            {
                // Mirroring flips only the horizontal axis, and vertical input is unchanged.
                if(mirrorControls)
                {
                    _input = new Vector2(IFSCL.RealWorld.RealPlayer.GetHorizontalInput() * -1,
                    IFSCL.RealWorld.RealPlayer.GetVerticalInput());
                }
                else
                {
                    _input = new Vector2(IFSCL.RealWorld.RealPlayer.GetHorizontalInput(),
                IFSCL.RealWorld.RealPlayer.GetVerticalInput());
                }
                
                CalculateM_Move();

                // Gravity runs after CalculateM_Move, which rebuilds direction from scratch, and
                // it writes y after the speed scaling, so the fall speed is not multiplied by the
                // walk or run factor.
                if (applyGravity)
                {
                    ApplyGravity();
                }

                if (applyRotation)
                {
                    ApplyRotation();
                }

                ApplyMovement();
            }

        }

        public void CalculateM_Move()
        {
            if (cam != null)
            {
                // The camera forward is flattened to the ground plane. Full forward input gives
                // magnitude 1, and diagonal input of magnitude √2 is clamped to clampMove (1), so
                // walking yields 6 units per second and running yields 12.
                m_CamForward = Vector3.Scale(cam.transform.forward, new Vector3(1, 0, 1)).normalized;
                direction = Vector3.ClampMagnitude(_input.y * m_CamForward + _input.x * cam.transform.right, clampMove);
            }
            else
            {
                // Without a camera the vector is not clamped, so a diagonal keeps magnitude √2
                // before the multiplier.
                direction = _input.y * Vector3.forward + _input.x * Vector3.right;
            }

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
            // Runs with a ghost controller, or while the primary run key is held, or while the
            // secondary run key is held outside the funambule state. The primary key still runs
            // during funambule.
            return hasGhostController || Input.GetKey(IFSCL.KeyboardInputs.keyRun) ||
                (Input.GetKey(IFSCL.KeyboardInputs.keyRunSecondary) &&
                 !IFSCL.RealWorld.RealPlayer.instance.animStates.IsFunambule());
        }


        public float walkSpeedMultiplier = 6;
        public float runSpeedMultiplier = 12;
        public float clampMove = 1;

        public float gravity = -5;
        public float gravityMultiplier = 5;

        public bool applyRotation = true;
        public bool applyGravity = true;
        public float transferedVelocityMultiplier = 1;
        public float rotationSmoothTime = 0.05f;
        public float rotationVelocity;

        public Vector2 _input;

        private void ApplyGravity()
        {

            // Falling speed grows by gravity × gravityMultiplier = -25 per second. When grounded,
            // velocity alternates each frame: 0 becomes about -0.42 at 60 fps, and that non-zero
            // value resets to 0 on the next frame. This keeps a small downward push on every other
            // frame.
            if (m_characterController.isGrounded && velocity != 0)
            {
                velocity = 0;
            }
            else
            {
                velocity += gravity * gravityMultiplier * Time.deltaTime;
            }
            
            Vector3 directionXZ = new Vector3(m_characterController.velocity.x, 0, m_characterController.velocity.z);
            // Horizontal controller speed, scaled by the multiplier and by this frame's delta
            // time, is passed on to ThirdPersonCharacter.
            m_tpsCharacter.transferedVelocity = directionXZ.magnitude * transferedVelocityMultiplier * Time.deltaTime;

            direction.y = velocity;

            
            //testons du son mute
            if(_input.magnitude == 0)
            {
                // No input starts the delayed footstep mute, and any input unmutes at once. Both
                // need m_customFps and its stepsController, found at Start.
                m_customFps.stepsController.DoMuteWithDelay();
            }
            else
            {
                m_customFps.stepsController.UnMute();
            }
        }

        private void ApplyRotation()
        {
            // Without input the body keeps its current facing instead of snapping to a default
            // angle.
            if (_input.sqrMagnitude == 0)
            {
                return;
            }
            // Yaw from the horizontal direction, for example direction (6, 0, 0) gives 90 degrees.
            float targetRotation = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;

            float rotation;

            // Eases toward the target over about rotationSmoothTime (0.05 s), and rotationVelocity
            // carries the damping state between frames.
            rotation = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation,
            ref rotationVelocity, rotationSmoothTime);
            transform.rotation = Quaternion.Euler(0, rotation, 0);
        }

        private void ApplyMovement()
        {
            // The controller moves by the per-frame step, while ThirdPersonCharacter gets the full
            // per-second direction for its animation.
            m_characterController.Move(direction * Time.deltaTime);
            m_tpsCharacter.Move(direction, false, ShouldUseRunSpeed());
        }
    }

}
