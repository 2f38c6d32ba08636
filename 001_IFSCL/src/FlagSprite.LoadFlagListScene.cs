/*
 * Loads every FlagSprite asset tagged "flagSprites" through Addressables into the static liste
 * array, then invokes the callback. The callback runs whether the load succeeds or fails. The
 * static handle is replaced on each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using Debug = UnityEngine.Debug;

namespace IFSCL
{
    public partial class FlagSprite : ScriptableObject
    {
        public static async Task LoadFlagListScene(String scene, UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad){ DirectEditorLoading.Log("Task_LOAD - List FlagSprite"); }

            // A repeat call releases the earlier batch before the handle is overwritten.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }

            handle = Addressables.LoadAssetsAsync<FlagSprite>("flagSprites", null);


            // Polls completion with a short delay each pass instead of awaiting the operation's
            // Task.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - FlagSprite COMPLETE: " + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                // The callback still runs on failure, so callers waiting on it are not left
                // hanging.
                UnityEngine.Debug.LogError("FlagSprite assets failed to load.");
                callback?.Invoke();
                await Task.Yield();
            }
        }

    }
}
