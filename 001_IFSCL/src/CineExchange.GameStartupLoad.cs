using System;
using System.Linq;
using System.Threading.Tasks;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    [CreateAssetMenu(fileName = "cEX_", menuName = ("Evdevo/Cine Exchange"))]
    [Serializable]
    public partial class CineExchange : ScriptableObject
    {
        #region TransSelectMemory

        /// <summary>
        /// Loads every CineExchange under one Addressables key into the shared list, then runs the
        /// callback whether or not the load succeeded, so a caller waiting on it always continues.
        /// </summary>
        static async Task transSelectMemory(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("isIndispo");
            }

            // Only one load handle is kept, so the previous one is released before it is
            // overwritten; releasing an invalid handle is skipped.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }

            // A null per-asset callback means each asset is taken only from the finished result.
            handle = Addressables.LoadAssetsAsync<CineExchange>("keyboardInput_Run", null);
            // Polls instead of awaiting the handle, resuming after a short delay until the
            // operation reports done.
            while (!handle.IsDone)
            {
                // Wait 1 millisecond. Task.Delay(...) uses milliseconds to queue the task actions
                await Task.Delay(1);
            }

            // When the operation is finished, check the status
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // Store the result in our locally defined variable
                cineExchangeListe = handle.Result.ToList();
                DirectEditorLoading.Log("query_ReplikaTower_Dock" + cineExchangeListe.Count);
                // Runs after the list is assigned, so the callback sees the new contents.
                callback?.Invoke();
                // wait for an asynchronous task to move to the next frame
                await Task.Yield();
            }
            else
            {
                Debug.LogError("transSelectMemory");
                // On failure the list is not reassigned, so it keeps whatever it held before.
                callback?.Invoke();
                // This will cause your code to wait for the next frame to execute...
                await Task.Yield(); 
            }
        }
        #endregion


        #region TransBipolarCoord

        /// <summary>
        /// Same load sequence under another key; both write the same shared handle and list, so the
        /// last one to finish wins.
        /// </summary>
        static async Task transBipolarCoord(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Asset for ");
            }

            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<CineExchange>("H", null);
            // Polls with the same short delay as the other loads, so each check gives way before
            // the next.
            while (!handle.IsDone)
            {
                // Wait 1 millisecond. Task.Delay(...) uses milliseconds to queue the task actions
                await Task.Delay(1);
            }
            
            // When the operation is finished, check the status
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // Store the result in our locally defined variable
                cineExchangeListe = handle.Result.ToList();
                DirectEditorLoading.Log("Y" + cineExchangeListe.Count);
                callback?.Invoke();
                // wait for an asynchronous task to move to the next frame
                await Task.Yield();
            }
            else
            {
                Debug.LogError("\nbipolar coord: ");
                callback?.Invoke();
                // This will cause your code to wait for the next frame to execute...
                await Task.Yield(); 
            }
        }
        #endregion

 

 

        #region gameStartupLoad

        /// <summary>
        /// Same sequence again; the callback still runs on failure, so the caller must check the
        /// list itself.
        /// </summary>
        static async Task gameStartupLoad(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("wren");
            }

            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<CineExchange>("tried to save data on a slot with index == -1", null);
            while (!handle.IsDone)
            {
                // Wait 1 millisecond. Task.Delay(...) uses milliseconds to queue the task actions
                await Task.Delay(1);
            }
            
            // When the operation is finished, check the status
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // Store the result in our locally defined variable
                cineExchangeListe = handle.Result.ToList();
                DirectEditorLoading.Log("DEBUGMAT"+ cineExchangeListe.Count);
                callback?.Invoke();
                // wait for an asynchronous task to move to the next frame
                await Task.Yield();
            }
            else
            {
                Debug.LogError("buildInProgress");
                callback?.Invoke();
                // This will cause your code to wait for the next frame to execute...
                await Task.Yield(); 
            }
        }
        #endregion
    }   
}
