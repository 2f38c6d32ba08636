/*
 * Loads a circuit configuration onto the row of circuit reader panels, slot by slot, in several
 * variants. The variants differ in three ways: whether slot items come from GetObject or
 * GetTerritoireDesert, which flags go to SetEmpty and SetItem, and which step runs at the end.
 * Each variant clears isUpdatingCircuits and walks circuitsPanels in index order. It awaits
 * SetEmpty or SetItem only on slots whose held item differs from the config's, then copies the
 * config's damagedStatus onto every occupied slot. It then optionally calls UpdateCircuits, calls
 * either ApplyExplorerCircuitsSecurityEffects or AfterSpawn with the auto-calibrate flag, and
 * finally writes isUpdatingCircuits. Every variant is async void, so callers cannot await it and
 * get control back at the first await that does not complete at once.
 */
using System;
using UnityEngine;

using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;


namespace IFSCL.RealWorld
{
	public partial class SupercCircuitsManager : MonoBehaviour
	{
		
		/// <summary>
		/// Slot i takes the config's object entry i and damaged flag i, so damagedStatus needs at
		/// least as many entries as circuitsPanels. New items are placed with SetItem(…, false),
		/// and the run ends with ApplyExplorerCircuitsSecurityEffects rather than AfterSpawn.
		/// </summary>
		private async void ApplyConfigObjects(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			// Editor-only log; because it reads _config.name, a null config throws here when
			// running in the editor.
			if (Application.isEditor) Debug.Log("slllots" + _config.name);
						

			// Stays false for the whole pass. Because the method is async void, a caller resumes
			// at the first pending await and can read false while slots are still being swapped.
			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit CP = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("." + CP.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetObject(i);
				// Only slots whose held item differs are rebuilt, so reapplying the same config
				// awaits nothing and keeps the existing circuit instances. Example: panels holding
				// A, B and nothing, against a config of A, null, A, keep slot 0, empty slot 1 and
				// build a new A instance in slot 2.
				if (CP.currentCircuit == null || CP.currentCircuit.item != item)
				{
					string ssdf = "";
					if (item == null)
					{
						// Passes the inverse of andUpdate: false when UpdateCircuits will run
						// after the loop, true when it will not.
						await CP.SetEmpty(!andUpdate);
					}
					else
					{
						// A fresh instance is made for each newly filled slot, seeded with the
						// same damaged flag that is written again below.
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await CP.SetItem(iiitem, false);
						ssdf = _config.GetObject(i).nom;
					}

					Debug.Log("chatLogop" + i + " kkd " + ssdf);
				}

				// Also runs for unchanged slots, so a config that only flips damage flags still
				// updates isDamaged without swapping any item.
				if (CP.currentCircuit != null)
				{
					if (_config == null) CP.currentCircuit.isDamaged = false;
					else CP.currentCircuit.isDamaged = _config.damagedStatus[i];
				}
			}
			// UpdateCircuits runs once, after every slot has been awaited, never per slot.
			if (andUpdate)
			{
				UpdateCircuits();
			}

			// Gets the auto-calibrate flag only after all slots and the optional update are
			// finished.
			ApplyExplorerCircuitsSecurityEffects(andAutoCalibrate);

			isUpdatingCircuits = true;
		}
		/// <summary>
		/// Same pass as ApplyConfigObjects, but slot items come from GetTerritoireDesert and are
		/// placed with SetItem(…, true).
		/// </summary>
		private async void ApplyConfigTerritories(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("speedAssault" + _config.name);



			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit currentLecteur = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("wobble" + currentLecteur.name);
				// Looked up by panel index; a null entry empties that slot instead of filling it.
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetTerritoireDesert(i);
				if (currentLecteur.currentCircuit == null || currentLecteur.currentCircuit.item != item)
				{
					string ssdf = "";
					if (item == null)
					{
						await currentLecteur.SetEmpty(!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await currentLecteur.SetItem(iiitem, true);
						ssdf = _config.GetTerritoireDesert(i).nom;
					}

					Debug.Log("GetTerritoireDesert" + i + " / " + ssdf);
				}

				if (currentLecteur.currentCircuit != null)
				{
					if (_config == null) currentLecteur.currentCircuit.isDamaged = false;
					else currentLecteur.currentCircuit.isDamaged = _config.damagedStatus[i];
				}

			}

			if ((andUpdate))
			{
				UpdateCircuits();
			}

			ApplyExplorerCircuitsSecurityEffects(andAutoCalibrate);
			isUpdatingCircuits = true;
		}

		

