/*
 * Puts the named circuit configurations into the circuit panels in panel order, awaiting each
 * panel change, then optionally refreshes the circuits and finishes with AfterSpawn.
 * isUpdatingCircuits stays true for the whole run.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// Gestionnaire des circuits, gère les différents états du système et l'état des circuits 
    /// </summary>
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        
        private async void SpawnINGCircuitConfig(ScConfigNames[] _circuits, bool andUpdate, bool andAutoCalibrate)
        {
            if (Application.isEditor) Debug.Log("SpawnINGCircuitConfig from list only");

            
            isUpdatingCircuits = true;

            int cpt = 0;
            // _circuits is read by panel position through cpt, so it needs at least as many
            // entries as circuitsPanels.
            foreach (LecteurCircuit circuit in circuitsPanels)
            {
                // A panel is reloaded only when it is empty or holds a different config.
                if (circuit.currentCircuit == null || circuit.currentCircuit.item != (ScCircuitConfig.GetObject_FromName(_circuits[cpt])))
                {
                    // A name that resolves to no config empties the panel.
                    if (ScCircuitConfig.GetObject_FromName(_circuits[cpt]) == null)
                    {
                        await circuit.SetItem(null, true);
                    }
                    else
                    {
                        await circuit.SetItem((IFSCL.RealWorld.Inventory.InventoryItemInstance.CreateNew(ScCircuitConfig.GetObject_FromName(_circuits[cpt]), false)), true);
                    }
                }

                // Every panel that holds a circuit is marked undamaged, whether or not it changed.
                if (circuit.currentCircuit != null)
                {
                    circuit.currentCircuit.isDamaged = false;
                }

                cpt++;
            }

            if (andUpdate)
                UpdateCircuits();


            // This runs only after every SetItem call has completed.
            AfterSpawn(andAutoCalibrate);
            
            isUpdatingCircuits = false;
            
        }
    }
}
