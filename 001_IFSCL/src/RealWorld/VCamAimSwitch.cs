/*
 * Caches the CinemachineComposer stage of this object's virtual camera in Awake, then turns that
 * stage on when this component is enabled and off when it is disabled, so enabling the component
 * switches the camera's aiming on and off.
 */
using UnityEngine;
using Cinemachine;

namespace IFSCL.RealWorld
{
    public class VCamAimSwitch : MonoBehaviour
    {
        private CinemachineComposer composer;
        public void Awake()
        {
            composer = GetComponent<CinemachineVirtualCamera>().GetCinemachineComponent<CinemachineComposer>();
        }

        private void OnDisable()
        {
            // If the camera has no composer stage, GetCinemachineComponent returned null in Awake
            // and only a log line is written.
            if (composer != null)
                composer.enabled = false;
            else Debug.Log("composer is null");
        }
        
        private void OnEnable()
        {
            if(composer != null)
                composer.enabled = true;
            else Debug.Log("composer is null");
        }
    }
}
