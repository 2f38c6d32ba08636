/*
 * Resolves every Sprite location under an Addressables label, loads them all at once, and files
 * each by sprite name into the static collection that matches the label, then raises a shared
 * loaded flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace IFSCL
{
    public partial class DataLoader:MonoBehaviour
    {
        private static async Task LoadPortraitsAsync(string assetLabel)
        {
            AsyncOperationHandle<IList<IResourceLocation>> handle 
                = Addressables.LoadResourceLocationsAsync(assetLabel, typeof(Sprite));
            IList<IResourceLocation> locations = await handle.Task;
            List<Task<Sprite>> tasks = new List<Task<Sprite>>();
        
            foreach (IResourceLocation location in locations)
                tasks.Add(Addressables.LoadAssetAsync<Sprite>(location).Task);
            
            // The load tasks run concurrently, and the await throws if any of them faults, in
            // which case nothing is stored.
            Sprite[] sprites = await Task.WhenAll(tasks);

            foreach (Sprite sprite in sprites)
            {
                // Any label other than these two stores nothing.
                if(assetLabel == "portrait")
                    uiCutscenePortraits.Add(sprite.name, sprite);
            }
            
            foreach (Sprite sprite in sprites)
            {
                if (assetLabel == "tlsSidePortrait")
                    tlsSidePortraits.Add(sprite.name, sprite);
            }
            // This is also reached when the label matches no locations.
            addressablesLoaded = true;
        }
    }
}
