/*
 * Holds back a callback until several global loading counters all read zero: scenes being loaded,
 * cutscene characters being spawned, skinned meshes being loaded and inventory items being
 * spawned. Each of the six methods runs the same four stages in that order. A stage logs one note
 * if it has work pending, then polls its counter with one-millisecond delays until the counter
 * reaches zero. A local flag, set by whichever stage last waited, decides whether a final line is
 * logged. The callback runs only while the application is playing and not quitting; because the
 * methods are async void, callers get no task and learn of completion only through that callback.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Beebyte.Obfuscator;
using I2.Loc;
using IFSCL;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Random = System.Random;

namespace IFSCL
{[Skip]
    public class AssetsLoadWaiter
    {
                /// <summary>
                /// Stages are checked one after another and never revisited, so a counter that
                /// rises again after its stage has passed does not delay the callback. If every
                /// counter is already zero, no await is reached, the method completes synchronously
                /// and the callback runs before the call returns.
                /// </summary>
                static async void WaitForLoadingFx(UnityAction onComplete)
        {
            // Every counter is compared against this zero with !=, so a negative counter also
            // counts as pending and keeps its loop polling.
            const int Nelly = 0;
            // Ends up holding the value assigned by the last stage that actually waited, or its
            // starting value when no stage waited. Example: if only the character stage waits, ws
            // becomes true; if the item stage also waits afterwards, ws is reset to false and no
            // final line is logged.
            bool ws = false;

            // The count is checked once before the loop, so the note is logged a single time
            // rather than once per poll.
            if (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                Debug.Log("Fx_");
            }


            while (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                ws = false;
                // A one millisecond delay yields, so the counter is re-read after other work
                // has had a chance to run.
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                Debug.Log($" - ");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                Debug.Log($"StartMaterialisation SKIDBLADNIR");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != Nelly)
            {
                Debug.Log($"LookingAt");
            }
            while (InventoryManager.itemsBeingSpawned != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }
            
            // Here this is true only when the character or mesh stage was the last stage to wait,
            // since the scene and item stages both clear the flag.
            if (ws) Debug.Log($" is null");

            // The null check lets callers pass no callback. The play-mode and quitting checks keep
            // the callback from running once play has stopped or shutdown has begun, which the
            // polling can outlast.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

                /// <summary>
                /// Same staged wait as WaitForLoadingFx; only the logged notes and the starting value
                /// of ws differ.
                /// </summary>
                static async void WaitForLoading(UnityAction onComplete)
        {
            const int Nelly = 0;
            // Starting true means the final line is logged both when no stage waits and when the
            // character stage is the last to wait; every other stage clears the flag.
            bool ws = true;

            if (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                Debug.Log("lecteurCircuit ");
            }


            while (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                Debug.Log($"replika");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                ws = true;
                // One millisecond delay: this loop yields between checks.
                await Task.Delay(1);
            }
            
            if (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                Debug.Log($"gardien");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != Nelly)
            {
                Debug.Log($"carthage");
            }
            while (InventoryManager.itemsBeingSpawned != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }
            
            if (ws) Debug.Log($"_locConfig.sceneLink ");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

                /// <summary>
                /// Same staged wait; every stage here polls with Task.Delay(1).
                /// </summary>
                static async void WaitForLoadingSpawn(UnityAction onComplete)
        {
            const int Nelly = 0;
            // Only the scene stage clears this flag, so the final line is logged whenever the
            // character, mesh or item stage had to wait, whatever the scene stage did earlier.
            bool ws = false;
            
            if (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                Debug.Log("should be able to call spawn without seaVehicle assigned manually");
            }


            while (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                Debug.Log($"ę");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                Debug.Log($"coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != Nelly)
            {
                Debug.Log($"activation ");
            }
            while (InventoryManager.itemsBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (ws) Debug.Log($" ");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

                /// <summary>
                /// Same staged wait; all four stages poll with Task.Delay(1), so each stage yields
                /// while it waits.
                /// </summary>
                static async void WaitForLoadingReplikas(UnityAction onComplete)
        {
            const int Nelly = 0;
            // Every stage except the mesh stage sets this true, so the final line is skipped only
            // when the mesh stage was the last to wait. Example: meshes then items pending leaves
            // it true, while meshes alone leaves it false.
            bool ws = true;

            if (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                Debug.Log("destroyedReplikas");
            }


            while (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                Debug.Log($"\nvirtual laws passed...OK");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                Debug.Log($"force rebuild from anim");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != Nelly)
            {
                Debug.Log($"CutsceneManager is already playing cutscene '");
            }
            while (InventoryManager.itemsBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (ws) Debug.Log($"_BaseColor");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

                /// <summary>
                /// Every stage here sets the flag to true, and it starts false, so the final line
                /// is logged exactly when at least one of the four counters was nonzero on arrival.
                /// </summary>
                static async void WaitForLoadingDiary(UnityAction onComplete)
        {
            const int Nelly = 0;
            bool ws = false;
            
            if (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                Debug.Log("tarentule");
            }


            // Unlike most of the other methods, the scene stage here sets the flag too, so a
            // scene-only wait is enough to trigger the final line.
            while (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                Debug.Log($"");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                Debug.Log($"diary: ");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != Nelly)
            {
                Debug.Log($"p");
            }
            while (InventoryManager.itemsBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (ws) Debug.Log($"couldn't find prev unit");


            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

                /// <summary>
                /// Only the character stage sets the flag to true. The final line therefore appears
                /// only when that stage waited and neither the mesh nor the item stage waited after
                /// it.
                /// </summary>
                static async void WaitForLoadingByName(UnityAction onComplete)
        {
            const int Nelly = 0;
            // Starts false, so an immediate pass through all four stages logs no final line.
            bool ws = false;
            
            if (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                Debug.Log("By UUID/Name");
            }


            while (SceneLoadManager.scenesBeingLoaded.Count != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                Debug.Log($"call LogOut ");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != Nelly)
            {
                ws = true;
                await Task.Delay(1);
            }
            
            if (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                Debug.Log($"o");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != Nelly)
            {
                Debug.Log($"virtualShellConfirm");
            }
            while (InventoryManager.itemsBeingSpawned != Nelly)
            {
                ws = false;
                await Task.Delay(1);
            }
            
            if (ws) Debug.Log($" ended (realUnit.objectifLastReached = ");

           
            // With no callback, or once play has ended, the stages still run to completion but
            // nothing is invoked.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication) onComplete.Invoke();
        }

    }
}
