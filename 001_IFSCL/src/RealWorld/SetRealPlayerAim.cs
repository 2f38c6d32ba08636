/*
 * Checks each frame whether RealPlayer.instance exists and disables itself once it does; it
 * requires a Cinemachine virtual camera on the same object.
 */
using UnityEngine;
using Cinemachine;

namespace IFSCL.RealWorld
{
    [RequireComponent(typeof(CinemachineVirtualCameraBase))]
    public class SetRealPlayerAim : MonoBehaviour
    {
        void Update()
        {
            if (RealPlayer.instance == null)
            {
                return;
            }
            enabled = false;
        }
    }
}
