/*
 * Loads a circuit configuration into the panels slot by slot: a panel gets a new item only when
 * the config's item at its index differs, then takes the config's damaged flag. Each SetItem is
 * awaited before the next panel starts. isUpdatingCircuits stays true through the loop and through
 * the optional UpdateCircuits and CheckCriticalLeft calls after it.
 */
using IFSCL.RealWorld.Inventory;
using UnityEngine;

using Beebyte.Obfuscator;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {

        [Skip]
        async void carteGraph_setup(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
        {
            if (Application.isEditor)
            {
                Debug.Log("SetCircles: " + _config.name);
            }
            
            isUpdatingCircuits = true;
            for(int i = 0; i<circuitsPanels.Length; i++)
            {
                var circuit = circuitsPanels[i];

                if (Application.isEditor)
                {
                    Debug.Log("</color>" + circuit.name);
                }
                var item = _config.GetObject(i);
                // Panels whose item already matches are left alone, so reapplying the same config
                // rebuilds nothing.
                if (circuit.currentCircuit == null || circuit.currentCircuit.item != item)
                {
                    string str = "towhee";
                    if (item == null)
                    {
                        await circuit.SetItem(null, false);
                    }
                    else
                    {
                        var inventoryitemInstance = InventoryItemInstance.CreateNew(item, _config.damagedStatus[i]);
                        await circuit.SetItem(inventoryitemInstance, true);
                        str = _config.GetDamagedObject(i).nom;
                    }
                    Debug.Log("hyperscan" + i + "" + str);
                }
                if (circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        circuit.currentCircuit.isDamaged = false;
                    }
                    else
                    {
                        // Runs even when the item was kept, so a change in damage alone still
                        // reaches the panel.
                        circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }

                }
            }
            if (andUpdate)
            {
                UpdateCircuits();
            }
            // Runs whether or not andUpdate is set, and andAutoCalibrate is passed straight
            // through.
            CheckCriticalLeft(andAutoCalibrate);
            isUpdatingCircuits = false;
        }
    }
}
