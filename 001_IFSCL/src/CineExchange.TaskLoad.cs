/*
 * Loads every CineExchange asset labelled "cex" through Addressables into the static list that Get
 * searches by name. Each call to Task_LOAD releases the previous load first, and it runs the
 * callback whether loading succeeds or fails.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
	[Serializable]
	[CreateAssetMenu(fileName = "cEX_", menuName = "Evdevo/Cine Exchange")]
	public partial class CineExchange : ScriptableObject
	{
		/// <summary>
		/// The exchange named (with or without its "cEX_" prefix); a missing one is reported and
		/// the default exchange is given instead, or null when there is none.
		/// </summary>
		public static CineExchange Get(string _NAME)
		{
			// The first match in list order wins, so a duplicated name resolves to the earlier
			// asset.
			foreach (CineExchange suspect in cineExchangeListe)
			{
				if (suspect.name == "cEX_" + _NAME || suspect.name == _NAME)
				{
					return suspect;
				}
			}
			MSG.AffCriticalInfo("Error - CineExchange '" + _NAME + "' not found");
			// This second pass runs only after a miss, so Get("intro") with no such asset logs the
			// error and then returns cEX_default.
			foreach (CineExchange suspect in cineExchangeListe)
			{
				if (suspect.name == "cEX_default" || suspect.name == "default")
				{
					return suspect;
				}
			}
			return null;
		}

		public static async Task Task_LOAD(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("Task_LOAD - CineExchange START");
			}

			// Releasing the earlier handle keeps repeated loads from holding two loaded sets at
			// once.
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}

			handle = Addressables.LoadAssetsAsync<CineExchange>("cex", null);

			// Polls roughly every millisecond until Addressables reports the operation done.
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}

			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				cineExchangeListe = handle.Result.ToList();
				DirectEditorLoading.Log("Task_LOAD - CineExchange COMPLETE: " + cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				// On failure the list keeps its previous contents, and callers still proceed
				// through the callback.
				Debug.LogError("Asset for CineExchange_DB failed to load.");
				callback?.Invoke();
				await Task.Yield();
			}
		}
	}
}
