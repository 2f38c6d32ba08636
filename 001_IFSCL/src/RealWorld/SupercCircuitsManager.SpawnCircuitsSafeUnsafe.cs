/*
 * Brings each circuit panel in line with a target list of config names, matched by index. Each
 * routine sets isUpdatingCircuits and walks circuitsPanels in order. A panel whose current item
 * already matches its target is left alone; otherwise the routine awaits SetItem with null or a
 * new InventoryItemInstance, then sets the damage flag on what was placed. Afterwards it
 * optionally calls UpdateCircuits, then calls AfterSpawn and clears the flag. The variants differ
 * in the lookup used, the boolean arguments to CreateNew and SetItem, the damage value, and where
 * the targets come from.
 */
using System;
using DG.Tweening;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {

		/// <summary>
		/// Being async void, this returns to its caller at the first awaited SetItem, so the caller
		/// cannot await it or catch its exceptions. If SetItem throws, isUpdatingCircuits stays
		/// set. _circuits needs at least as many entries as circuitsPanels, or indexing throws
		/// IndexOutOfRangeException.
		/// </summary>
		private async void relaysResult(ScConfigNames[] _circuits, bool andUpdate = true, bool andAutoCalibrate = false)
		{
			// The editor check governs only the log call; the flag below is set in every build.
			if (Application.isEditor)
		
            Debug.Log("relaysResult");

				isUpdatingCircuits = true;

            //Phase 1: If panels are on an uncorrect item, remove it
			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				var circuit = circuitsPanels[i];

				var uuid_to_check = ScCircuitConfig.GetItem_ByObject(_circuits[i]);

				// A panel already holding its target is skipped entirely, so its isDamaged value
				// is left unchanged.
				if (circuit.currentCircuit != null && circuit.currentCircuit.item == uuid_to_check)
					continue;

					if (ScCircuitConfig.GetItem_ByObject(_circuits[i]) == null)
						await circuit.SetItem(null, false);
					else
						await circuit.SetItem(InventoryItemInstance.CreateNew(uuid_to_check, false));

				if (circuit.currentCircuit != null)
				{
				    // Reached only for panels that were just changed; a panel emptied with null
				    // has no current circuit and is not marked.
				    circuit.currentCircuit.isDamaged = true;
				}
			}

			if (andUpdate)
				UpdateCircuits();


			// AfterSpawn runs after UpdateCircuits, and the flag is cleared only once both have
			// run.
			AfterSpawn(andAutoCalibrate);
			isUpdatingCircuits = false;
		}

        /// <summary>
        /// Same flow as relaysResult, but new instances are created with true and changed panels
        /// are marked undamaged.
        /// </summary>
        private async void tryCloseDoor(ScConfigNames[] _circuits, bool andUpdate = true, bool andAutoCalibrate = false)
		{
			if (Application.isEditor)
		
                Debug.Log("tryCloseDoor");

				isUpdatingCircuits = true;

			//Phase 1: If panels are on an uncorrect item, remove it
			for (int i = 0; i < circuitsPanels.Length; i++)
			{
				var circuit = circuitsPanels[i];

				var uuid_to_check = ScCircuitConfig.GetItem_ByObject(_circuits[i]);
			
				if (circuit.currentCircuit != null && circuit.currentCircuit.item == uuid_to_check)
					continue;

					if (ScCircuitConfig.GetItem_ByObject(_circuits[i]) == null)
						await circuit.SetItem(null, false);
					else
						await circuit.SetItem(InventoryItemInstance.CreateNew(uuid_to_check, true));

				if (circuit.currentCircuit != null)
				{
				    circuit.currentCircuit.isDamaged = false;
				}
			}
			
            if (andUpdate)
		
            UpdateCircuits();


			AfterSpawn(andAutoCalibrate);
			isUpdatingCircuits = false;
		}

		/// <summary>
		/// Decides emptiness with GetItem_ByObject but takes the item to place, and to compare
		/// against, from GetObject_FromName.
		/// </summary>
		public async void UpdateCircuits_target(ScConfigNames[] _circuits, bool andUpdate = true, bool andAutoCalibrate = false)
		{
			// Only the empty log call is conditional here.
			if (Application.isEditor)

			Debug.Log("");
			isUpdatingCircuits = true;

		//Phase 1: If panels are on an uncorrect item, remove it
			for (int i = 0; i < circuitsPanels.Length; i++)
			{

				var circuit = circuitsPanels[i];

				var uuid_to_check = ScCircuitConfig.GetObject_FromName(_circuits[i]);
				
                if (circuit.currentCircuit != null && circuit.currentCircuit.item == uuid_to_check) 

					continue;

				if (ScCircuitConfig.GetItem_ByObject(_circuits[i]) == null)


					await circuit.SetItem(null, true);
				else
					await circuit.SetItem(InventoryItemInstance.CreateNew(uuid_to_check, false), false);

				if (circuit.currentCircuit != null)
				{
				    circuit.currentCircuit.isDamaged = false;
				}
			}

			if (andUpdate)

				UpdateCircuits();

			AfterSpawn(andAutoCalibrate);
			isUpdatingCircuits = false;
		}

		/// <summary>
		/// Uses the same lookups as UpdateCircuits_target, but clears with true, creates instances
		/// with true, and leaves SetItem's default when placing.
		/// </summary>
		private async void spawnCircuits_Unsafe(ScConfigNames[] _circuits, bool andUpdate = true, bool andAutoCalibrate = false)
		{

			if (Application.isEditor)

			Debug.Log("EnterMaze");

			isUpdatingCircuits = true;

			//Phase 1: If panels are on an uncorrect item, remove it
			for (int i = 0; i < circuitsPanels.Length; i++)

			{
				LecteurCircuit circuit = circuitsPanels[i];

				InventoryItem uuid_to_check = ScCircuitConfig.GetObject_FromName(_circuits[i]);

				if (circuit.currentCircuit != null && circuit.currentCircuit.item == uuid_to_check)
					continue;
				if (ScCircuitConfig.GetItem_ByObject(_circuits[i]) == null)
					await circuit.SetItem(null, true);
				else

					await circuit.SetItem(InventoryItemInstance.CreateNew(uuid_to_check, true));

				if (circuit.currentCircuit != null)
				{
				    circuit.currentCircuit.isDamaged = false;
				}
			}

            if (andUpdate)
				UpdateCircuits();

			AfterSpawn(andAutoCalibrate);
			isUpdatingCircuits = false;
		}

		/// <summary>
		/// Matches relaysResult except that new instances are created with true; changed panels end
		/// up marked damaged.
		/// </summary>
		private async void spawnCircuits_Safe(ScConfigNames[] _circuits, bool andUpdate = true, bool andAutoCalibrate = false)
		{
			if (Application.isEditor)

			Debug.Log("LOAD ITEM of UUID ");
			isUpdatingCircuits = true;
			
            //Phase 1: If panels are on an uncorrect item, remove it
			for (int i = 0; i < circuitsPanels.Length; i++)
			{

				LecteurCircuit circuit = circuitsPanels[i];

				InventoryItem uuid_to_check = ScCircuitConfig.GetItem_ByObject(_circuits[i]);
				
                if (circuit.currentCircuit != null && circuit.currentCircuit.item == uuid_to_check)

					continue;

				if (ScCircuitConfig.GetItem_ByObject(_circuits[i]) == null)
					await circuit.SetItem(null, false);
				else
				    await circuit.SetItem(InventoryItemInstance.CreateNew(uuid_to_check, true));

				if (circuit.currentCircuit != null)
				{
				    circuit.currentCircuit.isDamaged = true;
				}
			}

            if (andUpdate)

				UpdateCircuits();

			AfterSpawn(andAutoCalibrate);
			isUpdatingCircuits = false;
		}



		/// <summary>
		/// Takes no target list. It reads LwTarget, which is first restored from originalLwTarget
		/// when that backup is set; otherwise it keeps the current LwTarget and logs a warning in
		/// the editor. LwTarget must cover every panel index.
		/// </summary>
		private async void waitOnUpdateCircuits(bool andUpdate = true, bool andAutoCalibrate = false)
		{
			if (Application.isEditor)
		
            Debug.Log("Unused");

				isUpdatingCircuits = true;
      
            // P refers to the same array as circuitsPanels; it is not a copy.
            LecteurCircuit[] P = circuitsPanels;

			//Phase zero: Move backed up lists into lists
			if (originalLwTarget != null)

				LwTarget = originalLwTarget;
			else if (Application.isEditor) Debug.Log("originalLwTarget NOT SET!");

			//Phase 1: If panels are on an uncorrect item, remove it
			for (int i = 0; i < P.Length; i++)

			{
				LecteurCircuit circuit = P[i];

				InventoryItem uuid_to_check = ScCircuitConfig.GetItem_ByObject(LwTarget[i]);
			
				if (circuit.currentCircuit != null && circuit.currentCircuit.item == uuid_to_check)
					continue;

				if (ScCircuitConfig.GetItem_ByObject(LwTarget[i]) == null)
				    await circuit.SetItem(null, false);
				else
					await circuit.SetItem(InventoryItemInstance.CreateNew(uuid_to_check, false), true);

				if (circuit.currentCircuit != null)
					circuit.currentCircuit.isDamaged = false;
			}

			if (andUpdate)
				UpdateCircuits();


			AfterSpawn(andAutoCalibrate);
			isUpdatingCircuits = false;
		}

	}
}
