/*
 * Checks each frame until RealPlayerParametersV2.instance exists, then disables itself so Update
 * no longer runs.
 */
using Cinemachine;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL
{

    [RequireComponent(typeof(CinemachineVirtualCameraBase))]
    public class SetRealPlayerAim : MonoBehaviour
    {
        private void Update()
        {
            if (RealPlayerParametersV2.instance == null)
                return;
            enabled = false;
        }
    }
}
