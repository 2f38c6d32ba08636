/*
 * Holds a list of GameOptionREF entries as a Unity asset and loads one shared instance from
 * Resources into a static field.
 */
using UnityEngine;
using System.Collections.Generic;

namespace IFSCL
{
    [System.Serializable]
    [ExecuteInEditMode]
    [CreateAssetMenu(fileName = "GameOptionList", menuName = "Evdevo/Game Option List")]
    public class GameOptionList : ScriptableObject
    {
        /// <summary>
        /// Set by PRE_LOAD; stays null before it runs or when the asset is missing, so readers must
        /// check it.
        /// </summary>
        public static GameOptionList listeLoaded;
        [SerializeField] public static bool previewText = true;
        [SerializeField] public List<GameOptionREF> content;

        public static void PRE_LOAD()
        {
            if (Application.isEditor) { DirectEditorLoading.Log("PRE_LOAD - List Options"); }
            listeLoaded = Resources.Load<GameOptionList>("BDD/GameOptionList_DB");
            // On a failed load, logs an error and leaves listeLoaded null.
            if (listeLoaded == null) { Debug.LogError("list option scriptableObject not found");  return; }
        }

    }
}
