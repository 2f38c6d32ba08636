using UnityEngine;

/// <summary>
/// Query the camera general properties and store them in sub-cameras
/// </summary>
[ExecuteInEditMode]
public class CameraOverlay : MonoBehaviour {
    public Camera camRef;       // Reference Camera to query the properties
    public Camera current;      // Current sub-cameras

    /// <summary>
    /// Runs every frame, edit mode included, so the overlay keeps the reference camera's lens and
    /// clip planes.
    /// </summary>
    void Update () {
        current.focalLength = camRef.focalLength;
        current.fieldOfView = camRef.fieldOfView;
        current.farClipPlane = camRef.farClipPlane;
        current.nearClipPlane = camRef.nearClipPlane;
    }
}
