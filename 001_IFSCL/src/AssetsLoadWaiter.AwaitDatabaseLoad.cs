/*
 * Waits for four loading activities to finish in a fixed order: scene loads, cutscene character
 * spawns, skinned mesh loads and inventory item spawns. Then it hands control to a callback. Each
 * method reads static counters on SceneLoadManager, CutsceneCharacterSpawner, LG_3dSwap and
 * InventoryManager, and polls each counter with one-millisecond delays until it reaches zero. The
 * methods are async void, so the caller regains control at the first await and learns of
 * completion only through the callback. All the methods share the same stage order and completion
 * guard.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;

namespace IFSCL
{
    public partial class AssetsLoadWaiter
    {
        /// <summary>
        /// onComplete is the code to run once loading has settled. If no counter is busy, no await
        /// happens and onComplete runs synchronously before this method returns. Otherwise it runs
        /// after at least one delay.
        /// </summary>
        public async void AwaitDatabaseLoad(UnityAction onComplete)
        {
            // didWait only decides whether the closing log line is written. It ends up with the
            // value set by the last loop that actually ran, or with this initial value if no loop
            // ran.
            bool didWait = false;
            // The log line is written once, before polling starts, and only when this stage is
            // about to wait.
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                Debug.Log("CameraBrain.instance.cineBrain");
            // The stages run one after another and none is checked again. A scene load that starts
            // while a later stage is waiting therefore does not hold back the callback.
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            // This stage and the two after it test != 0 rather than > 0. A counter that goes
            // negative keeps its loop polling just as a positive one does.
            if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                Debug.Log("");
            while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            // This stage starts only after cutscene characters have finished spawning. A mesh load
            // counted during that earlier wait is still awaited here.
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                Debug.Log("skidbladnir");
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            // The inventory stage is the last one, so this loop exits only when the counter reads
            // zero, directly before the final checks.
            if (InventoryManager.itemsBeingSpawned != 0)
                Debug.Log("cannot open windows, aelita will retry to call soon again?");
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            // Example: if only the scene stage waited, it last set didWait to false and nothing is
            // logged. If the inventory stage waited, it set true, and the line is logged.
            if (didWait)
                Debug.Log("J");

            // The callback is skipped when play mode has ended or VarG reports that the
            // application is quitting, because the awaits can resume after either has happened. A
            // null onComplete is allowed and simply ends the method.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
                onComplete();
        }

        /// <summary>
        /// Same four stages and completion checks as AwaitDatabaseLoad. Only the log text and the
        /// didWait assignments differ.
        /// </summary>
        public async void AwaitDatabaseLoad_copy1(UnityAction onComplete)
        {
            // Starting at true means the closing log line is written even when no stage had to
            // wait. A wait in the inventory stage also leaves it true. Waits only in earlier
            // stages leave it false.
            bool didWait = true;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                Debug.Log("\n");
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                Debug.Log("");
            while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                Debug.Log("macro");
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
                Debug.Log("Trying to overwrite ones that are already awaken from loaded SaveGame");
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (didWait)
                Debug.Log("lapwing");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
                onComplete();
        }

        public async void AwaitDatabaseLoad_copy10(UnityAction onComplete)
        {
            // Here the scene, mesh and inventory stages set true and only the cutscene stage sets
            // false. The closing log is skipped only when the cutscene stage was the last one to
            // wait.
            bool didWait = true;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                Debug.Log("");
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                didWait = true;
                // Delay(1) yields, so this loop gives the main thread a chance to change the
                // counter.
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                Debug.Log("[");
            while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                Debug.Log("fpsZoneCircuitsPanel");
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
                Debug.Log("_ColorNewFresnel");
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (didWait)
                Debug.Log("{0:00}:{1:00}:{2:00}");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
                onComplete();
        }

        public async void AwaitDatabaseLoad_copy11(UnityAction onComplete)
        {
            // The cutscene stage is the only one that sets true. The closing log appears when no
            // stage waited or when the cutscene stage was the last one to wait.
            bool didWait = true;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                Debug.Log("--");
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                didWait = false;
                // Delay(1) yields, so this loop lets the main thread run while the counter is
                // nonzero.
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                Debug.Log("CategoryReadmeM_Btn");
            while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                Debug.Log("");
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
                Debug.Log(" as manual (or rttp) | isStorySkip = ");
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (didWait)
                Debug.Log("taldalor");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
                onComplete();
        }

        public async void AwaitDatabaseLoad_copy12(UnityAction onComplete)
        {
            // The didWait outcome matches AwaitDatabaseLoad_copy1: the closing log appears when no
            // stage waited or when the inventory stage waited.
            bool didWait = true;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                Debug.Log("");
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                Debug.Log("manta");
            while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                Debug.Log("missing pilot in cockpit, moving LW from navskid to cockpit...");
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
                Debug.Log("SearchGlyph ");
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (didWait)
                Debug.Log("hit");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
                onComplete();
        }

        public async void AwaitDatabaseLoad_copy81(UnityAction onComplete)
        {
            // The mesh and inventory stages set true. The closing log is skipped only when the
            // scene or cutscene stage was the last one to wait.
            bool didWait = true;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
                Debug.Log("[X]");
            while (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                Debug.Log("auto confirm");
            while (IFSCL.Cutscenes.CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                didWait = false;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                Debug.Log("");
            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
                Debug.Log("...");
            while (InventoryManager.itemsBeingSpawned != 0)
            {
                didWait = true;
                await System.Threading.Tasks.Task.Delay(1);
            }

            if (didWait)
                Debug.Log("DatabaseCH/");

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
                onComplete();
        }
    }
}
