/*
 * Awake stores this component in the static Instance and calls the inherited Hide with false; it
 * holds two LG_3dSwap references.
 */
using IFSCL.AbstractWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class AnalysisConfusion3D : Camera3D_Manager
    {
        public static AnalysisConfusion3D Instance;
        public LG_3dSwap LG_3dSwap_main;
        public LG_3dSwap LG_3dSwap_second;

        public override void Awake()
        {
            Instance = this;
            Hide(false);
        }
    }
}
