using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL.Database
{
    /// <summary>
    /// Loads every asset of a label through the Addressables, as the lists' Task_LOAD do
    /// (written from its callers: TextDiaryFile, EchoesFile, ResearchSubject, following the loading
    /// steps of ShopFile.Task_LOAD). The previous handle is released first; on success onLoaded gets
    /// the assets, on failure the error is logged and onFailed runs; callback runs in both cases, so
    /// the preload that waits on it always resumes.
    /// </summary>
    public static class AddressableDb
    {
        public static async Task<AsyncOperationHandle<IList<T>>> LoadList<T>(AsyncOperationHandle<IList<T>> handle, string label, string listName, Action<IList<T>> onLoaded, UnityAction callback, Action onFailed = null)
        {
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<T>(label, null);
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                onLoaded?.Invoke(handle.Result);
            }
            else
            {
                Debug.LogError($"{listName} assets failed to load.");
                onFailed?.Invoke();
            }
            callback?.Invoke();
            await Task.Yield();
            return handle;
        }
    }
}
