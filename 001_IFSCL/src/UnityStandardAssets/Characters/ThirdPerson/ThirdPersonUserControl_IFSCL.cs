using IFSCL;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (ThirdPersonCharacter))]
    public class ThirdPersonUserControl_IFSCL : MonoBehaviour
    {
        private ThirdPersonCharacter m_Character; // A reference to the ThirdPersonCharacter on the object
        private Vector3 m_CamForward;             // The current forward direction of the camera
        private Vector3 m_Move;
        private bool m_Jump;
        [SerializeField] float h, v;

        public float walkSpeedMultiplier = 0.5f;
		public float clampMove = 1;

		public bool OPTIM_REMOVE_END1 = false, OPTIM_REMOVE_END2 = false, OPTIM_REMOVE_END3 = false;
		
        public Camera cam;
        public CustomFpsController fpsController;
        public bool hasGhostController;
        
        // Use this for initialization
        void Start()
        {
	        m_Character = GetComponent<ThirdPersonCharacter>();
	        fpsController = GetComponent<CustomFpsController>();
	        cam = CameraBrain.instance.cam;
        }

        // Fixed update is called in sync with physics
        public void FixedUpdate()
        {
            // While the radial menu is open, input and cached directions are zeroed and the
            // character is told to stop, so it does not keep drifting on the last move.
            if (RadialMenuV2.IsDisplayed())
            {
	            h = 0;
	            v = 0;
	            m_Move = Vector3.zero;
	            m_CamForward = Vector3.zero;
	            m_Character.Move(Vector3.zero, false, false);
                return;
            }
            
            if (!OPTIM_REMOVE_END1 && fpsController)
            {
            	h = fpsController.GetHorizontalInput();
            	v = fpsController.GetVerticalInput();
            }
            
            
            if (!OPTIM_REMOVE_END2)
            {
            	// calculate move direction to pass to character
	            {
		            // calculate camera relative direction to move:
		            if (cam != null)
		            {
			            // Flattening the forward vector to the ground plane before normalizing
			            // keeps a tilted camera from shortening or lifting the move.
			            m_CamForward = Vector3.Scale(cam.transform.forward, new Vector3(1, 0, 1)).normalized;
			            // Diagonal input (1, 1) would have length about 1.41, so the sum is capped
			            // at clampMove, which is 1 by default.
			            m_Move = Vector3.ClampMagnitude(v * m_CamForward + h * cam.transform.right, clampMove);
		            }
		            else
		            {
			            // we use world-relative directions in the case of no main camera
			            m_Move = v * Vector3.forward + h * Vector3.right;
		            }
	            }
            }
            
            if (!hasGhostController)
            {
	            // Without a run key held, the scaled move is multiplied by walkSpeedMultiplier, so
	            // the default 0.5 halves it (full input of 1 becomes 0.5).
	            if (!(Input.GetKey(KeyboardInputs.keyRun) || Input.GetKey(KeyboardInputs.keyRunSecondary)))
	            {
		            m_Move *= walkSpeedMultiplier;
	            }
            }
            else
            {
	            // The ghost controller always moves at a fixed 0.6 of the scaled move, whether or
	            // not a run key is held.
	            m_Move *= .6f;
            }
	                
	        if (!OPTIM_REMOVE_END3)
			        {
				        // pass all parameters to the character control script
				        m_Character.Move(m_Move, false, false);
				        m_Jump = false;
			        }
        }

        /// <summary>
        /// Passes the given vector on directly, skipping the camera mapping, walk or ghost scaling
        /// and the menu check.
        /// </summary>
        public void MoveTo(Vector3 m_Move)
        {
	        m_Character.Move(m_Move, false, false);
        }
    }
}
