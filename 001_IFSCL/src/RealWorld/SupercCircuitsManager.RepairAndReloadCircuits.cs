/*
 * Repairs each panel's loaded circuit and reloads it into that panel, or sets every panel to null,
 * awaiting each SetItem in turn before one UpdateCircuits call.
 */
using System;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager:MonoBehaviour
    {
        
        private async void RepairAndReloadCircuits()
        {
            LecteurCircuit[] array = circuitsPanels;
            for (int i = 0; i < array.Length; i++)
            {
                LecteurCircuit obj = array[i];
                // Empty panels are skipped, so they are neither repaired nor reloaded.
                if (obj.currentCircuit != null)
                {
                    obj.currentCircuit.RepairInstance();
                    await obj.SetItem(obj.currentCircuit, true);
                }
            }
            // Runs only after every awaited reload has finished.
            this.UpdateCircuits();
        }

        public async void ClearCircuits()
        {
            LecteurCircuit[] array = circuitsPanels;
            foreach (LecteurCircuit obj in array)
            {
                await obj.SetItem(null, true);
            }
            this.UpdateCircuits();
        }
    }
}
