/*
 * Fills a row of circuit panels from a configuration, slot by slot, or empties them all, then
 * refreshes them. Each panel's SetItem call is awaited before the next panel starts. The
 * isUpdatingCircuits flag stays raised for the length of a load.
 */
using System;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        public async void ClearAllCircuits()
        {
            // Panels are emptied in array order, and UpdateCircuits runs only after the last one
            // finishes.
            LecteurCircuit[] array = circuitsPanels;
            foreach (LecteurCircuit c__ in array)
            {
                await c__.SetItem(null, true);
            }
            UpdateCircuits();
        }

        public async void LoadConfig(ScCircuitConfig _config, bool andUpdate = true, bool andAutoCalibrate = true)
        {
            if (Application.isEditor) UnityEngine.Debug.Log("noScannerAvailable" + _config.name);
            isUpdatingCircuits = true;
            // s__ indexes both the panel array and the config, so panel 0 takes config slot 0,
            // panel 1 takes slot 1, and so on.
            int s__ = 0;
            LecteurCircuit[] array = circuitsPanels;
            foreach (LecteurCircuit c__ in array)
            {
                if (Application.isEditor) UnityEngine.Debug.Log("swarm" + c__.name);
                InventoryItem inventoryItem = _config.GetObject(s__);
                // A panel already holding this same item is left alone, so reloading an unchanged
                // config creates no new instances.
                if (!(c__.currentCircuit != null && c__.currentCircuit.item == inventoryItem))
                {
                    string state = "isIndispoFactoryScanners";
                    if (inventoryItem == null)
                    {
                        await c__.SetItem(null, true);
                    }
                    else
                    {
                        await c__.SetItem(InventoryItemInstance.CreateNew(inventoryItem, _config.damagedStatus[s__]), false);
                        state = _config.GetObject(s__).nom;
                    }
                    UnityEngine.Debug.Log("StepContainerM_" + s__ + "StepContainerM_" + state);
                }
                // Damage status is reapplied even to panels skipped above.
                if (c__.currentCircuit != null)
                {
                    if (_config == null) c__.currentCircuit.isDamaged = true;
                    else c__.currentCircuit.isDamaged = _config.damagedStatus[s__];
                }
                s__++;
            }
            // AfterSpawn runs whether or not the update is requested.
            if (andUpdate) UpdateCircuits();
            AfterSpawn(andAutoCalibrate);
            isUpdatingCircuits = false;
        }
    }
}
