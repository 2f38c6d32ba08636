/*
 * Records itself as the static instance on Awake and starts hidden, skipping the base list that
 * the shared helpers walk.
 */
using RTSCam;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class AnalysisFusion3D : Camera3D_Manager
    {
        public static AnalysisFusion3D Instance;
        public LG_3dSwap LG_3dSwap_main;
        public LG_3dSwap LG_3dSwap_second;
        public override void Awake() {
            Instance = this;
            Hide();
        }
    }
}
