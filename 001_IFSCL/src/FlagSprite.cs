/*
 * Loads every FlagSprite asset labelled "Flag" through Addressables into a shared static array,
 * then answers lookups by name from it. Task_LOAD must finish before Get is used, or Get logs an
 * error and returns null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    public partial class FlagSprite: ScriptableObject
    {
        public Sprite sprite;
        public string nom;

        public static FlagSprite[] liste = null;
        static AsyncOperationHandle<IList<FlagSprite>> handle;
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (liste == null || liste.Length == 0)
            {
                // A reload happens when the array is empty, so the earlier handle is released
                // before being replaced.
                if(handle.IsValid())
                    Addressables.Release(handle);
                handle = Addressables.LoadAssetsAsync<FlagSprite>("Flag", null);

                await handle.Task;
                Debug.Log($"<color=blue>FLAGS TOTAL = {handle.Result.Count}</color>");
                // The results are copied into a fixed array sized to the loaded count.
                liste = new FlagSprite[handle.Result.Count];
                int i = 0;
                foreach (var item in handle.Result)
                {
                    liste[i] = item;
                    i++;
                }

                callback?.Invoke();
            }
            else
            {
                // When the flags are already loaded, the callback runs at once without loading
                // again.
                callback?.Invoke();
            }
        }

        public static FlagSprite Get(string NOM)
        {
            if (liste == null)
            {
                Debug.LogError("loadedFlags are null");
                return null;
            }

            // This is a linear scan where the first match wins, so a later flag with a duplicate
            // name is never returned.
            foreach (FlagSprite sprite in liste)
            {
                if (sprite.nom == NOM)
                    return sprite;
            }
            return null;
        }
    }
}
