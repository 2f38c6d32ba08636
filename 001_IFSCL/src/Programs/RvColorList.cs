/*
 * Keeps a list of RvColorREF entries in an asset and offers static lookups over it. GetREF and
 * GetRandom call PRE_LOAD on first use, which caches the asset loaded under "RvColorList_DB" in
 * the shared listeLoaded field.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.Programs {
    [System.Serializable]
    [ExecuteInEditMode]
    [CreateAssetMenu(fileName = "RvColorList", menuName = "Evdevo/RvColor List")]
    public class RvColorList : ScriptableObject
    {
        /// <summary>
        /// Null until PRE_LOAD runs, and again if the load or cast fails.
        /// </summary>
        public static RvColorList listeLoaded;

        [SerializeField]
        public List<RvColorREF> content = new List<RvColorREF>();
        [SerializeField]
        public static List<RvColorType> currentGameListe = new List<RvColorType>();

        /// <summary>
        /// Returns the first entry whose rvColor equals _obj, else null; the error is logged only
        /// when canBeNull is false.
        /// </summary>
        public static RvColorREF GetREF(RvColorType _obj, bool canBeNull) {
            if (listeLoaded == null) {
                PRE_LOAD();
            }
            foreach (var cell in listeLoaded.content) {
                if (cell.rvColor == _obj) {
                    return cell;
                }
            }
            if (!canBeNull) {
                Debug.LogError("cannot find REF " + _obj);
            }
            return null;
        }

        public static RvColorREF GetRandom() {
            if (listeLoaded == null) {
                PRE_LOAD();
            }
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to Count -
            // 1.
            return listeLoaded.content[Random.Range(0, listeLoaded.content.Count)];
        }
        
        public static void PRE_LOAD()
        {
            if (Application.isEditor)
                DirectEditorLoading.Log("PRE_LOAD - List RvColorList");
            // The as cast gives null for an object that is not an RvColorList, which the check
            // below also reports.
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("RvColorList_DB") as RvColorList;
            if (listeLoaded == null)
            {
                Debug.LogError("list RvColors scriptableObject not found");
            }
        }
    }
}
