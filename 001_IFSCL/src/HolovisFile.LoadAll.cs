/*
 * Loads every HolovisFile asset with the "holoVis" label through Addressables into the static
 * liste array, then invokes the callback whether the load succeeded or failed.
 */
using System.Threading.Tasks;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;

namespace IFSCL
{
	public partial class HolovisFile : ScriptableObject, ISequenceFile
	{
		private static async Task LoadAll(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("");
			}
			// Releases the earlier load first, so a repeated call does not keep the old assets
			// held by an overwritten handle.
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<HolovisFile>("holoVis", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				liste = handle.Result.ToArray();
				DirectEditorLoading.Log("unknown" + liste.Length);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("TODO 46X need to go back on main display error message");
				// On failure, liste keeps whatever contents it already had.
				callback?.Invoke();
				await Task.Yield();
			}
		}
	}
}
