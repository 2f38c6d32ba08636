/*
 * Both methods fill each circuit panel in array order from a configuration, keeping a panel's item
 * when it already matches and otherwise replacing it through SetItem, then set its damaged flag.
 * ApplyCircuitConfig takes per-slot items and damage from a config object, while
 * DebugActivateCircuits looks items up by name and clears all damage. isUpdatingCircuits stays
 * true across every awaited SetItem until the pass ends. Both are async void, so callers cannot
 * await completion.
 */
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Panel i reads slot i of _config, and damagedStatus must hold an entry for every panel.
        /// </summary>
        public async void ApplyCircuitConfig(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
        {
            if (Application.isEditor)
            {
                Debug.Log("couldn't spawn FContentPrefab/F" + _config.name);
            }

            isUpdatingCircuits = true;

            int index = 0;
            var circuits = this.circuitsPanels;

            for (int i = 0; i < circuits.Length; i++)
            {
                var circuit = circuits[i];
                if (Application.isEditor)
                {
                    Debug.Log("insert" + circuit.name);
                }

                var CircuitConfig = _config.GetObject(index);

                // A matching item keeps its instance, but its damage flag is still overwritten
                // below.
                if (circuit.currentCircuit == null || circuit.currentCircuit.item != CircuitConfig)
                {
                    var ciblePlural = "ciblePlural";

                    if (CircuitConfig == null)
                    {
                        // An empty slot clears the panel, passing false where a filled slot passes
                        // true.
                        await circuit.SetItem(null, false);
                    }
                    else
                    {
                        var newItemInstance = InventoryItemInstance.CreateNew(CircuitConfig, _config.damagedStatus[index]);

                        await circuit.SetItem(newItemInstance, true);
                        ciblePlural = _config.GetObject(index).nom;
                    }

                    // Only panels whose item was replaced are logged.
                    Debug.Log($"</line-indent>{index}[X]{ciblePlural}");
                }

                if (circuit.currentCircuit != null)
                    if (_config == null)
                        circuit.currentCircuit.isDamaged = true;
                    else
                        circuit.currentCircuit.isDamaged = _config.damagedStatus[index];

                // index advances with i, so it always equals i.
                index++;
            }

            if (andUpdate) UpdateCircuits();
            AutoCalibrate(andAutoCalibrate);

            isUpdatingCircuits = false;
        }

        public async void DebugActivateCircuits(ScConfigNames[] _circuits, bool andUpdate, bool andAutoCalibrate)
        {
            if (Application.isEditor)
            {
                Debug.Log("Survol");
            }

            isUpdatingCircuits = true;

            int index = 0;
            var circuits = this.circuitsPanels;

            for (int i = 0; i < circuits.Length; i++)
            {
                var circuit = circuits[i];

                // _circuits needs at least circuits.Length entries; for example, 4 panels and 3
                // names throw on the fourth.
                var CircuitConfig = ScCircuitConfig.GetObject_FromName(_circuits[index]);

                if (circuit.currentCircuit == null || circuit.currentCircuit.item != CircuitConfig)
                {
                    // Emptiness is decided by GetConfig_FromName, while the item itself comes from
                    // GetObject_FromName.
                    if (ScCircuitConfig.GetConfig_FromName(_circuits[index]) == null)
                    {
                        await circuit.SetItem(null, true);
                    }
                    else
                    {
                        await circuit.SetItem(InventoryItemInstance.CreateNew(CircuitConfig, false), true);
                    }
                }

                // Every occupied panel ends undamaged, whether it was replaced or kept.
                if (circuit.currentCircuit != null)
                    circuit.currentCircuit.isDamaged = false;

                index++;
            }

            if (andUpdate) UpdateCircuits();
            // AutoCalibrate is always called and receives the flag rather than being skipped.
            AutoCalibrate(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
    }
}
