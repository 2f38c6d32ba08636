// Stand-in for Cinemachine's Cinemachine.CinemachineBrain: names the live virtual camera (the active top-level one of
// highest priority); it moves no camera.
using System.Linq;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineBrain : MonoBehaviour
    {
        public enum UpdateMethod
        {
            FixedUpdate,
            LateUpdate,
            SmartUpdate
        }

        public UpdateMethod m_UpdateMethod = UpdateMethod.SmartUpdate;

        public ICinemachineCamera ActiveVirtualCamera
        {
            get
            {
                CinemachineVirtualCameraBase[] all = FindObjectsOfType<CinemachineVirtualCameraBase>();
                return CinemachineVirtualCameraBase.Highest(all.Where(c => c.transform.parent == null
                    || c.transform.parent.GetComponentInParent<CinemachineVirtualCameraBase>() == null).ToArray());
            }
        }

        public void ManualUpdate()
        {
        }
    }
}
