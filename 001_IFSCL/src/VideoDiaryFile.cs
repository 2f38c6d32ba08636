using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;
using System.Linq;
using System.Collections.Generic;


namespace IFSCL
{
    [Serializable]
    [CreateAssetMenu(fileName = "Diary File", menuName = "Evdevo/Diary File")]
    public class VideoDiaryFile : ScriptableObject
    {
        [SerializeField]
        public bool unlocked = false;
        public string date = "1000-00-00";

        /// <summary>
        /// custom value for zoom in ModuleBlackSceen
        /// </summary>
        public int zoomValue = 35;
        [SerializeField]
        public DiarySource source;
        /// <summary>
        /// One load handle is shared by the whole class and kept so the next Task_LOAD can release
        /// it.
        /// </summary>
        static AsyncOperationHandle<IList<VideoDiaryFile>> handle;
        /// <summary>
        /// Starts as an empty array, so lookups and loops run before loading find nothing instead
        /// of throwing.
        /// </summary>
        public static VideoDiaryFile[] filesList = new VideoDiaryFile[0];

        /// <summary>
        /// Every entry is locked before the saved names are unlocked, so only diaries listed in the
        /// save end up unlocked. This relies on Task_LOAD having filled filesList first.
        /// </summary>
        public static void LoadFromSaveGame(Save.DiaryData data)
        {
            SetAllLockStatus(true);
            foreach (var text in data.unlockedDiaries)
            {
                // GetDiary returns null for a name not in filesList, so a saved name with no
                // matching asset is skipped.
                var diary = GetDiary(text);
                if (diary != null)
                    diary.Unlock();
            }
        }
        public static async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad) DirectEditorLoading.Log("Task_LOAD - List VideoDiaryFiles");

            // Releases the previous load before starting a new one, so repeated calls do not keep
            // the earlier batch held.
            if (handle.IsValid())
                Addressables.Release(handle);

            // Load the assets.
            handle = Addressables.LoadAssetsAsync<VideoDiaryFile>("diaryFile", null);

            // Polls once per millisecond until Addressables finishes, keeping the caller's await
            // pending until then.
            while (!handle.IsDone)
                await Task.Delay(1);

            // The callback runs on failure as well, so loading continues. In that case filesList
            // keeps whatever it held before.
            if (handle.Status == AsyncOperationStatus.Succeeded)
            {
                filesList = handle.Result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - VideoDiaryFiles COMPLETE: " + filesList.Length);
                callback?.Invoke();
                await Task.Yield();
            }
            else
            {
                Debug.LogError("DiaryFiles assets failed to load.");
                callback?.Invoke();
                await Task.Yield();
            }
        }

        public static VideoDiaryFile GetDiary(string _nom)
        {
            // A linear scan by asset name that returns the first match.
            foreach (var d in filesList) if (d.name == _nom)
                    return d;
            return null;
        }

        public void Lock()
        {
            if (!unlocked) return;
            unlocked = false;
        }
        public void Unlock()
        {
            if (unlocked) return;
            unlocked = true;
        }
        public static VideoDiaryFile GetDiary(TextDiaryFile _file)
        {
            var diaries = filesList;

            // Matches by the name returned from GetNom, so the two overloads find the same asset
            // for the same name.
            foreach (var d in diaries) if (d.name == _file.GetNom())
                {
                    return d;
                }

            return null;
        }

        public static void SetAllLockStatus(bool onOff)
        {
            // An empty list is reported but not treated as an error. The loops below then do
            // nothing.
            if (filesList.Length == 0)
                MSG.AffCriticalInfo("filesList of diaryFolder is at 0, load has failed");

            // true locks every entry and false unlocks every entry.
            if (onOff)
                foreach (var f in filesList)
                    f.Lock();
            else
                foreach (var f in filesList)
                    f.Unlock();
        }

        public static void GetDiary_AndSetLock(string _nom, bool _lock)
        {
            // Only the first entry with this name is changed, and a name with no matching asset
            // does nothing.
            foreach (var d in filesList) if (d.name == _nom)
                {
                    if (_lock)
                        d.Lock();
                    else
                        d.Unlock();
                    return;
                }
            return;
        }

        /// <summary>
        /// this void is to call when the game is being restarted as it is the same execution and not a game launch
        /// </summary>
        public static void Raz_FromRestart()
        {
            // A restart leaves every entry locked, unlike SetAllLockStatus, which goes through
            // Lock and Unlock.
            foreach (var f in filesList)
                f.unlocked = false;
        }

        public string GetDate()
        {
            // A locked diary returns an empty string. Otherwise the culture's short date is
            // followed by the localized word and the day number.
            if (unlocked) return (DateTime.Parse(date).ToShortDateString() + " - " + MSG.GetWord("day") + " " + GetDayNumber().ToString());
            else return "";
        }

        //largeur variable
        public string GetDate2()
        {
            if (unlocked) return DateTime.Parse(date).ToShortDateString();
            else return "";
        }

        public int GetDayNumber()
        {
            // Reads the four characters at indexes 6 to 9 of the asset name, so those characters
            // reading "0012" give 12. A shorter name or non-digits there make it throw.
            return int.Parse(this.name.Substring(6, 4));
        }

    }


}
