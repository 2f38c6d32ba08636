/*
 * Defines the inventory item asset and a static catalogue of all items loaded from Addressables
 * under the "items" label. Task_LOAD replaces the catalogue and runs a duplicate-UUID check before
 * calling back. Lookups by name, UUID or chip type scan the static liste. Each item derives its
 * display text keys from nom, which OnInspectorGUI rebuilds from the asset name. Medicine items
 * read attribute modifiers from a fixed table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using IFSCL;
using LanvoVo;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using IFSCL.UI;

namespace IFSCL.RealWorld.Inventory
{
    [CreateAssetMenu(fileName = "Scriptable Item", menuName = "Evdevo/Scriptable Item")]
    [System.Serializable]
    public class ScriptableItem : ScriptableObject
    {
        public bool IsCd() => filters.Contains(ItemTag.CD);
        public bool IsFd() => filters.Contains(ItemTag.FD);
        public bool IsCHIP() => filters.Contains(ItemTag.CHIP);
        public bool IsUsb() => filters.Contains(ItemTag.USB);
        public bool IsBOOK() => filters.Contains(ItemTag.BOOK);
        /// <summary>
        /// Unlike the other Is* checks, this one matches one exact item name rather than a tag.
        /// </summary>
        public bool IsRecapBOOK() => nom == "book_studentManual";
        /// <summary>
        /// Shared by all items. It is null until a load completes, and stays null if loading fails.
        /// </summary>
        public static ScriptableItem[] liste;

        public string nom = "inventoryItemName";
        public ItemTag[] filters = new ItemTag[0];
        public PointerStyle pointerOnHover = PointerStyle.Use;

        // ----- Replace pos -----
        [Header("INVENTORY POS")]
        public Vector3 replacePos;
        public Vector3 replaceRot;
        public Vector3 replaceScale = Vector3.one;
        // -----------------------

        public Sprite itemSprite;
        [SerializeField] public bool isForBag = false;

        public ItemTagGroup tagGroup;

        public Object prefab;

        /// <summary>
        /// An empty UUID marks an item without one. Such items are skipped by the duplicate check,
        /// and GetByUUID returns null for an empty query.
        /// </summary>
        [SerializeField]
        public string UUID = "";

        // ----- Audio clips -----
        [Header("Audio clips")]
        public AudioClip audioClip_Open;
        public AudioClip audioClip_Close;

        [Header("BOOK DETAIL")]
        public bool hasStudyFeature = false;

        [Header("CD DETAIL")]
        public ProgramPortability programPortability;
        public CdContentType programCodeType;
        public ChipContentType chipType;

        /// <summary>
        /// Clears the list and runs the duplicate check, which treats a null liste as empty.
        /// </summary>
        public static void ListALL_Editor_NotPlaying()
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("OnBeforeSceneLoadRuntimeMethod - Items");
            }            
            liste = null;    
            OnListReady(null);
        }

        /// <summary>
        /// Kept between loads so the previous Addressables handle can be released before a new one
        /// replaces it.
        /// </summary>
        private static AsyncOperationHandle<IList<ScriptableItem>> handle;

        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - Items START");
            }
            liste = null;

            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }        

            handle = Addressables.LoadAssetsAsync<ScriptableItem>("items", null);
            // Polls completion every millisecond, yielding control between checks.
            while (!handle.IsDone)
            {
                await Task.Delay(1);
            }

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - Items COMPLETE: " + liste.Length);
                // On success, the callback runs only through OnListReady, which skips it if a
                // duplicate UUID is found.
                OnListReady(callback);
            }
            else
            {
                MSG.AffCriticalInfo("fail getting inventoryItem List");
                // On failure, the callback still runs, with liste left null.
                callback?.Invoke();
            }
        }

        private static void OnListReady(UnityAction callback)
        {
            Debug.Log("OnListReady");
            List<string> UUIDlist = new List<string>();

            // A null liste is read as empty, so the check passes and the callback runs.
            foreach (var t in liste ?? new ScriptableItem[0])
            {
                if (t.UUID != "")
                {
                    if (UUIDlist.Contains(t.UUID))
                    {
                        // First finds the earliest item carrying this UUID, so the error names
                        // both that item and the duplicate t.
                        ScriptableItem other = liste.First(x => x.UUID == t.UUID);
                        Debug.LogError("Inventory Item Error: '" + t.nom + "' UUID (" + t.UUID + ") is already on another inventory item '" + other.nom + " UUID (" + other.UUID + ")'");
                        // Stops at the first duplicate without invoking the callback.
                        return;
                    }
                    UUIDlist.Add(t.UUID);
                }
            }
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - Items COMPLETE: " + UUIDlist.Count);
            }
            callback?.Invoke();
            return;
        }    

        public bool DoesFiltersContains(ItemTag _tag) => filters.Contains(_tag);

        public bool IsITEM()
        {
            // Classifies by substrings of the Unity asset name, not nom. An asset whose name
            // contains neither "item" nor "char" counts as common.
            return this.name.Contains("item");
        }

        public bool IsCHARACTER()
        {
            return this.name.Contains("char");
        }

        public bool IsCOMMON()
        {
            return !IsITEM() && !IsCHARACTER();
        }

        public void OnInspectorGUI()
        {
            if (this.name.Contains("cmn"))
            {
                // Strips a name prefix: four characters when the asset name contains "cmn", five
                // otherwise. For example, "cmn_door" gives "door" and "item_key" gives "key".
                nom = this.name.Substring(4);
            }
            else
            {
                nom = this.name.Substring(5);
            }

            // Only a GameObject prefab carrying an InteractiveElement gets its itemRef pointed at
            // the InventoryItem of the same name.
            if (prefab is GameObject go && go.TryGetComponent(out InteractiveElement ie))
            {
                ie.itemRef = InventoryItem.GetByName(nom);
            }
        }
        public void ClearList()
        {
            liste = null;
        }

        public static bool IsItem(string _a)
        {
            // liste must already be loaded, since this loop reads it without a null check.
            foreach (var t in liste)
            {
                if (t.nom == _a) return true;
            }
            return false;
        }

        public static ScriptableItem GetByName(Inv _itemName, bool canBeNull = false)
        {
            return GetByName(_itemName.ToString(), canBeNull);
        }

        public static ScriptableItem GetByName(string _itemName, bool canBeNull = false)
        {
            // Before loading finishes, this logs a debug message and returns null regardless of
            // canBeNull.
            if (liste == null)
            {
                MSG.AffDebugInfo("missing inventoryList to spawn " + _itemName);
                return null;
            }
            foreach (var t in liste)
            {
                if (t.nom == _itemName)
                {
                    return t;
                }
            }
            // canBeNull only silences the error log; a missing name returns null either way.
            if (!canBeNull)
            {
                Debug.LogError("item " + _itemName + " not found");
            }
            return null;
        }

        public static ScriptableItem GetHoloscanChip(ChipContentType _type) => liste.FirstOrDefault(t => t.IsCHIP() && t.chipType == _type);
        public static ScriptableItem GetByUUID(string _uuid)
        {
            // An empty UUID returns null without a warning. An unknown UUID logs a warning and
            // also returns null.
            if (_uuid == "") return null;
            foreach (var t in liste)
            {
                if (t.UUID == _uuid) return t;
            }
            Debug.LogWarning("item of UUID " + _uuid + " not found");

            return null;
        }

        public string GetPrefabPath()
        {
            return "Assets/AddressableAssets/Inventory/Prefabs/" + nom + "Prefab.prefab";
        }

        public string GetTranslatedName()
        {
            // Characters use a separate text table. The remaining branches are checked in order,
            // so a name containing both "scCircuit" and "clothes" takes the circuit branch.
            if (IsCHARACTER())
            {
                return MSG.GetCharacter(nom);
            }
            if (nom.Contains("scCircuit"))
            {
                // "scCircuit" is nine characters, so "scCircuitB" yields the key "B". Its
                // translation replaces [LETTER] in the shared circuit text.
                string keyEnd = nom.Substring(9);

                return MSG.GetInventory("scCircuit[LETTER]")
                    .Replace("[LETTER]", MSG.GetInventory(keyEnd));
            }
            if (nom.Contains("clothes"))
            {
                return MSG.GetInventory(GetClothReplacedNom());
            }
            return MSG.GetInventory(nom);
        }

        private string GetClothReplacedNom()
        {
            // Maps clothing variants onto four shared text keys by case-insensitive substring. For
            // example, any name containing "sports" uses "clothesSports", and a name matching none
            // keeps its own nom.
            if (nom.ToLower().Contains("earths3")
                || nom.ToLower().Contains("earths4")
                || nom.ToLower().Contains("future")
                )
                return "clothesRegular";
            if (nom.ToLower().Contains("sports"))
                return "clothesSports";
            if (nom.ToLower().Contains("fiesta"))
                return "clothesFiesta";
            if (nom.ToLower().Contains("pyjamas"))
                return "clothesPyjamas";
            return nom;
        }

        public string GetTranslatedDescription()
        {
            if (nom.Contains("scCircuit"))
            {
                return MSG.GetInventory("scCircuitDESCR");
            }
            if (nom.Contains("clothes"))
            {            
                return MSG.GetInventory(GetClothReplacedNom() + "DESCR");
            }
            if (nom.Contains("pocketMoney"))
            {
                return MSG.GetInventory(nom + "DESCR");
            }

            // Medicine descriptions get a second shared text appended after a newline, except for
            // names containing "story" in any case.
            if (nom.Contains("medoc") && !nom.ToLower().Contains("story"))
            {
                return MSG.GetInventory(nom + "DESCR") + "\n" + MSG.GetInventory("discretionYolandImpact");
            }
            

            return MSG.GetInventory(nom + "DESCR");
            
        }
        
        /// <summary>
        /// Each vector holds the discretion, vitality and inspiration modifiers in x, y and z, as
        /// read by GetMedocValue. For example, medocMix gives -4 discretion and +2 to each of the
        /// other two.
        /// </summary>
        static readonly Dictionary<string, Vector3Int> medocCaracs = new()
        {
            { "medocVitality", new Vector3Int(-2, 3, 0) },
            { "medocInspiration", new Vector3Int(-2, 0, 3) },
            { "medocMix", new Vector3Int(-4, 2, 2) },
            { "medocVitalitySuper", new Vector3Int(-3, 7, -3)},
            { "medocInspirationSuper", new Vector3Int(-3, -3, 7)},
        };

        // C'est ici qu'on définit pour les items si oui ou non y'a un malus
        public int GetMedocValue(AttributeType type)
        {
            // Items not in the table, and attribute types other than these three, give 0.
            if (!medocCaracs.TryGetValue(nom, out var vec))
                return 0;

            return type switch
            {
                AttributeType.Discretion => vec.x,
                AttributeType.Vitality => vec.y,
                AttributeType.Inspiration => vec.z,
                _ => 0
            };
        }

    }
}
