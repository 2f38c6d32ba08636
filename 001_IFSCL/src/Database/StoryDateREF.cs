/*
 * StoryDateREF assets each hold one calendar date as year, month and day, plus a UUID that
 * OnValidate fills in when it is blank. Task_LOAD gathers them from Addressables under
 * "storyDate", and GetByUUID finds one by that UUID. The formatting methods render the date in a
 * culture picked from VarG.langage.
 */
using LanvoVo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace IFSCL.Database
{
    [CreateAssetMenu(fileName = "StoryDateREF", menuName = "Evdevo/StoryDateREF")]
    public class StoryDateREF : ScriptableObject
    {
        public static StoryDateREF[] liste = new StoryDateREF[0];

        /// <summary>
        /// Index 0 is the year, 1 the month (1–12) and 2 the day. Together they must form a valid
        /// date, otherwise the DateTime constructor in GetDate throws. The all-zero default does
        /// not form a valid date.
        /// </summary>
        public int[] date = new int[3];

        public string UUID = "";

        static AsyncOperationHandle<IList<StoryDateREF>> handle;

        public void OnValidate()
        {
            if (UUID == "")
                UUID = TargetMarker.GenerateUUID();
        }

        static public async Task Task_LOAD(UnityAction callback)
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
                DirectEditorLoading.Log("Task_LOAD - List StoryDateREF");

            handle = await AddressableDb.LoadList(handle, "storyDate", "StoryDateREF", (IList<StoryDateREF> result) =>
            {
                liste = result.ToArray();
                DirectEditorLoading.Log("Task_LOAD - StoryDateREF COMPLETE: " + liste.Length);
            }, callback);
        }

        public DateTime GetDate()
        {
            return new DateTime(date[0], date[1], date[2]);
        }

        public string GetNom()
        {
            // The year is padded to four digits and the month and day to two, after the "rec_"
            // prefix.
            String temp = String.Format("rec_{0:0000}_{1:00}_{2:00}", date[0], date[1], date[2]);
            return temp;
        }

        public int GetYear()
        {
            return date[0];
        }

        public int GetMonth()
        {
            return date[1];
        }

        public int GetDay()
        {
            return date[2];
        }

        public string GetFirstThreeLetters()
        {
            Debug.Log(GetMonthName(date[1] - 1).Substring(0, 3).ToUpper());
            return GetMonthName(date[1] - 1).Substring(0, 3).ToUpper();
        }

        private string GetMonthName(int _monthID)
        {
            return GetCulture().DateTimeFormat.MonthNames[_monthID];
        }

        public CultureInfo GetCulture()
        {
            string langage = "en-US";

            switch (VarG.langage)
            {
                case "fr":
                    langage = "fr-FR";
                    break;
                case "it":
                    langage = "it";
                    break;
                case "es":
                    langage = "es";
                    break;
                case "pl":
                    langage = "pl";
                    break;
                case "pt":
                    langage = "pt";
                    break;
            }

            return CultureInfo.CreateSpecificCulture(langage);
        }

        public string GetDateLongString_OnlyYear()
        {
            return GetDate().Year.ToString();
        }

        public string GetDateLongString_NoDay()
        {
            // This sets the calling thread's culture as a side effect that lasts after the method
            // returns, and ToLongDateString depends on it. The weekday name is then removed, and
            // leading commas and spaces are trimmed. With en-US, for example, "dddd, MMMM d, yyyy"
            // leaves just "MMMM d, yyyy".
            Thread.CurrentThread.CurrentCulture = GetCulture();
            return GetDate().ToLongDateString().Replace(GetCulture().DateTimeFormat.GetDayName(GetDate().DayOfWeek), "").TrimStart(", ".ToCharArray());
        }

        static public StoryDateREF GetByUUID(string _uuid)
        {
            if (_uuid != "")
            {
                foreach (StoryDateREF item in liste)
                {
                    if (item.UUID == _uuid)
                        return item;
                }

                Debug.LogWarning("storyDate of UUID " + _uuid + " not found");
            }

            return null;
        }
    }
}
