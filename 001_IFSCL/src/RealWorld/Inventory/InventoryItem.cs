/*
 * Describes one inventory item as a ScriptableObject asset, with its text key, tags, sprite,
 * audio, placement data and an optional UUID. Task_LOAD loads every asset labelled "items" through
 * Addressables into the static array liste, and the static lookups IsItem, GetByName and GetByUUID
 * scan that array in order, so they need a completed load first; on a null liste their foreach
 * throws. After a load, OnListReady checks the UUIDs for duplicates and only then runs the
 * caller's callback. Display text comes from MSG lookups keyed on nom, with some name families
 * mapped to shared keys.
 */
using IFSCL.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;


namespace IFSCL.RealWorld.Inventory
{
    [Serializable]
    [CreateAssetMenu(fileName = "Inventory Item", menuName = "Evdevo/Inventory Item")]
    public class InventoryItem : ScriptableObject
    {
        /// <summary>
        /// Null until a load succeeds; set back to null at the start of each load and by ClearList.
        /// </summary>
        public static InventoryItem[] liste;
        /// <summary>
        /// Kept between loads so the previous Addressables load can be released before a new one
        /// starts.
        /// </summary>
        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<InventoryItem>> handle;


        /////////////////////////////type///////////////////////////
        public string nom = "inventoryItemName";
        /// <summary>
        /// Tags read by IsBOOK, IsCd, IsUsb, IsFd and DoesFiltersContains; the empty default makes
        /// those checks return false instead of throwing.
        /// </summary>
        public ItemTag[] filters = { };
        ////////////////////////GRAPHIQUE///////////////////////////
        public IFSCL.UI.PointerStyle pointerOnHover = PointerStyle.Use;
        public Sprite itemSprite;

        [SerializeField] public bool isForBag;

        public Vector3 replaceScale = Vector3.one;
        public float XonOpen = 0.5f;
        public UnityEngine.Object prefab;
  

        /////////////////////////////AUDIO///////////////////////////
        [Header("Audio clips")]
        public AudioClip audioClip_Open;
        public AudioClip audioClip_Close;
        public AudioClip audioClip_Repair;

        //////////////////////////BOOK///////////////////////////////
        [Header("BOOK DETAIL")] public bool hasStudyFeature;


        ////////////////////CD DETAIl//////////////////////////////
        [Header("CD DETAIL")] public ProgramPortability programPortability;
        public CdContentType programCodeType;
        /// <summary>The content of a chip item (as ScriptableItem.chipType); NONE for other items.</summary>
        public ChipContentType chipType;

        /////////////////////INVENTORY POS/////////////////////////
        [Header("INVENTORY POS")]
        public Vector3 replacePos;
        public Vector3 replaceRot;


        /// <summary>
        /// An empty UUID means none: GetByUUID returns null for it and OnListReady leaves it out of
        /// the duplicate check.
        /// </summary>
        [SerializeField] public string UUID = "";
        public void ClearList() {
            liste = null;
        }

        /// <summary>
        /// Checks run in order and the first match wins, so a character name never reaches the
        /// inventory table. For a circuit name, Substring(9) keeps the text after the
        /// nine-character "scCircuit" prefix, e.g. "scCircuitB" gives "B", and its translation
        /// fills [LETTER] in the shared template.
        /// </summary>
        public string GetTranslatedName()
        {
            if (IsCHARACTER())
            {
                return  MSG.GetCharacter(nom);
            }
            if (nom.Contains("scCircuit"))
            {
                string returnString = nom.Substring(9);
                return MSG.GetInventory("scCircuit[LETTER]").Replace("[LETTER]", MSG.GetInventory(returnString));
            }
            // Several clothing families share the regular-clothes text, so they all show one name.
            if (nom.Contains("clothesFuture") || nom.Contains("clothesS3") || nom.Contains("clothesS4") || nom.Contains("clothesFuture"))
            {
                return MSG.GetInventory("clothesRegular");
            }
            if (nom.Contains("clothesSports"))
            {
                return MSG.GetInventory("clothesSports");
            }
            if (nom.Contains("clothesPyjamas"))
            {
                return MSG.GetInventory("clothesPyjamas");
            }
            return MSG.GetInventory(nom);
        }

        /// <summary>
        /// Uses the same families as GetTranslatedName but adds the "DESCR" suffix, e.g. nom
        /// "book_x" looks up "book_xDESCR"; characters have no branch of their own here.
        /// </summary>
        public string GetDescriptionTraduite()
        {
         
            if (nom.Contains("scCircuit"))
            {
                return MSG.GetInventory("scCircuitDESCR");
            }
            if (nom.Contains("clothesFuture") || nom.Contains("clothesS3") || nom.Contains("clothesS4") || nom.Contains("clothesFuture"))
            {
                return MSG.GetInventory("clothesRegularDESCR");
            }
            if (nom.Contains("clothesSports"))
            {
                return MSG.GetInventory("clothesSportsDESCR");
            }
            if (nom.Contains("clothesPyjamas"))
            {
                return MSG.GetInventory("clothesPyjamasDESCR");
            }
            return MSG.GetInventory(nom + "DESCR");
        }
        /// <summary>
        /// Tests the asset name rather than nom, so the result depends on how the asset file is
        /// named.
        /// </summary>
        public bool IsCHARACTER()
        {
            return name.Contains("char");
        }

