/*
 * Swaps the 3D model shown for a character. It either replaces a merged mesh on a MeshFilter or,
 * when useSkinned is set, loads a skinned prefab through Addressables and instantiates it under a
 * container. SetCharacterModel picks a costume through a chain of fallbacks, checking each
 * candidate with DoesSkinnedMeshPrefabExist. It then asks LoadSkinnedMeshPrefab to load that
 * costume and finishes setting up the instance in a completion callback. Both methods build the
 * same asset path with GetKeyString. Loads are tracked through one handle, a pending key and a
 * request id, so only the newest request reaches its callback, and a static counter tracks loads
 * still running across all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Rendering;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;

namespace IFSCL.AbstractWorld
{
    public class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// Chooses the path. True spawns an Addressables prefab under LGModel_skinnedContainer;
        /// false only swaps the mesh on LGModel_mf.
        /// </summary>
        public bool useSkinned;
        public MeshFilter LGModel_mf;
        public MeshRenderer LGModel_mr;
        public GameObject LGModel_skinnedContainer;
        public GameObject spawnedModel;
        public CostumeType currentCostume;
        /// <summary>
        /// Shared by every instance. It goes up once per started load and down when that load
        /// completes (stale, succeeded or failed), or in OnDestroy when a pending load is dropped.
        /// </summary>
        public static int skinnedMeshesBeingLoaded = 0;

        /// <summary>
        /// Animator parameter whose value is carried over when SetCharacterModel assigns a new
        /// controller.
        /// </summary>
        private static readonly int HoldingCase = Animator.StringToHash("HoldingCase");

        /// <summary>
        /// Transforms owned by this component: the spawned root and its direct children. All of
        /// them are destroyed on the next skinned swap or on ClearModel.
        /// </summary>
        public List<Transform> createdChildren = new List<Transform>();
        /// <summary>
        /// Key of the load in flight, built as name plus costume, e.g. "aelita" and EarthS3 give
        /// "aelitaEarthS3". It is reset to empty when that load completes.
        /// </summary>
        public string costumeLoadedKey = "";
        /// <summary>
        /// Prefab asset from the latest successful load; the load callbacks instantiate a copy of
        /// it.
        /// </summary>
        public GameObject loadingMesh;
        /// <summary>
        /// Handle of the latest load. It is released when a new load starts after it has finished,
        /// or in OnDestroy.
        /// </summary>
        AsyncOperationHandle<GameObject> handle;
        /// <summary>
        /// Identifies the latest load request; completions of earlier requests are discarded.
        /// </summary>
        private int loadRequestId = 0;

        /// <summary>
        /// LyokoS3 selects the S3 merged mesh; any other costume gets the S4 one, always taken from
        /// the "aelita" entry.
        /// </summary>
        public void SetMaterCodeModel(CostumeType costumeType)
        {
            Debug.Log("SetMaterCodeModel - costume: " + costumeType.ToString());
            LGModel_mf.mesh = costumeType == CostumeType.LyokoS3 ? RefLyokoLife.Get("aelita").model_S3_merged : RefLyokoLife.Get("aelita").model_S4_merged;
            currentCostume = costumeType;
        }

        public void SetShadowMode(ShadowCastingMode ss)
        {
            // GetComponentsInChildren without arguments returns only active renderers, so inactive
            // parts keep their previous mode.
            foreach (SkinnedMeshRenderer item in GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                item.shadowCastingMode = ss;
            }
        }

        public SkinnedMeshRenderer[] ReturnSkinnedForVfx()
        {
            return GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        public void ApplyRootMotion(bool onOff)
        {
            // The return inside the loop means only the first created child that has an Animator
            // is changed.
            foreach (Transform t in createdChildren.Where(child => child.GetComponent<Animator>()))
            {
                t.GetComponent<Animator>().applyRootMotion = onOff;
                return;
            }
        }

        /// <summary>
        /// In skinned mode the callback runs only after an asynchronous load completes, and a load
        /// that is discarded or skipped never invokes it. In mesh mode it runs before this method
        /// returns.
        /// </summary>
        public void SetCharacterModel(CharacterBase _charaBase, CostumeType costumeType, RuntimeAnimatorController controller = null, UnityAction callback = null)
        {
            RefLyokoLife refLyoko = RefLyokoLife.Get(_charaBase.ToString());

            if (useSkinned)
            {
                foreach (Transform child in createdChildren.Where(child => child != null))
                {
                    // Destroy only takes effect at the end of the frame. Renaming and detaching
                    // the object takes it out of the container at once, so the layer pass and
                    // GetComponentsInChildren no longer see the old model.
                    child.name = "IN DESTRUCTION";
                    child.parent = null;
                    if (Application.isPlaying)
                    {
                        Destroy(child.gameObject);
                    }
                    else
                    {
                        // Destroy cannot be used outside play mode in Unity, hence
                        // DestroyImmediate here.
                        DestroyImmediate(child.gameObject);
                    }
                }
                createdChildren.Clear();

                // EarthS3 and EarthS4 stand in for each other. Example: a missing aelita EarthS3
                // is retried as EarthS4; if that is missing too, the next check moves on to Past.
                if (!DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType))
                {
                    switch (costumeType)
                    {
                        case CostumeType.EarthS3:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + " fallback on S4 costume");
                            costumeType = CostumeType.EarthS4;
                            break;
                        case CostumeType.EarthS4:
                            DebugLogList.LogCostumeSwap(_charaBase.ToString() + " fallback on S3 costume");
                            costumeType = CostumeType.EarthS3;
                            break;
                        default:
                            break;
                    }
                }
                if (!DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType))
                {
                    // Last costume tried before the template. costumeType stays Past even when the
                    // template is used, so currentCostume ends up as Past.
                    costumeType = CostumeType.Past;
                    if (DoesSkinnedMeshPrefabExist(_charaBase.ToString(), costumeType))
                    {
                        DebugLogList.LogCostumeSwap(_charaBase.ToString() + " fallback on Past costume");
                    }
                    else
                    {
                        Debug.LogWarning(_charaBase.ToString() + " no costume has been found, fallback on template");
                        // GetKeyString ignores the costume for "_template", so this loads the
                        // single template prefab.
                        LoadSkinnedMeshPrefab("_template", costumeType, () =>
                        {
                            spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);

                            foreach (Transform childTransform in spawnedModel.transform)
                            {
                                createdChildren.Add(childTransform);
                            }

                            // Covers only the direct children of the container and their children,
                            // two levels deep. Each gets the container's layer unless it is
                            // already on layer 21, and a child on the "elevatorCam" layer is
                            // skipped together with its children.
                            foreach (Transform t in LGModel_skinnedContainer.transform)
                            {
                                if (t.gameObject.layer != LayerMask.NameToLayer("elevatorCam"))
                                {
                                    if (t.gameObject.layer != 21)
                                    {
                                        t.gameObject.layer = LGModel_skinnedContainer.layer;
                                    }

                                    foreach (Transform gt in t)
                                    {
                                        if (gt.gameObject.layer != 21)
                                        {
                                            gt.gameObject.layer = LGModel_skinnedContainer.layer;
                                        }
                                    }
                                }
                            }

                            createdChildren.Add(spawnedModel.transform);

                            // The controller is replaced only when one is given, an Animator
                            // exists and it holds a different controller. HoldingCase is read
                            // before the swap and written back after it so its value survives.
                            if (controller != null && spawnedModel.GetComponentInChildren<Animator>() != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                            {
                                bool caseHold = false;
                                if (spawnedModel.GetComponentInChildren<Animator>().HasParameter("HoldingCase"))
                                {
                                    caseHold = spawnedModel.GetComponentInChildren<Animator>().GetBool(HoldingCase);
                                }
                                spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                                if (spawnedModel.GetComponentInChildren<Animator>().HasParameter("HoldingCase"))
                                {
                                    spawnedModel.GetComponentInChildren<Animator>().SetBool(HoldingCase, caseHold);
                                }
                            }
                            currentCostume = costumeType;
                            callback?.Invoke();
                        });
                        // Stops here so the normal costume load below is not also started.
                        return;
                    }
                }

                // Reached when the requested costume, its Earth counterpart or Past exists. This
                // callback repeats the template setup with the real character name.
                LoadSkinnedMeshPrefab(_charaBase.ToString(), costumeType, () =>
                {
                    spawnedModel = Instantiate(loadingMesh, LGModel_skinnedContainer.transform);

                    foreach (Transform childTransform in spawnedModel.transform)
                    {
                        createdChildren.Add(childTransform);
                    }

                    foreach (Transform t in LGModel_skinnedContainer.transform)
                    {
                        if (t.gameObject.layer != LayerMask.NameToLayer("elevatorCam"))
                        {
                            if (t.gameObject.layer != 21)
                            {
                                t.gameObject.layer = LGModel_skinnedContainer.layer;
                            }

                            foreach (Transform gt in t)
                            {
                                if (gt.gameObject.layer != 21)
                                {
                                    gt.gameObject.layer = LGModel_skinnedContainer.layer;
                                }
                            }
                        }
                    }

                    createdChildren.Add(spawnedModel.transform);

                    if (controller != null && spawnedModel.GetComponentInChildren<Animator>() != null && spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != controller)
                    {
                        bool caseHold = false;
                        if (spawnedModel.GetComponentInChildren<Animator>().HasParameter("HoldingCase"))
                        {
                            caseHold = spawnedModel.GetComponentInChildren<Animator>().GetBool(HoldingCase);
                        }
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        if (spawnedModel.GetComponentInChildren<Animator>().HasParameter("HoldingCase"))
                        {
                            spawnedModel.GetComponentInChildren<Animator>().SetBool(HoldingCase, caseHold);
                        }
                    }

                    currentCostume = costumeType;
                    callback?.Invoke();
                });
            }
            else
            {
                MeshFilter meshFilter = LGModel_mf;
                if (meshFilter != null && refLyoko != null)
                {
                    // The mesh is cleared first, so any costume other than LyokoS3 or LyokoS4
                    // leaves the filter empty.
                    meshFilter.mesh = null;
                    switch (costumeType)
                    {
                        case CostumeType.LyokoS3:
                            meshFilter.mesh = refLyoko.model_S3_merged;
                            break;
                        case CostumeType.LyokoS4:
                            meshFilter.mesh = refLyoko.model_S4_merged;
                            break;
                    }
                }
                if (refLyoko == null)
                {
                    Debug.LogWarning("refLyokoLife is NULL");
                }
                // Runs even when refLyoko is null, so the costume is recorded and the callback
                // fires either way.
                currentCostume = costumeType;
                callback?.Invoke();
            }
        }

        public void ClearModel()
        {
            // In mesh mode this does nothing. In skinned mode the objects are destroyed but
            // createdChildren keeps its entries.
            if (useSkinned)
            {
                foreach (Transform child in createdChildren.Where(child => child != null))
                {
                    child.name = "IN DESTRUCTION";
                    child.parent = null;
                    if (Application.isPlaying)
                    {
                        Destroy(child.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(child.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// Examples: "aelita" with EarthS3 gives
        /// "Assets/AddressableAssets/SkinnedMeshPrefabs/aelita_EarthS3.prefab". Creature or
        /// "_template" drop the costume suffix, giving e.g. ".../_template.prefab", and withAssets
        /// false leaves out the "Assets/" prefix.
        /// </summary>
        private static string GetKeyString(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, bool withAssets = true)
        {
            string path = "AddressableAssets/SkinnedMeshPrefabs/" + LGname.ToLower() + ".prefab";
            if (costumeType != CostumeType.Creature && LGname != "_template")
            {
                path = "AddressableAssets/SkinnedMeshPrefabs/" + LGname.ToLower() + "_" + costumeType.ToString() + ".prefab";
            }
            if (withAssets)
            {
                path = "Assets/" + path;
            }
            return path;
        }

        private static bool DoesSkinnedMeshPrefabExist(string LGname = "", CostumeType costumeType = CostumeType.EarthS4)
        {
            // In play mode the "Assets/" prefix is included, which matches the path
            // LoadSkinnedMeshPrefab requests.
            string _path = GetKeyString(LGname, costumeType, Application.isPlaying);

            if (Application.isPlaying)
            {
                // True when any registered Addressables locator resolves the key. Outside play
                // mode the method always returns false, so SetCharacterModel falls through to the
                // template.
                return Addressables.ResourceLocators.Any(l => l.Locate(_path, null, out _));
            }
            return false;
        }

        private void LoadSkinnedMeshPrefab(string LGname = "", CostumeType costumeType = CostumeType.EarthS4, UnityAction callback = null)
        {
            // A repeat request for the key already in flight is dropped, and its callback is never
            // invoked.
            if (costumeLoadedKey == LGname + costumeType.ToString())
            {
                Debug.LogWarning("costumeLoadedKey " + costumeLoadedKey + " already loading. new loading discarded");
                return;
            }

            string path = GetKeyString(LGname, costumeType, true);
            // In the editor outside play mode nothing loads and the callback does not run.
            if (!Application.isEditor || Application.isPlaying)
            {
                // costumeLoadedKey still holds the previous request's key at this point; it is
                // updated below.
                DebugLogList.LogLoad("costume loading " + costumeLoadedKey);
                if (handle.IsValid())
                {
                    // A request made while another load is still pending supersedes it; the
                    // pending load releases itself when it completes and skips its callback.
                    if (!handle.IsDone)
                    {
                        Debug.LogWarning("cancel costume loading '" + costumeLoadedKey + "' by : " + LGname + costumeType.ToString());
                    }
                    else
                    {
                        Addressables.Release(handle);
                    }
                }
                costumeLoadedKey = LGname + costumeType.ToString();
                skinnedMeshesBeingLoaded++;
                // Captured by the completion lambda and compared with the field when the load
                // finishes. Any later request increments the field and so marks this one stale.
                int requestId = ++loadRequestId;
                handle = Addressables.LoadAssetAsync<GameObject>(path);
                handle.Completed += (operation) =>
                {
                    // A superseded load only balances the counter and releases its own operation.
                    // It leaves loadingMesh and the callback untouched.
                    if (requestId != loadRequestId)
                    {
                        skinnedMeshesBeingLoaded--;
                        Addressables.Release(operation);
                        return;
                    }
                    if (operation.Status == AsyncOperationStatus.Succeeded)
                    {
                        loadingMesh = operation.Result;
                        costumeLoadedKey = "";
                        DebugLogList.LogLoad("costume loading of " + LGname + " for costume: " + costumeType.ToString() + " completed");
                        skinnedMeshesBeingLoaded--;
                        callback?.Invoke();
                    }
                    else
                    {
                        // On failure loadingMesh keeps its earlier value and the callback still
                        // runs.
                        MSG.AffCriticalInfo("Asset for " + path + " failed to load.");
                        costumeLoadedKey = "";
                        skinnedMeshesBeingLoaded--;
                        callback?.Invoke();
                    }
                };
            }
        }

        public void OnDestroy()
        {
            // A load still pending at destruction is dropped here: the counter and the key are
            // reset before the handle is released.
            if (handle.IsValid())
            {
                if (!handle.IsDone)
                {
                    skinnedMeshesBeingLoaded--;
                    costumeLoadedKey = "";
                    Debug.LogWarning("costume loading deleted");
                }
                Addressables.Release(handle);
            }
        }
    }
}
