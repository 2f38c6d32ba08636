/*
 * Defines a social item asset with its sprite, allowed actions and an identifier that keys
 * localized name and description lookups through MSG. Task_LOAD fills the static liste array with
 * every asset under the Addressables label "social". GetByEnum and GetLatest search that array, so
 * they return null until a load has succeeded. A static readOnce list, shared by all instances,
 * records which identifiers were marked read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;

namespace IFSCL
{
    [Serializable]
    [CreateAssetMenu(fileName = "Social File", menuName = "Evdevo/Social File")]
    public class SocialFile : ScriptableObject, ISequenceFile
    {
        /// <summary>
        /// Starts empty, so GetByEnum and GetLatest return null before the first successful load.
        /// </summary>
        public static SocialFile[] liste = new SocialFile[0];
        public SocialFile() { }

        public SocialActionType[] actions = new SocialActionType[] {
       SocialActionType.observe,
       SocialActionType.encourage,
       SocialActionType.tacticalHelp
    };

        public Sprite itemSprite;
        public SocialType identifiant;
        public string GetNom()
        {
            return MSG.GetSocial(identifiant.ToString());
        }
        public string GetDescr()
        {
            return MSG.GetSocial(identifiant.ToString() + "DESCR");
        }
        public string GetIdentifiant() { return identifiant.ToString(); }
        public int GetEnum() { return (int)identifiant; }
        public Sprite GetItemSprite() { return itemSprite; }
        /// <summary>
        /// Keyed by identifier, not by instance, so two assets with the same SocialType share one
        /// read state.
        /// </summary>
        public static readonly List<SocialType> readOnce = new List<SocialType>();
        public static SocialFile GetByEnum(SocialType _search) { return liste.FirstOrDefault(file => file.identifiant == _search); }
        /// <summary>
        /// Returns whichever asset Addressables listed first, or null when liste is empty.
        /// </summary>
        public static SocialFile GetLatest() { return liste.FirstOrDefault(); }
        public void AddToReadOnce() { if (!readOnce.Contains(identifiant)) { readOnce.Add(identifiant); } }
        public bool IsReadOnce() { return readOnce.Contains(identifiant); }
        /// <summary>
        /// Uses the prefix "SocialFile_" while EditorUpdate uses "Social_", so the asset name
        /// depends on which of the two ran last.
        /// </summary>
        public void OnValidate() { name = "SocialFile_" + identifiant.ToString(); }

        public void EditorUpdate()
        {
            name = "Social_" + identifiant.ToString(); 
            ;
        }

        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<IList<SocialFile>> handle;

        public async static Task Task_LOAD(UnityAction callback) 
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad) { DirectEditorLoading.Log("Task_LOAD - List SocialFile"); }
            // Releases the previous load before starting a new one, so the assets it held are
            // freed.
            if(handle.IsValid())
                Addressables.Release(handle);
            handle = Addressables.LoadAssetsAsync<SocialFile>("social");

            // Polls the handle with short delays instead of awaiting it.
            while(!handle.IsDone)
                await Task.Delay(1);

            // On failure liste keeps its previous contents, and the callback still runs so the
            // caller can continue.
            if (handle.Status != UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded) {
                UnityEngine.Debug.LogError("SocialFile assets failed to load.");
                callback?.Invoke();
                await Task.Yield();
                return;
            }
            else {

                liste = handle.Result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - SocialFile COMPLETE: " + liste.Length);
            }
            callback?.Invoke();
            await Task.Yield();

        }
    }
}
