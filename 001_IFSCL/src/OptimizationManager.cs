/*
 * Sets the quality of offscreen camera rendering from Unity's current quality level, then points
 * the in-game program screens at the resulting textures. CheckQualityParameters reads the level
 * and compares it with the last one applied. Only when the two differ does ResetQuality run one
 * Turn* method to set post-processing and target textures. After that, MiseEnCohesion copies each
 * camera's new target texture into the matching program RawImage and notifies other systems. The
 * static instance, set in Awake, lets other code force a reapply or toggle the VMap camera, and
 * RAZ makes the next check reapply even when the level is unchanged.
 */
namespace IFSCL
{
    using IFSCL.AbstractWorld;
    using IFSCL.Programs;
    using IFSCL.RealWorld;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;
    using UnityEngine;
    using UnityEngine.Rendering;
    using UnityEngine.Rendering.Universal;

    /// <summary>
    /// Une classe public d'optimisation des graphismes avec différents rendu et post production
    /// suivant la valeur de l'instance static de référence
    /// </summary>
    public class OptimizationManager : MonoBehaviour
    {
        //STATIC REFERENCE
        public static OptimizationManager instance;
        /// <summary>
        /// Holds the level last read from QualitySettings. It starts at -99, which matches no level
        /// the switch in ResetQuality handles.
        /// </summary>
        public static int qualityLevel = -99;
        /// <summary>
        /// Holds the level last applied. Because -99 differs from any level Unity returns, the
        /// first call to CheckQualityParameters always applies settings, and RAZ relies on the same
        /// value.
        /// </summary>
        public static int lastQualityLevel = -99;

        //RT CAM RESOLUTION
        [Header("RT Cameras Resolution")]
        public RenderTexture rTex_vmapSD;
        public RenderTexture rTex_vmapHD;
        public RenderTexture rTex_skidShieldSD;
        public RenderTexture rTex_skidShieldHD;
        public RenderTexture rTex_skidControlSD;
        public RenderTexture rTex_skidControlHD;
        public RenderTexture rTex_superscanLow;
        public RenderTexture rTex_superscanNormal;
        public RenderTexture rTex_superscanHigh;
        public RenderTexture rTex_lgSD;
        public RenderTexture rTex_lgHD;
        public RenderTexture rTex_lyokoMapSD;
        public RenderTexture rTex_lyokoMapHD;
        public RenderTexture rTex_cmSD;
        public RenderTexture rTex_cmHD;
        public RenderTexture rTex_gyroSD;
        public RenderTexture rTex_gyroHD;
        public RenderTexture rTex_lgFusionSD;
        public RenderTexture rTex_lgFusionHD;
        public RenderTexture rTex_lgConfusionSD;
        public RenderTexture rTex_lgConfusionHD;
        public RenderTexture rTex_lgEchangeSD;
        public RenderTexture rTex_lgEchangeHD;

        /// <summary>
        /// The camera fields typed as GameObject must carry a Camera component, because every Turn*
        /// method dereferences GetComponent&lt;Camera&gt;() on them without a null check.
        /// </summary>
        public GameObject RTCam_Superscan;

        /// <summary>
        /// This volume is turned off only by TurnLow and turned back on by Normal and the higher
        /// levels.
        /// </summary>
        public Volume pp_locatorVolume;
        //CAMERS RENDERTEXTURE
        public Camera RTCam_LyokoMap;
        public GameObject RTCam_LG_virt;
        public GameObject RTCam_CityMap;
        public GameObject RTCam_GyroMap;
        //Cartage Cine
        public GameObject RTCam_Confusion;
        public GameObject RTCam_Echange;
        public GameObject RTCam_Fusion;
        //LyokoGuerriersv3
        public GameObject RTCam_Analysis;
        public GameObject RTCam_LG_bugEarthCodeAnalysis;

