/*
 * Loads every Sprite under an Addressables label and files them by sprite name into one of two
 * shared dictionaries, chosen by which label string was passed. Location lookup finishes before
 * any sprite load starts, and all the loads then run at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class DataLoader
    {
        public async static Task LoadAddressables(string assetLabel)
        {
            AsyncOperationHandle<IList<UnityEngine.ResourceManagement.ResourceLocations.IResourceLocation>> handle
    = Addressables.LoadResourceLocationsAsync(assetLabel, typeof(Sprite));

            IList<UnityEngine.ResourceManagement.ResourceLocations.IResourceLocation> needToLoad = await handle.Task;

            var tasks = new List<Task<Sprite>>();
            foreach(UnityEngine.ResourceManagement.ResourceLocations.IResourceLocation asset in needToLoad)
            {
                AsyncOperationHandle<Sprite> loadAssetAsync = Addressables.LoadAssetAsync<Sprite>(asset);
                tasks.Add(loadAssetAsync.Task);
            }

            // If any single load faults, this await throws, so no sprite is filed and the flag
            // stays unset.
            var assets = await Task.WhenAll(tasks);

            foreach (Sprite cutscenePortrait in assets)
            {
                if (assetLabel == "n")
                {
                    // Dictionary.Add throws on a repeated key, so two sprites sharing a name stop
                    // the filing partway.
                    uiCutscenePortraits.Add(cutscenePortrait.name, cutscenePortrait);
                }
            }
            foreach (Sprite cutscenePortrait in assets)
            {
                if (assetLabel == "\n*******************************************************")
                {
                    tlsSidePortraits.Add(cutscenePortrait.name, cutscenePortrait);
                }
            }

            // Set even when the label matches neither constant and nothing was filed.
            addressablesLoaded = true;

        }
    }
}
