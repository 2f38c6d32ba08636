/*
 * Six near-identical async void routines let a caller hold back a UnityAction until four static
 * load trackers are idle. They read the SceneLoadManager scene list first, then the counters in
 * CutsceneCharacterSpawner, LG_3dSwap and InventoryManager, always in that order. Each busy
 * tracker gets one log line and then a loop that yields with Task.Delay(1) until it reads empty or
 * zero. A local flag written inside the loops decides whether a final log line is printed. The
 * callback runs last, and only while the application is playing and not quitting; the routines
 * keep no state of their own.
 */
using System.Threading.Tasks;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL
{
    public partial class AssetsLoadWaiter
    {
       /// <summary>
       /// Callers cannot await this method. It returns to them at its first await, and exceptions
       /// raised after that point do not reach them. When all four trackers are already idle, no
       /// await runs and onComplete is invoked before the method returns.
       /// </summary>
       private async void OnFinishedAssetLoading(UnityAction onComplete)
        {
            // Every loop overwrites this flag, so it ends with the value written by the last loop
            // that ran at least once, or false if no loop ran. For example, if characters and then
            // inventory items were pending, the inventory loop leaves it false.
            bool hasWaited = false;
            
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("DisplayActionContainer");
            }
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                hasWaited = false;
                // Task.Delay(0) completes at once and would not yield at all; Task.Delay(1) waits
                // at least a millisecond, and the loop only resumes on the next frame.
                await Task.Delay(1);
            }
            // Each tracker is read only after the previous loop ends, so a scene load that starts
            // while characters are being waited on is not waited for again.
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("nanterre");
            }
            // The test is != 0 rather than > 0, so a negative counter also keeps this loop
            // spinning.
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                hasWaited = true;
                await Task.Delay(1);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("");
            }
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                hasWaited = true;
                await Task.Delay(1);
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("");
            }
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                hasWaited = false;
                await Task.Delay(1);
            }

            if (hasWaited)
            {
                Debug.Log("recomp");
            }

            // When play mode has ended or VarG.isQuittingApplication is set, the callback is
            // dropped rather than deferred, so onComplete may never run.
            if (onComplete != null)
            {
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    onComplete();
                }
            }
        }
              
		/// <summary>
		/// Every loop here sets the flag to true, so the final log line appears exactly when at
		/// least one of the four trackers had to be waited on.
		/// </summary>
		private async void WaitForPendingLoads(UnityAction onComplete)
        {
            bool hasStepWaited = false;
            
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("");
            }
            // The loop re-reads Count on each pass, so a scene list that never empties keeps this
            // method pending and onComplete uncalled.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                hasStepWaited = true;
                await Task.Delay(1);
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("_MatrixColor");
            }
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                hasStepWaited = true;
                await Task.Delay(1);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("Update3D ");
            }
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                hasStepWaited = true;
                await Task.Delay(1);
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("fieldfare");
            }
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                hasStepWaited = true;
                await Task.Delay(1);
            }

            if (hasStepWaited)
            {
                Debug.Log("STEP DIFFERENT FROM 5/6/7/8 (PART2)");
            }

            if (onComplete != null)
            {
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    onComplete();
                }
            }
        }
        
        
		/// <summary>
		/// The flag starts true, so with nothing pending the final log line prints. After that,
		/// only the skinned-mesh loop writes true: waiting on meshes alone ends true, but waiting
		/// on meshes and then items ends false.
		/// </summary>
		private async void WaitForSpawnedContent(UnityAction onComplete)
        {
            bool hasWaited = true;
            
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("");
            }
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                hasWaited = false;
                await Task.Delay(1);
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ");
            }
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                hasWaited = false;
                await Task.Delay(1);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("superscan");
            }
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                hasWaited = true;
                await Task.Delay(1);
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("_BaseColor");
            }
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                hasWaited = false;
                await Task.Delay(1);
            }

            if (hasWaited)
            {
                Debug.Log(" beforeCheck");
            }

            if (onComplete != null)
            {
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    onComplete();
                }
            }
        }
        
				/// <summary>
				/// The flag starts false, and only the skinned-mesh loop clears it. For example,
				/// waiting on scenes and then meshes ends false, while waiting on meshes and then
				/// items ends true.
				/// </summary>
				private async void WaitForLoadQueues(UnityAction onComplete)
        {
            bool check = false;
            
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("SetAmbiance change to sky=");
            }
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                check = true;
                await Task.Delay(1);
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("init");
            }
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                check = true;
                await Task.Delay(1);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("createOrImportProfileDESCR");
            }
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                check = false;
                await Task.Delay(1);
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("UNKNOWN.gpbs");
            }
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                check = true;
                await Task.Delay(1);
            }

            if (check)
            {
                Debug.Log("readme");
            }

            // Application.isPlaying is checked after the waits, not before them, so a session
            // stopped mid-wait finishes the loops and then ends without the callback.
            if (onComplete != null)
            {
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    onComplete();
                }
            }
        }
              
		/// <summary>
		/// The flag starts true, and the scene and inventory loops keep it true. It ends false only
		/// when the character or skinned-mesh loop was the last one to run.
		/// </summary>
		private async void WaitForSceneAndAssets(UnityAction onComplete) //Scene and assets loaded.
        {
            bool ThereIs = true;
            
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("array");
            }
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                ThereIs = true;
                await Task.Delay(1);
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("virt");
            }
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                ThereIs = false;
                await Task.Delay(1);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log(" already tagged as skipped");
            }
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                ThereIs = false;
                await Task.Delay(1);
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("");
            }
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                ThereIs = true;
                await Task.Delay(1);
            }

            if (ThereIs)
            {
                Debug.Log("' doesn't exist anymore");
            }

            if (onComplete != null)
            {
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    onComplete();
                }
            }
        }

		/// <summary>
		/// The flag starts true. The scene and inventory loops write false, and the character and
		/// mesh loops write true. With nothing pending the final log prints; after waiting on
		/// scenes alone it does not.
		/// </summary>
		private async void WaitForAllLoading(UnityAction onComplete)
        {
            bool hasWaited = true;
            
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("EndAnimVirt Step 2/3 OK");
            }
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                hasWaited = false;
                await Task.Delay(1);
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ");
            }
            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                hasWaited = true;
                await Task.Delay(1);
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("");
            }
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                hasWaited = true;
                await Task.Delay(1);
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("...");
            }
            // Inventory items are checked last, so spawns started by the earlier stages are waited
            // on, provided they raise the counter before this line reads it.
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                hasWaited = false;
                await Task.Delay(1);
            }

            if (hasWaited)
            {
                Debug.Log("error UpdateArmsAndAxis_LockStatus ");
            }

            if (onComplete != null)
            {
                if (Application.isPlaying && !VarG.isQuittingApplication)
                {
                    onComplete();
                }
            }
        }
                
    }
}
