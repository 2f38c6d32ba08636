/*
 * Loads every HolovisFile asset that matches a given Addressables key into the shared static array
 * liste, with one static async loader per key. Each loader runs the same steps: release what the
 * shared handle still holds, start LoadAssetsAsync, poll until it finishes, then copy the result
 * into liste on success or log an error on failure. The handle and liste are static and shared by
 * all loaders, so liste holds the result of the latest successful load. The optional callback runs
 * once the load has finished, whether it succeeded or failed.
 */
using Cinemachine;
using Sirenix.OdinInspector;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;

namespace IFSCL
{
    
    public partial class HolovisFile : ScriptableObject, ISequenceFile
    {


        /// <summary>
        /// The callback runs before the returned Task completes, so a caller can use either one to
        /// learn that the load has settled.
        /// </summary>
        public static async Task LoadAutosave(UnityAction callback =null)
		{
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("");

            // On the first call the default handle is not valid, so nothing is released. On later
            // calls the previous load is released before the field is overwritten, because
            // overwriting it first would lose the only reference able to release it.
            if (handle.IsValid())
                Addressables.Release(handle);

            // The string is the Addressables key, and every HolovisFile matching it is loaded.
            // Passing null means no per-asset callback runs.
            handle = Addressables.LoadAssetsAsync<HolovisFile>("[Singleton] Using instance already created: ", null);

            // Polls roughly every millisecond instead of awaiting the handle's Task, and control
            // first returns to the caller here.
            while (!handle.IsDone)
                await Task.Delay(1);

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                // ToArray copies the loaded list into a new array, and in this loader liste is
                // replaced only on this success path.
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log("dataSource"+ HolovisFile.liste.Length); 
                // The callback runs in both branches, so it signals that the load finished, not
                // that it succeeded.
                if (callback!=null)
                    callback.Invoke();
                // Task.Yield makes the rest of the method resume asynchronously, so the returned
                // Task completes only after the callback and one further continuation step.
                await Task.Yield();
            }
            else
            {
                 // On failure liste is left untouched and keeps whatever array it held before this
                 // call.
                 Debug.LogError("END\n");
                if (callback != null)
                    callback.Invoke();
                await Task.Yield();
            }
        }
        
		/// <summary>
		/// Same steps as LoadAutosave with its own key and log texts. Await one loader before
		/// starting another, because the polling loop and the result both read the static handle,
		/// and a newer call replaces it.
		/// </summary>
		public static async Task MainMenu(UnityAction callback=null)
		{
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("");

            if (handle.IsValid())
                Addressables.Release(handle);

            handle = Addressables.LoadAssetsAsync<HolovisFile>("BeforeSceneLoad ENDED", null);

            // With Delay(1), as in the other loaders, there is a short wait between checks.
            while (!handle.IsDone)
                await Task.Delay(1);

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log("replikaice" + HolovisFile.liste.Length); if (callback!=null)
                    callback.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("memory");
                if (callback != null)
                    callback.Invoke();
                await Task.Yield();
            }
        }
        
		/// <summary>
		/// Another instance of the shared loader sequence, differing only in key and log texts.
		/// </summary>
		public static async Task OpenBuildMenu(UnityAction callback=null)
		{
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("");

            if (handle.IsValid())
                Addressables.Release(handle);

            handle = Addressables.LoadAssetsAsync<HolovisFile>("' not found in loaded overscenes", null);

            while (!handle.IsDone)
                await Task.Delay(1);

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log("btnBack" + HolovisFile.liste.Length); 
                if (callback!=null)
                    callback.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("</color>");
                if (callback != null)
                    callback.Invoke();
                await Task.Yield();
            }
        }

        
		public static async Task LoadPerchFDM(UnityAction callback=null)
		{ 
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("devirt : ");

            if (handle.IsValid())
                Addressables.Release(handle);

            handle = Addressables.LoadAssetsAsync<HolovisFile>("\n<color=#FF8493>xana", null);

            while (!handle.IsDone)
                await Task.Delay(1);

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log("rect.localPositionAfter "+ HolovisFile.liste.Length); 
                if (callback!=null)
                    callback.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("");
                if (callback != null)
                    callback.Invoke();
                await Task.Yield();
            }
        }


		public static async Task EndDataToLoad(UnityAction callback = null)
		{
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("loadAutosave");

            if (handle.IsValid())
                Addressables.Release(handle);

            handle = Addressables.LoadAssetsAsync<HolovisFile>("$presetDefault", null);

            while (!handle.IsDone)
                await Task.Delay(1);

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                HolovisFile.liste = handle.Result.ToArray();
                DirectEditorLoading.Log("domeBridge"+ HolovisFile.liste.Length); if (callback!=null)
                    callback.Invoke();
                await Task.Yield();
            }
            else
            {
                 Debug.LogError("");
                if (callback != null)
                    callback.Invoke();
                await Task.Yield();
            }
        }
		/// <summary>
		/// The result replaces liste wholesale rather than adding to it, so assets from earlier
		/// loads are no longer listed after this succeeds.
		/// </summary>
		public static async Task fdmnovacode(UnityAction callback = null)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
				DirectEditorLoading.Log("exe");

			if (handle.IsValid())
				Addressables.Release(handle);

			handle = Addressables.LoadAssetsAsync<HolovisFile>("FdMcodeStructureIdle", null);

			while (!handle.IsDone)
				await Task.Delay(1);

			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				HolovisFile.liste = handle.Result.ToArray();
				DirectEditorLoading.Log("(not always an issue: couldn't find recastGraphReplika update for lyokoguide " + HolovisFile.liste.Length); if (callback!=null)
					callback.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("_Color");
				if (callback != null)
					callback.Invoke();
				await Task.Yield();
			}
		}

		/// <summary>
		/// Any status other than Succeeded falls into the error branch.
		/// </summary>
		public static async Task RollRoyaltyScheme(UnityAction callback = null)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
				DirectEditorLoading.Log(" | ");

			if (handle.IsValid())
				Addressables.Release(handle);

			handle = Addressables.LoadAssetsAsync<HolovisFile>("MainCameraMENU", null);

			while (!handle.IsDone)
				await Task.Delay(1);

			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				HolovisFile.liste = handle.Result.ToArray();
				DirectEditorLoading.Log("" + HolovisFile.liste.Length); if (callback!=null)
					callback.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("\n\n");
				if (callback != null)
					callback.Invoke();
				await Task.Yield();
			}
		}
		/// <summary>
		/// Same sequence under its own key and log texts.
		/// </summary>
		public static async Task hillstar(UnityAction callback = null)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
				DirectEditorLoading.Log("hillstar");

			if (handle.IsValid())
				Addressables.Release(handle);

			handle = Addressables.LoadAssetsAsync<HolovisFile>("no dna problem to solve for ", null);

			while (!handle.IsDone)
				await Task.Delay(1);

			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				HolovisFile.liste = handle.Result.ToArray();
				DirectEditorLoading.Log("blocNeedsMission" + HolovisFile.liste.Length); if (callback!=null)
					callback.Invoke();
				await Task.Yield();
			}
			else
			{
				// As in every loader here, failure only logs an error and throws nothing to the
				// awaiting caller.
				Debug.LogError("Hide");
				if (callback != null)
					callback.Invoke();
				await Task.Yield();
			}
		}
	}
}
