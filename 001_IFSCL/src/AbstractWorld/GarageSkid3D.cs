/*
 * Shows or hides the garage view and decides whether the Skidbladnir model appears in it. Awake
 * stores the static instance that Show then works through. Show always activates the view, and the
 * model's visibility is recalculated on each call from the Skidbladnir's build status and its
 * position.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class GarageSkid3D : Camera3D_Manager
    {
        public static GarageSkid3D Instance;
        public GameObject garageSkidModel;

        public override void Awake()
        {
            Instance = this;

            Hide(false);
        }

        #region View3D

        public override void Show(bool direct)
        {
            Instance.gameObject.SetActive(true);
            // The model shows only when both checks pass: a build status other than none and a
            // position of garageSkid. Any other combination falls through and hides it.
            if (VarG.skidbladnir.GetStatus() != VirtualBuildStatus
                    .none) //player est est on s'occupe de lui on active le skidbladnir
            {
                if (VarG.skidbladnir.GetGuide().carthageProfile.cPos == CarthagePos.garageSkid)
                {
                    Instance.garageSkidModel.SetActive(true);
                    return;
                }
            }

            Instance.garageSkidModel.SetActive(false);
        }

        #endregion
    }
}
