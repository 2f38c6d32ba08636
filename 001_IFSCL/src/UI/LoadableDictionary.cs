/*
 * Sprite lookup tables, each tied to an asset label and keyed by lowercase sprite name. Each
 * instance registers itself in a shared list, and GetByAssetLabel returns the first instance with
 * the given label, or null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IFSCL.UI
{
    public class LoadableDictionary
    {
        public static List<LoadableDictionary> liste = new List<LoadableDictionary>();
        public DataDictionaryLabel label;
        public Dictionary<string, Sprite> dictionary = new Dictionary<string, Sprite>();

        public LoadableDictionary(DataDictionaryLabel _label)
        {
            label = _label;
            // Contains compares references here, so each new instance is added even when another
            // one with the same label already exists.
            if (!liste.Contains(this)) { liste.Add(this); }
        }

        public static LoadableDictionary GetByAssetLabel(DataDictionaryLabel _label)
        {
            return liste.FirstOrDefault(dico => dico.label == _label);
        }

        public void Add(string spriteName, Sprite sprite)
        {
            // Keys are lowercased, so two names that differ only in case map to the same key, and
            // Dictionary.Add throws on the second one.
            dictionary.Add(spriteName.ToLower(), sprite);
        }
    }
}
