/*
 * Toggles a shop's virtual camera, its two camera targets and its canvas together. Awake hides all
 * four, and Show, wired to a button, reveals them. GetCmvTarget picks the mirrored target while
 * the mirror-world story constant is on, and the normal target otherwise.
 */
using Cinemachine;
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class InteractiveElement_Shop : MonoBehaviour
    {
        public CinemachineVirtualCamera cmv;
        public GameObject canvasRef;
        [SerializeField]
        private GameObject cmvTarget;
        [SerializeField]
        private GameObject cmvTargetMirror;
        public ShopType shopType;

        public void Awake()
        {
            Hide();
        }

        public void OnValidate()
        {
            // Editor hook that names the object after its shop type, so each shop can be told
            // apart in the hierarchy.
            name = "IE_Shop_" + shopType;
        }

        /// <summary>
        /// THIS IS IN THE BUTTON EVENT
        /// </summary>
        [UsedImplicitly]
        public void Show()
        {
            cmv.gameObject.SetActive(true);
            cmvTarget.gameObject.SetActive(true);
            cmvTargetMirror.gameObject.SetActive(true);
            canvasRef.gameObject.SetActive(true);
        }

        public void Hide()
        {
            // All four references must be assigned, because Awake calls this method and
            // dereferences each one.
            cmv.gameObject.SetActive(false);
            cmvTarget.gameObject.SetActive(false);
            cmvTargetMirror.gameObject.SetActive(false);
            canvasRef.gameObject.SetActive(false);
        }

        public Transform GetCmvTarget()
        {
            return StoryConstantREF.GetByEnum(StoryConstantType.mirrorWorld).IsOn() ? cmvTargetMirror.transform : cmvTarget.transform;
        }
    }
}
