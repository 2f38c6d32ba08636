/*
 * Holds a shared, lazily loaded asset of RkInteractionREF entries and looks entries up by
 * RkInteractionType or picks one at random. PRE_LOAD fills the static listeLoaded field from the
 * "RkInteractionList_DB" resource, and each lookup calls it first while that field is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// manage lists of RkInteraction Scriptable Object ( RKI "Database Factory" )
    /// </summary>

    [Serializable]
    [CreateAssetMenu(fileName = "RkInteractionList", menuName = "Evdevo/RkInteraction List")]
    [ExecuteInEditMode]
    public class RkInteractionList : ScriptableObject
    {
        //by default -> RkInteractionList_DB
        [SerializeField]
        public List<RkInteractionREF> content = new List<RkInteractionREF>();

        [SerializeField]
        public static List<RkInteractionType> currentGameListe = new List<RkInteractionType>();

        /// <summary>
        /// Cache shared by all callers; it stays null until a load succeeds, so every getter tries
        /// loading again while it is null.
        /// </summary>
        public static RkInteractionList listeLoaded;

        /// <summary>
        /// A failed load only logs an error and leaves listeLoaded null.
        /// </summary>
        public static void PRE_LOAD() { if (Application.isEditor) { DirectEditorLoading.Log("PRE_LOAD - List RkInteractionList"); } listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("RkInteractionList_DB") as RkInteractionList; if (listeLoaded == null) { Debug.LogError("list option scriptableObject not found"); }  }
        
        /// <summary>
        /// Linear scan that returns the first entry whose obj matches, so later duplicates are
        /// never reached; a miss logs an error and returns null.
        /// </summary>
        public static RkInteractionREF GetREF(RkInteractionType _obj) { if (listeLoaded == null) { PRE_LOAD(); } foreach (RkInteractionREF item in listeLoaded.content) { if (item.obj == _obj) { return item; } } Debug.LogError("cannot find REF " + _obj); return null; }

        // GET 1 RKI
        public static RkInteractionREF GetRandom() { if (listeLoaded == null) { PRE_LOAD(); } return listeLoaded.content[UnityEngine.Random.Range(0, listeLoaded.content.Count)]; }
    }
}
