using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Translations;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// The game's texts and message lines. The getters read the part 003 table that their name
    /// gives (Words, Sentences, PopupLx, ...) in the current text language (VarG.langage, chosen in
    /// the premenu and kept in the settings). A key that its table lacks is logged by the table's
    /// GetRow and gives an empty text. The lines printed on the consoles (the Aff family) stand in
    /// MSG.MessageLines.cs.
    /// </summary>
    public static partial class MSG
    {
        // Readme_Struct's only accessor stands in Readme_Struct.cs, a repeat of Readme_Struct.Rows.cs
        // that stays out of the build, so its table is reached through its own constructor.
        static Readme_Struct readmeStructInstance;

        static Dictionary<string, DB> sheetsByName;

        public static Readme_Cmd readmeCmdInstance
        {
            get { return Readme_Cmd.Instance; }
        }

        #region Getters
        /// <summary>The text of the key in the table, in the current language; "" when the key is missing.</summary>
        public static string GetFromTable(DB table, string key)
        {
            Row row = table.GetRow(key);
            if (row == null)
            {
                return "";
            }
            return row.GetStringData(VarG.langage);
        }

        public static string GetWord(string key) { return GetFromTable(Words.Instance, key); }
        public static string GetSentence(string key) { return GetFromTable(Sentences.Instance, key); }
        public static string GetPopupSentence(string key) { return GetFromTable(PopupLx.Instance, key); }
        public static string GetWindowTitleName(string key) { return GetFromTable(Titles.Instance, key); }
        public static string GetName(string key) { return GetFromTable(Names.Instance, key); }
        public static string GetCharacter(string key) { return GetFromTable(Characters.Instance, key); }
        public static string GetAnomaly(string key) { return GetFromTable(Anomalies.Instance, key); }
        public static string GetBattleWord(string key) { return GetFromTable(BattleLx.Instance, key); }
        public static string GetOptionNames(string key) { return GetFromTable(OptionNames.Instance, key); }
        public static string GetOptionDescr(string key) { return GetFromTable(OptionDescr.Instance, key); }
        public static string GetInventory(string key) { return GetFromTable(Inventory.Instance, key); }
        public static string GetTooltip(string key) { return GetFromTable(Tooltips.Instance, key); }
        public static string GetSms(string key) { return GetFromTable(Sms.Instance, key); }
        public static string GetSocial(string key) { return GetFromTable(SocialW.Instance, key); }
        public static string GetObjective(string key) { return GetFromTable(Objectives.Instance, key); }
        public static string GetTvSentence(string key) { return GetFromTable(TvLx.Instance, key); }
        public static string GetContinent(string key) { return GetFromTable(Continents.Instance, key); }
        /// <summary>A country's text from the Countries sheet; "" while part 003 holds no such sheet.</summary>
        public static string GetCountry(string key) { return GetChDynamic("Countries", key); }
        /// <summary>A paragraph of Jim's stories: the sheet JimS, whose exchanges JimStoryFile lists.</summary>
        public static string GetJimStory(string key) { return GetChDynamic("JimS", key); }

        /// <summary>The key's text in the sheet that a TranslateText names; "" for a sheet it does not know.</summary>
        public static string GetBySheetType(TranslationSheet sheet, string key)
        {
            switch (sheet)
            {
                case TranslationSheet.optionName:
                    return GetOptionNames(key);
                default:
                    Debug.LogError("\"" + sheet + "\" is not a translation sheet.");
                    return "";
            }
        }
        /// <summary>A name's text in the given language rather than the current one.</summary>
        public static string GetNameIN(string langage, string key)
        {
            Row row = Names.Instance.GetRow(key);
            return row == null ? "" : row.GetStringData(langage);
        }
        public static string GetHolovis(string key) { return GetFromTable(Holovis.Instance, key); }
        public static string GetHint(string key) { return GetFromTable(Hints.Instance, key); }
        public static string GetBubbleThought(string key) { return GetFromTable(BubbleThoughts.Instance, key); }
        public static string GetAlert(string key) { return GetFromTable(Alerts.Instance, key); }
        public static string GetChNames(string key) { return GetFromTable(ChNames.Instance, key); }
        public static string GetChSynopsis(string key) { return GetFromTable(ChSynopsis.Instance, key); }
        public static string GetReadme_Cmd(string key) { return GetFromTable(Readme_Cmd.Instance, key); }
        public static string GetReadme_Tooltip(string key) { return GetFromTable(Readme_Tooltip.Instance, key); }
        public static string GetDalrenorDiary(string key) { return GetFromTable(DiaryDalrenor.Instance, key); }
        public static string GetJeremyDiary(string key) { return GetFromTable(DiaryJeremy.Instance, key); }
        public static string GetAelitaDiary(string key) { return GetFromTable(DiaryAelita.Instance, key); }
        public static string GetTaldalorDiary(string key) { return GetFromTable(DiaryTaldalor.Instance, key); }

        /// <summary>A state as the Words table names it: enabled or disabled.</summary>
        public static string TranslateOnOff(bool on) { return GetWord(on ? "activated" : "deactivated"); }

        /// <summary>An answer as the Words table names it: yes or no.</summary>
        public static string TranslateYesNo(bool yes) { return GetWord(yes ? "yes" : "no"); }

        /// <summary>A place's name: the Names table holds the places under their LocationProperty names.</summary>
        public static string GetLocationTranslation(LocationProperty location) { return GetName(location.ToString()); }

        public static string GetReadme_Struct(string key)
        {
            if (readmeStructInstance == null)
            {
                readmeStructInstance = new Readme_Struct();
            }
            return GetFromTable(readmeStructInstance, key);
        }

        /// <summary>The table whose class name is the sheet's name, whatever its case ("common", "Ch01", ...); null if none.</summary>
        public static DB GetSheet(string sheetName)
        {
            if (sheetsByName == null)
            {
                sheetsByName = new Dictionary<string, DB>(StringComparer.OrdinalIgnoreCase);
                foreach (Type t in typeof(DB).Assembly.GetTypes())
                {
                    if (t.Namespace != "Translations" || !typeof(DB).IsAssignableFrom(t) || t.IsInterface)
                    {
                        continue;
                    }
                    PropertyInfo instance = t.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
                    if (instance != null)
                    {
                        sheetsByName[t.Name] = (DB)instance.GetValue(null);
                    }
                }
                sheetsByName["Readme_Struct"] = readmeStructInstance ?? (readmeStructInstance = new Readme_Struct());
            }
            DB sheet;
            if (sheetName != null && sheetsByName.TryGetValue(sheetName, out sheet))
            {
                return sheet;
            }
            Debug.LogError("\"" + sheetName + "\" is not a translation sheet.");
            return null;
        }

        /// <summary>The key's text in the sheet named by the caller (a chapter's exchanges, "common", ...).</summary>
        public static string GetChDynamic(string sheetName, string key)
        {
            DB sheet = GetSheet(sheetName);
            if (sheet == null)
            {
                return "";
            }
            return GetFromTable(sheet, key);
        }

        /// <summary>The keys of one exchange of a sheet: its rows named exchangeName_... (a diary's date yyyy-MM-dd: rec_yyyy_MM_dd_...), in the sheet's order.</summary>
        public static string[] GetDynamic_Exchange(string sheetName, string exchangeName)
        {
            DB sheet = GetSheet(sheetName);
            if (sheet == null)
            {
                return new string[0];
            }
            return sheet.rowIDs.Where(id => id.StartsWith(exchangeName + "_") || id.StartsWith("rec_" + exchangeName.Replace('-', '_') + "_")).ToArray();
        }
        #endregion

        #region Text helpers
        /// <summary>The text without its rich-text tags (&lt;color=...&gt;, &lt;b&gt;, ...).</summary>
        public static string RemoveRichText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return Regex.Replace(text, "<[^<>]*>", "");
        }

        /// <summary>A typed line, trimmed and without rich-text tags, so that a command reads as typed.</summary>
        public static string StripString(string text)
        {
            return RemoveRichText(text).Trim();
        }

        /// <summary>[ICON_NAME] marks of a text as the text field's sprites (&lt;sprite name="NAME"&gt;).</summary>
        public static string ProcessShortcuts(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return Regex.Replace(text, @"\[ICON_([A-Za-z0-9_]+)\]", "<sprite name=\"$1\">");
        }

        /// <summary>The colour's web value, as the terminal's rich text writes it.</summary>
        public static string GetColorHex(MSGcolor color)
        {
            switch (color)
            {
                case MSGcolor.blue: return "#0000FF";
                case MSGcolor.red: return "#FF0000";
                case MSGcolor.grey: return "#808080";
                case MSGcolor.yellow: return "#FFFF00";
                case MSGcolor.green: return "#008000";
                case MSGcolor.orange: return "#FFA500";
                case MSGcolor.white: return "#FFFFFF";
                case MSGcolor.cyan: return "#00FFFF";
                case MSGcolor.purple: return "#800080";
                case MSGcolor.magenta: return "#FF00FF";
                case MSGcolor.pink: return "#FFC0CB";
                case MSGcolor.orchid: return "#DA70D6";
                case MSGcolor.mediumorchid: return "#BA55D3";
                case MSGcolor.teal: return "#008080";
                case MSGcolor.brown: return "#A52A2A";
                case MSGcolor.black: return "#000000";
                case MSGcolor.violet: return "#EE82EE";
                case MSGcolor.olive: return "#808000";
                case MSGcolor.darkblue: return "#00008B";
                case MSGcolor.silver: return "#C0C0C0";
                case MSGcolor.maroon: return "#800000";
                case MSGcolor.lime: return "#00FF00";
                case MSGcolor.gold: return "#FFD700";
                case MSGcolor.coral: return "#FF7F50";
                case MSGcolor.turquoise: return "#40E0D0";
                case MSGcolor.darkred: return "#8B0000";
                case MSGcolor.darkGrey: return "#A9A9A9";
                case MSGcolor.lightGrey: return "#D3D3D3";
                case MSGcolor.lightBlue: return "#ADD8E6";
                case MSGcolor.hotPink: return "#FF69B4";
                case MSGcolor.darkOrange: return "#FF8C00";
                default: return "#FFFFFF";
            }
        }
        #endregion

        #region Log lines
        /// <summary>
        /// An error of the game's own state, for the log (with the object concerned); a caller that
        /// asks for it shows it to the player too (MSG.MessageLines.cs prints it on the console in use).
        /// </summary>
        public static void AffCriticalInfo(string message, UnityEngine.Object context = null, bool showToPlayer = false)
        {
            Debug.LogError(message, context);
            if (showToPlayer)
            {
                ShowCriticalInfo(message);
            }
        }

        /// <summary>Information for the log only.</summary>
        public static void AffDebugInfo(string message)
        {
            Debug.Log(message);
        }

        /// <summary>Written in MSG.MessageLines.cs, with the message lines; without that piece the error is only logged.</summary>
        static partial void ShowCriticalInfo(string message);
        #endregion
    }
}
