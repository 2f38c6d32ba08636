/*
 * Pushes a circuit configuration onto the manager's row of circuit panels. Each variant walks
 * circuitsPanels in order and looks up the inventory item the config assigns to a slot index. When
 * a panel is empty or holds a different item, it awaits the panel's load call with a fresh
 * instance, or with null to empty it. It then copies the config's per-slot damaged flag onto
 * whatever circuit the panel now holds. Once all panels are done, it optionally runs a circuit
 * update pass and then a spawn-completion call that receives the auto-calibrate flag. The variants
 * differ in their starting panel, their panel-to-slot index mapping, the panel and config methods
 * they call, and whether isUpdatingCircuits is raised during the pass.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Because this is async void, the caller gets control back at the first awaited panel load
        /// and cannot await it or catch its exceptions. Panels then load one after another, and the
        /// update and spawn steps run only after the last one.
        /// </summary>
        async void LoadConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("scStatus_Off"+_config.name);}
            // Raised for the whole pass, including the awaited loads, and lowered only after the
            // spawn step at the end.
            isUpdatingCircuits = true;

            // Slot indices are 1-based here. With three panels, panels[0] reads slot 1, panels[1]
            // slot 2 and panels[2] slot 3, so damagedStatus needs at least four entries or the
            // index throws.
            int i = 1;
            //looping through all circuits and resting config
            foreach (LecteurCircuit _circuit in circuitsPanels)
            {
                if (Application.isEditor) { UnityEngine.Debug.Log(""+_circuit.name);}
                InventoryItem circuit = _config.GetCircuitItem(i);
                // Only panels that are empty or hold a different item are reloaded. A panel
                // already holding the configured item keeps its existing instance but still gets
                // its damaged flag set below.
                if(_circuit.currentCircuit == null || _circuit.currentCircuit.item != circuit)
                {
                    string ajustmentNecessaire = "\n#[W1]loading code block structure: ";
                    if(circuit == null)
                    {
                        // A null item from the config empties the panel instead of loading
                        // anything.
                        await _circuit.AssignItem(null, false);
                    }
                    else
                    {
                        // A new instance is built for every load, seeded with the same slot's
                        // damaged flag.
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateInstance(circuit, _config.damagedStatus[i]);
                        
                        await _circuit.LoadItem(InstanceToAdd, false);
                        // The logged name comes from a second lookup through GetObject rather than
                        // from the item fetched above, and it is read only after the awaited load
                        // has finished.
                        ajustmentNecessaire = _config.GetObject(i).nom;
                    }
                    UnityEngine.Debug.Log("WaitOneYield"+i+"_OverallShadowColor"+ajustmentNecessaire);
                    ajustmentNecessaire = null;
                }
                // Runs whether or not the panel was reloaded, so the config's damage state
                // overrides the panel's previous one. It is skipped when the panel ended up empty.
                if(_circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        _circuit.currentCircuit.isDamaged = false;
                    }
                    else
                    {
                        _circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }


            // The update pass runs only after every panel has finished loading, so it sees the
            // complete new layout.
            if (andUpdate)
            {
                UpdateCircuits();
            }

            // AfterSpawn receives the auto-calibrate choice and runs before the flag is lowered.
            AfterSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
        
        async void ReloadConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("anhinga"+_config.name);}
            // Unlike LoadConfig, the flag is lowered rather than raised at the start, so it reads
            // false while the loads are awaited.
            isUpdatingCircuits = false;
            
            // The pass starts at panels[1], which maps to slot 0, and panels[0] is never touched.
            // With three panels, panels[1] reads slot 0 and panels[2] reads slot 1.
            int i = 0;
            LecteurCircuit[] panels = circuitsPanels;
            int panel = 1;
            while (panel < panels.Length)
            {
                // The post-increment reads the current panel before advancing, so the loop ends
                // after the last index.
                LecteurCircuit ___circuit = panels[panel++];
                if (Application.isEditor) { UnityEngine.Debug.Log("green"+___circuit.name);}
                
                InventoryItem circuit = _config.GetItemForSlot(i);
                if(___circuit.currentCircuit == null || ___circuit.currentCircuit.item != circuit)
                {
                    string loadedName = "alert_";
                    if(circuit == null)
                    {
                        await ___circuit.PlaceItem(null, false);
                    }
                    else
                    {
                        // CreateNew builds the instance here, where LoadConfig uses
                        // CreateInstance.
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateNew(circuit, _config.damagedStatus[i]);
                       
                        await ___circuit.InsertItem(InstanceToAdd, false);
                        // The logged name is fetched again through GetItemForSlot with the same
                        // slot index.
                        loadedName = _config.GetItemForSlot(i).nom;
                    }
                    UnityEngine.Debug.Log("."+i+"_Interpolation"+loadedName);
                    loadedName = null;
                }
                if(___circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        ___circuit.currentCircuit.isDamaged = false;
                    }
                    else
                    {
                        ___circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }

            if (andUpdate)
            {
                UpdateCircuits();
            }

            // FinishSpawn is the closing step here, in place of AfterSpawn.
            FinishSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
        
        async void RestoreConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("_"+_config.name);}
            // Raised for the duration of the pass, as in LoadConfig.
            isUpdatingCircuits = true;
            
            // Panel and slot indices start together at 1, so panels[k] reads slot k and
            // damagedStatus[k], and panels[0] is neither loaded nor flagged.
            int i = 1;
            LecteurCircuit[] panels = circuitsPanels;
            int panel = 1;
            while (panel < panels.Length)
            {
                LecteurCircuit ___circuit = panels[panel++];
                if (Application.isEditor) { UnityEngine.Debug.Log(""+___circuit.name);}
                
                InventoryItem circuit = _config.GetObject(i);
                if(___circuit.currentCircuit == null || ___circuit.currentCircuit.item != circuit)
                {
                    string tooMuchTimeElapsedSinceClickMillieu = "{0:00}";
                    if(circuit == null)
                    {
                        // Both the clearing call and the loading call pass true as the second
                        // argument, where LoadConfig passes false.
                        await ___circuit.LoadItem(null, true);
                    }
                    else
                    {
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateNew(circuit, _config.damagedStatus[i]);
                       
                        await ___circuit.LoadItem(InstanceToAdd, true);
                        tooMuchTimeElapsedSinceClickMillieu = _config.GetObject(i).nom;
                    }
                    UnityEngine.Debug.Log("NOTFOUND"+i+"TOTAL of them: "+tooMuchTimeElapsedSinceClickMillieu);
                    tooMuchTimeElapsedSinceClickMillieu = null;
                }
                if(___circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        ___circuit.currentCircuit.isDamaged = false;
                    }
                    else
                    {
                        ___circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }


            if (andUpdate)
            {
                UpdateCircuits();
            }

            // CompleteSpawn closes this variant and receives the auto-calibrate flag.
            CompleteSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
        
        async void SyncConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("GameScene.Instance.gameObject DOESNT EXIST ANYMORE as Expected"+_config.name);}
            // The flag is lowered at the start, so it reads false throughout the awaited loads.
            isUpdatingCircuits = false;
            
            // All panels are walked with 1-based slots, the same mapping as LoadConfig.
            int i = 1;
            foreach (LecteurCircuit ___circuit in circuitsPanels)
            {
                if (Application.isEditor) { UnityEngine.Debug.Log(""+___circuit.name);}
                
                InventoryItem circuit = _config.GetSlotItem(i);
                if(___circuit.currentCircuit == null || ___circuit.currentCircuit.item != circuit)
                {
                    string detson = "yumihouse";
                    if(circuit == null)
                    {
                        // Emptying goes through MountItem, while loading a new instance goes
                        // through InstallItem.
                        await ___circuit.MountItem(null, false);
                    }
                    else
                    {
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateNew(circuit, _config.damagedStatus[i]);
                       
                        await ___circuit.InstallItem(InstanceToAdd, false);
                        // The name is looked up with GetItemForSlot, while the loaded item came
                        // from GetSlotItem.
                        detson = _config.GetItemForSlot(i).nom;
                    }
                    UnityEngine.Debug.Log("cannotExtractInfoFromX"+i+"bluethroat"+detson);
                    detson = null;
                }
                if(___circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        ___circuit.currentCircuit.isDamaged = false;
                    }
                    else
                    {
                        ___circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }

            
            if (andUpdate)
            {
                UpdateCircuits();
            }

            FinishSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
        
        async void RefreshConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("incorrectValue"+_config.name);}
            // Raised for the duration of the pass.
            isUpdatingCircuits = true;
            
            int i = 1;
            foreach (LecteurCircuit ___circuit in circuitsPanels)
            {
                if (Application.isEditor) { UnityEngine.Debug.Log("{0:0000} | {1:0000}"+___circuit.name);}
                
                // All panels are walked with 1-based slots, and the item comes from
                // FindCircuitItem.
                InventoryItem circuit = _config.FindCircuitItem(i);
                if(___circuit.currentCircuit == null || ___circuit.currentCircuit.item != circuit)
                {
                    string huh = "";
                    if(circuit == null)
                    {
                        // Emptying uses LoadItem with false, while loading uses PutItem with true.
                        await ___circuit.LoadItem(null, false);
                    }
                    else
                    {
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateNew(circuit, _config.damagedStatus[i]);
                       
                        await ___circuit.PutItem(InstanceToAdd, true);
                        // The logged name comes from GetSlotItem with the same index.
                        huh = _config.GetSlotItem(i).nom;
                    }
                    UnityEngine.Debug.Log("tour"+i+"clapsLeft"+huh);
                    huh = null;
                }
                if(___circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        // On this path the flag is set to true, where LoadConfig sets false.
                        ___circuit.currentCircuit.isDamaged = true;
                    }
                    else
                    {
                        ___circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }

            if (andUpdate)
            {
                // RefreshCircuits, not UpdateCircuits, is the optional follow-up here and in the
                // two variants below.
                RefreshCircuits();
            }

            // AfterSpawn runs last with the auto-calibrate flag, as in LoadConfig.
            AfterSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }

        async void ResetConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("SET SELECTED METEOR = "+_config.name);}
            // Raised for the duration of the pass.
            isUpdatingCircuits = true;
           
            // This variant is zero-based on both sides, so panels[k] reads slot k and
            // damagedStatus[k], and damagedStatus needs one entry per panel.
            int i = 0;
            LecteurCircuit[] panels = circuitsPanels;
            int panel = 0;
            while (panel < panels.Length)
            {
                LecteurCircuit ___circuit = panels[panel++];
                if (Application.isEditor) { UnityEngine.Debug.Log("obj_"+___circuit.name);}
                
                InventoryItem circuit = _config.FindCircuitItem(i);
                if(___circuit.currentCircuit == null || ___circuit.currentCircuit.item != circuit)
                {
                    string impoInterfaceUtilisation = "impoInterfaceUtilisation";
                    if(circuit == null)
                    {
                        // Emptying and loading both go through PutItem with false.
                        await ___circuit.PutItem(null, false);
                    }
                    else
                    {
                        // CreateInstance builds the instance here, as in LoadConfig.
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateInstance(circuit, _config.damagedStatus[i]);
                       
                        await ___circuit.PutItem(InstanceToAdd, false);
                        // The logged name comes from LookupCircuitItem with the same index.
                        impoInterfaceUtilisation = _config.LookupCircuitItem(i).nom;
                    }
                    UnityEngine.Debug.Log("skidbladnirNeedsToBeCreatedInSameTime"+i+"no PP_Real Influence"+impoInterfaceUtilisation);
                    impoInterfaceUtilisation = null;
                }
                if(___circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        ___circuit.currentCircuit.isDamaged = true;
                    }
                    else
                    {
                        ___circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }

    
            if (andUpdate)
            {
                RefreshCircuits();
            }
           
            // FinishSpawn runs after the optional refresh and before the flag is lowered.
            FinishSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
        
        async void SwapConfig(ScCircuitConfig _config, bool andUpdate,bool andAutoCalibrate)
        {
            if (Application.isEditor) { UnityEngine.Debug.Log("swiftlet"+_config.name);}
            // The flag is lowered at the start, so it reads false while the loads are awaited.
            isUpdatingCircuits = false;
           
            // As in ReloadConfig, panels[1] maps to slot 0 and panels[0] is skipped.
            int i = 0;
            LecteurCircuit[] panels = circuitsPanels;
            int panel = 1;
            while (panel < panels.Length)
            {
                LecteurCircuit ___circuit = panels[panel++];
                if (Application.isEditor) { UnityEngine.Debug.Log("Unconscious"+___circuit.name);}
                
                InventoryItem circuit = _config.FindCircuitItem(i);
                if(___circuit.currentCircuit == null || ___circuit.currentCircuit.item != circuit)
                {
                    string selectBlockEdit = "selectBlockEdit";
                    if(circuit == null)
                    {
                        // Emptying goes through StoreItem with true, while loading goes through
                        // SetItem with false.
                        await ___circuit.StoreItem(null, true);
                    }
                    else
                    {
                        InventoryItemInstance InstanceToAdd = InventoryItemInstance.CreateInstance(circuit, _config.damagedStatus[i]);
                       
                        await ___circuit.SetItem(InstanceToAdd, false);
                        // The logged name comes from GetCircuitItem, while the item came from
                        // FindCircuitItem.
                        selectBlockEdit = _config.GetCircuitItem(i).nom;
                    }
                    UnityEngine.Debug.Log("couldn't find place in elevator for "+i+"mazeClosed"+selectBlockEdit);
                    selectBlockEdit = null;
                }
                if(___circuit.currentCircuit != null)
                {
                    if (_config == null)
                    {
                        ___circuit.currentCircuit.isDamaged = true;
                    }
                    else
                    {
                        ___circuit.currentCircuit.isDamaged = _config.damagedStatus[i];
                    }
                }
                i++;
            }


            if (andUpdate)
            {
                RefreshCircuits();
            }

            // FinishSpawn closes the pass with the auto-calibrate flag.
            FinishSpawn(andAutoCalibrate);

            isUpdatingCircuits = false;
        }
    }
}
