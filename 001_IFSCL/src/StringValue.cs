/*
 * Holds named text assets that are loaded as one group from Addressables and looked up by asset
 * name at runtime. Task_LOAD must run first: it replaces the shared static list that every other
 * static method reads. GetAndSet writes a new value and notifies SetTextViaStringValue only when
 * the text actually changes. The translation and glyph passes then fill values in bulk from MSG or
 * CodeGlyphList, keyed on each asset's name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IFSCL;
using IFSCL.Programs;
using UnityEngine.Events;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

[CreateAssetMenu(fileName = "String Value", menuName = "Evdevo/String Value")]
public class StringValue : ScriptableObject
{
    public string value = "";
    
    /// <summary>
    /// Kept static so a later load can release the previous handle before loading again.
    /// </summary>
    static AsyncOperationHandle<IList<StringValue>> handle;

    
    
    /// <summary>
    /// Starts empty, so any lookup made before Task_LOAD finishes reports the name as not found.
    /// </summary>
    static List<StringValue> liste = new List<StringValue>();

    public static void GetAndSet(string searchedName, object _newValue)
    {
        
        // Only the first asset with a matching name is used. A null _newValue throws here through
        // ToString.
        foreach (var sv in liste.Where(sv => searchedName == sv.name))
        {
            // Comparing the text forms skips the update notification when nothing would change.
            if (sv.value == _newValue.ToString())
            {
                return;// we tried to updateSheet with same value.
            }
            
            sv.value = _newValue.ToString();
            SetTextViaStringValue.OnStringValueUpdated(sv);
            return;
        }
        
        // Reached only when no loaded asset carries the searched name.
        MSG.AffCriticalInfo("StringValue '" + searchedName + "' not found");
    }
    
    public static StringValue Get(string searchedName)
    {
        
        foreach (var sv in liste.Where(sv => searchedName == sv.name))
        {

            return sv;
        }
        
        Debug.LogError("StringValue '" + searchedName + "' not found");
        return null;
    }
    public static async Task Task_LOAD(UnityAction callback)
    {
        
        if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("Task_LOAD - StringValue START");
        // Releases the earlier load so that reloading does not keep two sets of assets held.
        if (handle.IsValid ()) 
                Addressables.Release (handle);
        
        handle = Addressables.LoadAssetsAsync<StringValue>("valString", null);
        // Polls about once per millisecond until the Addressables operation completes.
        while (!handle.IsDone)
        {
            await Task.Delay(1);
        }
        
        if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
        {
            liste = handle.Result.ToList ();
            DirectEditorLoading.Log("Task_LOAD - StringValue COMPLETE: " + liste.Count);
            callback?.Invoke();
            await Task.Yield ();
        }
        else
        {
            MSG.AffCriticalInfo("Asset for StringValue_DB failed to load.");
            // The callback runs on failure too, so loading continues while liste keeps its
            // previous contents.
            callback?.Invoke();
            await Task.Yield ();
        }
    }
    
    public void TranslateWord()
    {
        // For example, the name "wordTranslation_hello" looks up the key "hello".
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

    /// <summary>
    /// True only when the prefix is present and the stored value differs from the current MSG text.
    /// </summary>
    public bool NeedsWordTranslation()//used for debugging
    {
        return (name.Contains("wordTranslation_") && value != MSG.GetWord( name.Replace("wordTranslation_", "")));
    }
    public bool NeedsNameTranslation()//used for debugging
    {
        return (name.Contains("nameTranslation_") && value != MSG.GetName( name.Replace("nameTranslation_", "")));
    }
    public bool NeedsSentenceTranslation()//used for debugging
    {
        return (name.Contains("sentenceTranslation_") && value != MSG.GetSentence( name.Replace("sentenceTranslation_", "")));
    }
    
    public static void Init_TranslateSheetValues()
    {
        if (liste == null)
        {
            return;
        }
        
        foreach (StringValue sv in liste)
        {
            // A name holding several prefixes is translated by each, and the later call overwrites
            // the value.
            if (sv.name.Contains("wordTranslation_"))
            {
                sv.TranslateWord();
            }
            if (sv.name.Contains("nameTranslation_"))
            {
                sv.TranslateName();
            }
            if (sv.name.Contains("sentenceTranslation_"))
            {
                sv.TranslateSentence();
            }
        }
    }

    public static void TranslateCodeGlyphs()
    {
        foreach (StringValue sv in liste)
        {
            if (sv.name.Contains("codeGlyph_"))
            {
                // "codeGlyph_" is ten characters, so the next two characters are read as the
                // index, e.g. "codeGlyph_07" gives 7. A failed parse leaves 0.
                int.TryParse(sv.name.Substring(10, 2), out int numero);
                sv.value = string.Format("{0:0000}", CodeGlyphList.listeLoaded.content[numero].id.ToString());
            }
        }
    }
    
}
