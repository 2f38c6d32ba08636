/*
 * Records itself as the static instance on Awake and starts hidden, without joining the base
 * registration list.
 */
using RTSCam;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class AnalysisEarthCode3D : Camera3D_Manager
    {
        public static AnalysisEarthCode3D Instance;

        public LG_3dSwap LG_3dSwap_main;


        public override void Awake() {
            Instance = this;
            Hide();
        }

    }


}
