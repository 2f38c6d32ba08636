/*
 * Delays a callback until the shared static counters for skinned-mesh swaps, inventory spawns,
 * cutscene character spawns and pending scene loads all reach zero, or until the screen fade-in
 * ends. Those counters are reset to zero after a wait and on quit.
 */
using UnityEngine;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using UnityEngine.Events;
using System.Threading.Tasks;
using IFSCL.UI;

namespace IFSCL
{
    public partial class AssetsLoadWaiter
    {

        /// <summary>
        /// Being async void, this returns to the caller at its first yield, and the callback runs
        /// later.
        /// </summary>
        public static async void WaitLoadsAnd(UnityAction onComplete)
        {
            // Polls once per frame-ish yield; pending scene loads also delay the callback.
            // If any counter never reaches zero, this loop
            // never ends.
            while(LG_3dSwap.skinnedMeshesBeingLoaded != 0 || InventoryManager.itemsBeingSpawned != 0 || CutsceneCharacterSpawner.charactersBeingSpawned != 0 || SceneLoadManager.scenesBeingLoaded.Count != 0)
                await Task.Yield();

            SceneLoadManager.scenesBeingLoaded.Clear();
            InventoryManager.itemsBeingSpawned = 0;
            CutsceneCharacterSpawner.charactersBeingSpawned = 0;
            LG_3dSwap.skinnedMeshesBeingLoaded = 0;
            onComplete?.Invoke();
        }

         /// <summary>
         /// If no fade-in is running, onComplete runs synchronously before this method returns.
         /// </summary>
         public static async void WaitFadeInAnd(UnityAction onComplete)
        {
            while(FadeManager.IsFadingScreen_In())
                await Task.Yield();

            onComplete?.Invoke();
        }

        /// <summary>
        /// Zeroing the counters lets any pending WaitLoadsAnd loop exit and invoke its callback.
        /// </summary>
        public static void OnApplicationQuitting()
        {
            SceneLoadManager.scenesBeingLoaded.Clear();
            CutsceneCharacterSpawner.charactersBeingSpawned = 0;
            LG_3dSwap.skinnedMeshesBeingLoaded = 0;
            InventoryManager.itemsBeingSpawned = 0;
        }

    }
}
