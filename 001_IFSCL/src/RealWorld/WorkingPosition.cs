/*
 * Keeps this object and its pose object in opposite active states: Show activates this object and
 * hides the pose, Hide does the reverse, and the pose serves as the destination object.
 */
using Cinemachine;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class WorkingPosition : MonoBehaviour
    {
        public Transform targetGroup;
        public CinemachineVirtualCameraBase camShotStart;
        public CinemachineVirtualCameraBase camShotEnd;
        public BaseAnimPauses anim;
        public GameObject exitObj;
        public GameObject pose;

        public MeshRenderer bookMeshRenderer;
        public GameObject laptopMesh;

        public void Show() {
            base.gameObject.SetActive(true);
            this.pose.SetActive(false);
        }

        /// <summary>
        /// Returns the pose object whether or not it is currently active.
        /// </summary>
        public GameObject GetObjectDestination() {
            return this.pose;
        }

        public void Hide() {
            this.pose.SetActive(true);
            base.gameObject.SetActive(false);
        }
    }
}
