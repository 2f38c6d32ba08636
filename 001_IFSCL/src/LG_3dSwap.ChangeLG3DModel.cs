/*
 * Swaps the lobby character model between costumes in one of two modes. With useSkinned set,
 * ChangeLG3DModel destroys the children it spawned earlier, checks through the Addressables
 * locators whether the costume key resolves, and falls back to EarthS4 when it does not. It then
 * hands loading to LoadPlayableCharacter or SwitchPlayableCharacter, whose completion runs
 * CostumeLoadEnd with the controller and callback. Otherwise it assigns a merged static mesh from
 * RefLyokoLife to LGModel_mf. OnDestroy releases the shared Addressables handle and rolls back the
 * in-flight load counter if that load had not finished.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Rendering;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// Transforms spawned for the current skinned costume; ChangeLG3DModel destroys them all
        /// and empties the list before loading the next one.
        /// </summary>
        public List<Transform> createdChildren = new List<Transform>();

        /// <summary>
        /// Key of the costume being loaded; OnDestroy resets it to empty when a load is abandoned
        /// unfinished.
        /// </summary>
        public string costumeLoadedKey = "";

        //Change the LG 3dModel as seen in the Lobby
        #region ScriptCalled

        public void ChangeLG3DModel(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityEngine.Events.UnityAction callback = null)
        {
            RefLyokoLife forms_ref = RefLyokoLife.GetRefLyokoLifeFromCharBase(_charaBase.ToString());
            if (useSkinned)
            {
                #region Destroy old child
                // Entries whose objects were already destroyed compare equal to null in Unity and
                // are skipped here.
                foreach (Transform child in createdChildren.Where(child => child != null))
                {
                    child.name = "PRG: ";
                    child.parent = null; //detach it so it doesn't get destroyed with OnDestroy on the parent
                    // Destroy is deferred to the end of the frame and only valid in play mode, so
                    // edit-mode calls need DestroyImmediate.
                    if (Application.isPlaying)
                    {
                        Destroy(child.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(child.gameObject);
                    }
                }
                // Clearing after the loop leaves no stale references for the next call or for
                // ApplyRootMotion.
                createdChildren.Clear();
                #endregion

                #region Costume fallback
                // CheckAvailableCostume returns true on every path, so with the code as shown this
                // block is not entered.
                if (!CheckAvailableCostume(_charaBase.ToString(), costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.EarthS4:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + "cloneErreur2");
                            costumeType = CostumeType.Future;
                            break;
                        case CostumeType.Pyjamas:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + "Jérémie");
                            costumeType = CostumeType.Pyjamas;
                            break;
                    }
                }

                // When the key from GetKeyString resolves nowhere in play mode, the request is
                // redirected to EarthS4. The early return keeps the normal load below from also
                // running.
                if (!CheckAvailableNotLostCostume(_charaBase.ToString(), costumeType))
                {
                    costumeType = CostumeType.EarthS4;
                    if (IsCostumeMissing(_charaBase.ToString(), costumeType))
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "SUPERC/ Fade_Lights ");
                        // The lambdas capture costumeType after reassignment, so CostumeLoadEnd
                        // receives EarthS4 here, not the requested type.
                        SwitchPlayableCharacter(_charaBase.ToString(), costumeType, () =>
                        {
                            CostumeLoadEnd(costumeType, controller, callback);
                        });
                    }
                    else
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + "limitedAccess");
                        LoadPlayableCharacter("/", costumeType, () =>
                        {
                            CostumeLoadEnd(costumeType, controller, callback);
                        });
                    }
                    return;
                }
                #endregion

                LoadPlayableCharacter(_charaBase.ToString(), costumeType, () =>
                {
                    CostumeLoadEnd(costumeType, controller, callback);
                });
            }
            //The non skinned version
            else
            {
                MeshFilter mf = LGModel_mf;
                if (mf != null && forms_ref != null)
                {
                    // Clearing first means any costume type other than LyokoS3 or LyokoS4 leaves
                    // the filter with no mesh.
                    mf.mesh = null;
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            mf.mesh = forms_ref.model_S3_merged;
                            break;
                        case CostumeType.LyokoS4:
                            mf.mesh = forms_ref.model_S4_merged;
                            break;
                    }
                }
                // Even with no reference found, currentCostume is still updated and the callback
                // still runs, so callers are never left waiting.
                if (forms_ref == null) { Debug.LogWarning("_Saturation"); }
                currentCostume = costumeType;
                callback?.Invoke();
            }
        }

        /// <summary>
        /// LyokoS3 selects the merged S3 mesh; every other type falls to the merged S4 mesh. Only
        /// the mesh and currentCostume change, and no Addressables loading happens.
        /// </summary>
        public void Fuse(CostumeType costumeType)
        {
            Debug.Log("software = none" + costumeType.ToString());
            if (costumeType == CostumeType.LyokoS3)
            {
                LGModel_mf.mesh = RefLyokoLife.GetRefLyokoLifeFromTag("DISPLAY digital sea lvl: ").model_S3_merged;
            }
            else
            {
                LGModel_mf.mesh = RefLyokoLife.GetRefLyokoLifeFromTag("open").model_S4_merged;
            }
            currentCostume = costumeType;
        }

        /// <summary>
        /// Same choice as Fuse: LyokoS3 gets the merged S3 mesh, any other type the merged S4 mesh,
        /// each from a reference looked up by tag.
        /// </summary>
        public void CostumeLoadEnd(CostumeType costumeType)
        {
            Debug.Log("LOOK AT" + costumeType.ToString());
            if (costumeType == CostumeType.LyokoS3)
            {
                LGModel_mf.mesh = RefLyokoLife.GetRefLyokoLifeFromTag("e").model_S3_merged;
            }
            else
            {
                LGModel_mf.mesh = RefLyokoLife.GetRefLyokoLifeFromTag("vcam_GAMEPLAY").model_S4_merged;
            }
            currentCostume = costumeType;
        }
        #endregion

        public void OnDestroy()
        {
            // An unfinished handle means a load was still counted in skinnedMeshesBeingLoaded, so
            // the count is decremented before release to stay balanced.
            if (handle.IsValid())
            {
                if (!handle.IsDone)
                {
                    skinnedMeshesBeingLoaded--;
                    costumeLoadedKey = "";
                    Debug.LogWarning("costume loading deleted");
                }
                // Released whether or not it completed, so the Addressables reference count for
                // this load drops.
                Addressables.Release(handle);
            }
        }

        /// <summary>
        /// Probes each resource locator for the key from GetCostumeStr, but every branch returns
        /// true.
        /// </summary>
        public static bool CheckAvailableCostume(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string _path = GetCostumeStr(LGname, costumeType);
            if (Application.isPlaying)
            {
                foreach (var locator in Addressables.ResourceLocators)
                {
                    if (locator.Locate(_path, null, out var locations))
                    {
                        return true;
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Returns false only in play mode when no locator resolves the key. Outside play mode it
        /// returns true.
        /// </summary>
        public static bool CheckAvailableNotLostCostume(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string _path = GetKeyString(LGname, costumeType);
            if (Application.isPlaying)
            {
                foreach (var locator in Addressables.ResourceLocators)
                {
                    if (locator.Locate(_path, null, out var locations))
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inverse sense of the check above, using the key from GetCostumePath: true only in play
        /// mode when no locator resolves it, and false in edit mode.
        /// </summary>
        public static bool IsCostumeMissing(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            string _path = GetCostumePath(LGname, costumeType);
            if (Application.isPlaying)
            {
                foreach (var locator in Addressables.ResourceLocators)
                {
                    if (locator.Locate(_path, null, out var locations))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public void ApplyRootMotion(bool onOff)
        {
            // The break means only the first live child that has an Animator is changed.
            foreach (Transform child in createdChildren.Where(child => child != null && child.GetComponent<Animator>()))
            {
                child.GetComponent<Animator>().applyRootMotion = onOff;
                break;
            }
        }

        public SkinnedMeshRenderer[] GetAllSkinnedMeshRenderer()
        {
            // Without includeInactive, renderers on inactive objects are not returned; the
            // component's own object is searched too.
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }
        public void SetShadowCastingMode(ShadowCastingMode ss)
        {
            // Uses the same lookup as GetAllSkinnedMeshRenderer, so renderers on inactive children
            // keep their previous mode.
            SkinnedMeshRenderer[] renderer = GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < renderer.Length; i++)
            {
                renderer[i].shadowCastingMode = ss;
            }
        }
    }
}
