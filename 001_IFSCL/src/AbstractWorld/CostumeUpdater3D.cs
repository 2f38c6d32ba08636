/*
 * Registers the single Instance and hides the view at Awake, exposing an LG_3dSwap for other code.
 */
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class CostumeUpdater3D : Camera3D_Manager
    {
        public static CostumeUpdater3D Instance;
        public LG_3dSwap LG_3dSwap;
        public override void Awake()
        {
            Instance = this;
            Hide();
        }
    }
}
