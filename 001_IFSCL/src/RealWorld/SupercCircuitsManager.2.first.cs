using System;
using System.Collections;
using System.Threading.Tasks;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Polls every 0.66 seconds for the life of the coroutine and mirrors the panels into the
        /// current layout.
        /// </summary>
        private IEnumerator DoCircuitsUpdate()
        {
            while (true)
            {
                // The flag is cleared whenever a slot's content differs from the stored layout, so
                // false means something changed since the last pass.
                yield return new WaitForSeconds(0.66f);

                bool hasDefective = false;
                bool hasMissing = false;
                bool itemsHaveChanged = true;
                // Layout slots are numbered from 1 in panel order, so the first panel maps to slot
                // 1.
                int i = 1;
                foreach (LecteurCircuit panel in circuitsPanels)
                {
                    if (panel.interactiveElement.openCloseStatus != OpenCloseStatus.Open
                        || panel.currentCircuit == null)
                    {
                        // A slot that held a board and is now closed or empty counts as a change;
                        // one that was already empty does not.
                        if (config_sc_CURRENT.GetObject(i) != null)
                        {
                            itemsHaveChanged = false;
                        }

                        config_sc_CURRENT.SetObject(i, null);
                    } else
                    {
                        if (panel.currentCircuit.isDamaged) hasDefective = true;
                        if (config_sc_CURRENT.GetItem(i) != panel.currentCircuit.item) itemsHaveChanged = false;
                        config_sc_CURRENT.SetCircuit(i, panel.currentCircuit);
                    }

                    // A closed panel counts as missing even when a board sits inside it.
                    if (panel.interactiveElement.openCloseStatus != OpenCloseStatus.Open
                        || panel.currentCircuit == null)
                        hasMissing = true;
                        
                    i++;
                }

                // Logging and the layout checks run only on a change in contents, defect state or
                // missing state, not on every tick.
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

                    if (config_sc_antiXanaMk13 != null
                        && config_sc_CURRENT.IsEqualTo(config_sc_antiXanaMk13)
                        && config_sc_antiXanaMk13.enabled)
                    {
                        Debug.Log("<color=orange>CORRECT IS ANTI XANA 1.3</color>");
                        // Panels are locked only while the current layout matches this enabled
                        // layout; a disabled or unset layout never locks them.
                        LockAllPanels();
                    }
                }
                
                // The status program is refreshed on every tick, whether or not anything changed.
                PrgScStatus.RefreshStatus();
            }
        }
        
        public void Init()
        {
            LockAllPanels();
            SetRequiredConfig(config_sc_normal);
            
            // Boards are spawned only when the game was not loaded from a save, so a loaded game
            // keeps the boards it restored.
            if (VarG.currentGameLoadedFromAnySave == -1)
            {
                SpawnRequiredConfig(true);
            }
            
            // Set last, after the panels are locked and the required layout is set.
            initEnd = true;
        }
        
        /// <summary>
        /// Closes every panel switch, passing whether the game is running.
        /// </summary>
        public void CloseAll()
        {
            foreach (LecteurCircuit panel in circuitsPanels)
            {
                panel.switchInteractor.Close(Application.isPlaying);
            }
        }

        public ScConfigNames[] GetCurrentConfigNames_AndAddOnesIn_OpenPanels()
        {
            // Eight entries are returned; any beyond the panel count, or for a board whose name
            // matches no enum value, keep the enum's default value.
            ScConfigNames[] cs = new ScConfigNames[8];

            int index = 0;
            foreach (LecteurCircuit panel in circuitsPanels)
            {
                if (panel.currentCircuit != null)
                {
                    foreach (ScConfigNames circuit in ((ScConfigNames[]) Enum.GetValues(typeof(ScConfigNames))))
                    {
                        // A board maps to an enum value when its name without the "scCircuit" part
                        // is exactly that value's name.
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
        /// Fire-and-forget: callers get control back at the first await while boards keep being
        /// removed one by one.
        /// </summary>
        public async void RemoveCircuits()
        {
            hasLockedCircuits = true;
            if (VisionTowerManager.canPlayCircuitsAnim)
            {
                VisionTowerStaticSc.Instance.animatorCircuitLoading.SetBool("On", true);
            }

            Debug.Log("<color=cyan>CIRCUIT REMOVED</color>");
            
            int countLoop = 0;
            foreach (LecteurCircuit panel in circuitsPanels)
            {
                if (panel.currentCircuit != null)
                {
                    // The object is captured first because the board's own reference may no longer
                    // be available after it closes.
                    GameObject toDestroy = panel.currentCircuit.gameObject;
                    
                    await panel.currentCircuit.Close(false);

                    if (toDestroy != null)
                    {
                        Destroy(toDestroy);
                    }
                    
                    countLoop++;

                    // Only the first four removals are followed by a random delay; later ones
                    // follow each other without a pause.
                    if (countLoop < 5)
                    {
                        await Task.Delay(VisionTowerManager.RandomDelay());
                    }
                }
            }
        }

        public static void SpawnRequiredConfig(bool andAutoCalibrate)
        {
            Instance.SpawnCircuitConfig(Instance.requiredConfig, true, andAutoCalibrate);
        }
        
        /// <summary>
        /// Fire-and-forget swap towards a layout: existing boards are closed and destroyed, then
        /// empty panels get the board the layout names for them.
        /// </summary>
        public async void SpawnCircuitConfig(ScCircuitConfig _config, bool andUpdate = false, bool andAutoCalibrate = false)
        {
            // The required layout is replaced only when a different one is passed, so the log runs
            // once per change.
            if (requiredConfig != _config)
            {
                if(_config == null)
                    Debug.Log("<color=orange>No circuit to spawn</color>");
                else
                    Debug.Log("<color=cyan>Spawning new circuits : " + _config.name + "</color>");
                
                requiredConfig = _config;
            }
            
            if (!config_sc_CURRENT.IsEqualTo(_config))
            {
                // When the current layout differs from the target, calibration confirmation is
                // cleared and the status program is asked to act, but only once the scene has
                // finished its own init.
                PrgScStatus.confirmCalibrationRequired = false;
                Debug.Log("combat annulé, pas de cible disponible du côté des attaqués");
                if (GameScene.initEnd)
                    ProgramsF.GetA_SC<PrgScStatus>().CheckUpdateTo_RequiredConfig();
                
                return;
            }

            // Set before any board is touched, so other code sees the panels as busy during the
            // whole swap.
            hasLockedCircuits = true;
            
            if (VisionTowerManager.canPlayCircuitsAnim)
            {
                VisionTowerStaticSc.Instance.animatorCircuitLoading.SetBool("On", true);
            }

            int countLoop = 0;
            // Panels are handled in the fixed order O, 1 to 6; each board is fully closed before
            // it is destroyed and the next one starts.
            for (int i = 1; i <= 7; i++)
            {
                if (panel_O.currentCircuit != null)
                {
                    GameObject toDestroy = panel_O.currentCircuit.gameObject;

                    Debug.Log(panel_O.name + " /currentOc : " + _config.GetCircuits_O());
                    
                    await panel_O.currentCircuit.Close(false);
                    
                    if (toDestroy != null) Destroy(toDestroy);
                    
                    countLoop++;

                    // The delay counter is shared across all panels and passes, so only the first
                    // four removals in the whole swap wait.
                    if (countLoop < 5)  await Task.Delay(VisionTowerManager.RandomDelay());
                }
                
                if (panel_1.currentCircuit != null)
                {
                    GameObject toDestroy = panel_1.currentCircuit.gameObject;
                    
                    Debug.Log(panel_1.name + " /current1 : " + _config.GetCircuits_1());
                    
                    await panel_1.currentCircuit.Close(false);
                    
                    if(toDestroy != null) Destroy(toDestroy);
                    
                    countLoop++;

                    if (countLoop < 5)  await Task.Delay(VisionTowerManager.RandomDelay());
                }
                
                if (panel_2.currentCircuit != null)
                {
                    GameObject toDestroy = panel_2.currentCircuit.gameObject;
                    
                    Debug.Log(panel_2.name + " /current2 : " + _config.GetCircuits_2());
                    
                    await panel_2.currentCircuit.Close(false);

                    if (toDestroy != null) Destroy(toDestroy);
                    
                    countLoop++;

                    if (countLoop < 5)   await Task.Delay(VisionTowerManager.RandomDelay());
                }
                
                if (panel_3.currentCircuit != null)
                {
                    GameObject toDestroy = panel_3.currentCircuit.gameObject;
                    
                    Debug.Log(panel_3.name + " /current3 : " + _config.GetCircuits_3());
                    
                    await panel_3.currentCircuit.Close(false);
                    
                    if(toDestroy != null)
                        Destroy(toDestroy);
                    
                    countLoop++;
                
                    if (countLoop < 5)   await Task.Delay(VisionTowerManager.RandomDelay());
                }
                
                if (panel_4.currentCircuit != null)
                {
                    GameObject toDestroy = panel_4.currentCircuit.gameObject;
                    
                    Debug.Log(panel_4.name + " /current4 : " + _config.GetCircuits_4());
                    
                    await panel_4.currentCircuit.Close(false);

                    if (toDestroy != null) Destroy(toDestroy);
                    
                    countLoop++;

                    if (countLoop < 5)   await Task.Delay(VisionTowerManager.RandomDelay());
                }
                
                if (panel_5.currentCircuit != null)
                {
                    GameObject toDestroy = panel_5.currentCircuit.gameObject;
                    
                    Debug.Log(panel_5.name + " /current5 : " + _config.GetCircuits_5() + " / I " + i);
                    
                    await panel_5.currentCircuit.Close(false);
                    
                    if(toDestroy != null)
                        Destroy(toDestroy);
                    
                    countLoop++;

                    if (countLoop < 5)   await Task.Delay(VisionTowerManager.RandomDelay());
                }
                
                if (panel_6.currentCircuit != null)
                {
                    GameObject toDestroy = panel_6.currentCircuit.gameObject;

                    Debug.Log(panel_6.name + " /current6 : " + _config.GetCircuits_6());
                    
                    await panel_6.currentCircuit.Close(false);

                    if (toDestroy != null) Destroy(toDestroy);
                    
                    countLoop++;

                    if (countLoop < 5)   await Task.Delay(VisionTowerManager.RandomDelay());
                }
            }
            
            
            // A panel is filled only when it is empty and the layout names a board for it; slots
            // set to None stay empty.
            if (panel_O.currentCircuit == null && _config.GetCircuits_O() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_O.InstantiateCircuit(_config.GetCircuits_O());
                
                // Waits a third of the opening duration before switching on, with the result
                // truncated to whole milliseconds: 1.5 gives 499 ms.
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                // Marked open only after the switch call, so the polling loop does not read it as
                // present before that.
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }
            if (panel_1.currentCircuit == null && _config.GetCircuits_1() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_1.InstantiateCircuit(_config.GetCircuits_1());
                
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }
            if (panel_2.currentCircuit == null && _config.GetCircuits_2() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_2.InstantiateCircuit(_config.GetCircuits_2());
                
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }
            if (panel_3.currentCircuit == null && _config.GetCircuits_3() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_3.InstantiateCircuit(_config.GetCircuits_3());
                
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }
            if (panel_4.currentCircuit == null && _config.GetCircuits_4() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_4.InstantiateCircuit(_config.GetCircuits_4());
                
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }
            if (panel_5.currentCircuit == null && _config.GetCircuits_5() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_5.InstantiateCircuit(_config.GetCircuits_5());
                
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }
            if (panel_6.currentCircuit == null && _config.GetCircuits_6() != ScConfigNames.None)
            {
                ScCircuit circuitToSpawn = panel_6.InstantiateCircuit(_config.GetCircuits_6());
                
                await Task.Delay((int) (circuitToSpawn.openingDuration * 333f));
                
                circuitToSpawn.SwitchEtat(true, andAutoCalibrate, true);
                
                circuitToSpawn.ChangeOpenCloseStatus(OpenCloseStatus.Open);
            }

            // The current layout is replaced by the target only when an update is requested;
            // otherwise the polling loop rebuilds it from the panels.
            if (andUpdate)
            {
                panel_O.currentCircuit.UpdateColor();
                panel_1.currentCircuit.UpdateColor();
                panel_2.currentCircuit.UpdateColor();
                panel_3.currentCircuit.UpdateColor();
                panel_4.currentCircuit.UpdateColor();
                panel_5.currentCircuit.UpdateColor();
                panel_6.currentCircuit.UpdateColor();
                config_sc_CURRENT = _config;
            }
        }
    }
}
