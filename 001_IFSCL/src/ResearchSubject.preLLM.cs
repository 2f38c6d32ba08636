/*
 * Loads ResearchSubject assets through Addressables under one of several keys, and puts each
 * result set in the shared liste array. Each load method first releases the previous shared
 * handle, then polls the new operation until it finishes. On success, it resets every loaded
 * subject's completed flag and sets nomTraduit to the string form of subjectID. It then invokes
 * the callback. Because all methods reuse one handle and one liste, only the most recent load's
 * assets stay referenced, so calls should not overlap.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using System.Threading.Tasks;
using UnityEngine.Events;

namespace IFSCL
{
    public partial class ResearchSubject : ScriptableObject, ISequenceFile
    {
        /// <summary>
        /// Loads the subjects for its key with completed cleared on each one. The callback runs on
        /// both success and failure, so a caller waiting on it always continues.
        /// </summary>
        public async Task LoadAll(UnityAction callback)
        {
            // This log only runs in the editor, and only when DebugLogList.logBeforeSceneLoad is
            // set.
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("fdBeingLoaded");
            // The shared handle is invalid before the first load, so release is skipped then.
            // After that, releasing drops the previous load's reference before the field is
            // overwritten; without it, those assets would stay loaded with no handle left to free
            // them.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            // The null callback means nothing runs per asset; all per-asset work is done in the
            // loop below, once the whole set has arrived.
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // The result list is copied into a new array, so liste.Length is the number of
                // matched assets. For example, five assets give a log entry ending in 5.
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("garageSkid_bpcCoordinates" + liste.Length);
                foreach (var item in liste)
                {
                    // These are ScriptableObject instances, so the flag is written onto the loaded
                    // asset objects themselves and is seen by anything else holding them.
                    item.completed = false;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                // On failure liste is not reassigned, so it still holds whatever the previous load
                // stored, even though that load's handle was released above.
                Debug.LogError(" in ");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence as LoadAll with its own key, but every loaded subject is marked completed.
        /// </summary>
        public async Task LoadAllCompleted(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("skidbladnir");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("procedure", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // Replaces liste entirely; subjects from an earlier load are no longer in the
                // array.
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("loadAutosave" + liste.Length);
                foreach (var item in liste)
                {
                    // Marking every item as true here is the only difference in the loop from
                    // LoadAll.
                    item.completed = true;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same load-release-poll sequence under its own key; every loaded subject is marked
        /// completed.
        /// </summary>
        public async Task LoadBase(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Base.");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("sungem", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("no enough towers" + liste.Length);
                foreach (var item in liste)
                {
                    // Set to true, as in LoadAllCompleted.
                    item.completed = true;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("dateTime_ReachNextStatus ");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence under its own key; every loaded subject ends up with completed set to
        /// true.
        /// </summary>
        public async Task LoadBaseCompleted(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("fr-FR");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("allouer", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // A successful load that matches no assets gives an empty liste, and the callback
                // still runs.
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("yes" + liste.Length);
                foreach (var item in liste)
                {
                    item.completed = true;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("cancelled");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence under its own key, with completed cleared on each loaded subject.
        /// </summary>
        public async Task LoadMB(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("navskid");
            // Same release step as the other loaders; calling two loaders at once would let one
            // overwrite the handle the other is polling.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("cannot yet move, already isMoving true for ", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("ReseauWorldObject.position (" + liste.Length);
                foreach (var item in liste)
                {
                    // Set to false, as in LoadAll.
                    item.completed = false;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("cryptoCompleted");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence under its own key, with completed cleared on each subject.
        /// </summary>
        public async Task LoadMS(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log(" rue ");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("askResign", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("<mspace=18>" + liste.Length);
                foreach (var item in liste)
                {
                    // Set to false, so none of this set starts as completed.
                    item.completed = false;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("wallcreeper");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }

        /// <summary>
        /// Same sequence under its own key, with completed cleared on each loaded subject.
        /// </summary>
        public async Task loadNoProgress(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log(", fallback to Default Values");
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }
            handle = Addressables.LoadAssetsAsync<ResearchSubject>("failed", null);
            while (!handle.IsDone) await Task.Delay(1);
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // As in the other loaders, success replaces liste and failure leaves it unchanged.
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("lyon" + liste.Length);
                foreach (var item in liste)
                {
                    item.completed = false;
                    item.nomTraduit = item.subjectID.ToString();
                }
                if (callback != null)
                    callback();
                await Task.Yield();
            }
            else
            {
                // After logging the failure, the callback still fires, so the caller cannot tell
                // success from failure by the callback alone.
                Debug.LogError("phoneJeremy");
                if (callback != null)
                    callback();
                await Task.Yield();
            }
        }
    }
}
