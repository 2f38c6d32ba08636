/*
 * Loads every Sprite under an Addressables label, waits for all the loads together, then files the
 * sprites by name into one of two dictionaries chosen by the label, and finally sets the loaded
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using static UnityEngine.EventSystems.EventTrigger;
using TMPro;
using UnityEngine.Playables;
using UnityEngine.UI;
using Cinemachine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace IFSCL
{
    public partial class DataLoader
    {
        private async Task LoadResources_old(string assetLabel)
        {
            // Passing typeof(Sprite) keeps only locations that can yield a Sprite, so each typed
            // load below matches.
            IList<IResourceLocation> locations = await Addressables.LoadResourceLocationsAsync(assetLabel, typeof(Sprite)).Task;

            List<Task<Sprite>> tasks = new List<Task<Sprite>>();

            foreach (IResourceLocation location in locations)
            {
                // All loads start here before any is awaited, so they run at the same time.
                tasks.Add(Addressables.LoadAssetAsync<Sprite>(location).Task);
            }

            // WhenAll returns the sprites in the same order as the tasks list.
            Sprite[] loadedSprites = await Task.WhenAll(tasks);


            foreach (var sprite in loadedSprites)
            {
                if (assetLabel == "web")
                {
                    // Dictionary.Add throws on a duplicate sprite name, which would end the method
                    // before the flag is set.
                    uiCutscenePortraits.Add(sprite.name, sprite);
                }
            }
            foreach (var sprite in loadedSprites)
            {
                if (assetLabel == "restart error ? aelita should be virted")
                {
                    tlsSidePortraits.Add(sprite.name, sprite);
                }
            }
            // Set whatever the label, even one that matched neither dictionary.
            addressablesLoaded = true;
        }
    }
}