        public GameObject RTCam_SkidShield;
        public GameObject RTCam_SkidControl;
        public GameObject RTCam_SkidAssemblage;
        public GameObject RTCam_NavskidControl;
        public GameObject RTCam_NavskidControlGrey;
        public RenderTexture rTex_navskid;
        public RenderTexture rTex_navskidGrey;

        [Header("Autres")]
        public Camera CamVisual;

        public Texture2D noiseTexture;

        /// <summary>
        /// Meant to be polled: it does real work only when the level differs from lastQualityLevel,
        /// so repeated calls at an unchanged level cost one QualitySettings read and a comparison.
        /// </summary>
        public void CheckQualityParameters()
        {
            qualityLevel = QualitySettings.GetQualityLevel();

            if (lastQualityLevel != qualityLevel)
            {
                if (Application.isEditor)
                    Debug.Log("QUALITY CHANGE: " + lastQualityLevel + " -> " + QualitySettings.GetQualityLevel());
                // ResetQuality reads the static qualityLevel that was just stored above, not
                // QualitySettings directly.
                ResetQuality();
            }
        }

        public void Awake()
        {
            // The last OptimizationManager to run Awake becomes the one the static helpers use.
            instance = this;
        }

        /// <summary>
        /// Applies the settings for qualityLevel in three steps: it configures the cameras, records
        /// the level as applied, and then rewires the screens.
        /// </summary>
        private void ResetQuality()
        {
            // Only levels 0 to 4 change any camera. For any other value the cameras keep their
            // current textures, but the level is still recorded and MiseEnCohesion still runs.
            // Example: level 1 calls TurnNormal, which gives VMap and LyokoMap their HD textures,
            // SkidShield and SkidControl their SD textures, and Superscan its Normal texture.
            switch (qualityLevel)
            {
                case 0:
                    TurnLow();
                    break;
                case 1:
                    TurnNormal();
                    break;
                case 2:
                    TurnHigh();
                    break;
                case 3:
                    TurnVeryHigh();
                    break;
                case 4:
                    TurnUltimate();
                    break;
            }

            // lastQualityLevel is set before MiseEnCohesion, so any listener it notifies that
            // calls GetCurrentQualityLevel sees the new level and not the old one.
            lastQualityLevel = qualityLevel;
            MiseEnCohesion();
            Debug.Log("newQualityLevel: " + qualityLevel);

            // A pause menu is not always present, so the quality-change display is updated only
            // when one exists.
            if( MenuBasePause.pauseInstance != null )
            {
                MenuBasePause.pauseInstance.DisplayQualityChange(false);
            }
        }

