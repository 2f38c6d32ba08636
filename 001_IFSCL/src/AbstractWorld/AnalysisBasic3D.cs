/*
 * Registers this component in the static Instance when Awake runs, then calls the inherited Hide
 * with false.
 */
using IFSCL.AbstractWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class AnalysisBasic3D : Camera3D_Manager
    {
        public static AnalysisBasic3D Instance;
        public LG_3dSwap LG_3dSwap;

        public override void Awake()
        {
            Instance = this;
            Hide(false);
        }
    }
}
