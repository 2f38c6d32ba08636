/*
 * Shop entries are ScriptableObject assets that wrap a ScriptableItem with a shop profile and a
 * price, and they take their identifier from the item's UUID. Task_LOAD fills the static liste
 * from Addressables, and every lookup searches that array. Visibility, purchase and read-once
 * state is not stored on the assets. It lives in three static lists of identifiers that all
 * instances share. Raz_FromRestart empties those lists, LoadFromGameSave rebuilds them from
 * ShopFileData, and SetLocksOnGameStart applies the starting locks.
 */
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using LanvoVo;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.Serialization;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "Shop File", menuName = "Evdevo/Shop File")]
    public class ShopFile : ScriptableObject, ISequenceFile
    {
        private Sprite itemSprite => scriptableItem.itemSprite;

        [FormerlySerializedAs("inventoryItem")]
        public ScriptableItem scriptableItem;
        [FormerlySerializedAs("shopType")]
        public ShopType shopProfile;
        public float price;

        /// <summary>
        /// Two ShopFiles that wrap the same item get the same identifier, so they share lock
        /// entries, and GetByIdentifiant returns whichever comes first in liste.
        /// </summary>
        public string identifiant => scriptableItem.UUID;

        /// <summary>
        /// Starts as an empty array, so lookups made before Task_LOAD finishes return null instead
        /// of throwing.
        /// </summary>
        public static ShopFile[] liste = new ShopFile[0];
        /// <summary>
        /// Kept between loads and passed back into AddressableDb.LoadList, which returns the handle
        /// to store again.
        /// </summary>
        static AsyncOperationHandle<IList<ShopFile>> handle;

        #region Usage
        /// <summary>
        /// The lists hold locked identifiers, so an identifier that is absent counts as visible or
        /// buyable. An item that was never added to canSeeLocked makes CanSee return true.
        /// </summary>
        private static readonly List<string> readOnce = new();
        private static readonly List<string> canSeeLocked = new();
        public static readonly List<string> canBuyLocked = new();
        public static void Raz_FromRestart()
        {
            readOnce.Clear();
            canSeeLocked.Clear();
            canBuyLocked.Clear();
        }
        public static ShopFile GetByIdentifiant(string _identifiant)
        {
            return liste.FirstOrDefault(file => file.identifiant == _identifiant);
        }

        /// <summary>
        /// The Contains check keeps each identifier in the list at most once, which lets a single
        /// Remove clear it.
        /// </summary>
        public void AddToCanSeeLocked()
        {
            if (!canSeeLocked.Contains(identifiant))
                canSeeLocked.Add(identifiant);
        }

        public void RemoveFromCanSeeLocked()
        {
            canSeeLocked.Remove(identifiant);
        }

        public void AddToCanBuyLocked()
        {
            if (!canBuyLocked.Contains(identifiant))
            {
                Debug.Log("AddToCanBuyLocked " + GetNom());
                canBuyLocked.Add(identifiant);
            }
        }

        /// <summary>
        /// List.Remove drops only the first match, and the check that follows reports any copy
        /// still left.
        /// </summary>
        public void RemoveFromCanBuyLocked()
        {
            Debug.Log("RemoveFromCanBuyLocked " + identifiant);
            canBuyLocked.Remove(identifiant);

            if (canBuyLocked.Contains(identifiant))
                MSG.AffCriticalInfo($"ShopFile {identifiant} not properly removed from canBuyLocked");
        }

        public bool CanSee()
        {
            return !canSeeLocked.Contains(identifiant);
        }

        public bool CanBuy()
        {
            return !canBuyLocked.Contains(identifiant);
        }

        public void AddToReadOnce()
        {
            if (!readOnce.Contains(identifiant))
                readOnce.Add(identifiant);
        }

        /// <summary>
        /// Shop entries have no enum key, so this returns 0 for every instance.
        /// </summary>
        public int GetEnum()
        {
            return 0;
        }

        public bool IsReadOnce()
        {
            return readOnce.Contains(identifiant);
        }

        static public async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - List ShopFile");

            handle = await AddressableDb.LoadList(handle, "shop", "ShopFile", (IList<ShopFile> result) =>
            {
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - ShopFile COMPLETE: " + liste.Length);
            }, callback);
        }

        public string GetNom()
        {
            if (scriptableItem != null)
                return scriptableItem.GetTranslatedName();

            return "";
        }

        public string GetItemDescr()
        {
            if (scriptableItem != null)
                return scriptableItem.GetTranslatedDescription();

            return "";
        }

        public string GetIdentifiant()
        {
            return identifiant;
        }

        public Sprite GetItemSprite()
        {
            return itemSprite;
        }

        [UsedImplicitly]
        public static bool CanBuy(ScriptableItem shopFIle)
        {
            return GetByEnum(shopFIle).CanBuy();
        }



        /// <summary>
        /// For each shop entry, an identifier listed in visibilityUnlocked or canBuyUnlocked is
        /// unlocked and any other is locked. For example, with canBuyUnlocked = {A}, A leaves
        /// canBuyLocked and B is added to it. Read-once entries are only ever added here, so
        /// earlier ones stay unless Raz_FromRestart ran first.
        /// </summary>
        public static void LoadFromGameSave(ShopFileData data)
        {
            DebugLogList.LogLoad("LoadFromGameSave ShopFiles");
            foreach (ShopFile shopFile in liste)
            {
                // This resolves to the first file with this UUID, which is shopFile itself unless
                // an earlier entry wraps the same item.
                ShopFile historic_main = GetByIdentifiant(shopFile.identifiant);
                DebugLogList.LogLoad("LoadFromGameSave " + historic_main.GetNom() + " | canBuyUnlocked: " + data.canBuyUnlocked.Contains(shopFile.identifiant));

                if (data.visibilityUnlocked.Contains(shopFile.identifiant)) historic_main.RemoveFromCanSeeLocked();
                else historic_main.AddToCanSeeLocked();

                if (data.canBuyUnlocked.Contains(shopFile.identifiant)) historic_main.RemoveFromCanBuyLocked();
                else historic_main.AddToCanBuyLocked();

                if (data.readOnce.Contains(shopFile.identifiant)) historic_main.AddToReadOnce();
            }
        }

        /// <summary>
        /// Every entry becomes visible. In Custom mode every entry becomes buyable, and in any
        /// other mode every entry is locked for purchase.
        /// </summary>
        public static void SetLocksOnGameStart()
        {
            foreach (ShopFile shopFile in liste)
            {
                ShopFile historic_main = GetByIdentifiant(shopFile.identifiant);

                historic_main.RemoveFromCanSeeLocked();
            }

            if (VarG.gameMode == GameMode.Custom)
            {
                foreach (ShopFile shopFile in liste)
                {
                    ShopFile historic_main = GetByIdentifiant(shopFile.identifiant);
                    historic_main.RemoveFromCanBuyLocked();
                }
            }
            else
            {
                foreach (ShopFile shopFile in liste)
                {
                    ShopFile historic_main = GetByIdentifiant(shopFile.identifiant);
                    historic_main.AddToCanBuyLocked();
                }
            }
        }


        #endregion

        /// <summary>
        /// Entries that are null are skipped, but each remaining entry's scriptableItem and the
        /// argument must be non-null for the UUID comparison.
        /// </summary>
        public static ShopFile GetByEnum(ScriptableItem anyScriptable)
        {
            return liste.FirstOrDefault(i2 => i2 != null && i2.scriptableItem.UUID == anyScriptable.UUID);
        }
    }
}
