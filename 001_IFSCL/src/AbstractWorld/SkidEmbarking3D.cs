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
            // The garage model shows only when the vehicle is not Clear and its guide sits at the
            // garage position.
            Instance.garageSkidModel.SetActive(VarG.skidbladnir.GetStatus() != SkidStatus.Clear && VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid);
            base.Show(direct);
        }
    }
}
