/*
 * A single SocialActionList asset, loaded by name as "SocialActionList_DB", holds one
 * SocialActionREF per SocialActionType. Each entry carries inspiration, discretion and vitality
 * values. Lookups go through GetREF, which loads the asset the first time it is needed.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoVo;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "SocialActionList", menuName = "Evdevo/SocialActionList_DB")]
    public class SocialActionList : ScriptableObject
    {
        [SerializeField]
        public List<SocialActionREF> content = new();

        public static SocialActionList listeLoaded;

        public static void PRE_LOAD()
        {
            if (Application.isEditor)
                DirectEditorLoading.Log("PRE_LOAD - List SocialActionList");

            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("SocialActionList_DB") as SocialActionList;
        }

        public static SocialActionREF GetREF(SocialActionType _obj, bool canBeNull = false)
        {
            if (listeLoaded == null)
                PRE_LOAD();

            foreach (SocialActionREF item in listeLoaded.content.Where(_gb => _gb.obj == _obj))
                return item;

            if (!canBeNull)
                Debug.LogError("cannot find REF " + _obj.ToString());

            return null;
        }
    }

    [System.Serializable]
    public class SocialActionREF
    {
        [SerializeField]
        public SocialActionType obj;

        public int inspiration;
        public int discretion;
        public int vitality;

        public void Setup(SocialActionType _obj)
        {
            obj = _obj;
        }

        public static SocialActionREF GetByEnum(SocialActionType _enum, bool canBeNull = false)
        {
            return SocialActionList.GetREF(_enum, canBeNull);
        }

        public float GetInspiration(AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.Inspiration:
                    return inspiration;
                case AttributeType.Discretion:
                    return discretion;
                case AttributeType.Vitality:
                    return vitality;
                default:
                    return 0f;
            }
        }

        public Color GetGUIColor()
        {
            if (!obj.ToString().Contains("none"))
                return Color.white;

            return Color.grey;
        }
    }
}
