/*
 * Loads sets of CineExchange ScriptableObject assets through Unity Addressables, with one static
 * loader per key, and publishes the result in the shared static list cineExchangeListe. Every
 * loader follows the same path: it releases whatever the shared handle still holds, starts
 * LoadAssetsAsync for its key, polls until the load is done, copies the results into the list and
 * invokes the callback. All loaders share one handle field, so each call replaces the previous
 * load. The callback runs on both success and failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Playables;

namespace IFSCL
{
	public partial class CineExchange : ScriptableObject
	{
		public static int id = 0;
		public static CineExchange[] cineex;
		/// <summary>
		/// Assigned only on a successful load. On failure it keeps the previous list, or stays null
		/// if no load has succeeded yet.
		/// </summary>
		public static System.Collections.Generic.List<CineExchange> cineExchangeListe;

		public static async Task Awake_commandCine(UnityAction callback)
		{
			// This log runs only when Application.isEditor is true and the DebugLogList flag is
			// set, so builds skip it.
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) {	DirectEditorLoading.Log("undefinedHubDestination");	}
			// IsValid is false for the default handle before any load, so the first call skips the
			// release. Later calls release the prior load before the field is overwritten, because
			// otherwise that reference would be lost and could no longer be released.
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			// The null argument means there is no per-asset callback, and the handle completes
			// once every asset matching the key has loaded.
			handle = Addressables.LoadAssetsAsync<CineExchange>("iElement is NULL on ev take item event", null);

			// Task.Delay(1) gives control back on every pass until Addressables completes, so the
			// caller is not blocked while it waits.
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			// Any status other than Succeeded, including Failed, goes to the error branch.
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				// ToList builds a new List from the loaded IList, holding the same asset objects
				// the handle owns. For example, three matching assets give a Count of 3, which the
				// next line logs after its prefix.
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log("\n" + CineExchange.cineExchangeListe.Count);
				// The callback runs before this method's Task completes, and the trailing
				// Task.Yield defers that completion by one continuation.
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				// The callback still runs after the error is logged, so a caller can't tell
				// failure from the callback alone and must inspect cineExchangeListe.
				Debug.LogError("#00ABFF");
				callback?.Invoke();
				await Task.Yield();
			}
		}
		/// <summary>
		/// Shared by every Awake_ loader in this class. Its latest assignment decides which load is
		/// live and which one the next call releases.
		/// </summary>
		static AsyncOperationHandle<IList<CineExchange>> handle;



		/// <summary>
		/// Same sequence as Awake_commandCine with a different key and log text. Running it
		/// releases any load another loader left in handle.
		/// </summary>
		public static async Task Awake_lyokoAttack(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log(" couldn't be found for  "); }
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>("layoutButtonsBlocsCustom", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log("es" + CineExchange.cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("' NOT already loaded, loading...");
				callback?.Invoke();
				await Task.Yield();
			}
		}



		/// <summary>
		/// Same load, poll, copy and callback sequence, differing only in its key and messages.
		/// </summary>
		public static async Task Awake_TeleportWarningIssue(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("2D_doorShutterUnlock"); }
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>("CANCEL potential rebootEnd after restart", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log("etransf" + CineExchange.cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("antarctica_UN");
				callback?.Invoke();
				await Task.Yield();
			}
		}



		/// <summary>
		/// Same sequence again. Both of its log messages are empty strings apart from the count.
		/// </summary>
		public static async Task Awake_hackednetwork(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("codeLyoko"); }
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>("thrasher", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log("" + CineExchange.cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("");
				callback?.Invoke();
				await Task.Yield();
			}
		}

		/// <summary>
		/// Same sequence, keyed by its own Addressables label.
		/// </summary>
		public static async Task Awake_yantesyans(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("\ninteger, parameter::chunk_size = 64! Size of each chunk"); }
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>("yantesyans", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log("\n" + CineExchange.cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("TestScene_RealPlayer");
				callback?.Invoke();
				await Task.Yield();
			}
		}

		/// <summary>
		/// Same sequence, and it also replaces whatever the shared handle and list held.
		/// </summary>
		public static async Task Awake_rbx2982(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("carthage"); }
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>("hard", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log(" failed" + CineExchange.cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("stop");
				callback?.Invoke();
				await Task.Yield();
			}
		}



		/// <summary>
		/// Same sequence. Whichever loader completes last leaves its assets in cineExchangeListe.
		/// </summary>
		public static async Task Awake_megaink(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT"); }
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>("RecastGraphReseau", null);
			while (!handle.IsDone)
			{
				await Task.Delay(1);
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				CineExchange.cineExchangeListe = handle.Result.ToList<CineExchange>();
				DirectEditorLoading.Log("cercleAnimGros2" + CineExchange.cineExchangeListe.Count);
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("Period");
				callback?.Invoke();
				await Task.Yield();
			}
		}
	}
}
