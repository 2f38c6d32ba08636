/*
 * SocialFile assets, loaded from Addressables under the "social" label into the static liste, each
 * describe one social scene keyed by a SocialType. Each asset holds the actions offered there and
 * flags for showing meters and money. Name and description text come from MSG using the enum name
 * as the key. Read-once state is a static list of SocialTypes shared by all instances.
 */
using LanvoVo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "Social File", menuName = "Evdevo/Social File")]
    public class SocialFile : ScriptableObject, ISequenceFile
    {
        public static SocialFile[] liste = new SocialFile[0];

        public SocialSubType subCategory;

        public SocialType identifiant;
        /// <summary>
        /// New assets start with these four actions until they are edited in the inspector.
        /// </summary>
        public SocialActionType[] actions = new SocialActionType[] { SocialActionType.observe, SocialActionType.encourage, SocialActionType.tacticalHelp, SocialActionType.listenStory };
        public bool showUiMeters = true;
        public bool showMoney = true;

        /// <summary>
        /// Public and static, so any code can read or fill it. Nothing in this class clears it.
        /// </summary>
        public static readonly List<SocialType> readOnce = new();

        static AsyncOperationHandle<IList<SocialFile>> handle;

        /// <summary>
        /// Names the asset "Social_" plus the enum, while OnValidate uses "SocialFile_", so the
        /// name ends up as whichever of the two ran last.
        /// </summary>
        public void EditorUpdate()
        {
            name = "Social_" + identifiant;
        }

        static public SocialFile GetLatest()
        {
            return liste.FirstOrDefault();
        }

        static public SocialFile GetByEnum(SocialType _search)
        {
            return liste.FirstOrDefault(file => file.identifiant == _search);
        }

        public void AddToReadOnce()
        {
            if (!readOnce.Contains(identifiant))
                readOnce.Add(identifiant);
        }

        public bool IsReadOnce()
        {
            return readOnce.Contains(identifiant);
        }

        public void OnValidate()
        {
            name = "SocialFile_" + identifiant;
        }

        static public async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - List SocialFile");

            handle = await AddressableDb.LoadList(handle, "social", "SocialFile", (IList<SocialFile> result) =>
            {
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - SocialFile COMPLETE: " + liste.Length);
            }, callback);
        }

        public string GetNom()
        {
            return IFSCL.MSG.GetSocial(identifiant.ToString());
        }

        public int GetEnum()
        {
            return (int)identifiant;
        }

        public string GetItemDescr()
        {
            return IFSCL.MSG.GetSocial(identifiant + "DESCR");
        }

        public string GetIdentifiant()
        {
            return identifiant.ToString();
        }

        public Sprite GetItemSprite()
        {
            return null;
        }
    }
}
