/*
 * Shows a rotating 3D character whose shared material reflects the character's status. Awake
 * registers the static Instance and sets the default scan look. Display activates the object and
 * has UpdateMaterials choose the fresnel colour and the status and scan-line textures from the
 * character's state. Rotation is either 50 degrees per second around Y or stopped, and EndAnimScan
 * relays the end of the scan animation to ProgramsBridge.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityStandardAssets.Utility;

namespace IFSCL.AbstractWorld
{
    public class TransLg3D : Camera3D_Manager
    {
        public static TransLg3D Instance;
        public AutoMoveAndRotate rotator;
        public GameObject LGModel;
        public Animator animator;
        public LG_3dSwap lg3dSwap;
        public MeshRenderer meshRenderer;
        public Texture frontierTex;
        public Texture2D virtTex, scanTex, healthScanTex, scanLineTex, translatedTex, healthScanLineTex;
        [ColorUsage(false, true)] public Color fresnelGreenHDR, fresnelRedHDR, fresnelBlueHDR;

        public override void Awake()
        {
            Instance = this;
            base.Awake();
            // These writes go to sharedMaterial, so every renderer using that material changes
            // too.
            meshRenderer.sharedMaterial.SetTexture("_StatusTex", scanTex);
            meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreenHDR);
            meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
        }

        /// <summary>
        /// Order of checks: virtualised and translated gives blue; virtualised gives green with
        /// virt textures; frontier while erasing gives red; health scan gives green with health
        /// textures; anything else, including null, gives the green scan look.
        /// </summary>
        public void UpdateMaterials(LyokoGuerrier lg = null)
        {
            if (lg != null)
            {
                if (lg.IsVirt())
                {
                    if (lg.IsTranslatedOnReplika())
                    {
                        Debug.Log("transLG SET TRANSLATED mode");
                        meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelBlueHDR);
                        meshRenderer.sharedMaterial.SetTexture("_StatusTex", translatedTex);
                        meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                    }
                    else
                    {
                        Debug.Log("transLG SET VIRT mode");
                        meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreenHDR);
                        meshRenderer.sharedMaterial.SetTexture("_StatusTex", virtTex);
                        meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                    }
                }
                else
                {
                    if (lg.IsFront() && lg.frontiereProfil.IsErasing())
                    {
                        Debug.Log("transLG SET FRONT mode");
                        meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelRedHDR);
                        meshRenderer.sharedMaterial.SetTexture("_StatusTex", frontierTex);
                        meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                    }
                    else
                    {
                        meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreenHDR);
                        if (lg.IsHealthScan())
                        {
                            Debug.Log("transLG SET HEALTHSCAN mode");
                            meshRenderer.sharedMaterial.SetTexture("_StatusTex", healthScanTex);
                            meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", healthScanLineTex);
                        }
                        else
                        {
                            Debug.Log("transLG SET SCAN mode (normal)");
                            meshRenderer.sharedMaterial.SetTexture("_StatusTex", scanTex);
                            meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
                        }
                    }
                }
            }
            else
            {
                Debug.Log("transLG SET NULL (SCAN look)");
                meshRenderer.sharedMaterial.SetColor("_FresnelColor", fresnelGreenHDR);
                meshRenderer.sharedMaterial.SetTexture("_StatusTex", scanTex);
                meshRenderer.sharedMaterial.SetTexture("_ScanLineTex", scanLineTex);
            }
        }

        public void Display(LyokoGuerrier lg = null)
        {
            Debug.Log("transLG3D show");
            gameObject.SetActive(true);
            UpdateMaterials(lg);
        }

        /// <summary>
        /// Only deactivates the object; it takes no argument and does not override the base
        /// Hide(bool).
        /// </summary>
        public void Hide()
        {
            Debug.Log("transLG3D hide");
            gameObject.SetActive(false);
        }

        public void StopRotation()
        {
            rotator.rotateDegreesPerSecond.value = Vector3.zero;
        }

        /// <summary>
        /// Resumes spinning from the current angle. StartRotation below first resets to identity.
        /// </summary>
        public void StartRotationNoRewind()
        {
            rotator.rotateDegreesPerSecond.value = new Vector3(0, 50, 0);
        }

        [UsedImplicitly]
        public void StartRotation()
        {
            rotator.transform.rotation = Quaternion.identity;
            rotator.rotateDegreesPerSecond.value = new Vector3(0, 50, 0);
        }

        public void EndAnimScan()
        {
            // Null-safe, so nothing happens when no transition is registered.
            ProgramsBridge.transitionOnEndAnimScan?.Invoke();
        }


    }
}
