/*
 * Holds camera presets keyed by FpsCamPresetType in one asset that is loaded lazily into a static
 * field. GetREF loads the list on first use and then returns the first entry whose type matches.
 * If nothing matches, it logs an error unless canBeNull is set, and it returns null either way.
 * FpsCamPresetREF.GetByEnum is a shortcut to the same lookup.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace IFSCL
{
    [CreateAssetMenu(fileName = "FpsCamPresetList", menuName = "Evdevo/FpsCamPresetList_DB")]
    [System.Serializable]
    public class FpsCamPresetList : ScriptableObject
    {
        public static void PRE_LOAD()
        {
            if(Application.isEditor)
            {
                global::DirectEditorLoading.Log("PRE_LOAD - List FpsCamPresetList");
            }

            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("FpsCamPresetList_DB") as FpsCamPresetList;
        }

        [SerializeField]
        public List<FpsCamPresetREF> content = new List<FpsCamPresetREF>();
        public static FpsCamPresetList listeLoaded;


        public static FpsCamPresetREF GetREF(FpsCamPresetType _obj, bool canBeNull = false)
        {
            // The first lookup triggers PRE_LOAD, so callers don't need to load the list
            // explicitly.
            if (listeLoaded == null)
            {
                PRE_LOAD();
            }

            // The loop returns on its first match, so if a type appears twice, the later entries
            // are never reached.
            foreach (var InternalObj in listeLoaded.content.Where(_gb => _gb.obj == _obj))
            {
                return InternalObj;
            }
            if (!canBeNull)
            {
                Debug.LogError("cannot find REF " + _obj.ToString());
            }
            return null;
        }
    }

    [System.Serializable]
    public class FpsCamPresetREF
    {
        [SerializeField]
        public FpsCamPresetType obj;

        public float heightOffset;
        public float forwardOffset;
        public float fovOverride;
        public float mouseRayDist;

        public void Setup(FpsCamPresetType _obj)
        {
            obj = _obj;
        }

        public static FpsCamPresetREF GetByEnum(FpsCamPresetType _enum, bool canBeNull = false)
        {
            return FpsCamPresetList.GetREF(_enum, canBeNull);
        }
    }
}
