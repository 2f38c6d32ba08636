/*
 * Keeps two separate inventories, A and B, as static lists, plus a `currentSwap` flag that picks
 * which one the overloads without a `SwapID` read and change. Items are matched by their `nom`:
 * `AddItem` refuses a second instance with the same name in a swap, and lookups return the first
 * name match. Counts and indexed lookups work on filtered views (bag, non-bag or tag) built fresh
 * from the current list on every call. `LoadFromSavegame` clears both lists, restores the saved
 * swap, then rebuilds each list from item UUIDs. `SpawnItemAt` instantiates an item's prefab
 * through Addressables and tracks pending loads in `itemsBeingSpawned`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFSCL.Save;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Serialization;

namespace IFSCL.RealWorld.Inventory
{
    public static class InventoryManager
    {
        /// <summary>
        /// Number of `SpawnItemAt` calls still waiting on their load; it rises before the await and
        /// falls after it.
        /// </summary>
        public static int itemsBeingSpawned = 0;

        /// <summary>
        /// Empties both inventories and puts the selection back on A; `LoadFromSavegame` relies on
        /// this before rebuilding.
        /// </summary>
        public static void RAZ()
        {
            DebugLogList.LogInventory("Clear all items");
            possessedItems_A.Clear();
            possessedItems_B.Clear();
            currentSwap = SwapID.A;
        }

        public static List<InventoryItemInstance> GetPossessedItemList()
        {
            return GetPossessedItemList(currentSwap);
        }
        
        //Renvoie les items de l'inventaire qui ont un tag
        public static List<InventoryItemInstance> GetPossessedItemList(ItemTag _itemTag)
        {
            if (_itemTag == ItemTag.NONE)
                return GetPossessedItemList();

            List<InventoryItemInstance> result = new List<InventoryItemInstance>();

            foreach(InventoryItemInstance item in GetPossessedItemList(currentSwap)){
                result.AddRange(item.item.filters.Where((ItemTag itemTag) => itemTag == _itemTag).Select((ItemTag filter) => item));
            }
            return result;
        }

        static List<InventoryItemInstance> GetPossessedItemList_BagOnly()
        {
            return GetPossessedItemList(currentSwap).FindAll(FindBagItems);
        }

        static List<InventoryItemInstance> GetPossessedItemList_NonBagOnly()
        {
            return GetPossessedItemList(currentSwap).FindAll(FindNonBagItems);
        }

        /// <summary>
        /// Returns the list field by reference, so callers change the stored inventory directly.
        /// Any value other than A or B throws.
        /// </summary>
        public static ref List<InventoryItemInstance> GetPossessedItemList(SwapID swapID)
        {
            switch (swapID)
            {
                case SwapID.A:
                    return ref possessedItems_A;

                case SwapID.B:
                    return ref possessedItems_B;

                default:
                    throw new ArgumentOutOfRangeException(nameof(swapID), swapID, null);
            }
        }

        private static bool FindBagItems(InventoryItemInstance _item)
        {
            return _item.item.isForBag;
        }

        private static bool FindNonBagItems(InventoryItemInstance _item)
        {
            return !_item.item.isForBag;
        }

        public static void SwapToA()
        {
            currentSwap = SwapID.A;
        }

        public static void SwapToB()
        {
            currentSwap = SwapID.B;
        }
        
        /// <summary>
        /// Instantiates the prefab as a child of `_parent`, then resets its name, local scale,
        /// position and rotation. It also marks it damaged or not, disables its collider and sets
        /// its Rigidbody kinematic if it has one. The result is whatever the completion callback
        /// stored by the time the await returns, or null on a failed load or an exception.
        /// </summary>
        public static async System.Threading.Tasks.Task<GameObject> SpawnItemAt(InventoryItem _item, bool _isDamaged, Transform _parent, bool kinematicRigidBody = false, float scaleMultiplier = 1)
        {
            GameObject spawnedItem = null;
            try
            {
                var operation = Addressables.InstantiateAsync(_item.GetPrefabPath(), _parent.transform, instantiateInWorldSpace: false, trackHandle: true);
                // Subscribed before the await so the setup runs as soon as the handle completes.
                // It expects the prefab to carry an `InteractiveElement` and a `Collider`.
                operation.Completed += op =>
                {
                    if (op.Status == AsyncOperationStatus.Succeeded)
                    {
                        spawnedItem = op.Result;

                        if (spawnedItem == null)
                        {
                            UnityEngine.Debug.LogWarning($"handle complete but spawnedItem (operation.Result) is NULL for loading {_item.nom} potentially already loaded");
                            // The counter drops here and again after the await on this path. It
                            // can therefore go below zero, which the clamp below resets.
                            itemsBeingSpawned--;
                            return;
                        }


                        spawnedItem.name = "spawned_" + _item.nom;
                        spawnedItem.transform.SetParent(_parent.transform);
                        spawnedItem.transform.localScale = Vector3.one * scaleMultiplier;
                        spawnedItem.transform.localPosition = Vector3.zero;
                        spawnedItem.transform.localRotation = Quaternion.identity;
                        spawnedItem.GetComponent<InteractiveElement>().instanceIsDamaged = _isDamaged;
                        spawnedItem.GetComponent<Collider>().enabled = false;

                        if (spawnedItem.GetComponent<Rigidbody>())
                        {
                            spawnedItem.GetComponent<Rigidbody>().isKinematic = kinematicRigidBody;
                        }
                    }
                    else
                    {
                        MSG.AffCriticalInfo("Asset for " + _item.GetPrefabPath() + "  failed to load.");
                    }
                };

                // Counted only after the operation starts, so a throw from `InstantiateAsync`
                // never increments it.
                itemsBeingSpawned += 1;
                Debug.Log(_item.name + " LOAD TASK");
                await operation.Task;
                Debug.Log(_item.name + " LOAD TASK ENDED");
                itemsBeingSpawned -= 1;
                if (itemsBeingSpawned < 0)
                {
                    Debug.LogWarning("itemsbeingspawned under 0, fixing...");
                    itemsBeingSpawned = 0;
                }
            }
            catch
            {
                Debug.LogError("couldn't instantiate object: " + _item.nom);
                return spawnedItem;
            }

            return spawnedItem;
        }
        
        
        public static bool IsItemInstancePossessed(string _item)
        {
            return IsItemInstancePossessed(_item, currentSwap);
        }
        
        public static bool IsItemInstancePossessed(InventoryItem _item)
        {
            return IsItemInstancePossessed(_item.nom, currentSwap);
        }
        
        public static bool IsItemInstancePossessed(InventoryItem _item, SwapID swapID)
        {
            return IsItemInstancePossessed(_item.nom, swapID);
        }
        
        /// <summary>
        /// An empty name always answers false. Otherwise it reports whether any instance in the
        /// chosen swap has an item with exactly that `nom`.
        /// </summary>
        public static bool IsItemInstancePossessed(string _itemNom, SwapID swapID)
        {
            DebugLogList.LogInventory($"IsItemInstance {_itemNom} Possessed in {swapID.ToString()}");
            if (_itemNom == "")
            {
                return false;
            }

            return GetPossessedItemList(swapID).Any(itInstance => itInstance.item.nom == _itemNom);
        }
        
        public static InventoryItemInstance GetPossessedInstance(string _item)
        {
            return GetPossessedInstance(_item, currentSwap);
        }
        
        public static InventoryItemInstance GetPossessedInstance(InventoryItem _item)
        {
            return GetPossessedInstance( _item.nom, currentSwap);
        }
        
        public static InventoryItemInstance GetPossessedInstance(InventoryItem _item, SwapID swapID)
        {
            return GetPossessedInstance( _item.nom, swapID);
        }
        
        /// <summary>
        /// First instance whose item name matches, or null when none does; `AddItem` keeps at most
        /// one per name per swap.
        /// </summary>
        public static InventoryItemInstance GetPossessedInstance(string _itemNom, SwapID swapID)
        {
            return GetPossessedItemList(swapID).FirstOrDefault(itInstance => itInstance.item.nom == _itemNom);
        }

        /// <summary>
        /// Bag and NonBag split the current list on `isForBag`. Other tags count through the tag
        /// filter, so an item listing the tag twice counts twice.
        /// </summary>
        public static int GetItemPossessedCount(ItemTag _itemFilter)
        {
            switch (_itemFilter)
            {
                case ItemTag.Bag:
                    return GetPossessedItemList_BagOnly().Count;

                case ItemTag.NonBag:
                    return GetPossessedItemList_NonBagOnly().Count;

                case ItemTag.NONE:
                    return GetPossessedItemList().Count;

                default:
                    return GetPossessedItemList(_itemFilter).Count;
            }
        }
        
        public static int GetItemPossessedCount()
        {
            return GetPossessedItemList().Count;
        }

        /// <summary>
        /// Searches the whole item catalogue, not the inventory, for the first floppy that carries
        /// the given program type; null if none.
        /// </summary>
        public static InventoryItem GetFd_FromSoftware(CdContentType CT)
        {
            return InventoryItem.liste.FirstOrDefault((InventoryItem it) => it.programCodeType == CT && it.IsFd());
        }

        public static InventoryItem GetCd_FromSoftware(CdContentType CT)
        {
            return InventoryItem.liste.FirstOrDefault((InventoryItem it) => it.programCodeType == CT && it.IsCd());
        }

        /// <summary>
        /// First item in the current swap whose software code is marked `needsRevision`, or null
        /// when none is.
        /// </summary>
        public static InventoryItemInstance GetFirstNeedRevisionItem()
        {
            return GetPossessedItemList().FirstOrDefault(item => item.GetSoftwareCode(true) != null && item.GetSoftwareCode(false).codingStatus == CodingStatus.needsRevision);
        }

        /// <summary>
        /// `_id` indexes the filtered view, not the raw list: with items [bag, tool, bag], index 1
        /// under Bag is the second bag. Only the upper bound is checked, so a negative index
        /// reaches the list indexer, which throws `ArgumentOutOfRangeException`.
        /// </summary>
        public static InventoryItemInstance GetPossessedFromInventoryIndex(int _id, ItemTag _itemFilter)
        {
            switch (_itemFilter)
            {
                case ItemTag.Bag:
                    if (_id >= GetPossessedItemList_BagOnly().Count)
                    {
                        return null;
                    }

                    return GetPossessedItemList_BagOnly()[_id];

                case ItemTag.NonBag:
                    if (_id >= GetPossessedItemList_NonBagOnly().Count)
                    {
                        return null;
                    }

                    return GetPossessedItemList_NonBagOnly()[_id];

                case ItemTag.NONE:
                    if (_id >= GetPossessedItemList().Count)
                    {
                        return null;
                    }

                    return GetPossessedItemList()[_id];

                default:
                    if (_id >= GetPossessedItemList(_itemFilter).Count)
                    {
                        return null;
                    }

                    return GetPossessedItemList(_itemFilter)[_id];
            }
        }

        /// <summary>
        /// Removes this exact instance from the current swap only; a null reference or an instance
        /// not in the list does nothing.
        /// </summary>
        public static void RemoveItem(InventoryItemInstance itemRef)
        {
            if (itemRef == null)
            {
                return;
            }

            DebugLogList.LogInventory("remove Item Instance : " + itemRef.GetTranslatedName());

            GetPossessedItemList(currentSwap).Remove(itemRef);
        }

        /// <summary>
        /// Removes by item name from the current swap. Without `allInstances`, only one match is
        /// removed, and because the scan runs from the end it is the last one in the list.
        /// </summary>
        public static void RemoveAnyItem(InventoryItem itemRef, bool allInstances = false)
        {
            if (itemRef == null)
            {
                return;
            }

            DebugLogList.LogInventory("TRYRemove itemRef" + itemRef.GetTranslatedName() + "| all item count = " + GetPossessedItemList(currentSwap).Count);


            // Scanning backwards keeps the indices still to visit valid after each removal.
            for (int i = GetPossessedItemList(currentSwap).Count - 1; i >= 0; i--)
            {
                if (GetPossessedItemList(currentSwap)[i].item.nom == itemRef.nom)
                {
                    DebugLogList.LogInventory("remove Item : " + GetPossessedItemList(currentSwap)[i].item.GetTranslatedName());
                    GetPossessedItemList(currentSwap).Remove(GetPossessedItemList(currentSwap)[i]);

                    if (!allInstances)
                        break;
                }
            }
        }

        /// <summary>
        /// An unknown name gives null from `GetByName`, which the null check below turns into a
        /// no-op.
        /// </summary>
        public static void AddItem(string _item)
        {
            AddItem(InventoryItem.GetByName(_item), currentSwap);
        }

        public static void AddItem(InventoryItem _item)
        {
            AddItem(_item, currentSwap);
        }
        
        public static void AddItem(InventoryItem _item, SwapID swapID)
        {
            if (_item == null)
            {
                return;
            }

            // The laptop notification runs before the duplicate check, so it fires even when the
            // laptop is already owned. It fires only when the target swap is the current one.
            if (_item.nom == "laptop" && RealWorldStage.instance && swapID == currentSwap)
            {
                LaptopDynamic.instance.OnAddedToInventory();
            }

            if (IsItemInstancePossessed(_item, swapID))
            {
                Debug.LogWarning("Inventory // AddItem : " + _item.nom + " - is already possessed - CANCEL");
                return;
            }

            // New instances start with `false` passed to `CreateNew`; saved studied state is
            // applied afterwards by `LoadFromSavegame`.
            InventoryItemInstance _item_instance = InventoryItemInstance.CreateNew(_item, false);
            GetPossessedItemList(swapID).Add(_item_instance);
        }

        /// <summary>
        /// Null data leaves the inventory untouched. Otherwise both lists are cleared first, so a
        /// swap ID other than A or B throws only after the old inventory is gone.
        /// </summary>
        public static void LoadFromSavegame(InventoryData data)
        {
            if (data == null)
            {
                return;
            }
            
            RAZ();

            // The swap is restored before items are added, so the laptop notification in `AddItem`
            // fires only for the list that is now current.
            SwapID savedSwap = (SwapID)data.inventorySwapID;

            switch (savedSwap)
            {
                case SwapID.A:
                    SwapToA();
                    break;
                    
                case SwapID.B:
                    SwapToB();
                    break;
                    
                default:
                    throw new ArgumentOutOfRangeException();
            }
    
            

            // Empty or unresolvable UUIDs are skipped. A repeated UUID yields one instance, since
            // the existing instance is reused. Studied is true only if the UUID also appears in
            // `itmsStud`.
            foreach (string item in data.itms)
            {
                if (item != "" && InventoryItem.GetByUUID(item) != null)
                {
                    DebugLogList.LogInventory("LOAD ITEM of UUID " + item);
                    if (GetPossessedInstance(InventoryItem.GetByUUID(item), SwapID.A) == null)
                    {
                        AddItem(InventoryItem.GetByUUID(item), SwapID.A);
                    }

                    // UUIDs that do not resolve to an item are skipped above, so this lookup finds
                    // the instance.
                    GetPossessedInstance(InventoryItem.GetByUUID(item), SwapID.A).isStudied = data.itmsStud.Contains(item);
                }
            }
            // Same rebuild for list B, reading its studied flags from `itmsStud_B`.
            foreach (string item in data.itms_B)
            {
                if (item != "" && InventoryItem.GetByUUID(item) != null)
                {
                    DebugLogList.LogInventory("LOAD ITEM of UUID " + item);
                    if (GetPossessedInstance(InventoryItem.GetByUUID(item), SwapID.B) == null)
                    {
                        AddItem(InventoryItem.GetByUUID(item), SwapID.B);
                    }

                    GetPossessedInstance(InventoryItem.GetByUUID(item), SwapID.B).isStudied = data.itmsStud_B.Contains(item);
                }
            }

        }

        /// <summary>
        /// Public and returned by reference elsewhere, so these lists can be changed outside this
        /// class.
        /// </summary>
        public static List<InventoryItemInstance> possessedItems_A = new List<InventoryItemInstance>();
        public static List<InventoryItemInstance> possessedItems_B = new List<InventoryItemInstance>();

        /// <summary>
        /// Starts on A and is reset to A by `RAZ`.
        /// </summary>
        public static SwapID currentSwap = SwapID.A;
    }

}
