/*
 * Delays a callback until four static in-progress counters, for scenes, cutscene characters,
 * skinned meshes and inventory items, each reach zero, polling them in turn with a one-millisecond
 * await between checks. Being async void, it cannot be awaited, so onComplete is the only
 * completion signal.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL
{
    public partial class AssetsLoadWaiter
    {
        public static async void WaitForAssetsLoaded(UnityAction onComplete)
        {
            // Set only inside a wait loop, so the final log appears only when some wait actually
            // happened.
            bool assetsWereLoading = false;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log((object)"Waiting for scenes to be loaded");
                // Each counter is checked once, in this order; one that turns nonzero after its
                // turn has passed is not waited on.
                do
                {
                    assetsWereLoading = true;
                    await Task.Delay(1);
                }
                while (SceneLoadManager.scenesBeingLoaded.Count != 0);
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned > 0)
            {
                Debug.Log((object)"Waiting for characters to be loaded");
                do
                {
                    assetsWereLoading = true;
                    await Task.Delay(1);
                }
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded > 0)
            {
                Debug.Log((object)"Waiting for skinnedMeshes to be loaded");
                do
                {
                    assetsWereLoading = true;
                    await Task.Delay(1);
                }
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0);
            }
            if (InventoryManager.itemsBeingSpawned > 0)
            {
                Debug.Log((object)"Waiting for items to be loaded");
                do
                {
                    assetsWereLoading = true;
                    await Task.Delay(1);
                }
                while (InventoryManager.itemsBeingSpawned != 0);
            }
            if (assetsWereLoading)
            {
                Debug.Log((object)"AssetsLoadWaiter Ended");
            }
            // Skipped when null, outside play mode or while quitting, so a wait that ends during
            // shutdown does not fire the callback.
            if ((object)onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete.Invoke();
            }
        }
    }
}
