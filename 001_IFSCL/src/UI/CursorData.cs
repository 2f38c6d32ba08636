/*
 * Asset holding the cursor textures for the menu, computer and map states, most with a matching
 * hold texture. PRE_LOAD loads the shared database asset from Resources into the static instance.
 */
using System;
using UnityEngine;
using DG.Tweening;
using IFSCL.RealWorld;
using UnityEngine.UI;
using IFSCL.Database;

namespace IFSCL.UI
{
    [Serializable, CreateAssetMenu(fileName = "Cursor Set", menuName = "Evdevo/Cursor Set")]
    public class CursorData : ScriptableObject
    {
        #region GENERAL

        static public CursorData instance;

        public Texture2D menu;
        public Texture2D menu_hold;
        public Texture2D pc_default;
        public Texture2D pc_defaultHold;
        public Texture2D default_Blue;
        public Texture2D default_BlueHold;
        public Texture2D pc_default_Orange;
        public Texture2D default_Orange;
        public Texture2D map;
        public Texture2D mapHold;
        public Texture2D pc_map;
        public Texture2D pc_mapHold;

        public static void PRE_LOAD()
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad == true)
            {
                DirectEditorLoading.Log("PRE_LOAD - CursorData");
            }
            // Loads only while instance is unset, so repeated calls reuse the first asset. If the
            // Resources path holds no such asset, instance stays null and the next call tries
            // again.
            if (!instance)
            {
                instance = Resources.Load<CursorData>("BDD/CursorData_DB");
            }
        }

        #endregion

    }
}
