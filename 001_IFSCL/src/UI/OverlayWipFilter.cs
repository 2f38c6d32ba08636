/*
 * Overlay with a static instance and Enable and Disable calls that toggle its content object. Its
 * Update puts the post-process object on layer 5 when the camera brain reports the pupitre camera
 * type, and on layer 14 otherwise.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.UI
{
    public class OverlayWipFilter : MonoBehaviour
    {
        public static OverlayWipFilter instance;

        public GameObject content;
        public GameObject postProcess;

        public bool autoEnable = false;

        void Awake()
        {
            instance = this;
            Destroy(this);
        }

        public void Enable()
        {
            content.SetActive(true);
        }
        public void Disable()
        {
            content.SetActive(false);
        }

        public void Update()
        {
            if (CameraBrain.instance.realCameraType == RealCameraType.pupitre)
            {
                postProcess.SetLayer(5, true);
            }
            else
            {
                postProcess.SetLayer(14, true);
            }
        }
    }
}
