/*
 * Defers a callback until scene loading, cutscene character spawning, skinned mesh loading and
 * inventory item spawning have all reached zero. Each method checks those four shared static
 * counters in the same fixed order and polls each one with a one-millisecond delay until it
 * clears. Each then writes a final log line that depends on which stages actually waited, and
 * invokes the callback. The methods share the same stages and differ only in their log text and in
 * how each stage sets the flag that gates the final log. Every method is async void, so a caller
 * cannot await it and learns of completion only through the callback.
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
        /// Stages run once each in sequence, and an earlier counter is not read again, so a scene
        /// load that starts while items are still spawning does not hold back the callback.
        /// </summary>
        private static async void WaitForLoading(UnityAction onComplete)
        {
            // Starting true means the final log is written when nothing had to be waited for at
            // all.
            bool flag = true;
            // The outer check only decides whether to log before polling; the loop below repeats
            // the same test after every delay.
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("Add Research Subject ");
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    flag = true;
                    // Awaiting here returns control to the caller on the first wait, so code after
                    // the call runs before loading has finished.
                    await Task.Delay(1);
                }
            }
            // Flag trace: scenes set it true, characters and meshes clear it, and items set it
            // again. For example, if only characters waited, it ends false and nothing is logged.
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("continentID");
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("Removing flying items");
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("Awake RealPlayerParams in scene: ");
                while (InventoryManager.itemsBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            // True when no stage waited, when the items stage waited, or when scenes waited and no
            // later stage did.
            if (flag)
            {
                Debug.Log("battleTxtDisappear");
            }
            // Completion is skipped, not deferred, if play mode has stopped or the application is
            // quitting during the wait, so the callback may never run.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Follows the same stage order and polling as WaitForLoading, with a different flag
        /// pattern.
        /// </summary>
        private static async void WaitForSpawning(UnityAction onComplete)
        {
            // Starting false means the final log needs at least one stage that waited and left the
            // flag set.
            bool flag = false;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("crab-plover");
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("miniPopCard_Hide");
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    // Characters and items clear the flag, while scenes and meshes set it. The
                    // last stage that waited therefore decides the final log.
                    flag = false;
                    await Task.Delay(1);
                }
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("floppydisk");
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("battle guide repéré n'ayant plus de guide, mais étant encore engagé, on le delete");
                while (InventoryManager.itemsBeingSpawned != 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            // For example, if meshes waited and items did not, the flag stays true and the log is
            // written.
            if (flag)
            {
                Debug.Log("[C_SAMERICA]");
            }
            // The null check lets callers pass no callback and use the method only for its logging
            // and waiting.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Every stage polls with Task.Delay(1), so each loop yields to the main thread between
        /// checks.
        /// </summary>
        private static async void WaitForAssets(UnityAction onComplete)
        {
            // Every stage assigns true and the initial value is true, so the final log is written
            // on every run, whether or not anything waited.
            bool flag = true;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log(", dispo pour aller attaquer le coeur de Lyoko");
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("Waiting for characters to be spawned");
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("decryptage");
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("has lasers to avoid");
                while (InventoryManager.itemsBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (flag)
            {
                Debug.Log("GlitchRoomPP");
            }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Same four-stage wait, with scenes and items clearing the flag and characters and meshes
        /// setting it.
        /// </summary>
        private static async void WaitUntilLoaded(UnityAction onComplete)
        {
            // The flag stays false if nothing waits, or if only the scene stage waits.
            bool flag = false;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("factionActivity");
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("camera");
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log(" (is in status ");
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("Mmater");
                while (InventoryManager.itemsBeingSpawned != 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            // For example, if characters waited and items then waited, items cleared the flag and
            // the log is skipped.
            if (flag)
            {
                Debug.Log("ContinueSetAndPlay P5: ");
            }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Each stage that waits sets the flag, and none clears it.
        /// </summary>
        private static async void WaitForContent(UnityAction onComplete)
        {
            // Starting false, the completion log therefore appears only when at least one of the
            // four counters was non-zero on arrival.
            bool flag = false;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log("dateTimes doesn't exists for sector (game was started without them in the first place?) ");
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("checkingXStarted");
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("virtFondRevirtReverse_anm");
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("elevator");
                while (InventoryManager.itemsBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            // For example, if all counters were zero on entry, no loop runs, the flag stays false
            // and this log is skipped.
            if (flag)
            {
                Debug.Log("Scene fully loaded, fully spawned and scene unloaded.");
            }
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Delays of 1 throughout; the final log depends only on the last stage that actually
        /// waited, since the inventory stage clears the flag.
        /// </summary>
        private static async void WaitBeforeStart(UnityAction onComplete)
        {
            // Scenes and items clear the flag, while characters and meshes set it.
            bool flag = false;
            if (SceneLoadManager.scenesBeingLoaded.Count > 0)
            {
                Debug.Log(" TeleportInsideRealPlace: ");
                while (SceneLoadManager.scenesBeingLoaded.Count > 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("down");
                while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("Waiting for scenes to be loaded");
                while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
                {
                    flag = true;
                    await Task.Delay(1);
                }
            }
            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("9");
                while (InventoryManager.itemsBeingSpawned != 0)
                {
                    flag = false;
                    await Task.Delay(1);
                }
            }
            // For example, if meshes waited and items did not, the flag is true and the log is
            // written.
            if (flag)
            {
                Debug.Log("START UPDATING");
            }
            // The same guards as the other methods apply here, so a quit during any stage leaves
            // the callback uncalled.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }
    }
}
