/*
 * Keeps this object, and the Cinemachine virtual camera it drives, above the real player on each
 * physics step, picking height, forward offset and field of view from the player's current desk
 * type or hovered zone. FixedUpdate checks that the component and the player singleton exist and
 * are enabled, then DoUpdate places the object. The Carthage desk uses an absolute height; every
 * other case builds finalOffset on top of a one-unit base.
 */
using UnityEngine;
using Cinemachine;
using IFSCL.RealWorld;

namespace IFSCL.RealWorld
{
    public class StickToRealPlayer : MonoBehaviour {
        [SerializeField] public Transform headTarget;

        public float heightDefaultOffset = 1.5f;
        public float heightLaptopOffset = 1.3f;
        /// <summary>
        /// This height is added straight to the player position without the extra one-unit base, so
        /// it is the full height.
        /// </summary>
        public float heightCarthageOffset = 2.65f;
        public float heightScCircuitsOffset = 2.5f;

        public float forwardDefaultOffset = 0f;
        public float forwardLaptopOffset = 0f;

        public float fovDefault = 60;
        public float fovLaptop = 50;
        
        public Vector3 finalOffset = new Vector3(0,0,0);

        public CinemachineVirtualCamera vcam;

        [ExecuteInEditMode]
        private void FixedUpdate() {
            // Returning here lets DoUpdate read the singleton without its own null check.
            if (!enabled || RealPlayerParametersV2.instance == null || !RealPlayerParametersV2.instance.enabled) {
                return;
            }
            DoUpdate();
        }

    public void DoUpdate()
    {
        //Carthage
        if (RealPlayerParametersV2.instance.currentChair != null 
            && RealPlayerParametersV2.instance.currentChair.pupitreType == PupitreType.carthage)
        {
            vcam.m_Lens.FieldOfView = fovDefault;
            // With the player at y = 0 this gives y = 2.65. The early return leaves finalOffset
            // holding its last value.
            transform.position = RealPlayerParametersV2.instance.transform.position + Vector3.up * heightCarthageOffset;
            return;
        }

        // Reset each step so offsets from earlier calls do not pile up.
        finalOffset = Vector3.zero;

        if (RealPlayerParametersV2.instance.currentChair != null 
            && RealPlayerParametersV2.instance.currentChair.pupitreType == PupitreType.laptop)
        {
            vcam.m_Lens.FieldOfView = fovLaptop;
            finalOffset += Vector3.up * heightLaptopOffset;
            // Uses this object's own forward, so the shift follows the way it faces.
            finalOffset += transform.forward * forwardLaptopOffset;
        }
        else if(RealPlayerParametersV2.instance.tpsCollider.tpsHoveredObject != null
            && RealPlayerParametersV2.instance.tpsCollider.tpsHoveredObject.name == "fpsZoneCircuitsPanel")
        {
            vcam.m_Lens.FieldOfView = fovDefault;
            finalOffset += Vector3.up * heightScCircuitsOffset;
            finalOffset += transform.forward * forwardDefaultOffset;
        }
        else
        {
            vcam.m_Lens.FieldOfView = fovDefault;
            finalOffset += Vector3.up * heightDefaultOffset;
            finalOffset += transform.forward * forwardDefaultOffset;
        }

        // Default case: with the player at y = 0 the height is 1 + 1.5 = 2.5.
        transform.position = RealPlayerParametersV2.instance.transform.position + Vector3.up + finalOffset;
    }
    }
}
