/*
 * Polls each frame until the player instance exists, then makes the attached virtual camera follow
 * its transform and disables itself so the assignment happens once.
 */
using Cinemachine;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [RequireComponent(typeof(CinemachineVirtualCameraBase))]
    public class SetRealPlayerFollow : MonoBehaviour
    {
        void Update()
        {
            if (RealPlayerParametersV2.instance == null)
                return;
            GetComponent<CinemachineVirtualCameraBase>().Follow = RealPlayerParametersV2.instance.gameObject.transform;
            this.enabled = false;
        }
    }
}
