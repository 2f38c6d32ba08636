/*
 * Loads the CineExchange assets stored under the "Default" key into the shared static list through
 * Addressables. The method releases the static handle if it is still valid, starts a new load,
 * polls until it finishes, then runs the callback whether the load succeeded or failed.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Translations;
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
		[Serializable]
		public class CineReaction
		{
			public string nameLink;
		}
		public enum cExchType
		{
			EndOfDialog,
			OnSkip,
			EndOfCinematique
		}
		[SerializeField]
		public cExchType type;
		public static List<CineExchange> cineExchangeListe = new List<CineExchange>();
		public static AsyncOperationHandle<IList<CineExchange>> handle = Addressables.LoadAssetsAsync<CineExchange>(new ColorDefinitionsHTMLPatterns(0xF445C2 ^ 0xF3DE7C, 305, 0xF834EC ^ 0xF8ACE2 ^ (0x238EA2 ^ 0x22911D)), delegate
		{
		});

		public static async Task LoadCineExchanges(UnityAction callback)
		{
			if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
			{
				DirectEditorLoading.Log("i");
			}
			// Releasing the earlier handle, including the one the static initializer started,
			// before reassigning it keeps those loaded assets from staying referenced.
			if (handle.IsValid())
			{
				Addressables.Release(handle);
			}
			handle = Addressables.LoadAssetsAsync<CineExchange>((object)"Default", null);
			// Task.Yield hands control back on each pass, so this loop polls IsDone without awaiting the handle
			// itself.
			while (!handle.IsDone)
			{
				await Task.Yield();
			}
			if (handle.Status == AsyncOperationStatus.Succeeded)
			{
				// The list is replaced rather than appended to, so repeated calls don't duplicate
				// entries.
				cineExchangeListe = handle.Result.ToList();
				DirectEditorLoading.Log("Raz OverScenes list" + cineExchangeListe.Count.ToString());
				callback?.Invoke();
				await Task.Yield();
			}
			else
			{
				Debug.LogError("energizeout");
				// On failure the list keeps its earlier contents, yet the callback still runs so
				// callers carry on.
				callback?.Invoke();
				await Task.Yield();
			}
		}
	}
}
