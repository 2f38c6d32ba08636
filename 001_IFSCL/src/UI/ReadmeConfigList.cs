/*
 * Loads a readme category list asset from Resources into a static field on first use and looks up
 * entries by category. Each load resets every entry's visible, highlighted and scrollY state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.UI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "ReadmeConfigList", menuName = "Evdevo/Readme Config List")]
    [ExecuteInEditMode]
    public class ReadmeConfigList : ScriptableObject
    {

        /// <summary>
        /// Stays null when the resource is missing, so every GetREF call retries PRE_LOAD.
        /// </summary>
        public static ReadmeConfigList listeLoaded;

        [SerializeField]
        public List<ReadmeCatREF> content;

        public static ReadmeCatREF GetREF(ReadmeCat _cat)
        {
            if (listeLoaded == null)
            {
                PRE_LOAD();
                if (listeLoaded == null)
                {
                    return null;
                }
            }

            // Returns the first entry whose cat matches; a later duplicate category is never
            // reached.
            foreach (ReadmeCatREF tmp in listeLoaded.content)
            {
                if (tmp.cat == _cat)
                {
                    return tmp;
                }
            }

            Debug.LogError("cannot find REF " + _cat.ToString());

            return null;
        }

        public static void PRE_LOAD()
        {
            if (Application.isEditor)
            {
                DirectEditorLoading.Log("PRE_LOAD - List ReadmeConfig");
            }

            listeLoaded = Resources.Load<ReadmeConfigList>("BDD/ReadmeConfigList_DB");

            if (listeLoaded == null)
            {
                Debug.LogError("list option scriptableObject not found");
                return;
            }

            // Runs on each load, so calling PRE_LOAD again discards view state changed since the
            // previous load.
            foreach (ReadmeCatREF tmp in listeLoaded.content)
            {
                tmp.visible = true;
                tmp.highlighted = false;
                tmp.scrollY = 1f;
            }
        }
    }

}
