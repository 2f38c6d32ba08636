/*
 * Keeps display, audio, language and interface settings as static LevelableOption fields and
 * restores them from a UserSettingsData. Inside one try, LoadFromJSON reads public string fields
 * and then LevelableOption fields by field name, and reads customGameTooltips by hand. After the
 * try, whatever happened, it derives VarG's languages from langageID and langageVoiceID and calls
 * VarG.OnLangageChanged. It also sets settingLoaded and runs LoadInGameScene in MenuScene or
 * GameScene. ResetToDefault restores every settings option, can keep the language choice, and then
 * calls SaveGameManager.SaveSettingsAndProfile.
 */
using IFSCL.RealWorld;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IFSCL.Database;
using UnityEngine;

namespace IFSCL.Save
{
    public class SavedSettingsOptions
    {
        private const LevelableType optionType = LevelableType.settings;

        public static LevelableOption wantedResX = new LevelableOption(LevelableType.settings, "wantedResX", 99999, 0, true);
        public static LevelableOption wantedResY = new LevelableOption(LevelableType.settings, "wantedResY", 99999, 0, true);
        public static LevelableOption wantedRefreshRate = new LevelableOption(LevelableType.settings, "wantedRefreshRate", 99999, 0, true);

        public static LevelableOption wantedFramerate = new LevelableOption(LevelableType.settings, "wantedFramerate", 99999, 0, true);
        public static LevelableOption wantedVSyncCountIndex = new LevelableOption(LevelableType.settings, "wantedVSyncCountIndex", 3, 1, true);
        public static LevelableOption wantedQualityIndex = new LevelableOption(LevelableType.settings,"wantedQualityIndex", 4, 1, true);

        public static LevelableOption fullscreenMode = new LevelableOption(LevelableType.settings, "fullscreenMode", 1, 1, true);
        public static LevelableOption subtitles = new LevelableOption(LevelableType.settings, "subtitles", 1, 1, true);
        public static LevelableOption timeMarkerNotifs = new LevelableOption(LevelableType.settings, "timeMarkerNotifs", 1, 1, true);
        public static LevelableOption fpsRamCounter = new LevelableOption(LevelableType.settings, "fpsRamCounter", 1, 0, true);
        
        public static LevelableOption camSensibility = new LevelableOption(LevelableType.settings, "camSensibility", 3, 2, false);

        /// <summary>
        /// LoadFromJSON uses both values as indexes into VarG.langagesListe after its try block, so
        /// each loaded value must be a valid index into that list.
        /// </summary>
        public static LevelableOption langageID = new LevelableOption(LevelableType.settings, "langageID", 5, 0, true);
        public static LevelableOption langageVoiceID = new LevelableOption(LevelableType.settings, "langageVoiceID", 1, 0, true);

        public static LevelableOption masterVolume = new LevelableOption(LevelableType.settings, "masterVolume", 100, 70, true);
        public static LevelableOption musicVolume = new LevelableOption(LevelableType.settings, "musicVolume", 100, 70, true);
        public static LevelableOption sfxVolume = new LevelableOption(LevelableType.settings, "sfxVolume", 100, 70, true);
        public static LevelableOption voiceVolume = new LevelableOption(LevelableType.settings, "voiceVolume", 100, 70, true);

        public static LevelableOption holomapNoise = new LevelableOption(LevelableType.settings, "holomapNoise", 1, 1, true);

        public static LevelableOption difficultyLevel = new LevelableOption(LevelableType.settings, "difficultyLevel", 2, 1, true);
        public static LevelableOption battleTimerSpeed = new LevelableOption(LevelableType.settings, "battleTimerSpeed", 3, 1, true);

        public static LevelableOption macrocodeRulesExceptions = new LevelableOption(LevelableType.settings, "macrocodeRulesExceptions", 1, 0, true);
        public static LevelableOption countdownDesign = new LevelableOption(LevelableType.settings, "countdownDesign", 1, 0, true);

        public static LevelableOption skidForceLoc_OnExitRK = new LevelableOption(LevelableType.settings, "skidForceLoc_OnExitRK", 1, 0, true);

        public static LevelableOption subtitleSize = new LevelableOption(LevelableType.settings, "subtitleSize", 50, 40, false);
        public static LevelableOption parenthesisMode = new LevelableOption(LevelableType.settings, "parenthesisMode", 1, 0, true);
        public static LevelableOption camShakeElevator = new LevelableOption(LevelableType.settings, "camShakeElevator", 1, 1, true);

        public static LevelableOption displayReadmeShallPauseGame = new LevelableOption(LevelableType.settings, "displayReadmeShallPauseGame", 1, 1, true);

        public static LevelableOption activateAutoUpdater = new LevelableOption(LevelableType.settings, "activateAutoUpdater", 1, 0, true);
        /// <summary>
        /// These are plain strings, filled by the string pass of LoadFromJSON from keys equal to
        /// their field names.
        /// </summary>
        public static string currentLauncherIcon = "";
        public static string currentLauncherVersion = "";
        /// <summary>
        /// Set at the end of LoadFromJSON, even when loading raised an exception that was caught.
        /// </summary>
        public static bool settingLoaded;

