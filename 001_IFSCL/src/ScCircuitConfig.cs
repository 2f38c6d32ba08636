/*
 * Keeps an eight-slot circuit layout as asset data, plus a static registry of every such asset
 * loaded through Addressables under the "scCircuits" label. Task_LOAD must finish before GetByID
 * or Raz_FromRestart are useful, since both walk the static liste, which starts empty. Set maps an
 * inventory item to an enum slot by stripping the "scCircuit" prefix, and GetObject and
 * GetObject_FromName reverse this by adding the prefix back. IsEqualTo compares two layouts slot
 * by slot.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IFSCL.RealWorld.Inventory;
using UnityEngine;
using UnityEngine.Events;
 using Debug = UnityEngine.Debug;
namespace IFSCL
{
    [Serializable]
    [CreateAssetMenu(fileName = "ScCircuitConfig", menuName = "Immu/ScCircuitConfig")]
    public class ScCircuitConfig : ScriptableObject
    {
        [SerializeField]
        public static ScCircuitConfig[] liste = new ScCircuitConfig[0x0];

        public int identifiant = -0x1;
        /// <summary>
        /// circuits and damagedStatus are parallel arrays: index i in both describes the same slot.
        /// </summary>
        public ScConfigNames[] circuits = new ScConfigNames[8];
        public bool[] damagedStatus = new bool[8];

        public bool alwaysEnabledOnStartup;

        public bool enabled;

        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.
        IList<ScCircuitConfig>> handle;

        /// <summary>
        /// _id must be a valid slot index, 0 to 7 with the default arrays. A null item clears the
        /// slot and its damage flag.
        /// </summary>
        public void Set(int _id, IFSCL.RealWorld.Inventory.InventoryItemInstance circuit)
        {

            if (circuit == null)
            {
                circuits[_id] = ScConfigNames.None;
                damagedStatus[_id] = false;
                return;
            }

            var names = (ScConfigNames[]) Enum.GetValues(typeof(ScConfigNames));

            foreach (var name in names)
            {
                // For example, an item named "scCircuitX" yields "X", which matches the enum
                // member X. If no member matches, the slot keeps its old values.
                var idustria = circuit.GetNom().Replace("scCircuit", "");

                if (name.ToString() == idustria)
                {
                    circuits[_id] = name;
                    damagedStatus[_id] = circuit.isDamaged;
                    return;
                }
            }

        }

        /// <summary>
        /// Returns the first config whose identifiant matches. If none matches, including before
        /// Task_LOAD has filled liste, it logs an error and returns null.
        /// </summary>
        public static ScCircuitConfig GetByID(int _id)
        {

            foreach (var scCircuitConfig in liste)
            {
                if (scCircuitConfig.identifiant == _id)
                {
                    return scCircuitConfig;
                }
            }

            Debug.LogError("couldn't find sc circuit config of ID " + _id);
            return null;
        }

        public bool IsEqualTo(ScCircuitConfig _config)
        {
            if (_config == null)
            {
                MSG.AffCriticalInfo("config shouldn't be null on equal test");
                return false;
            }

            // The loop runs over this config's length and indexes _config with it, so both configs
            // need arrays of at least that size.
            for (int i = 0; i < circuits.Length; i++)
            {
                if (_config.circuits[i] != circuits[i])
                {
                    return false;
                }

                if (_config.damagedStatus[i] != damagedStatus[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - List ScCircuitConfig");
            }


            // Releasing the previous handle before reloading stops the earlier load from being
            // kept alive.
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }

            handle = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<ScCircuitConfig>("scCircuits", null);

            // Yields about once per millisecond until Addressables reports the load done.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }


            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();

                DirectEditorLoading.Log("Task_LOAD - ScCircuitConfig COMPLETE: " + liste.Length);

                // enabled is runtime state, so each freshly loaded asset is reset to its startup
                // default.
                foreach (var csc in liste)
                {
                    csc.enabled = csc.alwaysEnabledOnStartup;
                }

                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                UnityEngine.Debug.LogError("ScCircuitConfig assets failed to load.");
                // The callback still runs on failure so the caller's loading sequence continues,
                // and liste keeps its previous contents.
                callback?.Invoke();
                await Task.Yield();            
            }
        }

        public InventoryItem GetObject(int _id)
        {
            // An empty slot returns null without calling the inventory lookup.
            if (circuits[_id] == ScConfigNames.None)
            {
                return null;
            }

            return InventoryItem.GetByName("scCircuit" + circuits[_id]);
        }

        public static IFSCL.RealWorld.Inventory.InventoryItem GetObject_FromName(ScConfigNames _name)
        {
            if (_name == ScConfigNames.None)
            {
                return null;
            }

            return InventoryItem.GetByName("scCircuit" + _name);
        }

        /// <summary>
        /// Applies the same startup reset as Task_LOAD to the assets already loaded, without
        /// loading them again.
        /// </summary>
        public static void Raz_FromRestart()
        {

            foreach (var scCircuitConfig in liste)
            {
                scCircuitConfig.enabled = scCircuitConfig.alwaysEnabledOnStartup;
            }
        }
    }
}
