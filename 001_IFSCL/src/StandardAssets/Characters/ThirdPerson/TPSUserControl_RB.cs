/*
 * Turns player input into camera-relative movement for a ThirdPersonCharacter set to use its
 * rigidbody, applied each physics step. While the radial menu is shown, input is zeroed and the
 * character stops. Horizontal input is flipped when mirrorControls is set. The move is then scaled
 * by 0.6 with a ghost controller, or else by walkSpeedMultiplier when walking. The two OPTIM flags
 * skip computing and applying the move.
 */
using Cinemachine;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace StandardAssets.Characters.ThirdPerson
{
    [RequireComponent (typeof (ThirdPersonCharacter))]
    public class TpsUserControl_RB : MonoBehaviour
    {
        private ThirdPersonCharacter m_Character; // A reference to the ThirdPersonCharacter on the object
        private Vector3 m_CamForward;             // The current forward direction of the camera
        private Vector3 m_Move;
              
        public  float    walkSpeedMultiplier = 0.5f;
        public  float    clampMove = 1f;

        [SerializeField] private float h;
        [SerializeField] private float v;
        public  bool     OPTIM_REMOVE_END2;
        public  bool     OPTIM_REMOVE_END3;
        public  Camera   cam;
        public  bool     hasGhostController;
        public static bool mirrorControls = false;

        private void Start()
        {
            // get the third person character
            m_Character = GetComponent<ThirdPersonCharacter>();
            // Replaces any camera assigned in the inspector with the camera brain's camera.
            cam = CameraBrain.instance.cam;
            m_Character.useRigidBody = true;
        }

        /// <summary>
        /// mirrorControls is static and shared by all instances, so it is reset here rather than
        /// per object.
        /// </summary>
        public static void RAZ_FromRestart()
        {
            mirrorControls = false;
        }

        //used in navigation
        public void MoveTo(Vector3 m_Move2)
        {
            m_Character.Move(m_Move2, false, false);
        }

        public void FixedUpdate()
        {
            if (RadialMenu.IsDisplayed()) // enum in clock menu
            {
                h = 0;
                v = 0;
                m_Move = Vector3.zero;
                m_CamForward = Vector3.zero;
                m_Character.Move(Vector3.zero, false, false);
                return;
            }

            if (mirrorControls)
            {
                h = RealPlayer.GetHorizontalInput() * -1;
                v = RealPlayer.GetVerticalInput();
            }
            else
            {
                h = RealPlayer.GetHorizontalInput();
                v = RealPlayer.GetVerticalInput();
            }
            
            // When set, m_Move is not recomputed and keeps its value from the previous step.
            if (!OPTIM_REMOVE_END2)
            {
                if (cam != null)
                {
                    // Flattening drops the camera pitch, so looking down does not slow forward
                    // motion: forward (0,-0.6,0.8) becomes (0,0,1).
                    m_CamForward = Vector3.Scale(cam.transform.forward, new Vector3(1, 0, 1)).normalized;
                    // With v = h = 1 the raw length is about 1.41 on a level camera; the clamp
                    // brings it down to clampMove.
                    m_Move = Vector3.ClampMagnitude(v * m_CamForward + h * cam.transform.right, clampMove);
                }
                else
                {
                    // Without a camera, world axes are used and the move is not clamped.
                    m_Move = v * Vector3.forward + h * Vector3.right;
                }
            } // avec ca X5 FPS

            // A ghost controller uses 0.6 whatever the run keys say.
            if (hasGhostController)
            {
                m_Move *= 0.6f;
            }
            else if (!Input.GetKey(KeyboardInputs.keyRun) && !Input.GetKey(KeyboardInputs.keyRunSecondary) || RealPlayer.instance.animStates.IsFunambule())
            {
                m_Move *= walkSpeedMultiplier;
            }

            if (!OPTIM_REMOVE_END3)
            {
                m_Character.Move(m_Move, false, false);
            }
        }
    }
}
