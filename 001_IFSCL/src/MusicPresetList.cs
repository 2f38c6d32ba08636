/*
 * Keeps a list of MusicPresetREF entries as a Unity asset and gives static access to one shared
 * copy of it. PRE_LOAD fills the static listeLoaded from the "MusicPresetList_DB" resource.
 * GetRandom and GetREF each call PRE_LOAD first if nothing is loaded yet, and then read that
 * copy's content.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;


namespace IFSCL
{

    #region STREEUPDATE
    [System.Serializable]
    [ExecuteInEditMode]
    [CreateAssetMenu(fileName = "MusicPresetList", menuName = "Evdevo/MusicPresetList")]
    public class MusicPresetList : ScriptableObject
    {
        /// <summary>
        /// Null until PRE_LOAD runs, and still null afterwards if the loaded object is not a
        /// MusicPresetList.
        /// </summary>
        public static MusicPresetList listeLoaded;
        [SerializeField]
        public List<MusicPresetREF> content = new List<MusicPresetREF>();

        [SerializeField]
        public static List<MusicPreset> currentMusicList = new List<MusicPreset>();


        public static void PRE_LOAD()
        {
            #region PRELOAD_METHOD
            {
                if (Application.isEditor) { DirectEditorLoading.Log("PRE_LOAD - List " + "MusicPresetList"); }
                // The as cast yields null for an object of another type, which is why callers
                // check listeLoaded again after loading.
                MusicPresetList.listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("MusicPresetList_DB") as MusicPresetList;
            }
            #endregion
        }

        #region DEFAULT_METHOD


        public static MusicPresetREF GetRandom()
        {
            #region DEAFULT LOADER
            {
                if (listeLoaded == null)
                {
                    MusicPresetList.PRE_LOAD();
                }

                if (listeLoaded != null)
                {
                    // Integer Random.Range excludes its upper bound, so a Count of 3 picks index
                    // 0, 1 or 2. With an empty list the index is 0, and the indexer throws.
                    return listeLoaded.content[Random.Range(0, listeLoaded.content.Count)];
                }

                return null;
            }
            #endregion
        }




        #region REF_GETTERS







        public static MusicPresetREF GetREF(MusicPreset _obj, bool canBeNull = false)
        {
            #region DEAFULT LOADER
            {

                if (listeLoaded == null)
                {
                    MusicPresetList.PRE_LOAD();
                }

                if (listeLoaded != null)
                {
                    // Returns the first entry whose obj matches, so any later duplicates are never
                    // reached.
                    foreach (MusicPresetREF _gb in listeLoaded.content.Where(_gb => _gb.obj == _obj))
                    {
                        return _gb;
                    }
                }

                // canBeNull only turns off the error log. A missing entry returns null either way.
                if (!canBeNull)
                {
                    Debug.LogError("cannot find REF " + _obj.ToString());
                }
                return null;
            }
            #endregion
        }



        #endregion
        #endregion
    }
    #endregion
}
