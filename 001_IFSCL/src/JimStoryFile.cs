/*
 * Story documents whose paragraphs are text lines fetched through MSG, using sheet "JimS" and the
 * exchange named by refNom. Task_LOAD fills the static liste from Addressables assets labelled
 * "jimStory", and it releases any previous load first. GetFile and GetByUUID then scan that array
 * linearly. Discovery is kept as a static list of UUIDs, which Raz_FromRestart empties. Discover
 * adds a UUID only once, and Undiscover removes it.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;

using System.Collections.Generic;
using LanvoVo;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.UI;
using System;
using System.Collections;

namespace IFSCL
{
    [CreateAssetMenu(fileName = "Jim Story File", menuName = "Evdevo/Jim Story File")]
    public class JimStoryFile : ScriptableObject
    {
        [SerializeField]
        public string UUID = "";

        public string refNom;
        public Sprite[] pictures;

        public void EditorUpdate()
        {
            // The asset name takes the same "jims_" + refNom form that GetNom returns, and GetFile
            // matches against that name.
            name = "jims_" + refNom;
        }

        public int GetTotalParagraphes()
        {
            // The paragraph count equals the number of line names in this file's exchange.
            return GetLineNames("JimS", refNom).Length;
        }

        public static string[] GetLineNames(string _sheetOrigin, string _exchangeName)
        {
            return MSG.GetDynamic_Exchange(_sheetOrigin, _exchangeName);
        }

        //FICHIERS
        public static JimStoryFile[] liste = new JimStoryFile[0];
        /// <summary>
        /// Holds UUIDs, not names. Discover checks Contains first, so each UUID appears at most
        /// once.
        /// </summary>
        public static List<string> discovered = new List<string>();

        public static void Raz_FromRestart()
        {
            discovered.Clear();
        }

        /// <summary>
        /// The handle is kept between calls so that the next load can release the assets of the
        /// previous one.
        /// </summary>
        private static AsyncOperationHandle<IList<JimStoryFile>> handle;
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor &&
                global::DebugLogList.logBeforeSceneLoad)
                global::DirectEditorLoading.Log("Task_LOAD - List JimStoryFile");

            // The previous handle is released before a new load, so a repeated Task_LOAD does not
            // hold two loaded sets.
            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }

            // The loop below polls the handle with a short Task.Delay until the operation
            // finishes.
            handle = Addressables.LoadAssetsAsync<JimStoryFile>("jimStory", null);

            while (!handle.IsDone) await Task.Delay(1);

            // On failure, liste keeps whatever it held before (an empty array on the first load).
            // The callback still runs in both branches, so the caller's loading sequence
            // continues.
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                global::DirectEditorLoading.Log("Task_LOAD - JimStoryFile COMPLETE: " + liste.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("JimStoryFile assets failed to load.");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        public string GetParagraphTranslated(int a)
        {
            // An index at or past the paragraph count returns an empty string instead of indexing
            // the line-name array.
            if (a >= GetTotalParagraphes())
            {
                return "";
            }
            
            return MSG.GetJimStory(MSG.GetDynamic_Exchange("JimS", refNom)[a]);
        }

        public string[] GetAllParagraphs()
        {
            List<string> aParas = new List<string>();

            // The loop condition and each added paragraph query MSG again on every pass.
            for(int i = 0; i < GetTotalParagraphes(); i ++)
            {
                aParas.Add(MSG.GetJimStory(MSG.GetDynamic_Exchange("JimS", refNom)[i]));
            }
            return aParas.ToArray();
        }

        public string GetNom()
        {
            return ("jims_" + refNom);
        }

        /// <summary>
        /// Matches the asset name, so callers pass the "jims_" + refNom form.
        /// </summary>
        public static JimStoryFile GetFile(string _n, bool canBeNull = false)
        {
            foreach (JimStoryFile file in liste)
            {
                if (file.name == _n)
                {
                    return file;
                }
            }
            if (!canBeNull)
            {
                Debug.LogError("JimStoryFile of name " + _n + " not found");
            }
            return null;
        }

        public static JimStoryFile GetByUUID(string _uuid)
        {
            // An empty UUID returns null without a warning. Only a non-empty UUID that is not
            // found logs one.
            if (_uuid == "")
            {
                return null;
            }
            foreach (JimStoryFile file in liste)
            {
                if (file.UUID == _uuid)
                {
                    return file;
                }
            }
            Debug.LogWarning("JimStoryFile of UUID " + _uuid + " not found");
            return null;
        }

        public void Undiscover()
        {
            // List.Remove does nothing when the UUID is absent.
            discovered.Remove(UUID);
        }

        public void Discover(bool withFeedback = false)
        {
            if (discovered.Contains(UUID))
            {
                return;
            }
            Debug.Log("Discover JimStoryFile: " + name);

            discovered.Add(UUID);
        }

    }
}
