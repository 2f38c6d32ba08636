/*
 * Keeps a table of BattleActionREF entries in an asset and finds them by BattleAction value.
 * PRE_LOAD loads "BattleActionList_DB" through GameSceneData into a static field that all callers
 * share. GetREF calls PRE_LOAD on first use and returns the first entry whose nom matches.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL;
using UnityEngine.SceneManagement;

namespace IFSCL {
    [CreateAssetMenu(fileName = "BattleActionList", menuName = "Evdevo/Battle Action List")]
    [ExecuteInEditMode]
    [System.Serializable]
    public class BattleActionList : ScriptableObject
    {
        static public BattleActionList listeLoaded = null;

        [SerializeField]
        public List<BattleActionREF> content;

        public static void PRE_LOAD()
        {
           if(Application.isEditor) {Debug.Log("PRE_LOAD - List BattleActions");}
           if(GameSceneData.instance == null)
           {
               Debug.LogError("GameSceneData.instance is NULL, can't load battleActionList");
               return;
           }
           // The "as" cast yields null when the loaded object is not a BattleActionList, so the
           // check below handles that case too.
           listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("BattleActionList_DB") as BattleActionList;
           if(listeLoaded == null) 
           { 
               Debug.LogError($"list BattleActions scriptableObject not found"); 
               return; 
           }
        }

        static public BattleActionREF GetREF(BattleAction _refName)
        { 
            if(listeLoaded == null) {PRE_LOAD();}   
            // The scan is linear, so if two entries share a nom, the earlier one wins.
            foreach(BattleActionREF br in listeLoaded.content)
            {
                if(br.nom == _refName)
                {
                    return br;
                }
            }
            Debug.LogError($"cannot find REF {_refName.ToString()}"); return null; 
        }
    }
}
