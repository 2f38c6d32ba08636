using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class SkidEmbarking3D : Camera3D_Manager
    {
        public static SkidEmbarking3D Instance;
        public GameObject garageSkidModel;
        public override void Awake()
        {
            Instance = this;
            base.Awake();
        }
        public override void Show(bool direct = false)
        {
            // The garage model shows only when the vehicle is created and its guide sits at the
            // garage position.
            Instance.garageSkidModel.SetActive(VarG.skidbladnir.GetStatus() != VirtualBuildStatus.notCreated && VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid);
            base.Show(direct);
        }
    }
}
