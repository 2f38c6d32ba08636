/*
 * Holds a list of social action entries as an asset, loads it once into a shared static field, and
 * looks up entries by type. GetREF loads the list on first use, then searches it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    [Serializable]
    [CreateAssetMenu(fileName = "SocialActionList", menuName = "Evdevo/SocialActionList_DB")]
    public class SocialActionList: ScriptableObject
    {
        [SerializeField] public List<SocialActionREF> content = new List<SocialActionREF>();

        /// <summary>
        /// Gives the first entry whose obj matches, or null, logging an error unless canBeNull is
        /// true.
        /// </summary>
        public static SocialActionREF GetREF(SocialActionType _obj, bool canBeNull = false) {
            if (listeLoaded == null) PRE_LOAD();
            // Returns inside the loop, so with duplicates only the first match counts.
            foreach (var g in listeLoaded.content.Where(_gb => _gb.obj == _obj)) {
                return g;
            }
            if (!canBeNull) {
                Debug.LogError("cannot find REF " + _obj.ToString());
            }
            return null;
        }
        public static void PRE_LOAD() {
            if (Application.isEditor) DirectEditorLoading.Log("PRE_LOAD - List SocialActionList");
            // The as cast yields null if the loaded asset is another type.
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("SocialActionList_DB") as SocialActionList; 
        }

        /// <summary>
        /// Stays null until PRE_LOAD runs.
        /// </summary>
        public static SocialActionList listeLoaded;
        
        [SerializeField]
        public static List<SocialActionType> currentGameListe = new List<SocialActionType>();
    }
}
