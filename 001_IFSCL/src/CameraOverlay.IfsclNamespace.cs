/*
 * Copies camRef's lens settings onto current every frame, including in edit mode, so both cameras
 * project alike.
 */
using UnityEngine;

namespace IFSCL
{
    [ExecuteInEditMode]
    public class CameraOverlay : MonoBehaviour
    {
        public Camera camRef;
        public Camera current;

        void Update()
        {
            current.focalLength = camRef.focalLength;
            current.fieldOfView = camRef.fieldOfView;
            current.farClipPlane = camRef.farClipPlane;
            current.nearClipPlane = camRef.nearClipPlane;
        }
    }
}
