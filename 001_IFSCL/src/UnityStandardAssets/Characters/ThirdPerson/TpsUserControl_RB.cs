/*
 * Rigidbody-based counterpart of the NoRB controller, run in FixedUpdate. Each tick it reads
 * player input (with the horizontal axis optionally mirrored) and builds a camera-relative move
 * vector clamped to clampMove. It scales that vector for ghost or walk speed, then hands it to
 * ThirdPersonCharacter.Move, which does the actual moving since useRigidBody is set at Start.
 * While the radial menu is open, the move is zeroed. The two OPTIM flags can skip the vector
 * calculation or the final Move call.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof(ThirdPersonCharacter))]
    public class TpsUserControl_RB : MonoBehaviour
    {
        private ThirdPersonCharacter m_Character;      
        private Vector3 m_CamForward;            
        private Vector3 m_Move;
        public Camera cam;
        public bool hasGhostController = false;

        [SerializeField] private float h;
        [SerializeField] private float v;

        public float walkSpeedMultiplier = 0.5f;
        public float clampMove = 1;
        public bool OPTIM_REMOVE_END2;
        public bool OPTIM_REMOVE_END3;

        /// <summary>
        /// Static and separate from the NoRB controller's flag. RAZ_FromRestart resets it.
        /// </summary>
        public static bool mirrorControls = false;


        private void Start()
        {
            m_Character = GetComponent<ThirdPersonCharacter>();
            cam = IFSCL.RealWorld.CameraBrain.instance.cam;
            // Tells ThirdPersonCharacter to move through its rigidbody, since this component never
            // moves the transform itself.
            m_Character.useRigidBody = true;
        }

        public static void RAZ_FromRestart()
        {
            mirrorControls = false;
        }

        public void MoveTo(Vector3 m_Move2)
        {
            // Always requests a non-running move.
            m_Character.Move(m_Move2, false, false);
        }

        public void FixedUpdate()
        {
            if(IFSCL.UI.RadialMenuV2.IsDisplayed() == true)
            {
                h = 0;
                v = 0;
                m_Move = Vector3.zero;
                m_CamForward = Vector3.zero;
                m_Character.Move(Vector3.zero, false, false);
            }
            else
            {
                if (mirrorControls)
                {
                    h = IFSCL.RealWorld.RealPlayer.GetHorizontalInput() * -1;
                    v = IFSCL.RealWorld.RealPlayer.GetVerticalInput();
                }
                else
                {
                    h = IFSCL.RealWorld.RealPlayer.GetHorizontalInput();
                    v = IFSCL.RealWorld.RealPlayer.GetVerticalInput();
                }
                // When OPTIM_REMOVE_END2 is set, m_Move is not recomputed and keeps its value from
                // the previous tick.
                if (OPTIM_REMOVE_END2 == false)
                {
                    if (cam != null)
                    {
                        m_CamForward = Vector3.Scale(cam.transform.forward, new Vector3(1, 0, 1)).normalized;
                        m_Move = Vector3.ClampMagnitude(v * m_CamForward + h * cam.transform.right,
                            clampMove);
                    }
                    else
                    {
                        m_Move = v * Vector3.forward + h * Vector3.right;
                    }
                }
                // A ghost controller always uses a 0.6 factor, whatever the run keys.
                if (hasGhostController)
                {
                    m_Move *= 0.6f;
                }
                else
                {

                    // Walk speed applies when neither run key is held, or in the funambule state
                    // even with a run key. Full forward input gives a move of 0.5 when walking and
                    // 1.0 when running.
                    if (Input.GetKey(IFSCL.KeyboardInputs.keyRun) == false
                    && Input.GetKey(IFSCL.KeyboardInputs.keyRunSecondary) == false
                    || IFSCL.RealWorld.RealPlayer.instance.animStates.IsFunambule() == true)
                    {
                        m_Move *= walkSpeedMultiplier;                        
                    }
                }
                
                // With OPTIM_REMOVE_END3 set, the computed move is never passed on, so this
                // component stops driving the character.
                if (OPTIM_REMOVE_END3 == false)
                {
                    m_Character.Move(m_Move, false, false);
                }
            }
                
        }
    }
}
