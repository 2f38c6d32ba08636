/*
 * Walks the circuit panels in order, handing each the config entry at its index, replacing a
 * panel's circuit only when it differs and awaiting each swap before the next. Damage flags are
 * then synced. isUpdatingCircuits stays raised for the whole run, and optional UpdateCircuits and
 * then AfterSpawn finish it.
 */
using System;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Being async void, callers can't await it; completion shows only as isUpdatingCircuits
        /// turning false.
        /// </summary>
        public async void ApplyConfigAndUpdateCircuitsAsync(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
        {
            if (Application.isEditor)
            {
                Debug.Log("SpawningCircuitConfig: " + _config.name);
            }
            isUpdatingCircuits = true;
            // id pairs the nth panel with the nth config slot and damagedStatus entry.
            int id = 0;
            foreach (var lecteurCircuit in circuitsPanels)
            {
                if (Application.isEditor)
                {
                    Debug.Log("lecteurCircuit " + lecteurCircuit.name);
                }
                var inventoryItem = _config.GetObject(id);
                // Reapplying the same config swaps nothing, since each panel already holds that
                // item.
                if (lecteurCircuit.currentCircuit == null || lecteurCircuit.currentCircuit.item != inventoryItem)
                {
                    string iv = "";
                    if (inventoryItem == null)
                    {
                        await lecteurCircuit.SetItem(null, true);
                    }
                    else
                    {
                        await lecteurCircuit.SetItem(InventoryItemInstance.CreateNew(inventoryItem, _config.damagedStatus[id]), true);
                        iv = _config.GetObject(id).nom;
                    }

                    Debug.Log("SpawnNewCircuitPanel on id: " + id + " : " + iv);

                }

                // Damage is set even on unchanged panels, so a config differing only in damage
                // still applies.
                if (lecteurCircuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        lecteurCircuit.currentCircuit.isDamaged = false;
                    }
                    else
                    {
                        lecteurCircuit.currentCircuit.isDamaged = _config.damagedStatus[id];
                    }
                }
                id++;
            }

            if (andUpdate)
            {
                UpdateCircuits();
            }
            // AfterSpawn runs whether or not andUpdate was set.
            AfterSpawn(andAutoCalibrate);
            isUpdatingCircuits = false;
        }
    }
}
