/*
 * Serves battle action definitions from a ScriptableObject asset whose content list holds
 * BattleActionREF entries. PRE_LOAD loads the asset named BattleActionList_DB through
 * GameSceneData into the static listeLoaded. GetREF loads the asset on first use, then searches it
 * linearly by action.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using IFSCL.Database;
using IFSCL.Save;
using IFSCL.RealWorld;
using Pathfinding;

namespace IFSCL.VirtualWorld {
    [Serializable]
    //creer menu dans unity
    [CreateAssetMenu(fileName = "BattleActionList", menuName = "Evdevo/Battle Action List")]
    // Script that is meant to be paired with inside prefabs and stored as a scriptable object asset
    [ExecuteInEditMode]
    public class BattleActionList : ScriptableObject {
        
        public static BattleActionList listeLoaded;

        [SerializeField] public List<BattleActionREF> content;

        public static void PRE_LOAD() {
            if (Application.isEditor){
                Debug.Log("PRE_LOAD - List BattleActions");
            }
            // Without a GameSceneData instance the load is skipped and listeLoaded keeps its
            // previous value.
            if (GameSceneData.instance == null){
                Debug.LogError("GameSceneData.instance is NULL, can't load battleActionList");
                return;
            }
            
            // The as cast leaves listeLoaded null when the loaded object is missing or of another
            // type, and that case is logged.
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("BattleActionList_DB") as BattleActionList;
            if (listeLoaded == null) {
                Debug.LogError("list BattleActions scriptableObject not found");
            }
        }

        public static BattleActionREF GetREF(BattleAction _refName) {
            if (listeLoaded == null) {
                PRE_LOAD();
            }
            // Returns the first entry whose nom equals the action; a miss is logged and gives
            // null.
            foreach (BattleActionREF item in listeLoaded.content){
                if (item.nom == _refName){
                    return item;
                }
            }
            Debug.LogError("cannot find REF " + _refName);
            return null;
        }
    }
}
