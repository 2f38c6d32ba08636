/*
 * Camera view held in a static singleton: Awake stores itself in Instance and calls Hide(false).
 */
namespace IFSCL.AbstractWorld
{
    public class AnalysisDissociation3D : Camera3D_Manager
    {
        public static AnalysisDissociation3D Instance;
        public LG_3dSwap LG_3dSwap_main;

        public override void Awake()
        {
            Instance = this;
            Hide(false);
        }
    }
}