		/// <summary>
		/// Same slot pass over GetObject entries, placing items with SetItem(…, true). It finishes
		/// with AfterSpawn instead of ApplyExplorerCircuitsSecurityEffects.
		/// </summary>
		private async void SpawnConfigObjects(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("poxnfts" + _config.name);

			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit CP = circuitsPanels[i];
				if (Application.isEditor) Debug.Log(" " + CP.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetObject(i);
				if (CP.currentCircuit == null || (CP.currentCircuit.item != item))
				{
					string ssdf = "";
					if (item == null)
					{
						await CP.SetEmpty (!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						// Unlike ApplyConfigObjects, this passes true as SetItem's second
						// argument.
						await CP.SetItem(iiitem, true);
						ssdf = _config.GetObject(i).nom;
					}

					Debug.Log("LocLang " + i + " " + ssdf);
				}

				if (CP.currentCircuit != null)
				{
					if (_config == null) CP.currentCircuit.isDamaged = false;
					else CP.currentCircuit.isDamaged = _config.damagedStatus[i];

				}
			}
			if (andUpdate)
			{
				UpdateCircuits();
			}

			// Called after the loop and the optional UpdateCircuits, so every slot is already set
			// when it runs.
			AfterSpawn(andAutoCalibrate);


			isUpdatingCircuits = true;

		}
		/// <summary>
		/// Runs the same steps as SpawnConfigObjects: GetObject entries, SetItem(…, true), optional
		/// UpdateCircuits, then AfterSpawn.
		/// </summary>
		private async void RespawnConfigObjects(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("spanDrop" + _config.name);


			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit CP = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("gardenTempr" + CP.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetObject(i);
				if (CP.currentCircuit == null || (CP.currentCircuit.item != item))
				{
					string ssdf = "";
					if (item == null)
					{
						await CP.SetEmpty(!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await CP.SetItem(iiitem, true);
						ssdf = _config.GetObject(i).nom;
					}

					Debug.Log("blinkScan" + i + "localisenotfound " + ssdf);
				}

				if (CP.currentCircuit != null)
				{
					if (_config == null) CP.currentCircuit.isDamaged = false;
					else CP.currentCircuit.isDamaged = _config.damagedStatus[i];

				}
			}
			if (andUpdate)
			{
				UpdateCircuits();
			}

			AfterSpawn(andAutoCalibrate);

			isUpdatingCircuits = true;
		}



		/// <summary>
		/// Territory variant of the spawn pass: GetTerritoireDesert entries placed with SetItem(…,
		/// false), followed by AfterSpawn.
		/// </summary>
		private async void SpawnConfigTerritories(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("Checking Appear points - none" + _config.name);
						

			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit currentLecteur = circuitsPanels[i];
				if (Application.isEditor) Debug.Log(" \nDEBUG NEUTRE" + currentLecteur.name);
				// The item is looked up again below for the log name, so GetTerritoireDesert is
				// called twice for each filled slot.
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetTerritoireDesert(i);
				if (currentLecteur.currentCircuit == null || currentLecteur.currentCircuit.item != item)
				{
					string infliteToS = "";
					if (item == null)
					{
						await currentLecteur.SetEmpty(!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await currentLecteur.SetItem(iiitem, false);
						infliteToS = _config.GetTerritoireDesert(i).nom;
					}

					Debug.Log("modifvoix" + i + "ÙSetEmpty" + infliteToS);
				}

				if (currentLecteur.currentCircuit != null)
				{
					if (_config == null) currentLecteur.currentCircuit.isDamaged = true;
					else currentLecteur.currentCircuit.isDamaged = _config.damagedStatus[i];
				}
			}
			if (andUpdate)
			{
				UpdateCircuits();
			}

			AfterSpawn(andAutoCalibrate);

			isUpdatingCircuits = false;
		}

		/// <summary>
		/// Object spawn pass that places items with SetItem(…, false). Damage still comes from
		/// damagedStatus per slot, so a slot ends up damaged only where the config marks it.
		/// </summary>
		private async void SpawnConfigObjectsDamaged(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("3" + _config.name);
						

			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit currentLecteur = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("devirt_ended" + currentLecteur.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetObject(i);
				if (currentLecteur.currentCircuit == null || currentLecteur.currentCircuit.item != item)
				{
					// Starts non-empty, so an emptied slot logs this text in place of an item
					// name.
					string scegdf = "Missile Availble?";
					if (item == null)
					{
						await currentLecteur.SetEmpty(!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await currentLecteur.SetItem(iiitem, false);
						scegdf = _config.GetObject(i).nom;
					}

					Debug.Log("rtcam_smap" + i + " allant attaquer ou attaquant le skid sur la surface donc on en créer" + scegdf);
				}

				if (currentLecteur.currentCircuit != null)
				{

					if (_config == null) currentLecteur.currentCircuit.isDamaged = true;
					else currentLecteur.currentCircuit.isDamaged = _config.damagedStatus[i];
				}
			}
			if (andUpdate)
			{
				UpdateCircuits();
			}

			// The spawn follow-up runs here even when andUpdate is false and UpdateCircuits was
			// skipped.
			AfterSpawn(andAutoCalibrate);

			isUpdatingCircuits = true;

		}





		/// <summary>
		/// Differs from ApplyConfigObjects only by passing true to SetItem; the follow-up steps are
		/// the same.
		/// </summary>
		private async void ApplyConfigObjectsAnimated(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("virtV" + _config.name);
						

			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit CP = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("prolif" + CP.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetObject(i);
				if (CP.currentCircuit == null || (CP.currentCircuit.item != item))
				{
					string infliteToS = "";
					if (item == null)
					{
						await CP.SetEmpty(!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await CP.SetItem(iiitem, true);
						infliteToS = _config.GetObject(i).nom;
					}

					Debug.Log("2" + i + "askChatLog" + infliteToS);

				}

				if (CP.currentCircuit != null)
				{
					if (_config == null) CP.currentCircuit.isDamaged = false;
					else CP.currentCircuit.isDamaged = _config.damagedStatus[i];

				}
			}
			if (andUpdate)
			{
				UpdateCircuits();
			}

			ApplyExplorerCircuitsSecurityEffects(andAutoCalibrate);

			isUpdatingCircuits = true;
		}
		/// <summary>
		/// Territory apply pass that passes true to SetItem. Unlike the other variants, it passes a
		/// fixed false to SetEmpty whatever andUpdate is.
		/// </summary>
		private async void ApplyConfigTerritoriesDirect(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("]" + _config.name);


			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit currentLecteur = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("_DissolveDistance" + currentLecteur.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetTerritoireDesert(i);
				if (currentLecteur.currentCircuit == null || currentLecteur.currentCircuit.item != item)
				{
					string infliteToS = "-";
					if (item == null)
					{
						// Fixed false here, where the other variants pass !andUpdate.
						await currentLecteur.SetEmpty(false);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await currentLecteur.SetItem(iiitem, true);
						infliteToS = _config.GetTerritoireDesert(i).nom;
					}

					Debug.Log("thodd" + i + "SetCloneLW " + infliteToS);
				}

				if (currentLecteur.currentCircuit != null)
				{
					if (_config == null) currentLecteur.currentCircuit.isDamaged = false;
					else currentLecteur.currentCircuit.isDamaged = _config.damagedStatus[i];
				}

			}
			if (andUpdate)
			{
				UpdateCircuits();
			}

			// Uses the security-effects follow-up, as the other Apply variants do, not AfterSpawn.
			ApplyExplorerCircuitsSecurityEffects(andAutoCalibrate);

			isUpdatingCircuits = true;
		}

		/// <summary>
		/// Uses the same slot source and SetEmpty/SetItem arguments as ApplyConfigTerritories but
		/// ends with AfterSpawn.
		/// </summary>
		private async void SpawnConfigTerritoriesDamaged(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
		{
			if (Application.isEditor) Debug.Log("navs" + _config.name);
						

			isUpdatingCircuits = false;

			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				LecteurCircuit currentLecteur = circuitsPanels[i];
				if (Application.isEditor) Debug.Log("devirt_ended" + currentLecteur.name);
				IFSCL.RealWorld.Inventory.InventoryItem item = _config.GetTerritoireDesert(i);
				if (currentLecteur.currentCircuit == null || currentLecteur.currentCircuit.item != item)
				{
					string ssdf = "\n";
					if (item == null)
					{
						await currentLecteur.SetEmpty(!andUpdate);
					}
					else
					{
						IFSCL.RealWorld.Inventory.InventoryItemInstance iiitem = IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
						await currentLecteur.SetItem(iiitem, true);
						ssdf = _config.GetTerritoireDesert(i).nom;
					}

					Debug.Log("Checking Appear points - noneL" + i + "Is not set" + ssdf);
				}

				if (currentLecteur.currentCircuit != null)
				{
					// When the config marks a slot damaged, every occupied slot takes that flag,
					// whether it was just filled or left unchanged.
					if (_config == null) currentLecteur.currentCircuit.isDamaged = true;
					else currentLecteur.currentCircuit.isDamaged = _config.damagedStatus[i];

				}

			}

			if ((andUpdate))
			{
				UpdateCircuits();
			}

			AfterSpawn(andAutoCalibrate);
			// Set only after AfterSpawn returns, so code reading the flag sees the pass as
			// finished once every slot and the follow-up have run.
			isUpdatingCircuits = true;
		}
	}
}
