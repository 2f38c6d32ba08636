/*
 * One StoryConstantList asset, loaded by name as "StoryConstantList_DB", holds a StoryConstantREF
 * for each StoryConstantType. PRE_LOAD resets every entry to its baseValue once the asset is
 * found. GenerateSave writes each entry's _NOFLA and _FLA runtime values as a Vector2 keyed by the
 * enum's int value, and LoadFrom_Savegame feeds such a dictionary back through GetREF.
 */
using LanvoVo;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.Database
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "StoryConstantList", menuName = "Evdevo/StoryConstantList")]
    [ExecuteInEditMode]
    public class StoryConstantList : ScriptableObject
    {
        [SerializeField]
        public List<StoryConstantREF> content = new();

        static public StoryConstantList listeLoaded;

        static public void PRE_LOAD()
        {
            if (Application.isEditor)
                DirectEditorLoading.Log("PRE_LOAD - List StoryConstantList");

            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("StoryConstantList_DB") as StoryConstantList;

            if (listeLoaded == null)
            {
                Debug.LogError("list option scriptableObject not found");
                return;
            }

            // The reset runs only after a successful load, so each entry starts at (baseValue,
            // baseValue).
            Raz_FromRestart();
        }

        static public void Raz_FromRestart()
        {
            foreach (StoryConstantREF item in listeLoaded.content)
                item.Load(new Vector2(item.baseValue, item.baseValue), false);
        }

        static public void OnFlashbackDisabled()
        {
            // Does nothing if the asset was never loaded, because it does not trigger PRE_LOAD
            // itself.
            if (listeLoaded == null) return;

            foreach (StoryConstantREF item in listeLoaded.content)
                item.Set(item.GetRuntimeValue(), true);
        }

        static public StoryConstantREF GetREF(StoryConstantType _obj, GameObject originCall = null)
        {
            if (listeLoaded == null)
                PRE_LOAD();

            if (listeLoaded != null)
            {
                foreach (StoryConstantREF item in listeLoaded.content.Where(_gb => _gb.obj == _obj))
                    return item;
            }

            MSG.AffCriticalInfo("cannot find REF " + _obj.ToString(), originCall);
            return null;
        }

        static public Dictionary<int, Vector2> GenerateSave()
        {
            Dictionary<int, Vector2> act = new();

            foreach (StoryConstantREF item in listeLoaded.content)
            {
                act.Add((int)item.obj, new Vector2((int)item.GetRuntimeValue_NOFLA(), (int)item.GetRuntimeValue_FLA()));
            }

            return act;
        }

        static public void LoadFrom_Savegame(Dictionary<int, Vector2> subSave)
        {
            // A null sub-save leaves the values from the last reset untouched.
            if(subSave == null)
                return;
            
            // An unknown key makes GetREF return null, so Load throws. The catch logs that key and
            // the loop goes on with the rest.
            foreach (KeyValuePair<int, Vector2> item in subSave)
            {
                try
                {
                    GetREF((StoryConstantType)item.Key).Load(item.Value, true);
                }
                catch
                {
                    Debug.LogError("error finding storyConstant of ID " + item.Key + " on load");
                }
            }
        }
    }
}
