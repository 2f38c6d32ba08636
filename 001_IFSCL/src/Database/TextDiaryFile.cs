/*
 * Holds one text diary entry as an asset: a story date, an origin that selects its text sheet, and
 * a UUID linking it to a desktop FolderFileREF that carries its cyphered and needsReading flags.
 * Task_LOAD fills the static liste from Addressables and creates a folder file per entry. It then
 * runs Raz_FromRestart, which sets each entry's cypher state by comparing its date with a fixed
 * cutoff. Paragraph text is fetched by formatting the date as a padded year-month-day string and
 * using it as the exchange name within the origin's sheet. LoadFromGameSave then applies the
 * uncyphered and unread lists that a save stores by UUID.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Serialization;
using IFSCL.Save;
using IFSCL.Programs;
using IFSCL.UI;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "Text Diary File", menuName = "Evdevo/Text Diary File")]
    public class TextDiaryFile : ScriptableObject
    {
        /// <summary>
        /// Empty until Task_LOAD completes, so any lookup before then finds nothing.
        /// </summary>
        public static TextDiaryFile[] liste = new TextDiaryFile[] {};

        private static UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<IList<TextDiaryFile>> handle;

        public static void Raz_FromRestart()
        {
            // Entries dated on or after this cutoff are decyphered and earlier ones cyphered.
            // Decypher runs without feedback and returns early for an entry that is already
            // uncyphered, so that entry keeps its needsReading flag.
            DateTime after = new DateTime(2003,10,9);
            foreach (TextDiaryFile i in liste)
            {
                if (i.GetDate() >= after)
                {
                    i.Decypher();
                }
                else
                {
                    i.Cypher();
                }
            }

        }

        public static async System.Threading.Tasks.Task Task_LOAD(UnityEngine.Events.UnityAction callback)
        {
            if (UnityEngine.Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - TextDiaryFile START");
            // The result callback sets liste and registers one text-type FolderFileREF per entry,
            // keyed by UUID, before applying the cypher state. The refs must exist first, because
            // Cypher and Decypher look them up by UUID.
            handle = await AddressableDb.LoadList<TextDiaryFile>(handle, "textDiaryFile", "TextDiaryFile", new System.Action<IList<TextDiaryFile>>(delegate(IList<TextDiaryFile> result)
            {
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - TextDiaryFile COMPLETE: "+liste.Length.ToString());
                foreach (TextDiaryFile i in liste)
                {
                    IFSCL.Programs.FolderFileREF.Create(i.name, DesktopFileType.text, SubFolderType.none, i.UUID, true, false);
                }
                Raz_FromRestart();
            }), callback, null);
        }


        public StoryDateREF dateRef;

        public TextDiaryOrigin textDiaryOrigin;

        public string UUID = "";

        /// <summary>
        /// Gives a new asset a UUID the first time it is validated. An existing UUID is never
        /// replaced, so references to it stay valid.
        /// </summary>
        public void OnValidate()
        {
            if (this.UUID == "")
            {
                UUID = LanvoVo.TargetMarker.GenerateUUID();
            }
        }

        /// <summary>
        /// When dateRef or its date array is missing, this reports the problem and falls back to
        /// the current time.
        /// </summary>
        public System.DateTime GetDate()
        {
            if (dateRef == null)
            {
                MSG.AffCriticalInfo("cannot find dateRef in " + name);
                return System.DateTime.Now;
            }

            if (dateRef.date == null)
            {
                MSG.AffCriticalInfo("cannot find dateRef.date in " + name);
                return System.DateTime.Now;
            }

            // dateRef.date holds year, month and day in that order. The same three values feed
            // every name and exchange key in this class.
            return new System.DateTime(dateRef.date[0], dateRef.date[1], dateRef.date[2]); 
        }

        public string GetParagraphTranslated(int a)
        {
            // An index at or past the paragraph count returns an empty string. The check covers
            // only the upper bound.
            if (a >= this.GetTotalParagraphes())
                return "";
            return (MSG.GetJeremyDiary(MSG.GetDynamic_Exchange(this.textDiaryOrigin.ToString(), string.Format("{0:0000}-{1:00}-{2:00}", this.dateRef.date[0], this.dateRef.date[1], this.dateRef.date[2]))[a]));
        }
        public string[] GetAllParagraphs()
        {
            List<string> strL = new List<string>();
            // Builds the same strings as GetParagraphTranslated for every index from 0 up to the
            // paragraph count.
            for (int i = 0; i < GetTotalParagraphes(); i++)
            {
                strL.Add(MSG.GetJeremyDiary(MSG.GetDynamic_Exchange(this.textDiaryOrigin.ToString(), string.Format("{0:0000}-{1:00}-{2:00}", this.dateRef.date[0], this.dateRef.date[1], this.dateRef.date[2]))[i]));
            }
            return strL.ToArray();
        }
        public void EditorUpdateName()
        {
            // Renames the asset to "rec_" plus the padded date joined by underscores. GetFile
            // still finds it, because it strips underscores and whitespace from both sides.
            name = string.Format("rec_{0:0000}_{1:00}_{2:00}", dateRef.date[0], dateRef.date[1], dateRef.date[2]);
        }
        public int GetTotalParagraphes()
        {
            // The count is the length of the exchange array for this origin and date, which is the
            // same array GetParagraphTranslated indexes.
            string todo = string.Format("{0:0000}-{1:00}-{2:00}", dateRef.date[0], dateRef.date[1], dateRef.date[2]);
            return GetLineNames(this.textDiaryOrigin.ToString(), todo ).Length;
        }
        
        /// <summary>
        /// Gives the same padded date with underscores but without the "rec_" prefix. Decypher
        /// shows it as the recovered file's name.
        /// </summary>
        public string GetNom()
        {
            return string.Format("{0:0000}_{1:00}_{2:00}", this.dateRef.date[0], this.dateRef.date[1], this.dateRef.date[2]);
        }
        public int GetDay()
        {
            return this.dateRef.date[2];
        }
        public int GetMonth()
        {
            return this.dateRef.date[1];
        }
        public int GetYear()
        {
            return this.dateRef.date[0];
        }

        /// <summary>
        /// Takes a 1-based month, like GetMonthName, and keeps the first three letters in upper
        /// case.
        /// </summary>
        public static string GetMonthFirstThreeLetters(int _monthID)
        {
            return GetMonthName(_monthID).Substring(0, 3).ToUpper();
        }

        public static string GetMonthName(int _monthID)
        {
            // Converts the 1-based month to the 0-based MonthNames index. MonthNames has 13
            // entries with the last one empty, so 1 to 12 give names and 13 gives an empty string.
            _monthID--;
            string translationName;
            // Unlisted language codes fall back to US English. French passes fr-FR, while the
            // others pass a neutral code that CreateSpecificCulture maps to a specific culture.
            switch (VarG.langage)
            {
                case "fr":
                    translationName = "fr-FR";
                    break;
                case "it":
                    translationName = "it";
                    break;
                case "es":
                    translationName = "es";
                    break;
                case "pl":
                    translationName = "pl";
                    break;
                case "pt":
                    translationName = "pt";
                    break;
                default:
                    translationName = "en-US";
                    break;
            }

            return System.Globalization.CultureInfo.CreateSpecificCulture(translationName).DateTimeFormat.MonthNames[_monthID];
        }


        public static string[] GetLineNames(string _sheetOrigin, string _exchangeName)
        {
            return MSG.GetDynamic_Exchange(_sheetOrigin, _exchangeName);
        }

        public IFSCL.Programs.FolderFileREF GetFileRef()
        {
            return IFSCL.Programs.FolderFileREF.GetByUUID(this.UUID);
        }

        public static TextDiaryFile GetFile(string _n, bool canBeNull = false)
        {
            foreach (TextDiaryFile i in liste)
            {
                // Compares names with whitespace and underscores removed from both sides, so
                // "rec_a_b" matches "recab". The first match wins.
                if (PrgTerminal.RemoveWhitespace(i.name).Replace("_","") == PrgTerminal.RemoveWhitespace(_n).Replace("_",""))
                {
                    return i;
                }
            }
            // canBeNull only silences the report; null is returned either way.
            if (!canBeNull)
                MSG.AffCriticalInfo("textDiaryFile of name " + _n + " not found");
            return null;
        }

        public static TextDiaryFile GetFileByUUID(string _uuid)
        {
            // An empty UUID returns null without a report. An unknown non-empty UUID is reported
            // and also returns null.
            if (_uuid == "")
                return null;

            foreach (TextDiaryFile i in liste)
            {
                if (i.UUID == _uuid)
                {
                    return i;
                }
            }
            MSG.AffCriticalInfo("textDiaryFile of UUID " + _uuid + " not found");
            return null;
        }

        public void Cypher()
        {
            // GetFileRef runs on every access, so a FolderFileREF must be registered under this
            // UUID or this line fails.
            GetFileRef().cyphered = true;
            GetFileRef().needsReading = false;
        }

        public void Decypher(bool withFeedback = false)
        {
            // Returns early when the entry is already uncyphered, so the chapter check and the
            // folder notification run only when the state actually changes.
            if (!GetFileRef().cyphered)
                return;
            Debug.Log("Decypher TextDiaryFile: " + this.name);
            GetFileRef().cyphered = false;
            // In story mode, a diary unlocked outside its expected chapter is reported but still
            // decyphered.
            if (VarG.gameMode == GameMode.Story)
            {
                if (!ChapterManager.currentChapter.IsDiaryInDiariesUnlockedOnwards(this))
                {
                    MSG.AffCriticalInfo("ERROR: TextDiary "+GetDate()+" doesn't match the chapter it should be unlocked in");
                }
            }

            // With feedback, a recovery notice is shown and the file is flagged unread; without
            // it, the flag is cleared. Both branches notify the DiaryAelita origin's folder as
            // diaryA and every other origin's as diaryJ.
            if (withFeedback)
            {
                RealWorldCanvas.instance.DisplayFileRecovered(GetNom());
                GetFileRef().needsReading = true;
                Debug.Log("needsReading: true");
                ProgramsBridge.desktopFolderOnNewFileRead?.Invoke(textDiaryOrigin == TextDiaryOrigin.DiaryAelita ? FolderType.diaryA : FolderType.diaryJ);
            }
            else
            {
                GetFileRef().needsReading = false;
                ProgramsBridge.desktopFolderOnNewFileRead?.Invoke(textDiaryOrigin == TextDiaryOrigin.DiaryAelita ? FolderType.diaryA : FolderType.diaryJ);
            }
        }

        /// <summary>
        /// Only clears cyphers and sets needsReading for listed UUIDs; unlisted entries keep what
        /// Raz_FromRestart set. An unknown UUID makes GetFileByUUID return null, so the chained
        /// call throws, the catch reports it, and the loop continues.
        /// </summary>
        public static void LoadFromGameSave(TextDiaryData data)
        {
            foreach (string puzz in data.uncypheredDiairies)
            {
                try
                {
                    GetFileByUUID(puzz).GetFileRef().cyphered = false;
                }
                catch
                {
                    MSG.AffCriticalInfo("couldn't find textDiary (uncypheredDiairies) to load " + puzz);
                }
            }
            
            foreach (string puzz in data.needsReadingDiairies)
            {
                try
                {
                    GetFileByUUID(puzz).GetFileRef().needsReading = true;
                }
                catch
                {
                    MSG.AffCriticalInfo("couldn't find textDiary (needsReading) to load " + puzz);
                }
            }
        }
    }
}