        /// <summary>
        /// Runs TurnHigh and then sets ShinySSR inactive, so the shown code leaves the cameras
        /// exactly as High does.
        /// </summary>
        private void TurnUltimate()
        {
            TurnHigh();
            UniversalRenderPipelineUtils.SetRendererFeatureActive("ShinySSR", false);
        }
        /// <summary>
        /// Enables post-processing on every listed camera and both volumes. It picks the HD texture
        /// where an SD/HD pair exists, and for Superscan it picks the High texture.
        /// </summary>
        private void TurnHigh()
        {
            VmapCam.instance.ppVolume.enabled = true;
            VmapCam.instance.rtCam.targetTexture = rTex_vmapHD;
            pp_locatorVolume.enabled = true;
            RTCam_LyokoMap.GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LyokoMap.targetTexture = rTex_lyokoMapHD;
            RTCam_SkidShield.GetComponent<Camera>().targetTexture = rTex_skidShieldHD;
            RTCam_SkidShield.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_SkidControl.GetComponent<Camera>().targetTexture = rTex_skidControlHD;
            RTCam_SkidControl.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_SkidAssemblage.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_NavskidControl.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_NavskidControlGrey.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Superscan.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Superscan.GetComponent<Camera>().targetTexture = rTex_superscanHigh;
            RTCam_LG_virt.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LG_virt.GetComponent<Camera>().targetTexture = rTex_lgHD;
            RTCam_CityMap.GetComponent<Camera>().targetTexture = rTex_cmHD;
            RTCam_CityMap.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Fusion.GetComponent<Camera>().targetTexture = rTex_lgFusionHD;
            RTCam_Fusion.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Analysis.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LG_bugEarthCodeAnalysis.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Confusion.GetComponent<Camera>().targetTexture = rTex_lgConfusionHD;
            RTCam_Confusion.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Echange.GetComponent<Camera>().targetTexture = rTex_lgEchangeHD;
            RTCam_Echange.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;

            // Every Turn* method ends by setting the ShinySSR renderer feature inactive.
            UniversalRenderPipelineUtils.SetRendererFeatureActive("ShinySSR", false);
        }
        /// <summary>
        /// Same result as TurnUltimate: TurnHigh's settings followed by ShinySSR set inactive.
        /// </summary>
        private void TurnVeryHigh()
        {
            TurnHigh();
            UniversalRenderPipelineUtils.SetRendererFeatureActive("ShinySSR", false);
        }
        /// <summary>
        /// Keeps post-processing on everywhere like TurnHigh. It differs from High only in the
        /// SkidShield and SkidControl SD textures and the Superscan Normal texture.
        /// </summary>
        private void TurnNormal()
        {
            VmapCam.instance.ppVolume.enabled = true;
            VmapCam.instance.rtCam.targetTexture = rTex_vmapHD;
            pp_locatorVolume.enabled = true;
            RTCam_LyokoMap.GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LyokoMap.targetTexture = rTex_lyokoMapHD;
            RTCam_SkidShield.GetComponent<Camera>().targetTexture = rTex_skidShieldSD;
            RTCam_SkidShield.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_SkidControl.GetComponent<Camera>().targetTexture = rTex_skidControlSD;
            RTCam_SkidControl.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_SkidAssemblage.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_NavskidControl.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_NavskidControlGrey.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Superscan.GetComponent<Camera>().targetTexture = rTex_superscanNormal;
            RTCam_Superscan.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LG_virt.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LG_virt.GetComponent<Camera>().targetTexture = rTex_lgHD;
            RTCam_CityMap.GetComponent<Camera>().targetTexture = rTex_cmHD;
            RTCam_CityMap.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Fusion.GetComponent<Camera>().targetTexture = rTex_lgFusionHD;
            RTCam_Fusion.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Analysis.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_LG_bugEarthCodeAnalysis.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Confusion.GetComponent<Camera>().targetTexture = rTex_lgConfusionHD;
            RTCam_Confusion.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;
            RTCam_Echange.GetComponent<Camera>().targetTexture = rTex_lgEchangeHD;
            RTCam_Echange.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = true;

            UniversalRenderPipelineUtils.SetRendererFeatureActive("ShinySSR", false);
        }
        /// <summary>
        /// The only level that turns post-processing off. It also moves every camera that has a
        /// pair onto its SD texture, or onto the Low texture for Superscan.
        /// </summary>
        private void TurnLow()
        {
            // Requires VmapCam.instance to exist. Like every other Turn* method, this one accesses
            // it without a null check.
            VmapCam.instance.ppVolume.enabled = false;
            VmapCam.instance.rtCam.targetTexture = rTex_vmapSD;
            pp_locatorVolume.enabled = false;
            RTCam_LyokoMap.GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_LyokoMap.targetTexture = rTex_lyokoMapSD;
            RTCam_SkidShield.GetComponent<Camera>().targetTexture = rTex_skidShieldSD;
            RTCam_SkidShield.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_SkidControl.GetComponent<Camera>().targetTexture = rTex_skidControlSD;
            RTCam_SkidControl.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_SkidAssemblage.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_NavskidControl.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_NavskidControlGrey.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_Superscan.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_Superscan.GetComponent<Camera>().targetTexture = rTex_superscanLow;
            RTCam_LG_virt.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_LG_virt.GetComponent<Camera>().targetTexture = rTex_lgSD;
            RTCam_CityMap.GetComponent<Camera>().targetTexture = rTex_cmSD;
            RTCam_CityMap.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_Fusion.GetComponent<Camera>().targetTexture = rTex_lgFusionSD;
            RTCam_Fusion.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_Analysis.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_LG_bugEarthCodeAnalysis.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_Confusion.GetComponent<Camera>().targetTexture = rTex_lgConfusionSD;
            RTCam_Confusion.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;
            RTCam_Echange.GetComponent<Camera>().targetTexture = rTex_lgEchangeSD;
            RTCam_Echange.GetComponent<Camera>().GetUniversalAdditionalCameraData().renderPostProcessing = false;

            UniversalRenderPipelineUtils.SetRendererFeatureActive("ShinySSR", false);
        }

