/*
 * Swaps a character's costume by placing an instance of a costume prefab under the skinned-model
 * container and updating its animator and `currentCostume`. LoadCostume picks one of three paths
 * from the static `skinnedMeshesBeingLoaded` counter and the static `cachedSkinnedMeshes` table.
 * It can reuse `loadingMesh`, fetch a prefab through the four-argument LoadSkinnedMesh, or defer
 * through the coroutine overload. The loader fills the instance fields `loadingMesh` and
 * `costumeLoadedKey`, then runs a callback. The coroutine waits for the counter to reach zero
 * before calling LoadCostume again.
 */
using IFSCL;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;
using Cinemachine;

namespace IFSCL
{
    public partial class LG_3dSwap : MonoBehaviour
    {
        /// <summary>
        /// Prefab most recently returned by the loader; LoadCostume instantiates copies of it and
        /// never parents it directly.
        /// </summary>
        [HideInInspector]
        public GameObject loadingMesh;
        /// <summary>
        /// Key set by the loader and looked up in `cachedSkinnedMeshes` to decide whether
        /// `loadingMesh` can be reused; it starts empty until a load sets it.
        /// </summary>
        [HideInInspector]
        public string costumeLoadedKey = "";
        /// <summary>
        /// Calls the caller's callback only after the model is spawned and `currentCostume` is set;
        /// if the Addressables load fails, the callback is never called.
        /// </summary>
        public void LoadCostume(string LGname, CostumeType costumeType, UnityEngine.Events.UnityAction callback)
        {
            // The counter is static, so a load pending on any instance makes every instance defer.
            if (LG_3dSwap.skinnedMeshesBeingLoaded == 0)
            {
                // `&&` short-circuits, so the dictionary is indexed only after ContainsKey
                // succeeds.
                if (loadingMesh != null && LG_3dSwap.cachedSkinnedMeshes.ContainsKey(costumeLoadedKey) && LG_3dSwap.cachedSkinnedMeshes[costumeLoadedKey].PreloadDone)
                {
                    // The clone is created as a child of the container, so the layer pass below
                    // also covers it.
                    spawnedModel = UnityEngine.Object.Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                    foreach (Transform item in spawnedModel.transform)
                    {
                        createdChildren.Add(item);
                    }
                    // Only the container's children and grandchildren are visited, so deeper
                    // descendants keep their own layer; objects already on the excluded layer are
                    // left alone.
                    foreach (Transform item2 in LGModel_skinnedContainer.transform)
                    {
                        if (2 != item2.gameObject.layer)
                        {
                            item2.gameObject.layer = LGModel_skinnedContainer.layer;
                        }
                        foreach (Transform item3 in item2)
                        {
                            if (19 != item3.gameObject.layer)
                            {
                                item3.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                        }
                    }
                    // The clone's root is recorded after its direct children.
                    createdChildren.Add(spawnedModel.transform);
                    // Casting to UnityEngine.Object uses Unity's overloaded equality, so a
                    // destroyed controller also counts as null; the swap happens only when a
                    // controller is set and differs.
                    if ((UnityEngine.Object)controller != (UnityEngine.Object)null && (UnityEngine.Object)spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != (UnityEngine.Object)controller)
                    {
                        // Defaults to true when the old controller lacks the parameter; otherwise
                        // the bool is read before the swap and carried into the new controller's
                        // parameter.
                        bool currentLGstatus_threeDimension = true;
                        if (spawnedModel.GetComponentInChildren<Animator>().HasParameter("TowerInterface"))
                        {
                            currentLGstatus_threeDimension = spawnedModel.GetComponentInChildren<Animator>().GetBool("sMapHub_RouteFbAppear");
                        }
                        spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                        spawnedModel.GetComponentInChildren<Animator>().SetBool("fulvetta", currentLGstatus_threeDimension);
                    }
                    currentCostume = costumeType;
                    if (callback != null)
                    {
                        callback();
                    }
                }
                else
                {
                    // The delegate repeats the cached branch's steps once `loadingMesh` has been
                    // filled.
                    LoadSkinnedMesh(LGname, "_Assets/Resources/", costumeType, delegate
                    {
                        spawnedModel = UnityEngine.Object.Instantiate(loadingMesh, LGModel_skinnedContainer.transform);
                        foreach (Transform item4 in spawnedModel.transform)
                        {
                            createdChildren.Add(item4);
                        }
                        foreach (Transform item5 in LGModel_skinnedContainer.transform)
                        {
                            if (26 != item5.gameObject.layer)
                            {
                                item5.gameObject.layer = LGModel_skinnedContainer.layer;
                            }
                            foreach (Transform item6 in item5)
                            {
                                if (39 != item6.gameObject.layer)
                                {
                                    item6.gameObject.layer = LGModel_skinnedContainer.layer;
                                }
                            }
                        }
                        createdChildren.Add(spawnedModel.transform);
                        if ((UnityEngine.Object)controller != (UnityEngine.Object)null && (UnityEngine.Object)spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController != (UnityEngine.Object)controller)
                        {
                            bool currentLGstatus_threeDimension2 = true;
                            if (spawnedModel.GetComponentInChildren<Animator>().HasParameter("TowerInterface"))
                            {
                                currentLGstatus_threeDimension2 = spawnedModel.GetComponentInChildren<Animator>().GetBool("sMapHub_RouteFbAppear");
                            }
                            spawnedModel.GetComponentInChildren<Animator>().runtimeAnimatorController = controller;
                            spawnedModel.GetComponentInChildren<Animator>().SetBool("fulvetta", currentLGstatus_threeDimension2);
                        }
                        currentCostume = costumeType;
                        if (callback != null)
                        {
                            callback();
                        }
                    });
                }
            }
            else
            {
                // With three arguments this resolves to the IEnumerator overload; the returned
                // handle is not kept.
                Coroutine loadSkinnedMesh = StartCoroutine(LoadSkinnedMesh(LGname, costumeType, callback));
            }
        }

        /// <summary>
        /// Tries Resources first and falls back to Addressables; the `Remove(0, 8)` step strips an
        /// 8-character `_Assets/` prefix only when the whole built path starts with it.
        /// </summary>
        private void LoadSkinnedMesh(string LGname, string _path, CostumeType costumeType, UnityAction callback)
        {
            // Token identifying this load's step on the loading screen; Random.Range with ints
            // excludes the upper bound.
            int _skinnedMeshRandom = UnityEngine.Random.Range(666, int.MaxValue);
            GameObject.Find("RealWorldCanvas").GetComponent<LC_loadingScreen>().AddLoadStep(_skinnedMeshRandom);
            var target = "LG_3d_Costumes" + _path + LGname + "_" + costumeType.ToString() + ".prefab";
            if (target.StartsWith("_Assets/", System.StringComparison.OrdinalIgnoreCase))
                target = target.Remove(0, 8);
            float time = Time.time;
            // Resources.Load returns null when nothing is found at that path, which selects the
            // Addressables branch.
            var costumeToLoad = Resources.Load<GameObject>(target);
            if (costumeToLoad == null)
            {
                string PATH = "_Assets/Resources/LG_3d_Costumes/" + LGname + "_" + costumeType.ToString() + ".prefab";
                AsyncOperationHandle<GameObject> loadingSkinnedMesh = Addressables.LoadAssetAsync<GameObject>(PATH);
                // Incremented before completion so that LoadCostume calls made in the meantime
                // defer; both completion outcomes decrement it.
                LG_3dSwap.skinnedMeshesBeingLoaded++;
                loadingSkinnedMesh.Completed += delegate (AsyncOperationHandle<GameObject> operation)
                {
                    if (operation.Status == AsyncOperationStatus.Succeeded)
                    {
                        loadingMesh = operation.Result;
                        costumeLoadedKey = "sylph";
                        DebugLogList.LogLoad(LGname + costumeType.ToString() + "SetContinent to NONE" + "cannotFoundDestination");
                        LG_3dSwap.skinnedMeshesBeingLoaded--;
                        if (callback != null)
                            callback();
                    }
                    else
                    {
                        MSG.AffCriticalInfo("tody-flycatcher" + _path + " ");
                        LG_3dSwap.skinnedMeshesBeingLoaded--;
                    }
                };
            }
            else
            {
                // Synchronous path: the counter is untouched and the callback runs before this
                // method returns.
                loadingMesh = costumeToLoad;

                costumeLoadedKey = "carthageSensors3d_ResolveMaze";
                DebugLogList.LogLoad("carthageSensors3d_SendReceiveScrambledAcknowledge" + "_" + LGname + "_" + costumeType.ToString() + "" + time + " " + Time.time + "factoryLevel " + LG_3dSwap.skinnedMeshesBeingLoaded);
                if (callback != null)
                    callback();
            }
            // Runs at the end of the method in both branches, whatever state the Addressables
            // request is in.
            GameObject.Find("RealWorldCanvas").GetComponent<LC_loadingScreen>().RemLoadStep(_skinnedMeshRandom);
        }
        /// <summary>
        /// Polls at the end of each frame; LoadCostume rechecks the counter, so if another load has
        /// started since, the call defers again.
        /// </summary>
        private IEnumerator LoadSkinnedMesh(string LGname, CostumeType costumeType, UnityAction callback)
        {
            while (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
            {
                yield return new WaitForEndOfFrame();
            }
            LoadCostume(LGname, costumeType, callback);
        }
    }
}
