/*
 * Camera3D_Manager view that switches between two vehicle models; each setup method activates
 * exactly one model and deactivates the other. Awake registers the singleton before running the
 * base setup.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class SkidAssemble3D : Camera3D_Manager
    {
        public static SkidAssemble3D Instance;
        public GameObject navskid;
        public GameObject skidbladnir;
        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }
        public void SetupForSkid()
        {
            navskid.SetActive(false);
            skidbladnir.SetActive(true);
        }
        public void SetupForNavskid()
        {
            navskid.SetActive(true);
            skidbladnir.SetActive(false);
        }
    }
}
