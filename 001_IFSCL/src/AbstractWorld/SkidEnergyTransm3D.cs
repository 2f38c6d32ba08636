/*
 * Camera view kept in a static singleton; Show skips the base version, activates the object,
 * enables rtCam if set and fires skidModelUpdate.
 */
using UnityEngine.Events;

namespace IFSCL.AbstractWorld
{
    public class SkidEnergyTransm3D : Camera3D_Manager
    {
        public static SkidEnergyTransm3D Instance;

        public UnityEvent skidModelUpdate;

        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        public override void Show(bool direct = false)
        {
            gameObject.SetActive(true);
            if (rtCam) rtCam.enabled = true;
            skidModelUpdate?.Invoke();
        }
    }
}
