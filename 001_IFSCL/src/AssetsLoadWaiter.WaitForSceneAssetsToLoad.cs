/*
 * Six variants of one asynchronous wait that polls four static load counters in a fixed order and
 * then runs a callback. The counters are, in order: scenes being loaded, cutscene characters being
 * spawned, skinned meshes being loaded and inventory items being spawned. Each stage logs once if
 * its counter is nonzero on entry, then re-checks it after every Task.Delay(1) until it reads
 * zero. The variants differ in their log strings and in how each stage sets a local flag that
 * decides one final log line. Because the methods are async void, callers cannot await them or
 * catch their exceptions, so onComplete is the only completion signal.
 */
using System;
using System.Threading.Tasks;
using IFSCL.Cutscenes;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace IFSCL
{
	public partial class AssetsLoadWaiter
	{
		/// <summary>
		/// The caller resumes at the first await while polling continues. If no counter is busy, no
		/// await runs and onComplete is called before this returns. Here waited starts false, and
		/// each loop that runs overwrites it, so the last stage that looped decides the final log.
		/// For example, if only character spawning waits, waited ends false and nothing is logged;
		/// if item spawning waits, it ends true.
		/// </summary>
		private static async void WaitForSceneAssetsToLoadA(UnityAction onComplete)
		{
			bool waited = false;
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				UnityEngine.Debug.Log((object)"_Color");
			}
			// Each stage is checked once, in this order. A counter that rises again after its loop
			// has exited is not re-checked by this method.
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				waited = true;
				// Yields for at least a millisecond between checks instead of spinning. The
				// counter must be lowered by other code for the loop to end.
				await Task.Delay(1);
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"Mouse ScrollWheel");
			}
			// The test is != 0, so a negative count keeps this loop polling just as a positive one
			// does.
			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				UnityEngine.Debug.Log((object)"");
			}
			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (InventoryManager.itemsBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"megaMech2D");
			}
			while (InventoryManager.itemsBeingSpawned != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (waited)
			{
				UnityEngine.Debug.Log((object)"BattleGuide recyclable");
			}
			// onComplete is skipped when null, outside play mode or while the application is
			// quitting, so the caller gets no notification in those cases.
			if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
			{
				onComplete();
			}
		}

		private static async void WaitForSceneAssetsToLoadB(UnityAction onComplete)
		{
			// waited starts true, so the final log fires when no stage waits. Among the stages,
			// only the skinned-mesh loop sets it true, so if meshes and then items both wait, it
			// ends false.
			bool waited = true;
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				UnityEngine.Debug.Log((object)"(sameAsPrevious)");
			}
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"NOTFOUND");
			}
			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				UnityEngine.Debug.Log((object)"devEarthCode");
			}
			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (InventoryManager.itemsBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"wigeon");
			}
			while (InventoryManager.itemsBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (waited)
			{
				UnityEngine.Debug.Log((object)"Mmater");
			}
			if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
			{
				onComplete();
			}
		}

		/// <summary>
		/// Same four-stage wait. Only the log text differs from the other variants.
		/// </summary>
		private static async void WaitForSceneAssetsToLoadC(UnityAction onComplete)
		{
			// Of these stages, only the item loop sets waited to true, so the final log fires only
			// when item spawning had to be waited on.
			bool waited = false;
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				UnityEngine.Debug.Log((object)"CameraFIX_P2");
			}
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"visuelVmap_Destroy");
			}
			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				UnityEngine.Debug.Log((object)" | objectif.location ");
			}
			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (InventoryManager.itemsBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)" cannot be added. Already in currentGame");
			}
			while (InventoryManager.itemsBeingSpawned != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (waited)
			{
				UnityEngine.Debug.Log((object)"_ColorCurrentFresnel");
			}
			if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
			{
				onComplete();
			}
		}

		private static async void WaitForSceneAssetsToLoadD(UnityAction onComplete)
		{
			// Scene and mesh loops set waited true, while character and item loops set it false.
			// For example, if scenes and then characters wait, it ends false and the final log is
			// skipped.
			bool waited = true;
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				UnityEngine.Debug.Log((object)"n");
			}
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"coreDown");
			}
			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				UnityEngine.Debug.Log((object)"ouvertureAnomalie ");
			}
			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (InventoryManager.itemsBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"shellNotConnected");
			}
			while (InventoryManager.itemsBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (waited)
			{
				UnityEngine.Debug.Log((object)"macroModeX");
			}
			if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
			{
				onComplete();
			}
		}

		private static async void WaitForSceneAssetsToLoadE(UnityAction onComplete)
		{
			// The flag handling matches the previous variant: it starts true, scene and mesh loops
			// set it true, and character and item loops clear it.
			bool waited = true;
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				UnityEngine.Debug.Log((object)"carthageCoreCardDisappear");
			}
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"MILANO");
			}
			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				UnityEngine.Debug.Log((object)"terminalInputHideIdle");
			}
			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (InventoryManager.itemsBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"lecteur, callOpen, currentItem = ");
			}
			while (InventoryManager.itemsBeingSpawned != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (waited)
			{
				UnityEngine.Debug.Log((object)" ");
			}
			if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
			{
				onComplete();
			}
		}

		private static async void WaitForSceneAssetsToLoadF(UnityAction onComplete)
		{
			// Only the mesh loop clears waited. If items also wait, they run after the meshes and
			// set it true again, so the final log still fires.
			bool waited = true;
			if (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				UnityEngine.Debug.Log((object)"Failed to load necessary files, SpriteColorRampMask disabled.");
			}
			while (SceneLoadManager.scenesBeingLoaded.Count > 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"/100 \nAUDIO - SFX Value: ");
			}
			while (CutsceneCharacterSpawner.charactersBeingSpawned != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				UnityEngine.Debug.Log((object)"virtV");
			}
			while (LG_3dSwap.skinnedMeshesBeingLoaded != 0)
			{
				waited = false;
				await Task.Delay(1);
			}
			if (InventoryManager.itemsBeingSpawned != 0)
			{
				UnityEngine.Debug.Log((object)"_EmissionColor");
			}
			while (InventoryManager.itemsBeingSpawned != 0)
			{
				waited = true;
				await Task.Delay(1);
			}
			if (waited)
			{
				UnityEngine.Debug.Log((object)"set contentTXT_inputField.text ");
			}
			if (onComplete != null && Application.isPlaying && !VarG.isQuittingApplication)
			{
				onComplete();
			}
		}
	}
}
