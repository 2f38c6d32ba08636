/*
 * Named sprite assets, loaded into a static array through Addressables by Task_LOAD and looked up
 * by their nom field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;

namespace IFSCL.Database
{
    public class FlagSprite : ScriptableObject
    {
        public Sprite sprite;
        public string nom;

        /// <summary>
        /// Null until Task_LOAD fills it. Get reports an error in that state.
        /// </summary>
        public static FlagSprite[] liste;

        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<IList<FlagSprite>> handle;
        /// <summary>
        /// called by main - loads all FlagSprite
        /// </summary>
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - List FlagSprite");
            }
            handle = await AddressableDb.LoadList(handle, "flagSprites", "FlagSprite", (result) =>
            {
                // Overwrites the whole array with the loaded set.
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - FlagSprite COMPLETE: "+liste.Length.ToString()); //TASK RES
            }, callback);
        }

        public static FlagSprite Get(string NOM)
        {
            if (liste == null)
            {
                Debug.LogError("loadedFlags are null");
                return null;
            }
            foreach (FlagSprite i in liste)
            {
                // Returns the first match by nom. An unknown name returns null without logging.
                if (i.nom == NOM) { return i; }
            }
            return null;
        }
    }

}
