/*
 * Seven static loaders each fetch every HolovisFile asset under one Addressables key into the
 * shared static array liste. They differ only in the key and the log text. All of them share a
 * single static handle: each call releases the previous load, starts a new one, polls until it
 * finishes, copies the results into liste on success, and then runs the callback whether the load
 * succeeded or failed. Because the handle is shared, one load should finish before the next
 * starts, or the later call releases the earlier call's running operation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

namespace IFSCL
{
    [Serializable, CreateAssetMenu(fileName = "Holovis File", menuName = "Evdevo/Holovis File")]
    public partial class HolovisFile : ScriptableObject, ISequenceFile
    {
        /// <summary>
        /// The one load handle that all loaders share. It starts as the default handle, which
        /// IsValid reports as invalid, so the first call skips the release step.
        /// </summary>
        static AsyncOperationHandle<IList<HolovisFile>> handle;

        /// <summary>
        /// As an async void method it cannot be awaited, so the callback is the caller's only
        /// signal that loading has ended.
        /// </summary>
        public static async void LoadHolovisFileAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("IsEditor");
            // Releasing the previous load before overwriting the handle drops its reference.
            // Without this the earlier asset list would stay loaded with no handle left to free
            // it.
            if (handle.IsValid()) Addressables.Release(handle);
            // The null per-asset callback means the assets are only collected. The key alone
            // decides which assets match.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("", null);
            // Polls with a short delay instead of blocking, so the frame loop keeps running while
            // the assets load.
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                // ToArray gives liste a fresh array. The assets inside it stay tied to handle,
                // though, so the next loader's release can unload them while liste still points to
                // them.
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($" tried 10xtimes to find a pos without characterColision but cannot be found"+liste.Length);
                // The callback runs only after liste is assigned, so it can read the new assets
                // right away.
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                // On failure liste keeps its previous array, even though the handle that loaded
                // those assets was already released above.
                Debug.LogError("\n<color=yellow>");
                // The callback still runs on failure, so callers continue either way. They can
                // only tell the two outcomes apart by inspecting liste.
                callback?.Invoke();
                await Task.Yield();
            }
        }
        
        /// <summary>
        /// Same sequence as LoadHolovisFileAsync, but with its own key.
        /// </summary>
        public static async void LoadHolovisFileCallToActionAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("noMoreAlerts");
            if (handle.IsValid()) Addressables.Release(handle);
            // Same release, load, poll and assign steps as the first loader, with a different key.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("Show Call To Action for ", null);
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour"+liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("ein");
                callback?.Invoke();
                await Task.Yield();
            }
        }
        
        /// <summary>
        /// Same sequence as the loaders above.
        /// </summary>
        public static async void LoadHolovisFileCallCounterAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("[X]");
            if (handle.IsValid()) Addressables.Release(handle);
            // Uses the same key as the first loader, so on success it replaces liste with an array
            // built from the same key.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("", null);
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($"krabe"+liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("ascenseurGarage_ToPrimary");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        public static async void LoadHolovisFileVagAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("odd");
            if (handle.IsValid()) Addressables.Release(handle);
            // Each loader overwrites liste, so the last loader to finish decides which assets are
            // available.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("_content", null);
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($"nico"+liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("]");
                callback?.Invoke();
                await Task.Yield();
            }
        }
        
        public static async void LoadHolovisFileCarteBleueAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("\n");
            if (handle.IsValid()) Addressables.Release(handle);
            // The key is passed to Addressables as is. If it matches no asset, the load may fail
            // and take the failure branch below.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("licenceProvidedByX", null);
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($"popCardShow"+liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError(" | fenlerenWhiteOn: ");
                callback?.Invoke();
                await Task.Yield();
            }
        }
        
        
        public static async void LoadHolovisFileArcTourSmallAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("cancelled");
            if (handle.IsValid()) Addressables.Release(handle);
            // Starting this load invalidates whatever liste held before, because the release above
            // runs first.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("indispoTourX", null);
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($"Pupitre"+liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("Asset for ");
                callback?.Invoke();
                await Task.Yield();
            }
        }
        
        public static async void LoadHolovisFileParamsAsync(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("nanterre");
            // The explicit generic argument matches the handle's type, so this release does the
            // same thing as the untyped call in the other loaders.
            if (handle.IsValid()) Addressables.Release<IList<HolovisFile>>(handle);
            handle = Addressables.LoadAssetsAsync<HolovisFile>("", null);
            while (!handle.IsDone)
                await Task.Delay(1);
            if (handle.Status is AsyncOperationStatus.Succeeded)
            {
                // As in the other loaders, liste is only replaced when the status is Succeeded.
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log($""+liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                // Failure path: liste is not touched, and the callback below still runs.
                Debug.LogError("params_");
                callback?.Invoke();
                await Task.Yield();
            }
        }
    }
}
