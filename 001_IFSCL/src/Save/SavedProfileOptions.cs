/*
 * Keeps profile-wide state in static fields and restores it from a UserProfileData. This state
 * covers the user name, the last file name, the completed chapters and the shown-once flags.
 * Completed chapters live in one comma-separated string that the add, remove and lookup methods
 * split and rebuild. LoadFromJSON sets each LevelableOption field from the key equal to its field
 * name, reads ch01AskCompleted by hand and fills string fields the same way. It then overwrites
 * the F-keys, chapter list, last file name and user name from the data's own members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Reflection;
using IFSCL.Database;

namespace IFSCL.Save
{
    /// <summary>
    /// saving options stored through a few classes, those are the "Options" datas (profile, settings, and game)
    /// </summary>
    public class SavedProfileOptions
    {
        private const LevelableType optionType = LevelableType.profile;

        #region CreationList

        public static string username = "noname";
        public static string lastFilename = "";

        /// <summary>
        /// Holds chapter numbers joined by commas, such as "1,3"; an empty string means no chapter
        /// is completed.
        /// </summary>
        public static string completedChList = "";

        #endregion

        public static LevelableOption totalGamesPlayed = new LevelableOption(LevelableType.profile, "totalGamesPlayed", 99999, 0, true);

        /// <summary>
        /// The save key differs from the field name, so LoadFromJSON reads this option by its
        /// save key explicitly.
        /// </summary>
        public static LevelableOption ch01AskCompleted_v2 = new LevelableOption(LevelableType.profile, "ch01AskCompleted", 1, 0, true);
        public static LevelableOption playStoryFirstDisplayed = new LevelableOption(LevelableType.profile, "playStoryFirstDisplayed", 1, 0, true);
        public static LevelableOption firstlaunchCompleted = new LevelableOption(LevelableType.profile, "firstlaunchCompleted", 1, 0, true);
        public static LevelableOption tutoOnBoarding_CompletedOnce = new LevelableOption(LevelableType.profile, "tutoOnBoarding_CompletedOnce", 1, 0, true);
        public static LevelableOption tutoCamControl_DisplayedOnce = new LevelableOption(LevelableType.profile, "tutoCamControl_DisplayedOnce", 1, 0, true);
        public static LevelableOption tutoWindowSwitch_DisplayedOnce = new LevelableOption(LevelableType.profile, "tutoWindowSwitch_DisplayedOnce", 1, 0, true);
        public static LevelableOption tutoManageEnergy_DisplayedOnce = new LevelableOption(LevelableType.profile, "tutoManageEnergy_DisplayedOnce", 1, 0, true);
        public static LevelableOption unlock45X_HV = new LevelableOption(LevelableType.profile, "unlock45X_HV", 99999, 0, true);
        public static LevelableOption crashWarning2_DisplayedOnce = new LevelableOption(LevelableType.profile, "crashWarning2_DisplayedOnce", 1, 0, true);
        // The virtual map deselect tutorial shown once (LearningInsideWindow_VMap reads and sets it; written from its caller, helper ui2).
        public static LevelableOption tutoVmapDeselect_DisplayedOnce = new LevelableOption(LevelableType.profile, "tutoVmapDeselect_DisplayedOnce", 1, 0, true);

        #region AssignationFunctions

        /// <summary>
        /// Remove a chapter from the completed chapters list if we wanna try to restart
        /// </summary>
        /// <param name="chapter"></param>
        public static void RemoveChFromCompletedList(int chapter)
        {
            // Every entry equal to the chapter's text is dropped, so "1,3,4" with chapter 3
            // becomes "1,4".
            if(IsChInCompletedList(chapter) && completedChList != null)
            {
                completedChList = string.Join(",", completedChList.Split(',').Where(x => x != chapter.ToString()).ToArray());
            }
        }
        /// <summary>
        /// Validate a chapter if victory achieved
        /// </summary>
        /// <param name="chapter"></param>
        public static void AddChInCompletedList(int chapter)
        {
            // A comma is added only when the list already has content: "" becomes "2", and adding
            // 5 then gives "2,5".
            if(!IsChInCompletedList(chapter)){
                if(completedChList != "" && completedChList != null)
                    completedChList += ",";
                completedChList += chapter.ToString();
            }
        }

        public static bool IsChInCompletedList(int chapter)
        {
            if (completedChList == "" || completedChList == null) return false;
            else
            {
                // parcourt list ch completed et renvoie un bool si chapitre complété ou non
                string[] splittage = completedChList.Split(',');
                // Entries are parsed in order and the loop stops at the first match, so a
                // non-numeric entry matters only if it comes before the match. With "1,x,3",
                // chapter 1 is found, but chapter 3 reaches the parse error and is reported as not
                // completed.
                try
                {
                    for (int i = 0; i < splittage.Length; i++)
                    {
                        if (chapter == int.Parse(splittage[i]))
                            return true;
                    }

                    return false;
                }
                catch 
                {
                    Debug.LogError("error parsing chapters completed list");
                    return false;
                }
            }
        }

        /// <summary>
        /// ResetToDefault of profile attributes, username too if asked, then saves settings and profile
        /// </summary>
        public static void ResetToDefault(bool alsoUsername)
        {
            // The user name is kept unless alsoUsername is true. The last file name and the
            // chapter list are always cleared before the profile options reset and
            // SaveGameManager.SaveSettingsAndProfile(true, false) is called.
            if (alsoUsername)
                username = "noname";

            lastFilename = "";
            completedChList = "";

            foreach (LevelableOption option in LevelableOption.listeProfile)
            {
                option.ResetValue();
            }

            SaveGameManager.SaveSettingsAndProfile(true, false);
        }

        #endregion

        public static FKeysData customGame_DefaultFKeys = new FKeysData();

        public static void LoadFromJSON(UserProfileData data)
        {
            // A null data leaves all profile values unchanged.
            if (data == null)
            {
                return;
            }

            DebugLogList.LogSave("Load PROFILE Options From JSON");

            FieldInfo[] filedInfos = typeof(SavedProfileOptions).GetFields();

            foreach (FieldInfo filedInfo in filedInfos)
            {
                filedInfo.GetValue(filedInfos);
            }

            //Int
            IEnumerable<FieldInfo> listFields_Levelable = filedInfos.Where(x => x.GetValue(filedInfos) != null && x.GetValue(filedInfos).GetType() == typeof(LevelableOption)).ToList();
            // Each field whose current value is a LevelableOption is set from the key equal to its
            // field name, and non-integer text is ignored. Static fields ignore the instance
            // argument of GetValue and SetValue, so the array passed there has no effect.
            foreach (FieldInfo field in listFields_Levelable)
            {
                string returnedParam = "";
                int returnedParam_To_Int;
                if (data.options.TryGetValue(field.Name, out returnedParam))
                {
                    if (int.TryParse(returnedParam, out returnedParam_To_Int))
                    {
                        ((LevelableOption)field.GetValue(filedInfos)).SetValue(returnedParam_To_Int);
                    }
                }
            }

            // ch01AskCompleted_v2 is stored under the key ch01AskCompleted, so the name-based pass
            // above does not find it.
            string ch01AskParam;
            int ch01AskValue;
            if (data.options.TryGetValue("ch01AskCompleted", out ch01AskParam) && int.TryParse(ch01AskParam, out ch01AskValue))
                ch01AskCompleted_v2.SetValue(ch01AskValue);

            //String
            IEnumerable<FieldInfo> listFields_String = filedInfos.Where(x => x.GetValue(filedInfos) != null && x.GetValue(filedInfos).GetType() == typeof(string)).ToList();
            // String fields that are currently null are skipped by this pass. username,
            // lastFilename and completedChList are assigned again below, so these three end up
            // with the data's own members whatever options holds.
            foreach (FieldInfo field in listFields_String)
            {
                string returnedParam = "";
                if (data.options.TryGetValue(field.Name, out returnedParam))
                {
                    field.SetValue(filedInfos, returnedParam);
                }
            }

            // Replaces the FKeysData set at startup with the one from data.
            customGame_DefaultFKeys = data.customGame_DefaultFKeys;

            completedChList = data.completedChList;
            lastFilename = data.lastFilename;
            username = data.username;
        }
    }
}