        /// <summary>
        /// Saved under customGameTooltips rather than its field name, so LoadFromJSON reads it in a
        /// separate step.
        /// </summary>
        public static LevelableOption customGameTooltipsEnabled = new LevelableOption(LevelableType.settings, "customGameTooltips", 1, 1, true);

        /// <summary>
        /// Interface scale of the consoles (PupitreCameraController); LevelableOption shows its levels
        /// 0..4 as 80% to 120%, so 2 is 100%.
        /// </summary>
        public static LevelableOption sizeInterfaces = new LevelableOption(LevelableType.settings, "sizeInterfaces", 4, 2, false);
        /// <summary>
        /// Shows the reading helper of books (BookTextHelperDisplay); on unless turned off.
        /// </summary>
        public static LevelableOption bookTextHelper = new LevelableOption(LevelableType.settings, "bookTextHelper", 1, 1, true);

        #region AssignationFunctions
        /// <summary>
        /// ResetToDefault saved settings option
        /// </summary>
        public static void ResetToDefault(bool resetLangageToo)
        {
            // The language levels are captured before the reset because ResetValue on every
            // settings option would overwrite them. With resetLangageToo false, a langageID of 3
            // is set back to 3 after the reset.
            int defaultLangage = langageID.currentValue;
            int defaultLangageVoice = langageVoiceID.currentValue;

            foreach (LevelableOption option in LevelableOption.listeSettings)
            {
                option.ResetValue();
            }

            // StringOption.listeSettings is reset as well, but plain static strings such as
            // currentLauncherVersion are not touched.
            foreach(StringOption option in StringOption.listeSettings){
                option.ResetValue();
            }

            if(resetLangageToo == false){
                langageID.SetValue(defaultLangage);
                langageVoiceID.SetValue(defaultLangageVoice);

                DebugLogList.LogSave("saved settings have been reset to their original values apart from langage options");
            }else{
                DebugLogList.LogSave("saved settings have been reset to their original values");
            }

            SaveGameManager.SaveSettingsAndProfile(true, false);
        }

        public static void LoadFromJSON(UserSettingsData data)
        {
            DebugLogList.LogSave("Load SETTINGS Options From JSON");

            // Any SystemException is caught and shown through MSG.AffCriticalInfo, including the
            // NullReferenceException from a null data or options dictionary. The language and
            // scene steps after the try still run.
            try{

                FieldInfo[] filedInfos = typeof(SavedSettingsOptions).GetFields();

                // This only logs public fields whose value is null; both passes below then leave
                // those fields out.
                foreach (FieldInfo filedInfo in filedInfos)
                {
                    if (filedInfo.GetValue(filedInfos) == null)
                    {
                        Debug.Log("field name = " + filedInfo.Name);
                        Debug.Log("field " + filedInfo.Name + " CANT LOAD (likely a new value from this new version)");
                    }
                }

                //String
                IEnumerable<FieldInfo> listFields_String = filedInfos.Where(x => x.GetValue(filedInfos) != null && x.GetValue(filedInfos) is string).ToList();
                // GetValue and SetValue ignore their instance argument for static fields, so the
                // array passed there has no effect. String fields take the saved text as it is.
                foreach (FieldInfo field in listFields_String)
                {
                    string returnedParam = "";
                    if (data.options.TryGetValue(field.Name, out returnedParam))
                    {
                        field.SetValue(filedInfos, returnedParam);

                    }
                }

                //int
                IEnumerable<FieldInfo> listFields_Int = filedInfos.Where(x => x.GetValue(filedInfos) != null && x.GetValue(filedInfos).GetType() == typeof(LevelableOption)).ToList();
                // Each LevelableOption field is set from the key equal to its field name, and a
                // missing key or non-integer text keeps the current level. For example,
                // masterVolume "55" gives SetValue(55).
                foreach (FieldInfo field in listFields_Int)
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

                string tooltipsParam;
                int tooltipsValue;
                if (data.options.TryGetValue("customGameTooltips", out tooltipsParam) && int.TryParse(tooltipsParam, out tooltipsValue))
                    customGameTooltipsEnabled.SetValue(tooltipsValue);
            
            }catch(SystemException exp){
                MSG.AffCriticalInfo("error loadingSettings from Json " + exp);
            }

            // langageVoiceID is also looked up in langagesListe, so both values are positions in
            // the same list.
            VarG.langage = VarG.langagesListe[SavedSettingsOptions.langageID.currentValue];
            VarG.langageVoices = VarG.langagesListe[SavedSettingsOptions.langageVoiceID.currentValue];
            VarG.OnLangageChanged();
            settingLoaded = true;

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MenuScene" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameScene")
            {
                LoadInGameScene();
            }
        }

        //all settings that we want to apply in game execution + loading screen - only here to avoid doublons
        public static void LoadInGameScene()
        {
            // Runs after VarG.langage has been set when called from LoadFromJSON.
            StringValue.Init_TranslateSheetValues();
            Debug.Log("chargement des settingsOptions dans le jeu _ currentScene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        #endregion
    }
}
