/*
 * Overrides the cull distance of one named layer on this object's camera at start, and each editor
 * frame while editorUpdate is set.
 */
using UnityEngine;

namespace IFSCL
{
    public class ExcludeLayerFarClip : MonoBehaviour
    {
        public string layerMask = "noFarClip";
        public float newCameraDistance;
        public bool editorUpdate;

        public void Update()
        {
            // Outside the editor, only Start applies the distance.
            if (!Application.isEditor || editorUpdate == false)
            {
                return;
            }


            Camera camera = GetComponent<Camera>();
            float[] distances = camera.layerCullDistances;
            distances[LayerMask.NameToLayer(this.layerMask)] = newCameraDistance;
            // The getter returns a copy, so the array must be assigned back to take effect.
            camera.layerCullDistances = distances;
        }


        public void Start()
        {
            Camera camera = GetComponent<Camera>();
            float[] distances = camera.layerCullDistances;
            distances[LayerMask.NameToLayer(this.layerMask)] = newCameraDistance;
            camera.layerCullDistances = distances;
        }
    }
}
