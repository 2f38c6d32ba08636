/*
 * Renders every camera except finalRenderCam into one shared 1024x512 texture and has
 * finalRenderCam draw last; disabling sends every camera back to the screen.
 */
using UnityEngine;

public class RenderBufferControl : BaseObject {

    public Material mat;
    public Camera finalRenderCam;

    private RenderTexture _rTex;
    private Camera _cam;

    void OnEnable() {
        // Read before retargeting, so it keeps the screen's ratio, not the texture's.
        float aspect = Camera.main.aspect;
        _cam = GetComponent<Camera>();
        _rTex = new RenderTexture(1024, 512, 24);
        _rTex.isPowerOfTwo = false;
        _cam.targetTexture = _rTex;
        var cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
        float maxDepth = -1f;
        foreach (Camera cam in cameras) {
            if (cam == finalRenderCam) {
                continue;
            }
            if (cam.depth > maxDepth) {
                maxDepth = cam.depth;
            }
            cam.targetTexture = _rTex;
        }
        // Depths -1 and 0 give finalRenderCam 1; since maxDepth starts at -1, lower depths still
        // give 0.
        finalRenderCam.depth = maxDepth + 1f;
        finalRenderCam.aspect = aspect;
    }

    void OnDisable() {
        var cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
        foreach (Camera cam in cameras) {
            cam.targetTexture = null;
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture dest) {
        mat.mainTexture = source;
    }
	

}
