/*
 * Keeps a loaded list of atmosphere preset references plus ambient audio clips. Each static lookup
 * calls PRE_LOAD on first use, so the list is loaded lazily. After that, GetRandom picks any entry
 * and GetREF scans content in order until it finds a matching preset.
 */
using System.Collections.Generic;
using UnityEngine;


namespace IFSCL
{
    [ExecuteInEditMode]
    [CreateAssetMenu(fileName = "AtmospherePresetList", menuName = "Evdevo/AtmospherePresetList")]
    [System.Serializable]
    public class AtmospherePresetList : ScriptableObject
    {
        /// <summary>
        /// Shared by every static lookup; it stays null until PRE_LOAD assigns the loaded resource
        /// cast to this type.
        /// </summary>
        public static AtmospherePresetList listeLoaded;
        public AudioClip rainInterior, stormInterior, rain, rainParkAndWoods, storm , badWeatherWind ;

        /// <summary>
        /// With an empty content list, Range(0, 0) returns 0 and indexing that empty list throws.
        /// </summary>
        public static AtmospherePresetREF GetRandom() { if (listeLoaded == null) PRE_LOAD(); return listeLoaded.content[UnityEngine.Random.Range(0, listeLoaded.content.Count)]; }
        public static AtmospherePresetREF GetREF(AtmospherePreset _obj, bool canBeNull = false)
        {
            if (listeLoaded == null) PRE_LOAD();

            foreach (var item in listeLoaded.content)
                if (item.obj == _obj)
                    return item;
            // When canBeNull is set, a miss returns null quietly; otherwise it also logs an error.
            if (!canBeNull)
                Debug.LogError("cannot find REF " + _obj.ToString());
            return null;
        }

        public static void PRE_LOAD() { if (Application.isEditor) DirectEditorLoading.Log("PRE_LOAD - List AtmospherePresetList"); listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("AtmospherePresetList_DB") as AtmospherePresetList; }

        [SerializeField]//pas besoin de "perdre du temps" avec un binarysearch| TAKE CARE OF THE SORT IN THE SCRIPT CONTENT
        public List<AtmospherePresetREF> content = new List<AtmospherePresetREF>();
        [SerializeField]
        public static List<AtmospherePreset> currentAtmosphereList = new List<AtmospherePreset>();
    }

}
