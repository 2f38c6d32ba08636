/*
 * Shows or hides the content object through Enable and Disable, and each frame puts the
 * post-process object on a layer chosen by the current camera type.
 */
using IFSCL.RealWorld;

using UnityEngine;
namespace IFSCL
{
    public class OverlayWipFilter : MonoBehaviour
    {
        public static OverlayWipFilter instance;

        public GameObject content;
        public GameObject postProcess;


        public bool autoEnable;
        void Awake()
        {
            instance = this;
            Destroy(this);
        }
        public void Update()
        {
            // The pupitre camera gets layer 5 and returns early; every other camera type falls
            // through to layer 14.
            if (CameraBrain.instance.realCameraType is RealCameraType.pupitre)
            {
                postProcess.SetLayer(5, true);
                return;
            }
            postProcess.SetLayer(14, true);
        }
        public void Enable()
        {
            content.SetActive(true);
        }
        public void Disable()
        {
            content.SetActive(false);
        }
    }
}
