/*
 * Asset for one echo entry: its contact, cutscene exchanges and objective. A static registry is
 * filled asynchronously through Addressables by Task_LOAD. Lookups scan that array in a linear
 * pass, by asset name or by UUID. Discovery is kept as a static list of UUIDs, which
 * Raz_FromRestart empties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using UnityEngine.Serialization;
using System.Threading.Tasks;
using UnityEngine.Events;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "Echoes File", menuName = "Evdevo/Echoes File")]
    public class EchoesFile : ScriptableObject, ISequenceFile
    {
        [SerializeField]public string UUID = "";
        public string refNom;
        public LocationProperty specificLocation;

        public IFSCL.RealWorld.EchoesType echoType = RealWorld.EchoesType.storyChapter;

        public CharacterBase mainContact;
        public CineExchange cexIntro;
        public bool useFullIntroCT;
        /// <summary>
        /// Keeps data that was serialized under the old field name cexCompleted.
        /// </summary>
        [FormerlySerializedAs("cexCompleted")] public CineExchange cexOutro;
        public CineExchange cexWaiting;

        public GameObjective gameObjective;

        public void EditorUpdate()
        {
            // GetFile matches this asset name, and GetNom uses the same "ech_" key for localized
            // text.
            name = "ech_" + refNom;
        }

        /// <summary>
        /// Empty until Task_LOAD delivers its result, so lookups before that return null.
        /// </summary>
        public static EchoesFile[] liste = new EchoesFile[0];
        public static List<string> discovered = new List<string>();

        public static void Raz_FromRestart()
        {
            discovered.Clear();
        }

        private static AsyncOperationHandle<IList<EchoesFile>> handle;
        /// <summary>
        /// called by main - loads all EchoesFile
        /// </summary>
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("Task_LOAD - List EchoesFile");
            }
            // The stored handle is passed in and replaced. callback goes on to the loader.
            handle = await AddressableDb.LoadList(handle, "echoes", "EchoesFile", (result) =>
            {
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - EchoesFiles COMPLETE: "+liste.Length.ToString()); //TASK RES
            }, callback);
        }

        public string GetIdentifiant()
        {
            return UUID;
        }

        public Sprite GetItemSprite()
        {
            // The portrait key joins the contact and the average Earth costume type as
            // "<contact>_<costume>".
            return DataLoader.GetByKey_CutscenePortrait(mainContact.ToString() + "_" + VarG.otherData.averageEarthCostumeType.ToString(), false);
        }

        public string GetNom()
        {
            return MSG.GetSocial("ech_" + refNom);
        }

        public string GetDescr()
        {
            return "";
        }

        public int GetEnum()
        {
            return 0;
        }

        public bool IsReadOnce()
        {
            return true;
        }

        public static EchoesFile GetFile(string _n, bool canBeNull = false)
        {
            foreach (EchoesFile i in liste)
            {
                // Compared with the asset name, not with refNom.
                if (i.name == _n) { return i; }
            }
            if (!canBeNull) { Debug.LogError("EchoesFile of name " + _n + " not found"); }
            return null;
        }

        public static EchoesFile GetByUUID(string _uuid)
        {
            // An empty UUID returns null without a warning.
            if (_uuid == "") { return null; }
            foreach (EchoesFile i in liste)
            {
                if (i.UUID == _uuid) { return i; }
            }
            Debug.LogWarning("EchoesFile of UUID " + _uuid + " not found");
            return null;
        }

        public void Undiscover()
        {
            discovered.Remove(UUID);
        }

        public void Discover(bool withFeedback = false)
        {
            // Adding the same UUID twice is prevented, so each UUID is listed at most once.
            if (discovered.Contains(UUID)) { return; }
            Debug.Log("Discover EchoesFile: " + name);
            discovered.Add(UUID);
        }
    }

}
