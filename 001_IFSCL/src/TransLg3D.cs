/*
 * Drives a 3D warrior model whose shared material is recoloured and retextured to match a
 * LyokoGuerrier's state, using a green or red fresnel colour plus a status texture and a scan-line
 * texture. Display activates the object and applies the look, and Hide deactivates it. The rotator
 * spins the model about Y at 50 degrees per second until stopped. EndAnimScan hands the end of the
 * scan animation to the PrgTransition program.
 */
namespace IFSCL {
    using IFSCL.AbstractWorld;
    using IFSCL.Programs;
    using UnityStandardAssets.Utility;
    using UnityEngine;

    public class TransLg3D : Camera3D_Manager {
        #region SINGLETON
        /// <summary>
        /// Assigned in Awake, so it stays null until an instance has awoken.
        /// </summary>
        public static TransLg3D Instance;
        #endregion
        public AutoMoveAndRotate rotator;
        public GameObject LGModel;
        public Animator animator;
        public LG_3dSwap lg3dSwap;
        public MeshFilter meshFilter;
        public MeshRenderer meshRenderer;
        public GameObject RTCam_LG_virt;
        public Texture frontierTex;
        public Texture2D virtTex, scanTex, healthScanTex, scanLineTex, healthScanLineTex;
        [ColorUsage(false, true)]
        public Color fresnelGreen_HDR, fresnelRed_HDR;

        public void Hide() {
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Checks run in a fixed order: virtualized first, then frontier only while erasing, then
        /// health scan, then normal scan. For example, a warrior on the frontier who is not erasing
        /// falls through to the green scan or health-scan look. Writing to sharedMaterial changes
        /// every renderer using that material, not only this one.
        /// </summary>
        public void UpdateMaterials(LyokoGuerrier lg = null) {
            if (lg != null) {
                if (lg.IsVirt()) {
                    Debug.Log("transLG SET VIRT mode");
                    meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreen_HDR);
                    meshRenderer.sharedMaterial.SetTexture("_StatusTex", virtTex);
                    meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                } else if (lg.IsFront() && lg.frontiereProfil.IsErasing()) {
                    Debug.Log("transLG SET FRONT mode");
                    meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelRed_HDR);
                    meshRenderer.sharedMaterial.SetTexture("_StatusTex", frontierTex);
                    meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                } else {
                    meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreen_HDR);
                    if (lg.IsHealthScan()) {
                        Debug.Log("transLG SET HEALTHSCAN mode");
                        meshRenderer.sharedMaterial.SetTexture("_StatusTex", healthScanTex);
                        meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", healthScanLineTex);
                    } else {

                        Debug.Log("transLG SET SCAN mode (normal)");
                        meshRenderer.sharedMaterial.SetTexture("_StatusTex", scanTex);
                        meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                    }
                }
            } else {
                // Gives the same look that Awake sets as the default.
                Debug.Log("transLG SET NULL (SCAN look)");
                meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreen_HDR);
                meshRenderer.sharedMaterial.SetTexture("_StatusTex", scanTex);
                meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
            }
        }

        /// <summary>
        /// Zeroes the speed but keeps the current angle, so StartRotationNoRewind resumes from
        /// where the model stopped.
        /// </summary>
        public void StopRotation() {
            rotator.rotateDegreesPerSecond.value = Vector3.zero;
        }

        public void EndAnimScan() {
            ProgramsF.GetA_SC<PrgTransition>().OnEndAnimScan();
        }

        /// <summary>
        /// Instance is set before base.Awake runs, and the material then starts in the scan look.
        /// </summary>
        public override void Awake() {
            Instance = this;
            base.Awake();
            meshRenderer.sharedMaterial.SetTexture("_StatusTex", scanTex);
            meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreen_HDR);
            meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
        }
        /// <summary>
        /// The object is activated before the materials are updated.
        /// </summary>
        public void Display(LyokoGuerrier lg = null) {
            gameObject.SetActive(true);
            UpdateMaterials(lg);
        }

        public void StartRotationNoRewind() {
            rotator.rotateDegreesPerSecond.value = new Vector3(0f, 50f, 0f);
        }

        /// <summary>
        /// Resets the rotator to identity first, so the spin always starts from the same
        /// orientation.
        /// </summary>
        public void StartRotation() {
            rotator.transform.rotation = Quaternion.identity;
            rotator.rotateDegreesPerSecond.value = new Vector3(0f, 50f, 0f);
        }
    }
}
