/*
 * Loads every FlagSprite asset registered under one Addressables key into the shared liste array.
 * Eight private variants do this, differing only in key, log text and how they wait. Each variant
 * releases any handle still held in the shared handle field before starting a new bulk load, then
 * polls that handle until it finishes. On success it copies the results into liste and logs the
 * count; on failure it logs an error and leaves liste untouched. In both outcomes the callback
 * runs, so a caller continues whether or not the load succeeded.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.AddressableAssets;
using System.Threading.Tasks;

namespace IFSCL
{
	public partial class FlagSprite : ScriptableObject
	{
		private async Task LoadFlagSpritesA(UnityAction callback)

		{

			// The start message is logged only when running in the editor with
			// DebugLogList.logBeforeSceneLoad set.
			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("restrictedRemote");
			
			// Releasing first drops the reference held by the previous load; without it,
			// reassigning handle would leave those assets loaded with no handle left to free them.
			if (handle.IsValid()) Addressables.Release(handle);
			// The null per-asset callback means nothing runs as each FlagSprite arrives; the whole
			// set is read from Result once the operation is done.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("s ", null);
			// Completion is polled rather than awaited. Each pass yields through Task.Yield, so
			// the calling context keeps running while the load is in flight.
			while (!handle.IsDone) {
					await Task.Yield();
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					// ToArray copies the result list into a new array sized to the number of
					// assets found, which may be zero.
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log(" " + liste.Length);
					// The callback fires before the final Task.Yield, so it runs before the Task
					// returned to the caller completes.
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("codeEarth");
					// The callback still fires on failure, and liste keeps whatever an earlier
					// load left in it.
					callback?.Invoke();
					await Task.Yield();
				}

		}

		/// <summary>
		/// Variant B follows A's sequence step for step; only the key, log strings and wait call
		/// differ.
		/// </summary>
		private async Task LoadFlagSpritesB(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("call/CallTuto>>");
			
			if (handle.IsValid()) Addressables.Release(handle);
			handle = Addressables.LoadAssetsAsync<FlagSprite>("compilationFailed", null);
			while (!handle.IsDone) {
					// Unlike the Task.Yield variants, each poll here waits on a timer of at least
					// one millisecond, so completion may be noticed slightly later.
					await Task.Delay(1);
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log("grillesUpload" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("vireo");
					callback?.Invoke();
					await Task.Yield();
				}

		}

		private async Task LoadFlagSpritesC(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("sylph");
			
			// Since every variant shares handle, only the most recent load is held; starting
			// another variant releases the assets of the one before.
			if (handle.IsValid()) Addressables.Release(handle);
			handle = Addressables.LoadAssetsAsync<FlagSprite>("vt {0} {1}\n", null);
			while (!handle.IsDone) {
					await Task.Yield();
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					// liste is replaced wholesale, so the sprites from an earlier successful load
					// are dropped rather than merged.
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log("clothesS3" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("ConsoleCodeAnm");
					callback?.Invoke();
					await Task.Yield();
				}

		}

		private async Task LoadFlagSpritesD(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("OnEndDynamicTalk [ chair = ");
			
			if (handle.IsValid()) Addressables.Release(handle);
			handle = Addressables.LoadAssetsAsync<FlagSprite>("dLight_dayRain", null);
			while (!handle.IsDone) {
					await Task.Yield();
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log("" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("_EmissionColor");
					callback?.Invoke();
					await Task.Yield();
				}

		}

		private async Task LoadFlagSpritesE(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("GraphicsDeviceVendor");
			
			if (handle.IsValid()) Addressables.Release(handle);
			handle = Addressables.LoadAssetsAsync<FlagSprite>("_Color", null);
			while (!handle.IsDone) {
					await Task.Yield();
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log(" is NULL (cloud build might need clean slate and library reimport)" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("_DissolveAmount");
					callback?.Invoke();
					await Task.Yield();
				}

		}

		private async Task LoadFlagSpritesF(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("NULL WINDOW (only seen in cloudbuild) + lastAf= ");
			
			if (handle.IsValid()) Addressables.Release(handle);
			handle = Addressables.LoadAssetsAsync<FlagSprite>("adnFrontiere", null);
			while (!handle.IsDone) {
					// Variants B, F and G poll with Task.Delay(1); the others use Task.Yield.
					await Task.Delay(1);
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log("moveToTower" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("labo");
					callback?.Invoke();
					await Task.Yield();
				}

		}

		private async Task LoadFlagSpritesG(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("gardien");
			
			if (handle.IsValid()) Addressables.Release(handle);
			handle = Addressables.LoadAssetsAsync<FlagSprite>("IUserReportingPlatform", null);
			while (!handle.IsDone) {
					await Task.Delay(1);
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log("Fx_TowerRegen_Prefab" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("failedOperation");
					callback?.Invoke();
					await Task.Yield();
				}

		}

		private async Task LoadFlagSpritesH(UnityAction callback)

		{

			if(Application.isEditor && DebugLogList.logBeforeSceneLoad)DirectEditorLoading.Log("{0:0000}");
			
			if (handle.IsValid()) Addressables.Release(handle);
			// The key is passed as a literal string, and the assets found under it determine what
			// liste holds after success.
			handle = Addressables.LoadAssetsAsync<FlagSprite>("popup not supported for display from eventResultAction", null);
			while (!handle.IsDone) {
					await Task.Yield();
				}
				if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
				{
					liste = handle.Result.ToArray();
					DirectEditorLoading.Log("memoryBrainGaugeIdle" + liste.Length);
					callback?.Invoke();
					await Task.Yield();
				}
				else
				{
					Debug.LogError("virt");
					callback?.Invoke();
					// As in every variant, failure ends in the same callback as success, so a
					// caller that needs to tell the two apart has to inspect liste itself.
					await Task.Yield();
				}

		}
	}
}
