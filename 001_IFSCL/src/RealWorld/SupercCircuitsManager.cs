/*
 * Manages the circuit panels and the circuit configuration they hold, through a static Instance
 * that is set in Awake and used by the static entry points. Repair and damage run as coroutines.
 * Each one closes every panel's switch, sets the shared isUpdatingCircuits flag and overwrites
 * every slot of config_sc_CURRENT with Alpha. It then waits, reopens the panels and clears the
 * flag. SetRequiredConfig stores a target configuration. When the current one differs, it raises
 * the calibration-confirmation flag and, once the scene has finished initialising, asks the status
 * program to check against it.
 */
using System.Collections;
using System.Collections.Generic;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class SupercCircuitsManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake and dereferenced without a check by LoadFromSaveGame and
        /// SpawnCircuitConfig_static, so those need Awake to have run; RAZ_FromRestart returns
        /// early instead.
        /// </summary>
        public static SupercCircuitsManager Instance;
        public LecteurCircuit[] circuitsPanels;

        public bool hasDefectiveCircuits;
        public bool hasMissingCircuits;
        public bool hasLockedCircuits = true;

        public ScCircuitConfig config_sc_normal;
        public ScCircuitConfig config_sc_prologueStart;
        public ScCircuitConfig config_sc_antiXanaMk13;
        /// <summary>
        /// Repair, damage and restart overwrite this array in place, so every holder of this config
        /// object sees the new values.
        /// </summary>
        public ScCircuitConfig config_sc_CURRENT;
        public ScCircuitConfig requiredConfig;
        
        public ScConfigNames[] GetCurrentConfigNames() => config_sc_CURRENT.circuits;


        public bool initEnd;

        /// <summary>
        /// Static, so shared by all instances; it stays true from the moment the slots are reset
        /// until the panels reopen.
        /// </summary>
        public static bool isUpdatingCircuits;

        
        public void Awake()
        {
            Instance = this;
        }
        public void UpdateCircuits()
        {
            StartCoroutine(DoCircuitsUpdate());
        }
        

        
        public void SetRequiredConfig (ScCircuitConfig _config)
        {
            if (requiredConfig != _config)
            {
                if (_config == null) { Debug.Log("SetRequiredConfig to NULL"); }
                else
                {
                    Debug.Log("SetRequiredConfig " + _config.name); 
                }

                requiredConfig = _config;
            }

            // This comparison runs even when _config equals the stored requirement, so repeating a
            // call raises the calibration flag again.
            if (config_sc_CURRENT.IsEqualTo(_config) == false)
            {
                PrgScStatus.confirmCalibrationRequired = true;
                Debug.Log("confirmCalibrationRequired Set to true");

                // Before scene initialisation ends only the flag is set; the check happens later.
                if (GameScene.initEnd)
                {
                    ProgramsF.GetA_SC<PrgScStatus>().CheckUpdateTo_RequiredConfig();
                }
            }
        }

         
        public void RepairCircuits()
        {
            StartCoroutine(RepairCircuitsRoutine());
        }

        
        IEnumerator RepairCircuitsRoutine()
        {
            for (int i = 0; i < circuitsPanels.Length; i++)
            {
                var panel = circuitsPanels[i];
                // Application.isPlaying is passed through, so outside play mode the call receives
                // false.
                panel.switchInteractor.Close(UnityEngine.Application.isPlaying);
            }

            isUpdatingCircuits = true;
            if (Instance)
            {
                for (int i = 0; i < Instance.config_sc_CURRENT.circuits.Length; i++)
                {
                    Instance.config_sc_CURRENT.circuits[i] = ScConfigNames.Alpha;
                }
                    
            }

            // All panels close in the same frame and stay closed for 1.8 seconds; a separate
            // coroutine then reopens them.
            yield return new WaitForSeconds(1.8f);
            

            StartCoroutine(ReopenPanelsRoutine());
        }
        
        
        IEnumerator ReopenPanelsRoutine()
        {
            foreach (var panel in circuitsPanels)
            {
                panel.switchInteractor.Open(UnityEngine.Application.isPlaying);
            }
            
            isUpdatingCircuits = false;
            
            // Only makes this an iterator; all panels reopen within a single frame.
            yield break;
        }
        
        
        public void DamageCircuits()
        {
            StartCoroutine(DamageCircuitsRoutine());
        }

        IEnumerator DamageCircuitsRoutine()
        {
            // Panels close one at a time, each followed by a 0.15 s wait. With 8 panels, closing
            // takes 1.2 s, the hold lasts 15 s and reopening takes 1.2 s, about 17.4 s in all.
            for (int i = 0; i < circuitsPanels.Length; i++)
            {
                var panel = circuitsPanels[i];

                panel.switchInteractor.Close(UnityEngine.Application.isPlaying);

                yield return new WaitForSeconds(0.15f);
            }

            isUpdatingCircuits = true;
            if (Instance)
            {
                for (int i = 0; i < Instance.config_sc_CURRENT.circuits.Length; i++)
                {
                    Instance.config_sc_CURRENT.circuits[i] = ScConfigNames.Alpha;
                }
                    
            }

            yield return new WaitForSeconds(15);


            // Reopens in reverse order, starting with the last panel.
            for (int i = circuitsPanels.Length - 1; i > -1; i--)
            {
                var panel = circuitsPanels[i];
                panel.switchInteractor.Open(UnityEngine.Application.isPlaying);

                yield return new WaitForSeconds(0.15f);
            }
            
            isUpdatingCircuits = false;
        }


        public static void LoadFromSaveGame(ScConfigNames[] _circuits, bool _hasMissing, bool _hasDefective, bool _hasLocked)
        {
            Instance.hasDefectiveCircuits = _hasDefective;
            Instance.hasMissingCircuits = _hasMissing;

            // Going through Lock/UnlockAllPanels updates the panels themselves as well as the
            // flag.
            if (_hasLocked) { Instance.LockAllPanels(); }
            else { Instance.UnlockAllPanels(); }
            
            // Spawns with update on and auto-calibration off.
            Instance.SpawnCircuitConfig(_circuits, true, false);
        }

        public static void SpawnCircuitConfig_static(ScCircuitConfig _config, bool andUpdate, bool andAutoCalibrate)
        {
            Instance.SpawnCircuitConfig(_config, andUpdate, andAutoCalibrate);
        }

        public static void RAZ_FromRestart()
        {
            // Cleared even when Instance is missing. The slots are reset to None here, not to
            // Alpha as in repair and damage.
            isUpdatingCircuits = false;
            if (!Instance) { return; }

            for (int i = 0; i < Instance.config_sc_CURRENT.circuits.Length; i++)
            {
                Instance.config_sc_CURRENT.circuits[i] = ScConfigNames.None;
            }
        }

        #region Other

        public void OpenAll()
        {
            foreach (var panel in circuitsPanels)
            {
                panel.switchInteractor.Open(UnityEngine.Application.isPlaying);
            }
        }


        public void LockAllPanels()
        {
            hasLockedCircuits = true;
            Debug.Log("LockAllPanels");
            
            foreach (var panel in circuitsPanels)
            {
                panel.Lock();
            }
        }
        
        public void UnlockAllPanels()
        {
            hasLockedCircuits = false;
            Debug.Log("UnlockAllPanels");

            foreach (var panel in circuitsPanels)
            {
                panel.Unlock();
            }
        }
        
        #endregion
        
        #region internals


        private void AfterSpawn(bool andAutoCalibrate)
        {
            // Does nothing before scene initialisation ends. It calibrates only when asked to and
            // the calibration matches, and it always checks the required config.
            if (GameScene.initEnd == false) { return; }
            if (andAutoCalibrate && PrgScStatus.IsCalibrationMatching())
            {
                ProgramsF.GetA_SC<PrgScStatus>().CallCalibration(false);
            }
            
            ProgramsF.GetA_SC<PrgScStatus>().CheckUpdateTo_RequiredConfig();
        }
        
        #endregion
        

    }
}
