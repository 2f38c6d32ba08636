/*
 * Keeps the circuit readers and the recorded circuit layout in step. A coroutine polls every
 * reader every 0.66 seconds, copies what each open reader holds into config_sc_CURRENT, and tracks
 * whether any board is damaged or missing. When the layout matches a known configuration, it
 * reacts. The spawn methods work the other way: they turn a configuration or a list of board names
 * into items and place them in the readers one at a time through SetPanelsTo. Init sets
 * config_sc_normal as the required configuration and, for a new game, spawns it.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using IFSCL.Programs;
using UnityEngine;
using IFSCL.RealWorld.Inventory;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// The loop runs until the coroutine is stopped. Slots of config_sc_CURRENT are numbered
        /// from 1, so the first panel is slot 1. itemsHaveChanged starts true and is set to false
        /// when any slot's content differs, so false is what triggers the update branch.
        /// </summary>
        private IEnumerator DoCircuitsUpdate()
        {
            while (true)
            {
                yield return new WaitForSeconds(0.66f);

                bool hasDefective = false;
                bool hasMissing = false;
                bool itemsHaveChanged = true;
                int i = 1;
                foreach (LecteurCircuit panel in circuitsPanels)
                {
                    // A closed reader counts as empty, even if a board sits in it. Its slot is
                    // cleared and it counts as missing.
                    if (panel.interactiveElement.openCloseStatus != OpenCloseStatus.Open
                        || panel.currentCircuit == null)
                    {
                        if (config_sc_CURRENT.GetObject(i) != null)
                        {
                            itemsHaveChanged = false;
                        }

                        config_sc_CURRENT.Set(i, null);
                    } else
                    {
                        if (panel.currentCircuit.isDamaged) hasDefective = true;
                        if (config_sc_CURRENT.GetObject(i) != panel.currentCircuit.item) itemsHaveChanged = false;
                        config_sc_CURRENT.Set(i, panel.currentCircuit);
                    }

                    if (panel.interactiveElement.openCloseStatus != OpenCloseStatus.Open
                        || panel.currentCircuit == null)
                        hasMissing = true;
                        
                    i++;
                }

                // This branch runs when a slot changed or when either the damaged flag or the
                // missing flag flipped since the last tick. Because the flags are stored here, an
                // unchanged layout does not log or lock again.
                if (itemsHaveChanged == false || hasDefective != this.hasDefectiveCircuits ||
                    hasMissing != this.hasMissingCircuits)
                {
                    Debug.Log("<color=yellow>CIRCUITS UPDATE</color>");
                    this.hasDefectiveCircuits = hasDefective;
                    this.hasMissingCircuits = hasMissing;

                    if (hasDefectiveCircuits || hasMissingCircuits)
                    {
                        Debug.Log("<color=orange>DEFECTIVE CIRCUITS !</color>");
                    }

                    if (config_sc_normal != null
                        && config_sc_CURRENT.IsEqualTo(config_sc_normal) && config_sc_normal.enabled)
                    {
                        Debug.Log("<color=yellow>CHECKING NORMAL OK</color>");
                    }

                    // If config_sc_antiXanaMk13 is enabled and the layout matches it, every panel
                    // is locked.
                    if (config_sc_antiXanaMk13 != null
                        && config_sc_CURRENT.IsEqualTo(config_sc_antiXanaMk13)
                        && config_sc_antiXanaMk13.enabled)
                    {
                        Debug.Log("<color=orange>CORRECT IS ANTI XANA 1.3</color>");
                        LockAllPanels();
                    }
                }
                
                // This call runs on every tick, whether or not anything changed.
                PrgScStatus.OnRealCircuitsUpdated();
            }
        }
        
        /// <summary>
        /// Boards are spawned, with auto-calibration, only when VarG.currentGameLoadedFromAnySave
        /// is -1. initEnd is set last.
        /// </summary>
        public void Init()
        {
            LockAllPanels();
            SetRequiredConfig(config_sc_normal);
            
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                SpawnRequiredConfig(true);
            }
            
            initEnd = true;
        }
        
        public void CloseAll()
        {
            foreach (LecteurCircuit panel in circuitsPanels)
            {
                panel.switchInteractor.Close(Application.isPlaying);
            }
        }

        /// <summary>
        /// Returns a fixed eight-slot array in panel order. A held board maps to the enum member
        /// whose name equals the board's name with "scCircuit" removed, so "scCircuitAlpha" gives
        /// Alpha. An empty reader gives None. A board with no matching member leaves its slot at
        /// the enum's default value.
        /// </summary>
        public ScConfigNames[] GetCurrentConfigNames_AndAddOnesIn_OpenPanels()
        {
            ScConfigNames[] cs = new ScConfigNames[8];

            int index = 0;
            foreach (LecteurCircuit panel in circuitsPanels)
            {
                if (panel.currentCircuit != null)
                {
                    foreach (ScConfigNames circuit in ((ScConfigNames[]) Enum.GetValues(typeof(ScConfigNames))))
                    {
                        if (circuit.ToString() == panel.currentCircuit.GetNom().Replace("scCircuit", ""))
                        {
                            cs[index] = circuit;
                            break;
                        }
                    }
                }
                else cs[index] = ScConfigNames.None;

                index++;
            }

            return cs;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it. hasLockedCircuits is set before the
        /// first await.
        /// </summary>
        public async void RemoveCircuits()
        {
            hasLockedCircuits = true;

            Debug.Log("<color=cyan>CIRCUIT REMOVED</color>");

            // Each reader drops its board (SetItem with null destroys the shown object and
            // reopens the insert zone), one reader after the other.
            foreach (LecteurCircuit panel in circuitsPanels)
            {
                if (panel.currentCircuit != null)
                {
                    await panel.SetItem(null, true);
                }
            }
        }

        /// <summary>
        /// Goes through Instance. andUpdate is always true here, so config_sc_CURRENT takes the
        /// required config once the boards are placed.
        /// </summary>
        public static void SpawnRequiredConfig(bool andAutoCalibrate)
        {
            Instance.SpawnCircuitConfig(Instance.requiredConfig, true, andAutoCalibrate);
        }
        
        public async void SpawnCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            // requiredConfig is recorded first, so it is updated even when the method returns
            // early below.
            if (requiredConfig != _config)
            {
                if(_config == null)
                    Debug.Log("<color=orange>No circuit to spawn</color>");
                else
                    Debug.Log("<color=cyan>Spawning new circuits : " + _config.name + "</color>");
                
                requiredConfig = _config;
            }
            
            // If the recorded layout differs from _config, no boards are placed. Instead,
            // calibration confirmation is cleared and, once GameScene has finished init, the
            // PrgScStatus program is asked to check the readers against the required config.
            if (!config_sc_CURRENT.IsEqualTo(_config))
            {
                PrgScStatus.confirmCalibrationRequired = false;
                Debug.Log("combat annulé, pas de cible disponible du côté des attaqués");
                if (GameScene.initEnd)
                    ProgramsF.GetA_SC<PrgScStatus>().CheckUpdateTo_RequiredConfig();
                
                return;
            }

            hasLockedCircuits = true;

            // config_sc_CURRENT is replaced only after every reader has been set, and only when
            // andUpdate is true.
            await SetPanelsTo(_config.circuits, _config.damagedStatus);

            if (andUpdate)
            {
                config_sc_CURRENT = _config;
            }
        }

        /// <summary>
        /// Puts the named boards back into the readers, as a saved game lists them (undamaged),
        /// then lets the polling loop rebuild the current layout when asked.
        /// </summary>
        public async void SpawnCircuitConfig(ScConfigNames[] _circuits, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            // isUpdatingCircuits stays set across the awaited reader changes, UpdateCircuits and
            // AfterSpawn.
            isUpdatingCircuits = true;
            await SetPanelsTo(_circuits, null);
            if (andUpdate)
            {
                UpdateCircuits();
            }
            AfterSpawn(andAutoCalibrate);
            isUpdatingCircuits = false;
        }

        /// <summary>
        /// Readers are handled in panel order; slot i names the board of panel i. A reader already
        /// holding the named board is left alone, one holding another board drops it, and an empty
        /// slot leaves the reader empty.
        /// </summary>
        private async Task SetPanelsTo(ScConfigNames[] _circuits, bool[] _damaged)
        {
            // The loop stops at the shorter of the two arrays. With eight panels and six names,
            // panels seven and eight are left untouched.
            for (int i = 0; i < circuitsPanels.Length && i < _circuits.Length; i++)
            {
                LecteurCircuit panel = circuitsPanels[i];
                ScConfigNames wanted = _circuits[i];
                InventoryItem wantedItem = wanted == ScConfigNames.None ? null : ScCircuitConfig.GetObject_FromName(wanted);

                // A reader that already holds the wanted item keeps its board, including that
                // board's damage state.
                if (panel.currentCircuit != null && panel.currentCircuit.item == wantedItem)
                {
                    continue;
                }

                if (wantedItem == null)
                {
                    await panel.SetItem(null, true);
                }
                else
                {
                    // Damage is read only from a non-null array with an entry at i. With null, as
                    // from the name-list overload, every new board is undamaged.
                    bool damaged = _damaged != null && i < _damaged.Length && _damaged[i];
                    // Each board is a new instance. Each SetItem is awaited, so the readers change
                    // one after another.
                    await panel.SetItem(InventoryItemInstance.CreateNew(wantedItem, damaged), true);
                }
            }
        }
    }
}
