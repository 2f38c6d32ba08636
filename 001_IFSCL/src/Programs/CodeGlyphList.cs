/*
 * Loads a list asset of code glyph references from the game database on demand and answers lookups
 * against it. PRE_LOAD fills the shared static listeLoaded, then runs
 * StringValue.TranslateCodeGlyphs; each lookup calls PRE_LOAD itself when nothing is loaded, so
 * callers need no set-up order. Lookups scan the list in order and return the first match.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs
{
    [System.Serializable]

    [CreateAssetMenu(fileName = "CodeGlyphList", menuName = "Evdevo/CodeGlyph List")]
    [ExecuteInEditMode]
    public class CodeGlyphList : ScriptableObject
    {
        [SerializeField]
        public List<CodeGlyphREF> content = new List<CodeGlyphREF>();

        /// <summary>
        /// Shared by all lookups; stays null until PRE_LOAD finds the asset, so a failed load is
        /// tried again on the next lookup.
        /// </summary>
        public static CodeGlyphList listeLoaded;


        [SerializeField]
        public static List<CodeGlyphType> currentGameListe = new List<CodeGlyphType>();

        public static void PRE_LOAD()
        {

            if (Application.isEditor)
                DirectEditorLoading.Log("PRE_LOAD - List CodeGlyphList");

            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("CodeGlyphList_DB") as CodeGlyphList;
            // When the asset is missing, translation is skipped and listeLoaded stays null.
            if (listeLoaded == null)
            {
                Debug.LogError("list codeGlyphs scriptableObject not found");
                return;
            }

            StringValue.TranslateCodeGlyphs();
        }


        //----------------------------------------------
        // finds the REF in the List
        //----------------------------------------------

        public static CodeGlyphREF GetREF(CodeGlyphType _obj, bool canBeNull)
        {
            if (listeLoaded == null)
            {
                PRE_LOAD();
            }

            // With duplicate entries for one type, the earliest in list order wins.
            foreach (CodeGlyphREF REF in listeLoaded.content)
            {

                if (REF.obj == _obj)
                {
                    return REF;
                }
            }
            // canBeNull only decides whether the miss is logged; null is returned either way.
            if (!canBeNull)
            {
                Debug.LogError("cannot find REF " + _obj);
            }
            return null;
        }


        public static CodeGlyphREF GetREF(int _id, bool canBeNull)
        {
            if (listeLoaded == null)
            {
                PRE_LOAD();
            }

            foreach (CodeGlyphREF REF in listeLoaded.content)
            {

                // Same first-match scan, keyed by the numeric id.
                if (REF.id == _id)
                {
                    return REF;
                }
            }
            if (!canBeNull)
            {
                Debug.LogError("cannot find REF " + _id);
            }
            return null;
        }


        //----------------------------------------------
        // GET RANDOM
        //----------------------------------------------
        public static CodeGlyphREF GetRandom()
        {

            if (listeLoaded == null)
            {
                PRE_LOAD();
            }
            // The integer overload of Random.Range excludes its upper bound, so with 5 entries the
            // index is 0 to 4.
            return listeLoaded.content[Random.Range(0, listeLoaded.content.Count)];
        }
    }
}
