/*
 * Accessors a sequence item exposes: several strings, a Sprite, an int enum value and IsReadOnce.
 */
using long_t = System.Int64;
using UnityEngine;

namespace IFSCL.Database
{
    public interface ISequenceFile
    {
        string GetIdentifiant();
        Sprite GetItemSprite();
        string GetNom();
        string GetItemDescr();
        int GetEnum();
        bool IsReadOnce();
    }
}
