/*
 * Holds shop entries as ScriptableObject assets and loads every asset labelled "shop" through
 * Addressables into one static array. Task_LOAD releases any earlier load, polls the new handle
 * until it is done, fills liste and then runs the callback. Instance accessors read their text
 * from the linked inventory item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using IFSCL.RealWorld.Inventory;

namespace IFSCL {
    [System.Serializable]
    [CreateAssetMenu(fileName = "Shop File", menuName = "Evdevo/Shop File")]
    public class ShopFile : ScriptableObject, ISequenceFile
    {
        public Sprite itemSprite;

        /// <summary>
        /// Kept static so that each reload can release the assets held by the previous load.
        /// </summary>
        private static AsyncOperationHandle<IList<ShopFile>> handle;

        /// <summary>
        /// The callback runs whether loading succeeds or fails, so callers must read liste rather
        /// than assume it was filled.
        /// </summary>
        public static async System.Threading.Tasks.Task Task_LOAD(UnityEngine.Events.UnityAction callback) {
                if (Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("Task_LOAD - List ShopFile"); }
                
                // Addressables loading
                if (handle.IsValid()) {
                    Addressables.Release(handle);
                }
                
                handle = Addressables.LoadAssetsAsync<ShopFile>("shop", null);
                // Polls roughly every millisecond instead of awaiting the handle's own task.
                while (!handle.IsDone) {
                    await System.Threading.Tasks.Task.Delay(1);
                }
                
                if (handle.Status == AsyncOperationStatus.Succeeded) {
                    // Replaces the array; on failure, liste keeps its previous contents.
                    liste = handle.Result.ToArray();
                    DirectEditorLoading.Log($"Task_LOAD - ShopFile COMPLETE: {liste.Length}");
                    callback?.Invoke();
                    await System.Threading.Tasks.Task.Yield();
                } else {
                    Debug.LogError($"ShopFile assets failed to load."); 
                    callback?.Invoke();
                    await System.Threading.Tasks.Task.Yield();
                }
            
        }

        public static ShopFile GetFirstUnlocked() {
            return null;
        }

        public static ShopFile GetByEnum(ShopType _search) {
            return null;
        }

        public int GetEnum() {
            // Gives the numeric value of identifiant, for example 3 for the fourth member when
            // values are implicit.
            return (int)identifiant;
        }

        public string GetDescr() {
            // Returns an empty string when no inventory item is linked.
            if (inventoryItem != null) {
                return inventoryItem.GetDescriptionTraduite();
            } else {
                return "";
            }
        }

        public string GetIdentifiant() {
            return identifiant.ToString();
        }

        [SerializeField]
        public static ShopFile[] liste = new ShopFile[0];

        /// <summary>
        /// Static, so one list is shared by every shop entry.
        /// </summary>
        public static List<ShopType> readOnce = new List<ShopType>();

        public InventoryItem inventoryItem ;
        

        
        public ShopType identifiant;
        
        public bool locked;
        
        public ShopType isSubTypeOf;

        public void AddToReadOnce() {
            
        }

        public bool IsReadOnce() {
            return true;
        }

        public string GetNom() {
            if (inventoryItem != null) {
                return inventoryItem.nom;
            } else {
                return "";
            }
        }

        public Sprite GetItemSprite() {
            return itemSprite;
        }

    }
}
