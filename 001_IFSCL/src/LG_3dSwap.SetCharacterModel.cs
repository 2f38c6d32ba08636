/*
 * Swaps the character's displayed model to a costume and sets shadow casting on its skinned
 * renderers. In skinned mode, it destroys the children created earlier and resolves the costume
 * through fallbacks: EarthS3 and EarthS4 stand in for each other, then Past, then a template
 * prefab. It then loads the prefab, and the optional controller and callback run through the
 * load's completion callback. In mesh mode, it assigns a merged mesh to a mesh filter and invokes
 * the callback straight away.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.Rendering;
using DG.Tweening;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        public void SetCharacterModel(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            // The lookup is by character name, and only the mesh-filter branch reads the result.
            var refLyokoLife = RefLyokoLife.Get(_charaBase.ToString());

            if (useSkinned == true)
            {
                var kids = createdChildren.Where(t => t.gameObject != null && t.gameObject.name != "IN_DESTRUCTION");
                foreach (var o in kids)
                {
                    o.gameObject.name = "IN DESTRUCTION";
                    // Destroy is deferred to the end of the frame, so unparenting removes the
                    // child from this hierarchy at once.
                    o.parent = null;

                    // Destroy is not allowed outside play mode, so edit-mode calls use
                    // DestroyImmediate.
                    if (Application.isPlaying) Destroy(o.gameObject);
                    else DestroyImmediate(o.gameObject);
                }
                // Cleared because every entry now refers to a destroyed object.
                createdChildren.Clear();

                // For example, a missing EarthS3 becomes EarthS4 and is checked again below; other
                // costume types keep their value and go straight to the next check.
                if (DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType) == false)
                {
                    switch (costumeType)
                    {
                        case CostumeType.EarthS3:
                            DebugLogList.LogCostumeSwap(_charaBase + " fallback on S4 costume");
                            costumeType = CostumeType.EarthS4;
                            break;

                        case CostumeType.EarthS4:
                            DebugLogList.LogCostumeSwap(_charaBase + " fallback on S3 costume");
                            costumeType = CostumeType.EarthS3;
                            break;

                        default:
                            break;
                    }
                }

                if (DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType) == false)
                {
                    costumeType = CostumeType.Past;
                    if (DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType) == true)
                    {
                        DebugLogList.LogCostumeSwap(_charaBase + " fallback on Past costume");
                        // CallChildrenApplyRootMotion is handed over as the completion action, so
                        // the controller and callback wait on the load.
                        LoadSkinnedMeshPrefab(_charaBase.ToString(), costumeType, CallChildrenApplyRootMotion);
                    }
                    else
                    {
                        DebugLogList.LogCostumeSwap(_charaBase + " no costume has been found, fallback on template");
                        // The template is loaded with costumeType already set to Past.
                        LoadSkinnedMeshPrefab("_template", costumeType, CallChildrenApplyRootMotion);
                    }
                }
                else LoadSkinnedMeshPrefab(_charaBase.ToString(), costumeType, CallChildrenApplyRootMotion);
                
                void CallChildrenApplyRootMotion()
                {
                    if (controller != null)
                        SetRigsController(controller);

                    callback?.Invoke();
                }
            }
            else
            {
                var meshFilterWithComponent = LGModel_mf;
                if (meshFilterWithComponent != null && refLyokoLife != null)
                {
                    meshFilterWithComponent.mesh = null; // set it null first so that replacing is more obvious
                    // Only LyokoS3 and LyokoS4 assign a mesh; any other costume leaves the mesh
                    // null.
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            meshFilterWithComponent.mesh = refLyokoLife.model_S3_merged;
                            break;
                        case CostumeType.LyokoS4:
                            meshFilterWithComponent.mesh = refLyokoLife.model_S4_merged;
                            break;
                    }
                }

                if (refLyokoLife == null) Debug.LogWarning("refLyokoLife is NULL");

                // currentCostume is assigned only in this branch.
                currentCostume = costumeType;
                callback?.Invoke();
            }
        }

        public void SetShadowMode(ShadowCastingMode ss)
        {
            // This also includes a SkinnedMeshRenderer on this object itself, but skips inactive
            // children.
            var childrens = GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < childrens.Length; i++)
            {
                childrens[i].shadowCastingMode = ss;
            }
        }
    }
}
