using UnityEngine;

namespace IFSCL.RealWorld
{
    [ExecuteInEditMode]
    public class SkyboxExposureOverride : MonoBehaviour
    {
        public SkyboxData skyboxData;
        public float exposure = 1f;

        private void OnDisable()
        {
            if ((bool)skyboxData)
            {
                float num;
                // If the current skybox has no entry, num stays 0, so exposure becomes 0.
                skyboxData.dico.TryGetValue(RenderSettings.skybox, out num);
                RenderSettings.skybox.SetFloat("_Exposure", num);
            }
        }

        private void Update()
        {
            // Runs every frame, in edit mode too, overwriting any other change to _Exposure.
            RenderSettings.skybox.SetFloat("_Exposure", exposure);
        }
    }
}
