/*
 * Keeps the camera rendering only while it has a render texture target.
 */
using UnityEngine;

public class PivotCam : MonoBehaviour
{
    public Camera camN;

    void Update()
    {
        camN.enabled = camN.targetTexture != null;
    }

    public PivotCam() { }
}
