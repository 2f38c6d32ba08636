/*
 * Repairs every inserted circuit and runs an endless polling loop that mirrors the readers'
 * contents into config_sc_CURRENT, one slot per entry of circuitsPanels in list order. On each
 * tick the loop recomputes the missing and defective flags. Only when a slot or a flag has changed
 * does it store the flags and compare the current configuration with config_sc_normal and
 * config_sc_antiXanaMk13. A match with an enabled config_sc_antiXanaMk13 locks all panels.
 */
using System.Collections;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Callers cannot await this async void method. Readers are handled one at a time, and each
        /// SetItem is awaited before the next circuit is repaired, so UpdateCircuits runs only
        /// after every reader is done. Empty readers are skipped.
        /// </summary>
        private async void RepairAllCircuits()
        {
            foreach (LecteurCircuit lecteurCircuit in circuitsPanels)
            {
                if (lecteurCircuit.currentCircuit != null)
                {
					// Each inserted circuit is repaired and then re-inserted
					// through SetItem before the status is refreshed.
					lecteurCircuit.currentCircuit.RepairInstance();
					await lecteurCircuit.SetItem(lecteurCircuit.currentCircuit, true);
                }
            }
			UpdateCircuits();
        }

        /// <summary>
        /// Runs as a Unity coroutine with no exit of its own, checking the readers every 0.1
        /// seconds until the coroutine is stopped.
        /// </summary>
        IEnumerator iEnumerator_runOver()
        {
            while (true)
            {
                yield return new WaitForSeconds(.1f);
                var _hasMissingCircuits = false;
                var _hasDefectiveCircuits = false;
                var _forceUpdate_ConfigSC = false;
                // i is the slot index in config_sc_CURRENT. It advances for every reader, skipped
                // ones included, so slot n always belongs to the nth reader.
                int i = 0;
                foreach (LecteurCircuit lecteurCircuit in circuitsPanels)
                {
                    // A reader that is not fully closed counts as missing even if a circuit sits
                    // in it. For example, opening a reader whose slot held a circuit makes
                    // GetObject return non-null, which forces an update before the slot is
                    // cleared.
                    if (lecteurCircuit.interactiveElement.openCloseStatus != OpenCloseStatus.Closed ||
                        lecteurCircuit.currentCircuit == null)
                    {
                        if (config_sc_CURRENT.GetObject(i) != null)
                        {
                            _forceUpdate_ConfigSC = true;
                        }
                        config_sc_CURRENT.Set(i, null);
                        _hasMissingCircuits = true;
                        i++;
                        continue;
                    }
                    
                    if (lecteurCircuit.currentCircuit.isDamaged)
                    {
                        _hasDefectiveCircuits = true;
                    }
                    if (config_sc_CURRENT.GetObject(i) != lecteurCircuit.currentCircuit.item)
                    {
                        _forceUpdate_ConfigSC = true;
                    }
                    config_sc_CURRENT.Set(i, lecteurCircuit.currentCircuit);
                    i++;
                }

                // While nothing changes this branch is skipped, so the logs and LockAllPanels do
                // not repeat on every tick.
                if (_forceUpdate_ConfigSC || _hasDefectiveCircuits != hasDefectiveCircuits || _hasMissingCircuits != hasMissingCircuits)
                {
                    Debug.Log("change detected");
                    hasDefectiveCircuits = _hasDefectiveCircuits;
                    hasMissingCircuits = _hasMissingCircuits;
                    if (hasDefectiveCircuits || hasMissingCircuits)
                    {
                        Debug.Log("has defective or missing circuits");
                    }
                    if (config_sc_normal != null && config_sc_CURRENT.IsEqualTo(config_sc_normal) && config_sc_normal.enabled)
                    {
                        Debug.Log("recognized config_sc_normal");
                    }
                    if (config_sc_antiXanaMk13 != null && config_sc_CURRENT.IsEqualTo(config_sc_antiXanaMk13) && config_sc_antiXanaMk13.enabled)
                    {
                        Debug.Log("recognized config_multiAgentMK13");
                        LockAllPanels();
                    }
                }
                
                // Runs on every tick, whether or not a change was detected.
                PrgScStatus.OnRealCircuitsUpdated();
            }
        }
    }
}
