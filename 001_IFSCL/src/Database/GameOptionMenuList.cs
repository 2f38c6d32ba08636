/*
 * Stores, in one loaded asset, the option names shown on each custom-game configuration menu, and
 * hands back the list for a given menu mode. PRE_LOAD must run first, because GetContentByMenuType
 * reads listeLoaded without loading it.
 */
using System.Collections.Generic;
using UnityEngine;
using LanvoVo;
using IFSCL.UI;
using System;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "GameOptionMenuList", menuName = "Evdevo/Game Option Menu List")]
    [ExecuteInEditMode]
    [Serializable]
    public class GameOptionMenuList : ScriptableObject
    {
        /// <summary>
        /// Field numbers don't follow menu order: list2 serves startup, list1 general, list3
        /// customGameConfig_xanaEarth and list4 customGameConfig_xanaLyoko, as the switch below
        /// maps them.
        /// </summary>
        [SerializeField] public List<GameOptionName> list2;
        [SerializeField] public List<GameOptionName> list1;
        [SerializeField] public List<GameOptionName> list4;
        [SerializeField] public List<GameOptionName> list3;
        public static GameOptionMenuList listeLoaded;

        #region public methods
        public static void PRE_LOAD()
        {
            if (Application.isEditor)
                DirectEditorLoading.Log("PRE_LOAD - List GameOptionMenuList");
            listeLoaded = Resources.Load<GameOptionMenuList>("BDD/GameOptionMenuList_DB");
            if (listeLoaded == null)
                Debug.LogError("list option scriptableObject not found");
        }
        public static List<GameOptionName> GetContentByMenuType(MenuBaseModes menuBaseMode)
        {
            switch (menuBaseMode)
            {
                // Any other menu mode gets null, so callers have to handle a missing list.
                default:
                    return null;
                case MenuBaseModes.customGameConfig_startup:
                    return listeLoaded.list2;
                case MenuBaseModes.customGameConfig_general:
                    return listeLoaded.list1;
                case MenuBaseModes.customGameConfig_xanaEarth:
                    return listeLoaded.list3;
                case MenuBaseModes.customGameConfig_xanaLyoko:
                    return listeLoaded.list4;
            }
        }
        #endregion
    }
}
