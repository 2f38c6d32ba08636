/*
 * Keeps a shared static list of dialogue exchange assets, filled by an asynchronous load keyed by
 * label, and looks entries up by asset name with a fallback to a default entry. Get only searches
 * what Task_LOAD has added, so the load must finish first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cinemachine;
using DG.Tweening;
using IFSCL.Cutscenes;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL
{
    /// <summary>
    /// Contient un échange entre personnages (dialogue) qui est chargé depuis la mémoire et utilisé dans des evenements scriptés
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "cEX_", menuName = "Evdevo/Cine Exchange")]
    public partial class CineExchange : ScriptableObject
    {
        public static List<CineExchange> cineExchangeListe = new List<CineExchange>();

        private static AsyncOperationHandle<IList<CineExchange>> handle;

        public static async Task Task_LOAD(UnityAction callback)
        {
            
            // Clearing first keeps a repeated load from duplicating earlier assets.
            cineExchangeListe.Clear();

            // A memory length of exactly 1024 selects the extended label; any other value loads
            // the standard set.
            string _lbl = GameManager.Instance.MEMORY_LENGTH == 1024 ? "CINE_EXCHANGE_EXTENDED" : "CINE_EXCHANGE";
            
            var _handle = GameManager.DATA_POOL.LOAD_ASSET_FROM_RESSOURCE_CONTAINER_WITH_LABEL_FULL<CineExchange>(_lbl, t => 
            {
                cineExchangeListe.Add(t);
            });

            await _handle.Task;

            // The callback runs only after the awaited handle completes; a null callback is
            // skipped.
            if (callback != null)
            {
                callback.Invoke();
            }
        }
        
        public CharacterBase GetCharacter(string _sentenceName)
        {
            // Returns the first enum member, in value order, whose name appears anywhere in the
            // sentence name; if none appears, aelita is returned.
            foreach (CharacterBase suspect in Enum.GetValues(typeof(CharacterBase)))
            {
                if (_sentenceName.Contains(suspect.ToString()))
                {
                    return suspect;
                }
            }
            return CharacterBase.aelita;
        }        
        public int GetTotalRepliques()
        {
            // Counts the line names SubtitleBanner derives from this exchange's value string and
            // folder.
            return SubtitleBanner.GetExchangeLineNames(GetValueString(), folderName).Length;
        }

        public static CineExchange Get(string _NAME)
        {
            foreach (CineExchange suspect in cineExchangeListe)
            {
                // The name matches with or without the "cEX_" prefix, so "intro" finds an asset
                // named "cEX_intro".
                if (suspect.name == "cEX_" + _NAME  || suspect.name == _NAME)
                {
                        return suspect;
                }
            }
            MSG.AffCriticalInfo("Error - CineExchange '" + _NAME + "' not found" );
            // After reporting the miss, a default exchange is returned if loaded, otherwise null.
            foreach (CineExchange suspect in cineExchangeListe)
            {
                if (suspect.name == "cEX_default" || suspect.name == "default")
                {
                    return suspect;
                }
            }

            return null;
        }
    }
    
    
}
