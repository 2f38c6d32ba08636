/*
 * Holds, in one loaded asset, four lists of option names, each shown by one custom-game
 * configuration menu. PRE_LOAD fills the shared static reference from the resources folder, and
 * GetContentByMenuType then reads from that reference, so PRE_LOAD must run first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using IFSCL.UI;

namespace IFSCL
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "GameOptionMenuList", menuName = "Evdevo/Game Option Menu List")]
    [ExecuteInEditMode]
    public class GameOptionMenuList : ScriptableObject
    {
        /// <summary>
        /// Identify the list currently loaded
        /// </summary>
        public static GameOptionMenuList listeLoaded;

        [SerializeField] public List<GameOptionName> list2;

        [SerializeField] public List<GameOptionName> list1;

        [SerializeField] public List<GameOptionName> list3;

        [SerializeField] public List<GameOptionName> list4;

        public static void PRE_LOAD()
        {
            if (Application.isEditor) DirectEditorLoading.Log("PRE_LOAD - List GameOptionMenuList");

            // If the asset is missing, only an error is logged and listeLoaded stays null, so
            // later lookups for the four mapped modes throw a NullReferenceException.
            listeLoaded = Resources.Load<GameOptionMenuList>("BDD/GameOptionMenuList_DB");

            if (listeLoaded == null)
                Debug.LogError("list option scriptableObject not found");
        }

        /// <summary>
        /// The field order does not follow the mode order: startup reads list2 and general reads
        /// list1. Any other mode returns null.
        /// </summary>
        public static List<GameOptionName> GetContentByMenuType(MenuBaseModes menuBaseMode)
        {
            switch (menuBaseMode)
            {

                case MenuBaseModes.customGameConfig_startup:
                {
                    return listeLoaded.list2;
                }
                case MenuBaseModes.customGameConfig_general:
                {
                    return listeLoaded.list1;
                }
                case MenuBaseModes.customGameConfig_xanaEarth:
                {
                    return listeLoaded.list3;
                }
                case MenuBaseModes.customGameConfig_xanaLyoko:
                {
                    return listeLoaded.list4;
                }
                default:
                {
                    return null;
                }
            }
        }
    }
}
