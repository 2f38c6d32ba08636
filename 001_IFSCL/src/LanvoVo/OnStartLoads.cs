/*
 * Loads a list of addressable prefabs asynchronously, instantiates each one under this object as
 * it arrives, and releases the load handles when this component is destroyed. Call first tears
 * down the previous batch by releasing its handles and destroying its instances, then starts one
 * load per asset reference. Each completion callback instantiates the asset, logs how long the
 * load took and increments objectsLoaded, and may register a tooltip with ProgramsF and
 * ProgramsBridge. Loads can finish in any order, so objectsLoaded equals objectsToLoad.Length only
 * after every load has succeeded.
 */
using System;
using System.Collections.Generic;
using IFSCL;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace LanvoVo
{
    public class OnStartLoads : MonoBehaviour
    {
        public AssetReferenceGameObject[] objectsToLoad;

        /// <summary>
        /// One handle per started load, kept so that Call and OnDestroy can release them.
        /// </summary>
        List<AsyncOperationHandle<GameObject>> handles = new List<AsyncOperationHandle<GameObject>>();

        // Instances created from the loaded assets, removed again on reload.
        List<GameObject> instances = new List<GameObject>();
        
        /// <summary>
        /// Counts successful completions since the last Call; failed loads leave it unchanged.
        /// </summary>
        public int objectsLoaded;

        /// <summary>
        /// Can be called again to reload everything, since it resets the handles, the instances and
        /// the counter before starting new loads.
        /// </summary>
        public void Call()
        {
            // Free memory if object is already there
            foreach (var handle in handles)
            {
                // IsValid skips handles that are no longer valid, so each live handle is released
                // once.
                if (handle.IsValid()) 
                    Addressables.Release(handle);
            }
            handles.Clear();

            foreach (var oldInst in instances)
            {
                if (oldInst != null)
                    Destroy(oldInst);
            }
            instances.Clear();

            objectsLoaded = 0;


            // Load all associated objects
            for (int i = 0; i < objectsToLoad.Length; i++)
            {
                // Don't ask why i have to do that ...
                AssetReferenceGameObject obj = objectsToLoad[i];
                // Each iteration's callback captures its own start time, so elapsed time is
                // measured per load.
                var tStart = System.DateTime.Now;

                void killMeSlowly(AsyncOperationHandle<GameObject> operation)
                {
                    // All Addressables.LoadAssetAsync should return the asset (Success), but can also not find (Failed) ...
                    if (operation.Status == AsyncOperationStatus.Succeeded)
                    {
                        // A load can complete after this component is destroyed, and Unity's ==
                        // reports a destroyed object as null, so nothing is instantiated in that
                        // case.
                        if (this == null)
                            return;
                        var inst = Instantiate(operation.Result);
                        inst.name = inst.name.Replace("(Clone)","");
                        if (inst != null)
                            inst.transform.SetParent(transform);
                        instances.Add(inst);
                        var dt = System.DateTime.Now;
                        var timeSpan = (dt - tStart);
                        // Truncates to two decimals, so 1.2378 s becomes floor(123.78) = 123,
                        // which gives 1.23.
                        string time = (Mathf.Floor((float)timeSpan.TotalSeconds * 100) / 100).ToString();

                        DirectEditorLoading.Log("obj '" + inst.name + "' LOAD ENDED in " + time + "s");

                        // Briefly activate inactive objects so they get initialized, then hide them again
                        if (!inst.activeSelf)
                        {
                            inst.SetActive(true);
                            inst.SetActive(false);
                        }
                        // Active tooltip
                        if (inst.GetComponent<CommonTooltip>() != null)
                        {
                            ProgramsF.pupitreTooltip = inst.GetComponent<CommonTooltip>();
                            // The lambdas read ProgramsF.pupitreTooltip when they are invoked, so
                            // a tooltip loaded later replaces the earlier target.
                            ProgramsBridge.pupitreTooltipDisplay = (pos, offset, txt, os, help, oneLine, link) => ProgramsF.pupitreTooltip.DisplayForPupître(pos, offset, txt, os, help, oneLine, link);
                            ProgramsBridge.pupitreTooltipHide = () => ProgramsF.pupitreTooltip.Hide(true);
                        }

                        objectsLoaded++;
                    }
                    else
                    {
                        MSG.AffCriticalInfo("Asset for " + obj + "  failed to load.");
                    }
                }

                var resultHandle = Addressables.LoadAssetAsync<GameObject>(obj);
                resultHandle.Completed += killMeSlowly;

                handles.Add(resultHandle);
            }
        }

        /// <summary>
        /// Only the handles are released here; the instances are children of this object and are
        /// destroyed along with it.
        /// </summary>
        public void OnDestroy()
        {
            // Free memory if object is already there
            foreach (var handle in handles)
            {
                if (handle.IsValid())
                    Addressables.Release(handle);
            }
        }
    }
}
