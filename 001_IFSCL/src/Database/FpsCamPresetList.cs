/*
 * Database asset of first-person camera presets, keyed by FpsCamPresetType. It is loaded from
 * resources through GameSceneData the first time GetREF runs. Each FpsCamPresetREF holds the
 * height and forward offsets, an FOV override and a mouse ray distance for one preset type.
 * GetByEnum simply forwards to the list.
 */
using Beebyte.Obfuscator;
using IFSCL.RealWorld;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Database
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "FpsCamPresetList", menuName = "Evdevo/FpsCamPresetList_DB")]
    public class FpsCamPresetList : ScriptableObject
    {
        [SerializeField]public List<FpsCamPresetREF> content = new List<FpsCamPresetREF>();

        /// <summary>
        /// Filled lazily by PRE_LOAD, either on the first GetREF or by an explicit call.
        /// </summary>
        public static FpsCamPresetList listeLoaded;
        public static void PRE_LOAD()
        {
            if (Application.isEditor) { DirectEditorLoading.Log("PRE_LOAD - List FpsCamPresetList"); }
            // The as cast gives null if the loaded object is not a FpsCamPresetList.
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("FpsCamPresetList_DB") as FpsCamPresetList;
        }

        public static FpsCamPresetREF GetREF(FpsCamPresetType _obj, bool canBeNull = false)
        {
            if (listeLoaded == null) { PRE_LOAD(); }
            // Returns the first entry of that type. Later duplicates are never reached.
            foreach (FpsCamPresetREF i in listeLoaded.content.Where(_gb => _gb.obj == _obj))
            {
                return i;
            }
            // Not found gives null, with an error unless canBeNull is set.
            if (!canBeNull) { Debug.LogError("cannot find REF " + _obj.ToString()); }
            return null;
        }
    }

    [System.Serializable]
    public class FpsCamPresetREF
    {
        /// <summary>
        /// New entries start as fpsChairDefault until Setup assigns a type.
        /// </summary>
        [SerializeField]public FpsCamPresetType obj = FpsCamPresetType.fpsChairDefault;
        [Skip]public float heightOffset;
        [Skip]public float forwardOffset;
        [Skip] public float fovOverride;
        [Skip]public float mouseRayDist;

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
