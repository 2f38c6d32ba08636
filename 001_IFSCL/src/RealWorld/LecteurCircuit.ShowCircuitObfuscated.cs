/*
 * Six async variants place one inventory item's model under circuitContainer, and each tags the
 * spawned object with a different interactive event type. Each runs the same sequence: log the
 * item, optionally detach and destroy the first InteractiveElement already in the container, clear
 * currentCircuit, spawn the item through InventoryManager.SpawnItemAt and poll until the spawn
 * finishes, then set currentCircuit only if an object came back. selectItemInteractZone is
 * switched on whenever an item is given, but with no item some variants switch it off and others
 * leave it on. When its count check passes, each variant reports the names of the
 * InteractiveElements left in the container through MSG, then yields once before finishing. All
 * variants share circuitContainer, currentCircuit and selectItemInteractZone, so overlapping calls
 * can each spawn into the same container.
 */
using System;
using System.Threading.Tasks;
using Cinemachine;
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using IFSCL.RealWorld.Simulation.Device.Lecteur;
using Translations;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace IFSCL.RealWorld
{
	public partial class LecteurCircuit : InteractiveElementLink
	{
		/// <summary>
		/// Headset variant: tags the spawned object with evDerivatorPutHeadset, and hides
		/// selectItemInteractZone when _item or _item.item is null. With
		/// needToDestroyPreviousObject false, whatever is already in the container stays, and the
		/// new model is added beside it.
		/// </summary>
		private async Task ShowCircuitForHeadsetAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
		{
			if (_item != null)
			{
				Debug.Log("incorrectValue" + _item.__BB_OBFUSCATOR_7());
			}
			else
			{
				Debug.Log("<color=orange>---------ALREADY SET-tab ");
			}

			// The parameterless overload skips inactive objects, so a container holding only
			// inactive elements counts as empty and nothing is removed.
			if (needToDestroyPreviousObject && (circuitContainer.GetComponentsInChildren<InteractiveElement>()).Length != 0)
			{
				var backToSee1Haaa = circuitContainer.GetComponentInChildren<InteractiveElement>().gameObject;
				// The error is logged when more than one element, active or inactive, sits in the
				// container, since only the first one is removed.
				if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
				{
					Debug.LogError("SetCursorState from OverCheck"); 
				}
				// Unity's Destroy only takes effect at the end of the frame, so the object is
				// unparented first. That takes it out of circuitContainer at once, and the counts
				// and the spawn below no longer see it.
				backToSee1Haaa.transform.parent = null;
				backToSee1Haaa.transform.name = "chapter";
				Destroy(backToSee1Haaa);
			}

			if (_item == null)
			{
				Debug.Log(" it has been already called/played during this same second");
			}
			else
			{
				Debug.Log("$" + _item.__BB_OBFUSCATOR_7());
			}
			// Cleared before spawning, so a null item, a null item.item, or a spawn that returns
			// null all leave no current circuit.
			currentCircuit = null;

			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				// The returned Task is polled with Task.Delay(1) until IsCompleted, and Result is
				// read only afterwards; if the spawn faulted, reading Result throws its
				// AggregateException here.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false,1219);
				while (!spawnTask.IsCompleted) await Task.Delay(1);
				if (spawnTask.Result != null)
				{
					GameObject newCircuit = spawnTask.Result;
					// currentCircuit holds the inventory instance, not the spawned GameObject.
					currentCircuit = _item;
					// The spawned root must carry an InteractiveElement; the event type set here
					// is what sets this variant's object apart from the other variants'.
					newCircuit.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evDerivatorPutHeadset;
				}
				else
				{
					currentCircuit = null;
				}
			}
			else
			{
				selectItemInteractZone.SetActive(false);
			}


			// This loop visits every active element, so elements A and B give the prefix followed
			// by A and suffix, then B and suffix; the later variants start at index 1 instead.
			if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
			{
				string tostring = "tanager";
				foreach (InteractiveElement btn in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
				{
					tostring += btn.name + "close";
				}

				// This variant reports through MSG.AffCriticalInfo, while the other variants use a
				// different MSG method.
				MSG.AffCriticalInfo("indispo" + name + "keyboardInput_RunSecondary" + tostring);
			}

			// Yields once, so the method completes asynchronously even when nothing was spawned.
			await Task.Yield();
		}

		/// <summary>
		/// Save/load variant: tags the spawned object with evLoadSaveIntoGame and keeps
		/// selectItemInteractZone active even when there is no item.
		/// </summary>
		private async Task ShowCircuitForSaveLoadAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
		{
			if (_item != null)
			{
				Debug.Log("" + _item.__BB_OBFUSCATOR_19());
			}
			else
			{
				Debug.Log("garageContainsMonsters");
			}


			// Unlike the headset variant, inactive elements count here and can be the one removed.
			if (needToDestroyPreviousObject && (circuitContainer.GetComponentsInChildren<InteractiveElement>(true)).Length != 0)
			{
				var backToSaturn2 = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
				if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
				{
					Debug.LogError("\n[W1]deallocate(virtual_structures)");
				}
				backToSaturn2.transform.parent = null;
				backToSaturn2.transform.name = "using default battle zone";
				Destroy(backToSaturn2);
			}


			if (_item == null)
			{
				Debug.Log(" fallback to EN");
			}
			else
			{
				Debug.Log("vehicule non reconnu pour la translation" + _item.__BB_OBFUSCATOR_19());
			}


			currentCircuit = null;

			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				// Passes true as the fourth argument, as the inactive and ejectable variants also
				// do.
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform,true,1781);
				while (!spawnTask.IsCompleted) await Task.Delay(1);
				if (spawnTask.Result != null)
				{
					GameObject newCircuit = spawnTask.Result;
					currentCircuit = _item;
					newCircuit.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evLoadSaveIntoGame;
				}
				else
				{
					currentCircuit = null;
				}
			}
			else
			{
				// Stays active even when nothing was spawned.
				selectItemInteractZone.SetActive(true);
			}


			// Requires at least two active elements, and the loop starts at index 1, so active
			// elements A, B and C report only B and C. The list is queried again on each pass.
			if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
			{
				string tostring = "OnSceneLoadedForTeleport";
				for (var i = 1; i < circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length; i++)
				{
					var btn = circuitContainer.GetComponentsInChildren<InteractiveElement>(false)[i];
					tostring += btn.name + "AssetsLoadWaiter Ended";
				}

				MSG.__BB_OBFUSCATOR_57("Elevator_boxTrapClose" + name + "towerNeutralDetected" + tostring);
			}

			await Task.Yield();
		}

		/// <summary>
		/// Inactive variant: tags the spawned object with evFalse and hides selectItemInteractZone
		/// when there is no item.
		/// </summary>
		private async Task ShowInactiveCircuitAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
		{
			if (_item != null)
			{
				Debug.Log("" + _item.__BB_OBFUSCATOR_19());
			}
			else
			{
				Debug.Log("Shrink");
			}


			if (needToDestroyPreviousObject && (circuitContainer.GetComponentsInChildren<InteractiveElement>()).Length != 0)
			{
				var backToSee1Haaa = circuitContainer.GetComponentInChildren<InteractiveElement>().gameObject;
				// The element about to be removed is itself counted, so this logs on every removal
				// in play mode.
				if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>().Length > 0)
				{
					Debug.LogError("F_Com_");
				}
				backToSee1Haaa.transform.parent = null;
				backToSee1Haaa.transform.name = "Set Binding with CharacterModel ";
				Destroy(backToSee1Haaa);
			}


			if (_item == null)
			{
				Debug.Log("sectorIsMutating");
			}
			else
			{
				Debug.Log("MazeEntry" + _item.__BB_OBFUSCATOR_7());
			}


			currentCircuit = null;

			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform,true,1085);
				while (!spawnTask.IsCompleted) await Task.Delay(1);
				if (spawnTask.Result != null)
				{
					GameObject newCircuit = spawnTask.Result;
					currentCircuit = _item;
					newCircuit.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evFalse;
				}
				else
				{
					currentCircuit = null;
				}
			}
			else
			{
				selectItemInteractZone.SetActive(false);
			}

			// Entered when any element, active or inactive, remains. The loop bound and the
			// indexed list both cover active elements only, starting at 1, so with a single
			// element only the prefix and the object's name are sent.
			if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
			{
				string tostring = "bleed";
				for (var i = 1; i < circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length; i++)
				{
					var btn = circuitContainer.GetComponentsInChildren<InteractiveElement>()[i];
					tostring += btn.name + "FloodingRisk";
				}

				MSG.__BB_OBFUSCATOR_57("" + name + "detection" + tostring);
			}

			await Task.Yield();
		}

		/// <summary>
		/// Insertable variant: tags the spawned object with evInsertCircuit, and its first log line
		/// uses the item's translated name.
		/// </summary>
		private async Task ShowInsertableCircuitAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
		{
			if (_item != null)
			{
				Debug.Log("shs" + _item.GetTranslatedName());
			}
			else
			{
				Debug.Log("<<");
			}


			if (needToDestroyPreviousObject && (circuitContainer.GetComponentsInChildren<InteractiveElement>()).Length != 0)
			{
				// Takes the first element whether active or not, while the guard above counted
				// only active ones.
				var backToSee1Haaa = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;
				if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
				{
					Debug.LogError("loc in list is null"); 
				}
				backToSee1Haaa.transform.parent = null;
				backToSee1Haaa.transform.name = "combatScene";
				Destroy(backToSee1Haaa);
			}


			if (_item == null)
			{
				Debug.Log("missingBuildCommands");
			}
			else
			{
				Debug.Log("procDevirtEnCours" + _item.__BB_OBFUSCATOR_7());
			}


			currentCircuit = null;

			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false,1857);
				while (!spawnTask.IsCompleted) await Task.Delay(1);
				if (spawnTask.Result != null)
				{
					GameObject newCircuit = spawnTask.Result;
					currentCircuit = _item;
					newCircuit.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evInsertCircuit;
				}
				else
				{
					currentCircuit = null;
				}
			}
			else
			{
				selectItemInteractZone.SetActive(false);
			}


			if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
			{
				string tostring = "sps_AelitaPapers_djRelax";
				for (var i = 1; i < circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length; i++)
				{
					var btn = circuitContainer.GetComponentsInChildren<InteractiveElement>()[i];
					// The suffix is empty, so the names are appended directly after one another.
					tostring += btn.name + "";
				}

				MSG.__BB_OBFUSCATOR_57("junglefowl" + name + "core" + tostring);
			}

			await Task.Yield();
		}

		/// <summary>
		/// Selectable variant: tags the spawned object with evSelectCircuit and leaves
		/// selectItemInteractZone active when there is no item.
		/// </summary>
		private async Task ShowSelectableCircuitAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
		{
			if (_item != null)
			{
				Debug.Log(":" + _item.__BB_OBFUSCATOR_19());
			}
			else
			{
				Debug.Log("OnCutsceneShutdownMusic_Started - kill Music");
			}


			// Removal is triggered by any child, active or not, and the object taken is the
			// first child found, active or not.
			if (needToDestroyPreviousObject && (circuitContainer.GetComponentsInChildren<InteractiveElement>(true)).Length != 0)
			{
				var backToSee1Haaa = circuitContainer.GetComponentInChildren<InteractiveElement>(true).gameObject;

				// Only active elements are counted for this error, unlike the removal guard above.
				if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 1)
				{
					Debug.LogError("BattleGuide recyclable");
				}
				backToSee1Haaa.transform.parent = null;
				backToSee1Haaa.transform.name = " ";
				Destroy(backToSee1Haaa);
			}

			if (_item == null)
			{
				Debug.Log("stop");
			}
			else
			{
				Debug.Log("...\n...\n" + _item.__BB_OBFUSCATOR_19());
			}


			currentCircuit = null;

			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform, false,262);
				while (!spawnTask.IsCompleted) await Task.Delay(1);
				if (spawnTask.Result != null)
				{
					GameObject newCircuit = spawnTask.Result;
					currentCircuit = _item;
					newCircuit.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evSelectCircuit;
				}
				else
				{
					currentCircuit = null;
				}
			}
			else
			{
				selectItemInteractZone.SetActive(true);
			}

			if (circuitContainer.GetComponentsInChildren<InteractiveElement>(false).Length > 0)
			{
				string tostring = "--";
				// Here the loop runs over the list that includes inactive elements, skipping index
				// 0 of that list.
				for (var i = 1; i < circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length; i++)
				{
					var btn = circuitContainer.GetComponentsInChildren<InteractiveElement>(true)[i];
					tostring += btn.name + "virtualBuilder_Idle";
				}

				MSG.__BB_OBFUSCATOR_57("\n" + name + "SaveCompleteDelegate has NO DELEGATE" + tostring);
			}

			await Task.Yield();
		}

		/// <summary>
		/// Ejectable variant: tags the spawned object with evEjectCircuit and keeps
		/// selectItemInteractZone active when there is no item.
		/// </summary>
		private async Task ShowEjectableCircuitAsync(InventoryItemInstance _item, bool needToDestroyPreviousObject)
		{
			if (_item != null)
			{
				Debug.Log(" " + _item.__BB_OBFUSCATOR_7());
			}
			else
			{
				Debug.Log("reveal");
			}


			if (needToDestroyPreviousObject && (circuitContainer.GetComponentsInChildren<InteractiveElement>()).Length != 0)
			{
				var backToSee1Haaa = circuitContainer.GetComponentInChildren<InteractiveElement>().gameObject;

				if (Application.isPlaying && circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 1)
				{
					Debug.LogError("");
				}
				backToSee1Haaa.transform.parent = null;
				backToSee1Haaa.transform.name = "ENHANCED RTTP";
				Destroy(backToSee1Haaa);
			}


			if (_item == null)
			{
				Debug.Log("Overhead");
			}
			else
			{
				Debug.Log("demarrage" + _item.GetTranslatedName());
			}


			currentCircuit = null;

			if (_item != null && _item.item != null)
			{
				selectItemInteractZone.SetActive(true);
				Task<GameObject> spawnTask = InventoryManager.SpawnItemAt(_item.item, _item.isDamaged, circuitContainer.transform,true,417);
				while (!spawnTask.IsCompleted) await Task.Delay(1);
				if (spawnTask.Result != null)
				{
					GameObject newCircuit = spawnTask.Result;
					currentCircuit = _item;
					newCircuit.GetComponent<InteractiveElement>().interactiveEventType = InteractiveEventType.evEjectCircuit;
				}
				else
				{
					currentCircuit = null;
				}
			}
			else
			{
				selectItemInteractZone.SetActive(true);
			}


			// The guard counts inactive elements, but the foreach lists only active ones, so if
			// every remaining element is inactive the message carries just the prefix.
			if (circuitContainer.GetComponentsInChildren<InteractiveElement>(true).Length > 0)
			{
				string tostring = " is lower or equal to damageRange of module: ";
				foreach (InteractiveElement btn in circuitContainer.GetComponentsInChildren<InteractiveElement>(false))
				{
					tostring += btn.name + "incorrectValue";
				}

				MSG.__BB_OBFUSCATOR_57(": " + name + "meduse" + tostring);
			}

			await Task.Yield();
		}
	}
}
