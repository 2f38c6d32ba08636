/*
 * Loads every ResearchSubject asset under the "researchSubject" key through Addressables, stores
 * them in the static liste and resets each one's state. Any earlier load is released first, the
 * handle is polled until done, and the optional callback runs whether loading succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class ResearchSubject : ScriptableObject, ISequenceFile

    {

        public static async Task LoadResearchSubjects(UnityAction callback = null)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - List ResearchSubject");
            }
            // Releasing the earlier handle before reassigning it keeps repeated calls from holding
            // two loaded sets.
            if (handle.IsValid())
                Addressables.Release(handle);

            handle = Addressables.LoadAssetsAsync<ResearchSubject>("researchSubject", null);

            // Polls roughly every millisecond instead of awaiting the handle itself.
            while (!handle.IsDone)
                await Task.Delay(1);
           

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - ResearchSubject " + "COMPLETE: " + liste.Length);


                foreach (ResearchSubject researchSubject in liste)
                {
                    // Each load clears completed and sets nomTraduit to the subject ID's text.
                    researchSubject.completed = false;
                    researchSubject.nomTraduit = researchSubject.subjectID.ToString();
                }
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("ResearchSubject assets failed to load.");
                // On failure liste keeps whatever an earlier load left.
                callback?.Invoke();
                await Task.Yield();
            }
          

        }
    }
}
