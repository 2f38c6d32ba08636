/*
 * Loads all Sprite assets under an Addressables label at once, files them by sprite name into a
 * portrait dictionary chosen by the label, then sets the shared loaded flag.
 */
using System;
using System.Collections.Generic;
using Debug = LyokoDebug;
using System.Threading.Tasks;
using UnityEngine;
using IFSCL.UI;
using UnityEngine.AddressableAssets;

namespace IFSCL {
	public partial class DataLoader {
		private async Task LoadAssetsByLabelAsync(string assetLabel) {
			var locations = await Addressables.LoadResourceLocationsAsync(assetLabel, typeof(Sprite)).Task;

			var loadTasks = new List<Task<Sprite>>();
			foreach (var location in locations) {
				loadTasks.Add(Addressables.LoadAssetAsync<Sprite>(location).Task);
			}

			// If any load fails, this await throws and the flag stays unset.
			var sprites = await Task.WhenAll(loadTasks);

			foreach (var sprite in sprites) {
				// Dictionary.Add throws on a duplicate sprite name, so the flag below is not set.
				if(assetLabel == "Idle")
					uiCutscenePortraits.Add(sprite.name, sprite);
			}
			foreach (var sprite in sprites) {
				if(assetLabel == "")
					tlsSidePortraits.Add(sprite.name, sprite);
			}
			// Set even when the label matched neither branch.
			addressablesLoaded = true;
		}
	}
}