        /// <summary>
        /// True for any asset whose name contains neither "item" nor "char".
        /// </summary>
        public bool IsCOMMON()
        {
            return !IsITEM() && !IsCHARACTER();
        }

        public bool IsBOOK()
        {
            return filters.Contains(ItemTag.BOOK);
        }
        public bool IsRecapBOOK()
        {
            return nom == "book_studentManual";
        }
        public bool IsCd()
        {
            return filters.Contains(ItemTag.CD);
        }

        public bool IsUsb()
        {
            return filters.Contains(ItemTag.USB);
        }

        public bool IsFd()
        {
            return filters.Contains(ItemTag.FD);
        }

        public bool IsITEM()
        {
            return name.Contains("item");
        }

        /// <summary>
        /// Matches on nom, not on the asset name, and returns false when no entry matches.
        /// </summary>
        public static bool IsItem(string _a)
        {
            foreach (InventoryItem i in liste)
            {
                if (i.nom == _a)
                {
                    return true;
                }
            }
            return false;
        }


        public static void ListALL_Editor_NotPlaying()
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("OnBeforeSceneLoadRuntimeMethod - Items");
            }

            // Clears the loaded list before the integrity pass, which then runs without a
            // callback and treats the null list as empty.
            liste = null;

            OnListReady(null);
        }
        /// <summary>
        /// Returns the first entry whose nom matches; when none does, it logs an error and returns
        /// null.
        /// </summary>
        public static InventoryItem GetByName(string _itemName)
        {
            foreach (InventoryItem i in liste)
            {
                if (i.nom == _itemName)
                {
                    return i;
                }
            }
            Debug.LogError("item " + _itemName + " not found");
            return null;
        }

        /// <summary>
        /// An empty UUID returns null at once, with no search and no warning.
        /// </summary>
        public static InventoryItem GetByUUID(string _uuid)
        {
            if (_uuid == "")
            {
                return null;
            }

            foreach (InventoryItem i in liste)
            {
                if (i.UUID == _uuid)
                {
                    return i;
                }
            }
            Debug.LogWarning("item of UUID " + _uuid + " not found");
            return null;
        }

        public bool DoesFiltersContains(ItemTag _tag)
        {
            return filters.Contains(_tag);
        }

        /// <summary>
        /// Waits by polling the handle about every millisecond. The callback runs on failure as
        /// well, so a caller cannot take a non-null liste for granted.
        /// </summary>
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - Items START");
            }

            liste = null;

            // The default handle is not valid, so the first call releases nothing.
            if (handle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(handle);
            }
            handle = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<InventoryItem>("items", null);

            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }

            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                // The callback is wrapped in a null check because OnListReady is also called with
                // null. If a duplicate UUID is found, OnListReady returns early and this callback
                // never runs.
                OnListReady(() => { if (callback != null) { callback.Invoke(); } });
            }
            else
            {
                // Reports the failure and still calls back, leaving liste null.
                MSG.AffCriticalInfo("fail getting inventoryItem List");
                if (callback != null) { callback.Invoke(); }
            }
        }


        ////////////////SEPARATE FILTERS FROM NAME /////////////////
        public void OnInspectorGUI()
        {
            // Derives nom by dropping the first five characters of the asset name, e.g.
            // "item_book" gives "book".
            nom = name.Substring(5);
            GameObject objPrefab = this.prefab as GameObject;

            // Points the prefab's InteractiveElement back at this item, so the scene object can
            // reach its data.
            if (objPrefab != null && objPrefab.GetComponent<InteractiveElement>())
            {
                objPrefab.GetComponent<InteractiveElement>().itemRef = this;
            }
        }

        /// <summary>
        /// Collects the UUIDs in list order. At the first repeat it logs both item names and
        /// returns, which also skips the ready log and the callback.
        /// </summary>
        private static void OnListReady(UnityAction callback)
        {
            Debug.Log("OnListReady");
            // On vérifie l'intégrité des données
            // Si des items ont des UUID en double, on en log une erreur ici, car cela signifierait que le systeme d'organisation des events pour les synchro virtuelles fonctionneraient mal

            List<string> UUIDList = new List<string>();

            // A null liste counts as empty, so the check passes and the callback runs.
            foreach (InventoryItem indexInventoryItem in liste ?? new InventoryItem[0])
            {
                if (indexInventoryItem.UUID != "")
                {
                    if (UUIDList.Contains(indexInventoryItem.UUID) && liste[UUIDList.IndexOf(indexInventoryItem.UUID)].UUID != "")
                    {
                        Debug.LogError("Inventory Item Error: '" + indexInventoryItem.nom + "' UUID (" + indexInventoryItem.UUID + ") is already on another inventory item '" + liste[UUIDList.IndexOf(indexInventoryItem.UUID)].nom + " UUID (" + liste[UUIDList.IndexOf(indexInventoryItem.UUID)].UUID + ")'");
                        return;
                    }
                    else
                    {
                        UUIDList.Add(indexInventoryItem.UUID);
                    }
                }
            }

            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                // The count is the number of distinct non-empty UUIDs, not the number of items.
                DirectEditorLoading.Log("Task_LOAD - Items READY: " + UUIDList.Count);
            }

            if (callback != null) { callback.Invoke(); }

            return;
        }


        /// <summary>
        /// Builds the path by appending "Prefab" to nom, e.g. "book" gives "bookPrefab".
        /// </summary>
        public string GetPrefabPath()
        {
            return nom + "Prefab";
        }
    }
}
