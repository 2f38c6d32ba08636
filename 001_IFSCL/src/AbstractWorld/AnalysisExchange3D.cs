/*
 * Records itself as the static instance on Awake and starts hidden, holding two swap references
 * but skipping base registration.
 */
using RTSCam;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    public class AnalysisExchange3D : Camera3D_Manager
    {
        public static AnalysisExchange3D Instance;

        public LG_3dSwap LG_3dSwap_main;
        public LG_3dSwap LG_3dSwap_second;


        public override void Awake() {
            Instance = this;
            Hide();
        }

    }


}
