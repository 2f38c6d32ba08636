/*
 * Waits, without blocking, until four static loading counters read zero, then runs a caller's
 * callback. Each of the six variants checks the same counters in the same order: scenes in
 * SceneLoadManager, characters in CutsceneCharacterSpawner, skinned meshes in LG_3dSwap, then
 * items in InventoryManager. Before polling any counter that is nonzero, a variant logs once. Each
 * polling pass awaits a one millisecond Task.Delay before reading the counter again. The variants
 * differ only in their log texts and in how they set a local flag that decides one closing log;
 * the callback rule is the same in all of them.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL
{
    public partial class AssetsLoadWaiter
    {
        /// <summary>
        /// Callers get control back at the first await and cannot await this async void method, so
        /// onComplete is the only sign that the wait has ended. Each counter is checked only when
        /// its turn comes. A scene load that starts after the scene loop has finished is not waited
        /// for. A counter further down the list that rises during an earlier loop is still waited
        /// for.
        /// </summary>
        public async void WaitUntilLoaded1(UnityAction onComplete)
        {
            // The flag ends as set by the last loop that ran at least once, or stays false if none
            // ran. Here only the character loop sets true. With characters at 2 and meshes and
            // items at 0 the flag ends true, but any later mesh or item wait resets it to false.
            bool waited = false;
            // Logs once, before the first pass, and only when there is something to wait for; the
            // loop itself does not log on each pass.
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                Debug.Log("DoubleDoorAnimate");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                waited = false;
                // The await yields between checks, so the counter can change while this method is
                // waiting.
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("unresolvedIssuesLeft");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("_StatusTex");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            // This is true here only when the character wait was the last wait that ran.
            if (waited)
            {
                Debug.Log("eagle");
            }

            // The callback runs only if one was given, the player is still in play and no quit has
            // begun. Otherwise the method ends without calling it and without logging.
            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Same order and counters as WaitUntilLoaded1. Every loop here pauses one millisecond
        /// between checks.
        /// </summary>
        public async void WaitUntilLoaded2(UnityAction onComplete)
        {
            // The scene and mesh loops set true and the other two set false, so the closing log
            // runs when the last loop that waited was scenes or meshes. With only scenes busy the
            // flag ends true; with meshes and then items busy it ends false.
            bool waited = false;
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                Debug.Log("Abstract3D_VirtualWorld");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("_ColorCurrentFresnel");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                waited = false;
                // A one millisecond delay yields between checks.
                await Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("par");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("saveFKeys");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (waited)
            {
                Debug.Log("");
            }

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        public async void WaitUntilLoaded3(UnityAction onComplete)
        {
            // The flag starts true and every loop also sets true, so the closing log below always
            // runs, whether or not anything was waited for.
            var waited = true;
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                Debug.Log("error cutting elevator3D action ");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("emplacements");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log(" to skid cockpit (reclose navskid window)");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (waited)
            {
                Debug.Log("cannot find texture for ");
            }

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Same sequence as WaitUntilLoaded1. Each loop here has its own flag value.
        /// </summary>
        public async void WaitUntilLoaded4(UnityAction onComplete)
        {
            // Scenes and meshes set false, while characters and items set true, so the result
            // follows the last of these loops that ran. With only meshes busy the flag stays
            // false; with items busy it ends true whatever came before.
            bool waited = false;
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                Debug.Log("SET TRANSITION WAITINBETWEEN");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("REVEILLER");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("_RepairPulse");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("undefined");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (waited)
            {
                Debug.Log("TMAP OnGroupLeaderChanged - LoopCC is null, restarting");
            }

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        public async void WaitUntilLoaded5(UnityAction onComplete)
        {
            // Only the item loop sets true, and it runs last, so the closing log runs exactly when
            // items were being spawned at that point.
            bool waited = false;
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                Debug.Log("_");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log("couldn't find item that was in cdReader ");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("close");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("List LocDisplayableList");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                waited = true;
                await Task.Delay(1);
            }

            if (waited)
            {
                Debug.Log("onTeleport, collide with ");
            }

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }

        public async void WaitUntilLoaded6(UnityAction onComplete)
        {
            // The flag starts true and every loop sets false, so the closing log runs only when
            // all four counters were already zero and no loop ran.
            bool waited = true;
            if (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                Debug.Log("marseille");
            }

            while (SceneLoadManager.scenesBeingLoaded.Count != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                Debug.Log(") et divisés par DEF =  ");
            }

            while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                Debug.Log("notEnoughEnergy");
            }

            while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (InventoryManager.itemsBeingSpawned != 0)
            {
                Debug.Log("Task_LOAD - CineExchange COMPLETE: ");
            }

            while (InventoryManager.itemsBeingSpawned != 0)
            {
                waited = false;
                await Task.Delay(1);
            }

            if (waited)
            {
                Debug.Log(" so supersmoke will be deleted");
            }

            if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
            {
                onComplete();
            }
        }
    }
}
