/*
 * Picture assets shown as image files on the in-game desktop. Each one is tied by UUID to a
 * FolderFileREF, which holds its cyphered and needsReading state, and every state change goes
 * through GetFileRef. Task_LOAD loads the assets labelled "pictureFile", creates a FolderFileREF
 * for each one, then resets their flags. Discover places the file in the first Pictures folder and
 * sets or clears needsReading, notifying ProgramsBridge when that flag flips. LoadFromGameSave
 * restores needsReading from saved UUIDs, so it needs the references that Task_LOAD creates.
 */
using UnityEngine;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;
using LanvoVo;
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.Save;
using System.Collections;
using IFSCL.UI;

namespace IFSCL
{
    [CreateAssetMenu(fileName = "Picture File", menuName = "Evdevo/Picture File")]
    public class PictureFile : ScriptableObject
    {
        [SerializeField]
        public string UUID = "";
        public string fileDisplayedName = "";
        public Vector2 windowSize = new Vector2(400, 400);

        public Sprite sprite;

        public bool TEMP_IsHopperFile;

        //FICHIERS
        public static PictureFile[] liste = new PictureFile[0];

        public static void Raz_FromRestart()
        {
            foreach (PictureFile file in liste)
            {
                // Each GetFileRef call is a separate UUID lookup. It relies on the FolderFileREF
                // created during Task_LOAD.
                file.GetFileRef().cyphered = false;

                file.GetFileRef().needsReading = false;
            }
        }


        public IFSCL.Programs.FolderFileREF GetFileRef()
        {
            return IFSCL.Programs.FolderFileREF.GetByUUID(UUID);
        }

        public void OnValidate()
        {
            // Runs in the editor when the asset changes, and gives a new asset its UUID only while
            // the field is empty.
            if (UUID == "")
            {
                UUID = TargetMarker.GenerateUUID();
            }
        }


        /// <summary>
        /// Kept so that the next Task_LOAD can release the previously loaded assets.
        /// </summary>
        private static AsyncOperationHandle<IList<PictureFile>> handle;

        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor &&
                global::DebugLogList.logBeforeSceneLoad)
                global::DirectEditorLoading.Log("Task_LOAD - PictureFile START");

            if (handle.IsValid())
            {
                Addressables.Release(handle);
            }

            handle = Addressables.LoadAssetsAsync<PictureFile>("pictureFile", null);

            while (!handle.IsDone) await Task.Delay(1);

            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                liste = handle.Result.ToArray();
                global::DirectEditorLoading.Log("Task_LOAD - PictureFile COMPLETE: " + liste.Length);

                foreach (PictureFile file in liste)
                {
                    // Registers a desktop image reference under the asset's UUID, which is the
                    // link that GetFileRef later follows.
                    IFSCL.Programs.FolderFileREF.Create(file.fileDisplayedName, DesktopFileType.image, SubFolderType.none, file.UUID, true, false);
                }

                // The flags are reset only after every reference exists, so the per-file lookups
                // in Raz_FromRestart can succeed.
                Raz_FromRestart();


                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                // On failure, liste and the folder references stay as they were, and the callback
                // still runs.
                Debug.LogError("PictureFile assets failed to load.");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        public string GetNom()
        {
            // The displayed name comes from the sprite's name, not from fileDisplayedName.
            return sprite.name ?? "";
        }

        /// <summary>
        /// Matches the asset's own name, not its UUID or its displayed name.
        /// </summary>
        public static PictureFile GetFile(string _n, bool canBeNull = false)
        {
            foreach (PictureFile file in liste)
            {
                if (file.name == _n)
                {
                    return file;
                }
            }
            if (!canBeNull)
            {
                Debug.LogError("PictureFile of name " + _n + " not found");
            }
            return null;
        }

        public static PictureFile GetFileByUUID(string _uuid)
        {
            if (_uuid == "")
            {
                return null;
            }
            foreach (PictureFile file in liste)
            {
                if (file.UUID == _uuid)
                {
                    return file;
                }
            }
            Debug.LogWarning("PictureFile of UUID " + _uuid + " not found");
            return null;
        }

        public void Hide()
        {
            GetFileRef().needsReading = false;
        }

        public void Discover(bool withFeedback = false)
        {
            Debug.Log("Discover PictureFile: " + name);

            // The file goes into the first folder of type Pictures, whether or not it was shown
            // before.
            IFSCL.Programs.DesktopFolderDB.GetFirstFolderOfType(FolderType.Pictures).AddFile(GetFileRef(), false);

            // With feedback, the "recovered" message appears and the file is marked unread.
            // Without feedback, any unread mark is cleared. Either way, the folder notification
            // fires only when needsReading actually flips. For example, if the flag is already
            // true, a feedback call shows the message but sends no notification.
            if (withFeedback)
            {
                IFSCL.UI.RealWorldCanvas.instance.DisplayFileRecovered(GetNom());
                if (GetFileRef().needsReading == false)
                {
                    GetFileRef().needsReading = true;
                    Debug.Log("needsReading: true");
                    ProgramsBridge.desktopFolderOnNewFileRead?.Invoke(FolderType.Pictures);
                }
            }
            else
            {
                if (GetFileRef().needsReading == true)
                {
                    GetFileRef().needsReading = false;
                    ProgramsBridge.desktopFolderOnNewFileRead?.Invoke(FolderType.Pictures);
                }
            }

        }

        public static void LoadFromGameSave(PictureFileData data)
        {
            

            // If a saved UUID has no loaded picture, GetFileByUUID returns null and the member
            // access throws. The catch reports that id and the loop goes on with the remaining
            // ids.
            foreach (string id in data.needsReadingFiles)
            {
                try
                {
                    GetFileByUUID(id).GetFileRef().needsReading = true;
                }
                catch
                {
                    MSG.AffCriticalInfo("couldn't find textDiary (needsReading) to load " + id);
                }
            }
        }
        /// <summary>
        /// Reverse lookup that compares references by identity across every loaded picture,
        /// returning null when none matches.
        /// </summary>
        public static PictureFile GetFromFileReference(IFSCL.Programs.FolderFileREF _refFile)
        {
            foreach (PictureFile pict in liste)
            {
                if (pict.GetFileRef() == _refFile)
                {
                    return pict;
                }
            }
            return null;
        }
    }
}
