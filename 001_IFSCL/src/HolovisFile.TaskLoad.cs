/*
 * Loads all HolovisFile assets labelled "holoVis" through Addressables into the static array
 * liste, reusing the shared static handle, and invokes the callback after either success or
 * failure.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using DG.Tweening;


namespace IFSCL
{
	[Serializable]
	[CreateAssetMenu(fileName = "Holovis File", menuName = "Evdevo/Holovis File")]
	public partial class HolovisFile : ScriptableObject, ISequenceFile
	{
		public static async Task Task_LOAD(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("Task_LOAD - List HolovisFile");
			}
			
			// Frees the prior load so that repeated calls don't keep the old assets held.
			if (handle.IsValid())
				Addressables.Release(handle);
			
			handle = Addressables.LoadAssetsAsync<HolovisFile>("holoVis", null);
			
			// Polls with one-millisecond delays until the load finishes.
			while (!handle.IsDone)
				await Task.Delay(1);
			
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				liste = handle.Result.ToArray();
				DirectEditorLoading.Log("Task_LOAD - HolovisFile COMPLETE: " + liste.Length);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("HolovisFile assets failed to load.");
				// On failure, liste keeps whatever value it had before this call.
				callback?.Invoke();
				await Task.Yield();
			}
		}
	}
}
