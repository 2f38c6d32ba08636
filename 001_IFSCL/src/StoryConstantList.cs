/*
 * Loads the story constant list asset once into a static field and moves each entry's runtime
 * value to and from a save dictionary keyed by its integer type. PRE_LOAD resets runtime values to
 * base values, and GetREF loads lazily, so restoring a savegame overwrites freshly reset values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace IFSCL
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "StoryConstantList", menuName = "Evdevo/StoryConstantList")]
    [ExecuteInEditMode]
    public class StoryConstantList : ScriptableObject
    {
        [SerializeField]
        public List<StoryConstantREF> content = new List<StoryConstantREF>();

        public static StoryConstantList listeLoaded;

        public static void PRE_LOAD()
        {
            if (Application.isEditor)
                DirectEditorLoading.Log("PRE_LOAD - List StoryConstantList");
            listeLoaded = GameSceneData.ResourcesLoadReplacement_DB("StoryConstantList_DB") as StoryConstantList;
            if (listeLoaded == null)
            {
                Debug.LogError("list option scriptableObject not found");
                return;
            }
            Raz_FromRestart();
        }
        public static Dictionary<int, int> GenerateSave()
        {
            Dictionary<int, int> subSave = new Dictionary<int, int>();
            // Each entry's obj must be unique here, since Dictionary.Add throws on a repeated key.
            foreach (StoryConstantREF _gb in StoryConstantList.listeLoaded.content) subSave.Add((int)_gb.obj, _gb.runtimeValue);
            return subSave;
        }
        public static void LoadFrom_Savegame(Dictionary<int, int> subSave)
        {
            if (subSave == null) return;
            foreach (KeyValuePair<int, int> _pair in subSave)
            {
                // A missing ID makes GetREF return null, so Set throws; the catch logs it and goes
                // on with the next pair.
                try { GetREF((StoryConstantType)_pair.Key).Set(_pair.Value, true); }
                catch { Debug.LogError("error finding storyConstant of ID " + _pair.Key + " on load"); }
            }
        }

        public static StoryConstantREF GetREF(StoryConstantType _obj)
        {
            if (listeLoaded == null) PRE_LOAD();

            if (listeLoaded != null)
                foreach (StoryConstantREF _gb in listeLoaded.content.Where(_gb => _gb.obj == _obj))
                    return _gb;

            Debug.LogError("cannot find REF " + _obj);
            return null;
        }

        public static void Raz_FromRestart()
        {
            // Needs listeLoaded set; called before a successful PRE_LOAD it throws.
            foreach (StoryConstantREF _gb in listeLoaded.content)
            {
                _gb.runtimeValue = _gb.baseValue;
            }
        }
    }
}