        /// <summary>
        /// Must run after a Turn* method. Assigning a new targetTexture does not update the
        /// RawImages that show it, so each program screen is re-pointed here by reading back the
        /// camera's current texture.
        /// </summary>
        private void MiseEnCohesion()
        {
            ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).SetRawImageTexture(VmapCam.instance.rtCam.targetTexture);
            ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.SC).SetRawImageTexture(RTCam_SkidShield.GetComponent<Camera>().targetTexture);
            ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).SetRawImageTexture(RTCam_SkidControl.GetComponent<Camera>().targetTexture);
            // The Superscan screen reads its texture from SuperscanTowerField3D.instance.cam, not
            // from the RTCam_Superscan field set in the Turn* methods.
            ProgramsF.GetA_SC<PrgSuperscan>().graph.rawImage.texture = SuperscanTowerField3D.instance.cam.targetTexture;
            ProgramsF.GetA_SC<PrgGMap>().graph.rawCityMap.texture = RTCam_CityMap.GetComponent<Camera>().targetTexture;
            ProgramsF.GetA_SC<PrgTransition>().graph.rawFusion.texture = RTCam_Fusion.GetComponent<Camera>().targetTexture;
            ProgramsF.GetA_SC<PrgTransition>().graph.rawConfusion.texture = RTCam_Confusion.GetComponent<Camera>().targetTexture;
            ProgramsF.GetA_SC<PrgTransition>().graph.rawEchange.texture = RTCam_Echange.GetComponent<Camera>().targetTexture;
            ProgramsF.GetA_SC<PrgTransition>().graph.rawTransLg.texture = RTCam_LG_virt.GetComponent<Camera>().targetTexture;
            // The combat callback may have no subscribers, hence the null-conditional invoke. The
            // locator manager, by contrast, is always notified.
            ProgramsBridge.combatOnQualityChange?.Invoke();
            SupercalculateurLocManager.OnQualityChange();
        }

        /// <summary>
        /// Reapplies the stored qualityLevel without reading QualitySettings again or comparing it
        /// with lastQualityLevel. It does nothing when no instance exists, including when the Unity
        /// object has been destroyed.
        /// </summary>
        public static void StaticResetQuality()
        {
            if (instance) { instance.ResetQuality(); }
        }
        /// <summary>
        /// Enables or disables rendering of the VMap camera without changing its target texture. It
        /// is skipped unless both this manager and VmapCam exist.
        /// </summary>
        public static void EnableVmapCam(bool onOff)
        {
            if (instance && VmapCam.instance)
            {
                VmapCam.instance.rtCam.enabled = onOff;
            }
        }

        /// <summary>
        /// Returns the level last applied, not the one in QualitySettings. It returns -99 before
        /// the first apply and after RAZ.
        /// </summary>
        public static int GetCurrentQualityLevel()
        {
            return lastQualityLevel;
        }

        /// <summary>
        /// Resets only lastQualityLevel and leaves qualityLevel untouched. The next
        /// CheckQualityParameters then sees a difference and reapplies everything, even if the
        /// quality setting has not changed.
        /// </summary>
        public static void RAZ()
        {
            Debug.Log("QUALITY LEVEL RESET");
            lastQualityLevel = -99;
        }
    }
}
