/*
 * Loads every FlagSprite asset matching an Addressables key into the shared static array liste,
 * holding the load in the shared static handle. Eight private methods follow the same steps with
 * different keys: release the previous handle, start a new bulk load, poll until it finishes, then
 * either log an error or copy the results, and invoke the callback in both cases. They share
 * handle and liste, so they must run one at a time, because a second call releases the handle the
 * first is still awaiting.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

namespace IFSCL
{
	public partial class FlagSprite : ScriptableObject
	{
		/// <summary>
		/// Returns only after the callback has run, so awaiting this task also waits for the
		/// callback's work.
		/// </summary>
		private static async Task LoadFlagSprites(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("line with NoIssue ");
			}
			// IsValid is false for a handle that was never assigned, so the first call skips the
			// release. Later calls free the previous load's assets before the handle is
			// overwritten.
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// The null second argument means no per-asset callback. Results arrive together in
			// handle.Result once the operation completes.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("#962D63", null);
			// Polls completion instead of awaiting handle.Task, giving control back between checks
			// so the operation can advance.
			while (!handle.IsDone)
			{
				await Task.Yield();
			}
			// On failure, liste keeps whatever it held before this call.
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("_");
				// The callback runs even on failure, so callers waiting on it are not left
				// stalled.
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			// Copies the result list into an array. For example, if the key matches 5 assets,
			// liste.Length is 5 and that count is appended to the log message below.
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("couldn't moveWindow of program " + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		/// <summary>
		/// Same steps as LoadFlagSprites, but loads under a different key and logs different
		/// messages.
		/// </summary>
		private static async Task DebugInexistent(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("https://docs.example/document/d/placeholder/");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// Replaces liste entirely, so assets from any earlier key are no longer listed.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("lgXana", null);
			while (!handle.IsDone)
			{
				await Task.Yield();
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("keyboardInput_Left");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("virt" + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		private static async Task Getting(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("TransLG_scanIdle");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// An empty match still succeeds and leaves liste as an empty array.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("up", null);
			while (!handle.IsDone)
			{
				await Task.Yield();
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("supersonar");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("cinemorphique_KADIC_TWILIGHT_BASE" + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		private static async Task HadSearchingForInventory(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("</color></mark>");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// The key is passed verbatim, including its trailing space.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("possessedItems_A - hadInventoryItemInstance ", null);
			while (!handle.IsDone)
			{
				await Task.Yield();
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("dna_exchange");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("OddGetOutScanner" + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		private static async Task searchingSignalType(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("codebuild");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<FlagSprite>("trying to tp replikaGuide to empty destination", null);
			// Polls with Task.Delay(1), waiting on a timer of at least a millisecond, where the
			// earlier methods use Task.Yield.
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("OFFLINE" + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		private static async Task CreateInventory(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log(".");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// Like searchingSignalType, this method polls with Task.Delay(1).
			handle = Addressables.LoadAssetsAsync<FlagSprite>("H", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("VolumeMusicGroup_Safe");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("requestResolved" + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		private static async Task initTextRead(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log(" got throw himself into sea order");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// Uses the same release, load and poll sequence, so it must not overlap with its
			// sibling methods.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("cannotSaveWhileProgramXOpen", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError("grillesConnexionAnim");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("SIM/ trying to find line " + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}

		private static async Task CreateScan(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("arena");
			}
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// Last of the eight loaders, sharing the same handle and liste.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("FULL SCREEN TO FALSE", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				Debug.LogError(")");
				callback?.Invoke();
				await Task.Yield();
				return;
			}
			// The array is read by other code, so it is replaced only after a successful load.
			liste = handle.Result.ToArray();
			DirectEditorLoading.Log("other" + liste.Length);
			callback?.Invoke();
			await Task.Yield();
		}
	}
}
