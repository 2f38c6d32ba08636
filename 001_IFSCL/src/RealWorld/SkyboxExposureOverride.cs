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
                // If the current skybox has no entry, its exposure is left as it is.
                if (skyboxData.dico.TryGetValue(RenderSettings.skybox, out num))
                {
                    RenderSettings.skybox.SetFloat("_Exposure", num);
                }
            }
        }

        private void Update()
        {
            // Runs every frame, in edit mode too, overwriting any other change to _Exposure.
            RenderSettings.skybox.SetFloat("_Exposure", exposure);
        }
    }
}
