/*
 * Holds the data for one holovis entry as an asset: its sprite, 3D prefab, enum identifier and
 * locked flag. All entries share two static collections: liste is searched by enum or for the
 * first unlocked entry, and readOnce records which identifiers have been read. Display text comes
 * from MSG, keyed by the identifier's enum name. Unlocking clears the flag and can show an entry
 * in the real-world UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    
    [CreateAssetMenu(fileName = "Holovis File", menuName = "Evdevo/Holovis File")]
    [System.Serializable]
    public partial class HolovisFile : ScriptableObject, ISequenceFile
    {
        // L'ensemble des holoViss de la timeline
        [SerializeField]
        public static HolovisFile[] liste = new HolovisFile[] { };

        public Sprite itemSprite;
        public GameObject prefab3D;
        public HolovisType identifiant;
        [TextArea]
        public string descr = "descr content";
        public bool locked = false;
        public HolovisType isSubTypeOf;

        // liste des holovis déjà lus
        public static readonly List<HolovisType> readOnce = new List<HolovisType>();

        #region READ ONCE
        public bool IsReadOnce()
        {
            // readOnce is static, so the read state belongs to the identifier and is shared by
            // every asset that has the same identifiant.
            return readOnce.Contains(identifiant);
        }
        public void AddToReadOnce()
        {
            // The Contains check keeps each identifier in the list at most once.
            if (!readOnce.Contains(identifiant))
                readOnce.Add(identifiant);
        }
        #endregion

        #region Loader
        static AsyncOperationHandle<IList<HolovisFile>> handle;
        public static async Task Task_LOAD(UnityAction callback)
        {
            await LoadAll(callback);
        }
        #endregion

        #region Start API

        #region DOWN POINT

        #region UP BEFORE DOWN

        #region UTILS
        public static HolovisFile GetFirstUnlocked()
        {
            // Gives the first unlocked entry in array order, or null when liste is empty or every
            // entry is locked.
            return liste.FirstOrDefault(file => !file.locked);
        }
        #endregion

        #region UI
        // SPRITE
        public Sprite GetItemSprite() => itemSprite;
        #endregion

        #region UTILS

        /// <summary>
        /// Gives null when nothing matches; if identifiers repeat, the first in array order wins.
        /// </summary>
        public static HolovisFile GetByEnum(HolovisType _search) => liste.FirstOrDefault(file => file.identifiant == _search);

        #endregion

        #endregion

        #endregion

        #endregion

        public void EditorUpdate()
        {
            // Builds the asset name from the enum name, so an identifiant named Foo gives
            // "holoVis_Foo".
            name = "holoVis_" + identifiant.ToString();
        }


        public string GetIdentifiant()
        {
            return identifiant.ToString();
        }
        
        public int GetEnum()
        {
            return (int)identifiant;
        }

        public void Lock() {
            locked = true;
        }

        public string GetDescr()
        {
            // The description key is the enum name with "DESCR" appended, while GetNom uses the
            // bare enum name.
            return MSG.GetHolovis((identifiant.ToString() + "DESCR"));
        }

        public string GetNom()
        {
            return MSG.GetHolovis(identifiant.ToString());
        }

        public void Unlock(bool withFeedback = false)
        {
            // Unlocking an already unlocked entry does nothing: no log and no UI feedback.
            if (!locked) return;
            Debug.Log("Unlock Holovis: " + this.name);
            locked = false;
            if (withFeedback)
                UI.RealWorldCanvas.instance.DisplayHolovisEntry(GetNom(), itemSprite);
        }

        

        
        #region screenshot rename
        public void OnValidate()
        {
        }

        #endregion
    }
}
