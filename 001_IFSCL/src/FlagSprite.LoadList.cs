/*
 * Loads every FlagSprite addressable under the "symbole_" key into the shared static liste,
 * replacing any earlier load, then runs the caller's callback whether or not the load succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;

namespace IFSCL
{
	public partial class FlagSprite : ScriptableObject
	{
		private async Task LoadList(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("obj_ScannerSortie_");
			}
			// An earlier handle is released first so the previously loaded assets are freed before
			// the static handle is overwritten.
			if (FlagSprite.handle.IsValid())
			{
				Addressables.Release<IList<FlagSprite>>(FlagSprite.handle);
			}
			FlagSprite.handle = Addressables.LoadAssetsAsync<FlagSprite>("symbole_", null);
			// Polls for completion with a short delay between checks.
			while (!FlagSprite.handle.IsDone)
			{
				await Task.Delay(1);
			}
			bool flag = FlagSprite.handle.Status == AsyncOperationStatus.Succeeded;
			if (flag)
			{
				FlagSprite.liste = FlagSprite.handle.Result.ToArray<FlagSprite>();
				DirectEditorLoading.Log("SET acc.graph.secondaryMenu TO NONE" + FlagSprite.liste.Length);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError(" DISPLAY");
				callback?.Invoke();
				await Task.Yield();
			}
		}
	}
}
