/*
 * StringValue assets, loaded from Addressables under "valString" into a static list, each hold one
 * text value that is looked up by the asset's name. Name prefixes decide how the value gets
 * filled. The translation prefixes fetch text from MSG using the rest of the name, and
 * "codeGlyph_" takes a glyph id from CodeGlyphList. GetAndSet changes a value at runtime and
 * notifies SetTextViaStringValue.
 */
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;
using LanvoVo;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "String Value", menuName = "Evdevo/String Value")]
    public class StringValue : ScriptableObject
    {
        public string value = "";

        static List<StringValue> liste = new();
        static AsyncOperationHandle<IList<StringValue>> handle;

        static public async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - StringValue START");

            handle = await AddressableDb.LoadList(handle, "valString", "StringValue", (IList<StringValue> result) =>
                {
                    liste = result.ToList();
                    DirectEditorLoading.Log("Task_LOAD - StringValue COMPLETE: " + liste.Count);
                }, callback,

                () =>
                {
                    MSG.AffCriticalInfo("Asset for StringValue_DB failed to load.");
                });
        }

        static public StringValue Get(string searchedName)
        {
            if (!Application.isPlaying)
                return null;

            foreach (StringValue item in liste.Where(sv => searchedName == sv.name))
                return item;

            Debug.LogError("StringValue '" + searchedName + "' not found");
            return null;
        }

        static public void Init_TranslateSheetValues()
        {
            if (liste == null)
                return;

            foreach (StringValue item in liste)
            {
                if (item.name.Contains("wordTranslation_"))
                    item.TranslateWord();

                if (item.name.Contains("nameTranslation_"))
                    item.TranslateName();

                if (item.name.Contains("sentenceTranslation_"))
                    item.TranslateSentence();
            }
        }

        static public void TranslateCodeGlyphs()
        {
            foreach (StringValue item in liste)
            {
                if (item.name.Contains("codeGlyph_"))
                {
                    // The two characters after the ten-character "codeGlyph_" prefix give the
                    // glyph index, so "codeGlyph_03" gives index 3. If parsing fails, index stays
                    // 0.
                    int.TryParse(item.name.Substring(10, 2), out int index);
                    
                    item.value = $"{CodeGlyphList.listeLoaded.content[index].id.ToString():0000}";
                }
            }
        }

        public void TranslateWord()
        {
            value = MSG.GetWord(name.Replace("wordTranslation_", ""));
        }

        public void TranslateName()
        {
            value = MSG.GetName(name.Replace("nameTranslation_", ""));
        }

        public void TranslateSentence()
        {
            value = MSG.GetSentence(name.Replace("sentenceTranslation_", ""));
        }

        public bool NeedsSentenceTranslation()
        {
            return name.Contains("sentenceTranslation_") && value != MSG.GetSentence(name.Replace("sentenceTranslation_", ""));
        }

        public bool NeedsWordTranslation()
        {
            return name.Contains("wordTranslation_") && value != MSG.GetWord(name.Replace("wordTranslation_", ""));
        }

        public bool NeedsNameTranslation()
        {
            return name.Contains("nameTranslation_") && value != MSG.GetName(name.Replace("nameTranslation_", ""));
        }

        static public void GetAndSet(string searchedName, object _newValue)
        {
            foreach (StringValue item in liste.Where(sv => searchedName == sv.name))
            {
                if (item.value == _newValue.ToString())
                    return;

                item.value = _newValue.ToString();
                SetTextViaStringValue.OnStringValueUpdated(item);
                return;
            }

            MSG.AffDebugInfo("StringValue '" + searchedName + "' not found");
        }
    }
}
