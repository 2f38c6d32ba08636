/*
 * Reads and writes game saves and option files on disk. A game slot folder holds saveInfo.json (a
 * GameInfoData), totalSave.save (a TotalSave whose sections go to each subsystem's loader), a
 * thumbnail and, for custom games, params_current.json. Settings, profile and custom option
 * presets are separate JSON files in other folders. Saving runs from SaveStoryGame, SaveCustomGame
 * or DoAutoSave into SaveCommonGameData and Save_Data, and loading runs from LoadStoryGameSave or
 * LoadCustomGameSave into LoadCommonGameData and Load_AndDeserialize. Option files are routed by
 * name: a name containing "settings", "profile" or "params_" decides the data type read and the
 * conflict message shown, and VarG remembers the loaded slot so later reads such as LoadPlayerData
 * hit the same one.
 */
using RealMapItem = IFSCL.Programs.RealMapItem;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Skid;
using UnityEngine;
using static IFSCL.Camps;
using UnityEngine.Events;

namespace IFSCL.Save
{
    /// <summary>
    /// All members are static, so every entry point works on shared state in VarG and the other
    /// subsystems rather than on an instance.
    /// </summary>
    public class SaveGameManager : TxtFileRecorder
    {
        /// <summary>
        /// Number of autosave slots kept. With 8, autosaves live in slots 0 to 7, and each new one
        /// pushes the others one slot up (see SaveCommonGameData).
        /// </summary>
        public static int maxAutoSave = 8;

        // SAVEGAME LOADER ___________________________________________________________________________________

        public static bool isLoadingSavedGameData;

        /// <summary>
        /// Resumes a story save by reading the slot's saveInfo.json as GameInfoData and handing it
        /// to ChapterManager.ResumeFromSave, which gets null if the file is missing or unreadable.
        /// When waitForLoadingScreen is true, totalSave is not loaded here, and LoadCommonGameData
        /// has to run later with the same slot arguments.
        /// </summary>
        public static void LoadStoryGameSave(int saveIndex, bool waitForLoadingScreen, bool isAutoSave)
        {
            // Raised before the chapter resume so the restore is flagged while it runs. Only
            // LoadCommonGameData lowers it again.
            isLoadingSavedGameData = true;
            // Remembered so that LoadPlayerData and LoadLocData later read this same slot without
            // being passed it.
            VarG.currentGameLoadedFromAnySave = saveIndex;
            VarG.currentGameLoadedIsAutoSave = isAutoSave;

            Debug.Log("SAVEGAME (storyInfo) LOAD STARTED");

            ChapterManager.ResumeFromSave(Load_AndDeserialize<GameInfoData>("saveInfo", true, isAutoSave, saveIndex, "json"), waitForLoadingScreen);

            Debug.Log("SAVEGAME (storyInfo) LOAD ENDED");

            if (!waitForLoadingScreen)
                LoadCommonGameData(true, saveIndex, isAutoSave);
        }

        /// <summary>
        /// Custom counterpart of LoadStoryGameSave with no saveInfo step. The custom options stored
        /// in the slot are read separately, by LoadGameOptions with fromSave true.
        /// </summary>
        public static void LoadCustomGameSave(int saveIndex, bool waitForLoadingScreen, bool isAutoSave)
        {
            VarG.currentGameLoadedFromAnySave = saveIndex;
            VarG.currentGameLoadedIsAutoSave = isAutoSave;

            if (!waitForLoadingScreen)
                LoadCommonGameData(false, saveIndex, isAutoSave);
        }

        /// <summary>
        /// Restores the whole game state from the slot's totalSave.save, giving each subsystem its
        /// own section of the TotalSave. Some sections feed several loaders: gdUTILS, gdPRG and
        /// gdVAR. storySave only chooses the folder the slot is read from.
        /// </summary>
        public static void LoadCommonGameData(bool storySave, int saveIndex, bool isAutoSave)
        {
            isLoadingSavedGameData = true;

            Debug.Log("SAVEGAME LOAD STARTED");

            // Reads the binary file written by SaveCommonGameData for the same slot.
            var totalSave = Load_AndDeserialize<TotalSave>("totalSave", storySave, isAutoSave, saveIndex, "save");

            Supercalculateur.LoadFromSavegame(totalSave.gdVWD);
            SupercalculateurHub.LoadFromSavegame(totalSave.gdVWD);
            IFSCL.VirtualWorld.Vehicle.LoadFromSavegame(totalSave.gdVEH);
            Skidbladnir.instance.LoadFromSavegame(totalSave.gdSKI);
            OverVehicle.LoadFromSavegame_OV(totalSave.gdOVERV);
            Camps.xana.LoadFromSavegame(totalSave.gdXA);
            RealUnit.LoadFromSavegame(totalSave.gdRU);
            LyokoGuerrier.LoadFromSavegame(totalSave.gdHM);
            LyokoGuerrier.LoadUtilities(totalSave.gdUTILS);
            RadialMenuV2.LoadUtilities(totalSave.gdUTILS);
            TimeManager.LoadFromSavegame(totalSave.gdTIME);
            AmbianceManager.LoadFromSavegame(totalSave.gdAMB);
            SoftwareCode.LoadFromGameSave(totalSave.gdSOF);
            RealWorldStage.LoadFromSavegame(totalSave.gdRW);
            RealPlayerParametersV2.LoadFromSavegame(totalSave.gdRP);
            GameObjectiveList.LoadFromSavegame(totalSave.gdGO);
            Displayable.LoadFromSavegame(totalSave.gdDIS);
            OnGameEvent.LoadFromSavegame(totalSave.gdGEV);
            OnZoneEvent.LoadFromSavegame(totalSave.gdZEV);
            OnPupitreEvent.LoadFromSavegame(totalSave.gdPEV);
            VarG.LoadFromSavegame(totalSave.gdVAR);
            // Radial menu unlock state is copied straight from the save rather than through a
            // loader.
            RadialMenuV2.unlocked = totalSave.gdME.radUnlock;

            // The pulsation overlay takes its state from the same gdVAR.otherData section that
            // VarG restores on the line above.
            RealWorldCanvas.instance.pulsationOverlay.LoadFromGameSave(totalSave.gdVAR.otherData);

            // The gdPRG section is shared by the desktop folders, procedures, map items, programs
            // and FenlerenCore.
            DesktopFolderDB.LoadFromSaveGame(totalSave.gdPRG);
            Procedure.LoadFromSaveGame(totalSave.gdPRG);
            RealMapItem.LoadFromGameSave(totalSave.gdPRG);
            ProgramsF.LoadFromSavegame(totalSave.gdPRG);
            FenlerenCore.GameSpecificAwake(totalSave.gdPRG);
            InventoryManager.LoadFromSavegame(totalSave.gdINV);
            EndGameStats.LoadFromGameSave(totalSave.gdSTATS);
            VideoDiaryFile.LoadFromSaveGame(totalSave.gdDIARY);
            TextDiaryFile.LoadFromGameSave(totalSave.gdTEXTDIARY);
            BanqueSonore.LoadFromSaveGame(totalSave.gdUTILS);

            Debug.Log("SAVEGAME LOAD ENDED");

            // The only place in this class where the loading flag is lowered.
            isLoadingSavedGameData = false;
        }

        /// <summary>
        /// Re-reads totalSave.save from the slot recorded in VarG and returns just its player
        /// section. Returns null, with an on-screen critical message, when the file cannot be read.
        /// It raises isLoadingSavedGameData and leaves it raised.
        /// </summary>
        public static RealPlayerData LoadPlayerData()
        {
            isLoadingSavedGameData = true;

            // The story or custom folder comes from the current game mode, and the slot and
            // autosave flag come from the values stored by the last Load*GameSave call.
            var totalSave = Load_AndDeserialize<TotalSave>("totalSave", VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, VarG.currentGameLoadedFromAnySave, "save");

            if (totalSave == null)
            {
                MSG.AffCriticalInfo("can't load playerData from save");
                return null;
            }

            return totalSave.gdRP;
        }

        /// <summary>
        /// Returns the player's stored location from the current slot, falling back to bedroomJ
        /// when the save is missing or unreadable.
        /// </summary>
        public static LocationProperty LoadLocData()
        {
            var totalSave = Load_AndDeserialize<TotalSave>("totalSave", VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, VarG.currentGameLoadedFromAnySave, "save");

            if (totalSave != null)
                return (LocationProperty)totalSave.gdRP.lc;

            return LocationProperty.bedroomJ;
        }

        /// <summary>
        /// Sets up game options for a new or loaded game according to VarG.gameMode. loadedFromSave
        /// is the slot index, or -1 for a new game. Both start tutorials are removed first,
        /// whichever mode is active.
        /// </summary>
        public static void LoadAllOptionsByGameMode(int loadedFromSave = -1, bool isAutoSave = false)
        {
            ReadmeOverlay.RemoveTuto(ReadmeCat.customGameStart);
            ReadmeOverlay.RemoveTuto(ReadmeCat.storyGameStart);

            Debug.Log("LOAD gameOptions BY GAME MODE");

            switch (VarG.gameMode)
            {
                case GameMode.Custom:
                    // In custom games every code study starts completed, with 50 passed as the
                    // second value.
                    foreach (CodeStudyProgression study in CodeStudyProgression.liste)
                    {
                        study.DoStudyConfig(StudyStatus.completed, 50);
                    }

                    // Parameters in LoadGameOptions' order: (story, isAutoSave, fromSave, saveIndex).
                    LoadGameOptions(false, isAutoSave, loadedFromSave != -1, loadedFromSave);

                    // Custom-game discovery flags: Carthage is always known, multi-agent never,
                    // and Scyphozoa only when the option set has Scyphozoa parameters.
                    VarG.otherData.carthageDiscovered = true;
                    VarG.otherData.multiAgentDiscovered = false;
                    VarG.otherData.scyphozoaDiscovered = LevelableOption.HasScyphozoaParameters();
                    break;

                case GameMode.Story:
                    // Story options come from the current chapter's config instead of an option
                    // file; the challenge list is emptied first.
                    ChallengeOption.ClearList();
                    ApplyChapterConfig(ChapterManager.currentChapter);
                    break;
            }

            // Only a new game derives the two Aelita flags from the aelitaLifeOnStartup option.
            // With value 1, aelitaEarthCodeNeeded_hasNoDNA is true and aelitaBoundToEarth false;
            // with 3 it is the reverse; any other value, such as 2, makes both true. A loaded game
            // does not touch them here.
            if (loadedFromSave == -1)
            {
                LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA = LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue != 3;
                LyokoGuerrierUtils.aelitaBoundToEarth = LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue != 1;
            }
        }

        /// <summary>
        /// Picks one option file and loads it through Load_Options_Data. The order is: the slot's
        /// params_current when fromSave, params_editor when the editor started directly on the game
        /// scene, otherwise the preset named in the profile. story, isAutoSave and saveIndex are
        /// only used in the fromSave case.
        /// </summary>
        public static void LoadGameOptions(bool story, bool isAutoSave, bool fromSave, int saveIndex)
        {
            Debug.Log("LoadGameOptions: chargement saves... | fromSave = " + fromSave + " | saveIndex = " + saveIndex);

            // Only logs; loading carries on with an empty savePath.
            if (VarG.savePath == "")
                Debug.LogError("VarG n'a pas eu le temps d'être initialisé");

            // Makes sure the screenshot folder exists before any option file is read.
            if (!Directory.Exists(VarG.screenshotPath))
                Directory.CreateDirectory(VarG.screenshotPath);

            if (fromSave)
            {
                // Read from the slot's folder, where SaveGameOptions(workOnInstance) writes it.
                Load_Options_Data(SaveFolderUtilities.GetSavedGameFolder(story, isAutoSave, saveIndex, false), "params_current");
            }
            else if (VarG.EditorStartedOnGameScene)
            {
                Load_Options_Data(SaveFolderUtilities.GetEditorTempFolder(), "params_editor");
            }
            else
            {
                // use .lastFilename if filename isn't empty
                if (SavedProfileOptions.lastFilename == "")
                {
                    DebugLogList.LogSave("Save.SavedProfileOptions.lastFilename is EMPTY, reverting to default");
                    SavedGameOptions.filename = "params_default.json";
                }
                else if (DoesGameOptionFileExists(SavedProfileOptions.lastFilename))
                {
                    // The profile's name is kept only when DoesGameOptionFileExists finds it in
                    // the custom option folder, the same folder read below; otherwise
                    // params_default.json is used.
                    SavedGameOptions.filename = SavedProfileOptions.lastFilename;
                }
                else
                {
                    DebugLogList.LogSave("param file " + SavedProfileOptions.lastFilename + " not found, reverting to default");
                    SavedGameOptions.filename = "params_default.json";
                }

                // Because the name contains "params_", Load_Options_Data also sets
                // SavedGameOptions.filename again from the name it actually read.
                Load_Options_Data(SaveFolderUtilities.GetCustomGameOptionFolder(), SavedGameOptions.filename);
            }
        }

        // SAVEGAME SAVER ___________________________________________________________________________________

        public static void DoAutoSave(bool isPublic = false)
        {
            // The save runs later through GameSceneTime's delayed call, so the blocker test sees
            // the state at that moment, not at request time. isPublic only adds an on-screen
            // notice.
            GameSceneTime.instance.CallAutoSaveDelayed(delegate
            {
                // An empty string means nothing blocks saving; any other text is the reason, and
                // this autosave is dropped.
                var str = SaveBlockerConditions.Test();

                if (str != "")
                    Debug.Log("cannot autoSave: " + str);
                else
                {
                    if (isPublic)
                        MSG.AffDebugInfo("Silent auto save triggered");

                    // Slot -1 with isAutoSave true makes SaveCommonGameData rotate the autosave
                    // slots and write to slot 0.
                    if (VarG.gameMode == GameMode.Story)
                        SaveStoryGame(-1, false, true);
                    else
                        SaveCustomGame(-1, false, true);
                }
            });
        }

        /// <summary>
        /// Story saves write only the common game data and store no option file.
        /// </summary>
        public static void SaveStoryGame(int saveIndex, bool fromDebug, bool isAutoSave)
        {
            SaveCommonGameData(true, saveIndex, fromDebug, isAutoSave);
        }

        /// <summary>
        /// Custom saves first write the live options as params_current into the slot folder, then
        /// the common data, so a custom slot holds both.
        /// </summary>
        public static void SaveCustomGame(int saveIndex, bool fromDebug, bool isAutoSave)
        {
            // save game options
            SaveGameOptions(true, isAutoSave, saveIndex);

            SaveCommonGameData(false, saveIndex, fromDebug, isAutoSave);
        }

        /// <summary>
        /// Writes the settings file and then the profile, both as JSON in the CL games folder. The
        /// names carry followTxtVersionX, so each cycle has its own files, which
        /// GetProfilesList_LowerThanCurrent relies on.
        /// </summary>
        public static void SaveSettingsAndProfile(bool saveLastFilename = true, bool saveFKeys = false)
        {
            DebugLogList.LogSave("SaveSettingsAndProfile to JSON | saveFKeys = " + saveFKeys);

            // A write failure ends in Save_Options_Data's catch, which shows the settings conflict
            // message, so this call does not throw for it.
            Save_Options_Data(StringSerializationAPI.Serialize(typeof(UserSettingsData), new UserSettingsData()), SaveFolderUtilities.GetCLGamesFolder(), "IFSCL" + VarG.followTxtVersionX + "settings");
            SaveProfile(saveLastFilename, saveFKeys);
        }

        public static void SaveProfile(bool saveLastFilename = true, bool saveFKeys = false)
        {
            DebugLogList.LogSave("SaveProfile to JSON | saveFKeys = " + saveFKeys);

            // The file name contains "profile", which both Load_Options_Data's routing and the
            // conflict message rely on.
            Save_Options_Data(StringSerializationAPI.Serialize(typeof(UserProfileData), new UserProfileData(saveFKeys, saveLastFilename)), SaveFolderUtilities.GetCLGamesFolder(), "IFSCL" + VarG.followTxtVersionX + "profile");
        }

        /// <summary>
        /// Writes the current custom options; outside custom mode nothing is written. With
        /// workOnInstance the file goes into the game slot as params_current. After an editor start
        /// it becomes params_editor in the editor temp folder. Otherwise the preset named by
        /// SavedGameOptions.filename is overwritten.
        /// </summary>
        public static void SaveGameOptions(bool workOnInstance = false, bool isAutoSave = false, int saveIndex = 0)
        {
            if (VarG.gameMode != GameMode.Custom)
                return;

            // Only logs an error when asked to save into a slot outside gameplay; the save still
            // goes ahead.
            if (workOnInstance && GameScene.Instance == null && QuickScene.instance == null)
                Debug.LogError("shouldn't savegameOptions as WorkOnInstance outside GameScene/QuickScene gameplay");

            Debug.Log("Sauvegarde des game options... // workOnInstance=" + workOnInstance);
            if (!Directory.Exists(VarG.savePath))
                Directory.CreateDirectory(VarG.savePath);

            if (workOnInstance)
            {
                // The preset name is changed before serialization so the stored file carries the
                // slot's preset name.
                SavedGameOptions.presetName.currentValue = "presetCurrent";
                SaveGameOptions(SaveFolderUtilities.GetSavedGameFolder(VarG.gameMode == GameMode.Story, isAutoSave, saveIndex, true), "params_current");
            }
            else if (VarG.EditorStartedOnGameScene)
            {
                SavedGameOptions.presetName.currentValue = "presetEditor";
                SaveGameOptions(SaveFolderUtilities.GetEditorTempFolder(), "params_editor");
            }
            else
            {
                CreateDefaultOptions();
            }
        }

        /// <summary>
        /// Writes the live options into the custom option folder under SavedGameOptions.filename,
        /// first giving an unnamed preset the "$presetDefault" name. An empty filename ends up as
        /// params_default through the private SaveGameOptions.
        /// </summary>
        public static void CreateDefaultOptions()
        {
            if (SavedGameOptions.presetName.currentValue == "")
            {
                SavedGameOptions.presetName.currentValue = "$presetDefault";
            }

            SaveGameOptions(SaveFolderUtilities.GetCustomGameOptionFolder(), SavedGameOptions.filename);
        }

        /// <summary>
        /// True when fileName.fileEnd exists in the slot folder; for example ("totalSave", …,
        /// "save") checks totalSave.save.
        /// </summary>
        public static bool DoesSaveFileExists(string fileName, bool storySave, bool isAutoSave, int saveIndex, string fileEnd)
        {
            return File.Exists(Path.Combine(
                SaveFolderUtilities.GetSavedGameFolder(
                    storySave,
                    isAutoSave,
                    saveIndex,
                    false), fileName + "." + fileEnd));
        }

        /// <summary>
        /// Checks for a preset in the custom option folder. fileName is used as given, so it needs
        /// its .json extension. Null and empty names log an error and count as missing.
        /// </summary>
        public static bool DoesGameOptionFileExists(string fileName)
        {
            if (fileName == null)
            {
                Debug.LogError("testing if customGameFile NULL exist");
                return false;
            }
            if (fileName == "")
            {
                Debug.LogError("testing if customGameFile emptyPath exist");
                return false;
            }
            return File.Exists(Path.Combine(SaveFolderUtilities.GetCustomGameOptionFolder(), fileName));
        }

        /// <summary>
        /// Tells whether a slot folder exists at all, whatever files it holds.
        /// </summary>
        public static bool DoesDirectoryFileExists(bool storySave, bool isAutoSave, int saveIndex)
        {
            return Directory.Exists(Path.Combine(SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, saveIndex, false)));
        }

        /// <summary>
        /// Removes a slot folder and everything in it; a slot with no folder is left alone.
        /// </summary>
        public static void DeleteSaveFolder(int saveIndex, bool storySave, bool isAutoSave)
        {
            string sg = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, saveIndex, false));

            // check folder exists
            if (Directory.Exists(sg) == true)
            {
                Directory.Delete(sg, true);
            }
        }

        /// <summary>
        /// Accepts the name with or without .json: "params_004.json" and "params_004" both delete
        /// params_004.json. A missing file is ignored.
        /// </summary>
        public static void DeleteCustomGameOptionFile(string fileName)
        {
            DebugLogList.LogSave("DeleteCustomGameOptionFile " + fileName);

            fileName = fileName.Replace(".json", "");
            string completeFilePath = Path.Combine(SaveFolderUtilities.GetCustomGameOptionFolder(), fileName + ".json");

            if (File.Exists(completeFilePath))
            {
                File.Delete(completeFilePath);
            }
        }

        /// <summary>
        /// Renames a slot folder to another index, which is how autosaves are shifted. A missing
        /// source folder makes this a no-op.
        /// </summary>
        public static void ReIndexSave(int saveIndex, bool storySave, bool isAutoSave, int newIndex)
        {
            string sg = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, saveIndex, false));
            string newSg = Path.Combine(SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, newIndex, false));

            if (Directory.Exists(sg))
            {
                Directory.Move(sg, newSg);
            }
        }

        // ------------------ Load / Save en JSON avec Serialization rapide

        private static void Save_Options_Data(string serializedData, string folder, string fileName)
        {
            // Option files are written as UTF-8 text, with .json appended to the given name.
            Encoding encoding = Encoding.GetEncoding("UTF-8");
            string completeFilePath = Path.Combine(folder, fileName + ".json");

            // Checks if there is already a save file with this save index
            // if there is one, just deletes it and create a new with the same name
            //                  (override => delete then create work faster than edit I suspect)

            try
            {
                // The old file is deleted before a new one is created under the same name.
                if (File.Exists(completeFilePath))
                {
                    File.Delete(completeFilePath);
                }

                using (StreamWriter realSave1 = new StreamWriter(File.Open(completeFilePath,
                    FileMode.Create,
                    FileAccess.Write),
                    encoding))
                {
                    realSave1.Write(serializedData);
                }
            }
            catch
            {
                // Any failure while deleting or writing lands here instead of throwing. The
                // message is picked by testing the name for "settings" first, then "profile", then
                // "params_". A name matching none of these fails with no message.
                if(fileName.Contains("settings"))
                {
                    SaveConflict.Display(
                        MSG.GetSentence("saveSettingsConflict") + "\n"
                        + MSG.GetSentence("doWhitelist")
                    );
                }
                else if (fileName.Contains("profile"))
                {
                    SaveConflict.Display(
                        MSG.GetSentence("saveProfileConflict") + "\n"
                        + MSG.GetSentence("doWhitelist")
                    );
                }
                else if (fileName.Contains("params_"))
                {
                    SaveConflict.Display(
                        MSG.GetSentence("saveGameOptionsConflict") + "\n"
                        + MSG.GetSentence("doWhitelist")
                    );
                }
            }
        }

        /// <summary>
        /// Writes one file of a game slot. "json" files hold the text as is. Any other extension is
        /// written by BinaryWriter.Write(string), which stores a length prefix before the UTF-8
        /// bytes, so such files must be read back with BinaryReader.ReadString, as
        /// Load_AndDeserialize does.
        /// </summary>
        private static void Save_Data(string serializedData, string fileName, bool storySave, bool isAutoSave, int saveIndex, string fileEnd)
        {
            var saveDirectory = SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, saveIndex, true);
            string completeFilePath = Path.Combine(saveDirectory, fileName + "." + fileEnd);

            Encoding encoding = Encoding.GetEncoding("UTF-8");

            if (File.Exists(completeFilePath))
            {
                File.Delete(completeFilePath);
            }

            if (fileEnd == "json")
            {
                using (StreamWriter realSave1 = new StreamWriter(File.Open(completeFilePath,
                            FileMode.Create,
                            FileAccess.Write),
                    encoding))
                {
                    realSave1.Write(serializedData);
                }
            }
            else
            {
                using (BinaryWriter realSave1 = new BinaryWriter(File.Open(completeFilePath,
                            FileMode.Create,
                            FileAccess.Write),
                    encoding))
                {
                    realSave1.Write(serializedData);
                }
            }
        }

        /// <summary>
        /// Normalizes the name before writing GameOptionsData: "params_002.json" becomes
        /// "params_002", and Save_Options_Data appends .json again. An empty name becomes
        /// params_default.
        /// </summary>
        private static void SaveGameOptions(string folder, string fileName)
        {
            fileName = fileName.Replace(".json", "");
            if (fileName == "")
                fileName = "params_default";

            Save_Options_Data(StringSerializationAPI.Serialize(typeof(GameOptionsData), new GameOptionsData()), folder, fileName);
        }


        /// <summary>
        /// Writes a complete slot: saveInfo.json, totalSave.save and a fresh thumbnail, then
        /// reinitializes the pause menu unless called from debug. saveIndex -1 has meaning only for
        /// autosaves.
        /// </summary>
        private static void SaveCommonGameData(bool storySave, int saveIndex, bool fromDebug, bool isAutoSave)
        {
            if (saveIndex == -1)
            {
                if (isAutoSave)
                {
                    // the oldest auto save is dropped, the others are shifted by one slot
                    DeleteSaveFolder(maxAutoSave - 1, storySave, true);
                    // With maxAutoSave 8, slot 7 has just been deleted, so moving 7 to 8 finds
                    // nothing. Then 6 goes to 7, and so on down to 0 going to 1. Working from the
                    // top down means no folder is moved onto one that has not yet been moved away.
                    for (int i = maxAutoSave - 1; i >= 0; i--)
                    {
                        ReIndexSave(i, storySave, true, i + 1);
                    }
                    // Slot 0 is now free and receives the new autosave.
                    saveIndex = 0;
                }
                else
                {
                    // Only logged: a manual save with index -1 still carries on with -1.
                    Debug.LogError("tried to save data on a slot with index == -1");
                }
            }

            Debug.Log("Save commonGameData");

            // Both files are written for story and custom saves alike. saveInfo is what
            // LoadStoryGameSave reads, and totalSave is what LoadCommonGameData reads.
            Save_Data(StringSerializationAPI.Serialize(typeof(GameInfoData), new GameInfoData(storySave, false)), "saveInfo", storySave, isAutoSave, saveIndex, "json");
            Save_Data(StringSerializationAPI.Serialize(typeof(TotalSave), new TotalSave(storySave, false)), "totalSave", storySave, isAutoSave, saveIndex, "save");

            var saveDir = SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, saveIndex, true);
            var screenshotPath = Path.Combine(saveDir, "thumbnail.savepic");
            // Any old thumbnail is removed before ScreenshotTool.Capture writes the new one to the
            // same path.
            if (File.Exists(screenshotPath))
            {
                File.Delete(screenshotPath);
            }
            ScreenshotTool.Capture(screenshotPath);

            // Reinitializes the pause menu in the save mode that matches the game mode; debug
            // saves skip this.
            if (!fromDebug)
            {
                if (VarG.gameMode == GameMode.Story)
                    MenuBasePause.pauseInstance.Initialisation(MenuBaseModes.saveStoryGame, simpleReset: true);
                else
                    MenuBasePause.pauseInstance.Initialisation(MenuBaseModes.saveCustomGame, simpleReset: true);
            }
        }

        // ------------------------

        public static void LoadSettingsAndProfile()
        {
            // Settings are loaded before the profile; both use the versioned names written by
            // SaveSettingsAndProfile.
            Load_Options_Data(SaveFolderUtilities.GetCLGamesFolder(), "IFSCL" + VarG.followTxtVersionX + "settings");
            Load_Options_Data(SaveFolderUtilities.GetCLGamesFolder(), "IFSCL" + VarG.followTxtVersionX + "profile");
        }

        /// <summary>
        /// Strips .json so callers can pass either form.
        /// </summary>
        internal static void LoadOptionsFile(string folder, string fileName)
        {
            Load_Options_Data(folder, fileName.Replace(".json", ""));
        }

        /// <summary>
        /// Loads one option file and routes it by name. Names containing "settings", "profile" or
        /// "params_" go to SavedSettingsOptions, SavedProfileOptions or SavedGameOptions, tested in
        /// that order. An existing file with any other name is not read.
        /// </summary>
        private static void Load_Options_Data(string folder, string fileName)
        {
            if (VarG.savePath == "")
                Debug.LogError("VarG n'a pas eu le temps d'être initialisé");

            if (!Directory.Exists(VarG.screenshotPath))
                Directory.CreateDirectory(VarG.screenshotPath);

            // The suffix is stripped and re-added, so "x.json" and "x" both resolve to x.json.
            fileName = fileName.Replace(".json", "");
            string completeFilePath = Path.Combine(folder, fileName + ".json");

            DebugLogList.LogSave("Loading " + fileName + "...");

            if (File.Exists(completeFilePath))
            {
                if (fileName.Contains("settings"))
                {
                    SavedSettingsOptions.LoadFromJSON(Load_Options_AndDeserialize<UserSettingsData>(folder, fileName));
                }
                else if (fileName.Contains("profile"))
                {
                    SavedProfileOptions.LoadFromJSON(Load_Options_AndDeserialize<UserProfileData>(folder, fileName));
                }
                else if (fileName.Contains("params_"))
                {
                    // The loaded preset becomes the current filename, so a later
                    // CreateDefaultOptions writes back to this same file.
                    SavedGameOptions.filename = fileName + ".json";
                    SavedGameOptions.LoadFromJSON(Load_Options_AndDeserialize<GameOptionsData>(folder, fileName));
                }
            }
            else
            {
                Debug.LogWarning("path '''" + completeFilePath + "''' does not exist ");

                // When the settings file is missing, StringValue.Init_TranslateSheetValues is
                // still run; missing profile or option files only log the warning.
                if (fileName.Contains("settings"))
                    StringValue.Init_TranslateSheetValues();
            }
        }

        /// <summary>
        /// Loads a file by name from the CL games folder; the name alone decides which data it is
        /// read as.
        /// </summary>
        public static void ImportProfile(string fileName)
        {
            Load_Options_Data(SaveFolderUtilities.GetCLGamesFolder(), fileName);
        }

        /// <summary>
        /// Reads the cycle number from followTxtVersionX with its X removed. For a value such as
        /// "12X" it returns 12; for text that does not parse it returns 0.
        /// </summary>
        public static int ParseCycleNumber()
        {
            int out_ = 0;
            try
            {
                int.TryParse(VarG.followTxtVersionX.Replace("X", ""), out out_);
            }
            catch
            {
                Debug.LogError("couldn't parse cycle number");
            }

            return out_;
        }

        /// <summary>
        /// Collects profile files from earlier cycles, newest first. With a cycle of 12 it looks
        /// for IFSCL11Xprofile.json down to IFSCL0Xprofile.json, skipping the current one. Keys are
        /// the names without .json, and a cycle of 0 gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, UserProfileData> GetProfilesList_LowerThanCurrent()
        {
            int max = ParseCycleNumber();
            Dictionary<string, UserProfileData> profilesList = new Dictionary<string, UserProfileData>();
            string cricketbatFolder = SaveFolderUtilities.GetCLGamesFolder();

            if (VarG.savePath == "")
                Debug.LogError("VarG n'a pas eu le temps d'être initialisé");

            for (int i = max - 1; i >= 0; i--)
            {
                string profileName = "IFSCL" + i + "Xprofile";

                if (File.Exists(Path.Combine(cricketbatFolder, profileName + ".json")))
                    profilesList.Add(profileName, Load_Options_AndDeserialize<UserProfileData>(cricketbatFolder, profileName));
            }

            return profilesList;
        }

        /// <summary>
        /// Lists presets in the custom option folder: params_default, params_defaultEdited, then
        /// params_000 to params_099. Files named any other way are not listed, and keys have no
        /// .json.
        /// </summary>
        public static Dictionary<string, GameOptionsData> GetGameOptionsPresetList()
        {
            Dictionary<string, GameOptionsData> gameOptionsList = new Dictionary<string, GameOptionsData>();
            string SaveGameOptionFolder = SaveFolderUtilities.GetCustomGameOptionFolder();

            if (VarG.savePath == "")
                Debug.LogError("VarG n'a pas eu le temps d'être initialisé");

            string filename = "params_default";
            if (File.Exists(Path.Combine(SaveGameOptionFolder, filename + ".json")))
                gameOptionsList.Add(filename, Load_Options_AndDeserialize<GameOptionsData>(SaveGameOptionFolder, filename));

            filename = "params_defaultEdited";
            if (File.Exists(Path.Combine(SaveGameOptionFolder, filename + ".json")))
                gameOptionsList.Add(filename, Load_Options_AndDeserialize<GameOptionsData>(SaveGameOptionFolder, filename));

            for (int i = 0; i < 100; i++)
            {
                // {0:000} pads to three digits, so 7 gives params_007.
                filename = "params_" + string.Format("{0:000}", i);

                if (File.Exists(Path.Combine(SaveGameOptionFolder, filename + ".json")))
                    gameOptionsList.Add(filename, Load_Options_AndDeserialize<GameOptionsData>(SaveGameOptionFolder, filename));
            }

            return gameOptionsList;
        }

        public static void ImportCustomGameOptionPreset(string fileName)
        {
            Load_Options_Data(SaveFolderUtilities.GetCustomGameOptionFolder(), fileName);
        }

        /// <summary>
        /// Returns the first unused preset number as three digits, such as "003" when params_000 to
        /// params_002 exist. When all 100 are taken it returns "000", which names an existing file.
        /// </summary>
        public static string GetGameOptionsFreeFileID()
        {
            string SaveOptionFolder = SaveFolderUtilities.GetCustomGameOptionFolder();

            for (int i = 0; i < 100; i++)
            {
                string paramFilename = "params_" + string.Format("{0:000}", i);

                if (!File.Exists(Path.Combine(SaveOptionFolder, paramFilename + ".json")))
                {
                    return string.Format("{0:000}", i);
                }
            }

            return string.Format("{0:000}", 0);
        }

        // ------------------ Load / Save en binaire de manière plus compliquée

        public static T Load_AndDeserialize<T>(string fileName, bool storySave, bool isAutoSave, int saveIndex, string fileEnd)
        {
            // Reads one slot file and deserializes it to T. "json" files are read as whole text;
            // any other extension is read as one BinaryReader string, matching Save_Data. A
            // missing file, or any exception while reading or deserializing, returns default(T)
            // after an on-screen message.
            Encoding encoding = Encoding.GetEncoding("UTF-8");
            var folder = SaveFolderUtilities.GetSavedGameFolder(storySave, isAutoSave, saveIndex, true);
            string loadFilePath = Path.Combine(folder, fileName + "." + fileEnd);

            if (File.Exists(loadFilePath))
            {
                if (fileEnd == "json")
                {
                    try
                    {
                        using (StreamReader realSave = new StreamReader(File.Open(loadFilePath,
                                FileMode.Open),
                            encoding))
                        {
                            return (T)StringSerializationAPI.Deserialize(typeof(T), realSave.ReadToEnd());
                        }
                    }
                    catch
                    {
                        MSG.AffCriticalInfo("error loading file, fallback to Default Values");
                        return default(T);
                    }
                }
                else
                {
                    try
                    {
                        using (BinaryReader realSave1 = new BinaryReader(File.Open(loadFilePath,
                                FileMode.Open),
                            encoding))
                        {
                            return (T)StringSerializationAPI.Deserialize(typeof(T), realSave1.ReadString());
                        }
                    }
                    catch
                    {
                        MSG.AffCriticalInfo("error loading file, fallback to Default Values");
                        return default(T);
                    }
                }
            }
            else
            {
                MSG.AffDebugInfo("Save file not found in " + loadFilePath + ", fallback to Default Values");
                return default(T);
            }
        }

        /// <summary>
        /// JSON-only reader for option files. A missing file returns default(T). Only IOException
        /// is caught and turned into default(T); any other exception type reaches the caller.
        /// </summary>
        public static T Load_Options_AndDeserialize<T>(string folder, string fileName)
        {
            Encoding encoding = Encoding.GetEncoding("UTF-8");
            string completeFilePath = Path.Combine(folder, fileName + ".json");

            if (File.Exists(completeFilePath))
            {
                try
                {
                    using (StreamReader readFile = new StreamReader(File.Open(completeFilePath, FileMode.Open, FileAccess.Read), encoding))
                    {
                        return (T)StringSerializationAPI.Deserialize(typeof(T), readFile.ReadToEnd());
                    }
                }
                catch (IOException e)
                {
                    MSG.AffCriticalInfo("Settings file read error: " + e);
                    return default(T);
                }
            }
            else
            {
                MSG.AffDebugInfo("Save file not found in " + completeFilePath + ", fallback to Default Values");
                return default(T);
            }
        }

        // EXTRAS ------------------
        #region storychapter
        internal static void ApplyChapterConfig(ChapterConfig _chapter)
        {
            // Applies a chapter's story config; with no config it only shows a critical message
            // and changes nothing.
            if (_chapter == null)
            {
                MSG.AffCriticalInfo("Cannot find chapterConfig file, chapter value is NULL");
                return;
            }
            // chapter init
            #region const
            foreach (StoryConstantREF _constItem in StoryConstantList.listeLoaded.content)
            {
                // check if item is in chapter list
                foreach (StoryConstantObject _chapterConst in _chapter.contentConst)
                {
                    // Every loaded constant is compared with every chapter entry by name. A
                    // constant absent from the chapter keeps its value, and if a name is listed
                    // twice, the later entry wins.
                    if (_chapterConst.nom == _constItem.obj)
                    {
                        _constItem.Set(_chapterConst.value, true);
                    }
                }
            }
            #endregion

            #region customGameOptions
            // init option list
            foreach (LevelableOption _option in LevelableOption.listeCustomGame)
            {
                // check if item is in chapter list
                foreach (GameOptionConfigObject _chapterOption in _chapter.content)
                {
                    // Options are matched by the chapter entry's name, converted to text, against
                    // the option's nom; unmatched options keep their values.
                    if (_chapterOption.nom.ToString() == _option.nom)
                    {
                        _option.SetValue(IntConfigTools.GetVal(_chapterOption.val));
                    }
                }
            }
            #endregion

            #region specialbools
            // Each chapter flag goes through ChapterConfig.GetBoolConfig before being assigned to
            // the discovery flags, the shutdown locks and the Xana spawn rules.
            VarG.otherData.carthageDiscovered = ChapterConfig.GetBoolConfig(_chapter.carthageDiscovered);
            VarG.otherData.scyphozoaDiscovered = ChapterConfig.GetBoolConfig(_chapter.scyphozoaDiscovered);
            VarG.otherData.multiAgentDiscovered = ChapterConfig.GetBoolConfig(_chapter.multiAgentDiscovered);
            VarG.otherData.taldalorDiaryUploaded = ChapterConfig.GetBoolConfig(_chapter.taldalorDiaryUploaded);

            PupitreSc.instance.manualShutdownForbidden = ChapterConfig.GetBoolConfig(_chapter.manualShutdownForbiddenSC);
            PupitrePc.instance.manualShutdownForbidden = ChapterConfig.GetBoolConfig(_chapter.manualShutdownForbiddenPC);
            xana.utils.canSpawnMantasOnSurface = ChapterConfig.GetBoolConfig(_chapter.canSpawnMantasOnSurface);
            xana.utils.canSpawnTarentulas = ChapterConfig.GetBoolConfig(_chapter.canSpawnTarentulas);

            // The agenda button is set in both branches, so its state never carries over from
            // before the chapter load.
            if (ChapterConfig.GetBoolConfig(_chapter.agendaAvailable))
            {
                RadialMenuV2.EnableButton(RadialButton.agenda);
            }
            else
            {
                RadialMenuV2.DisableButton(RadialButton.agenda);
            }

            // SupercCircuitsManager panels are likewise either all unlocked or all locked.
            if (ChapterConfig.GetBoolConfig(_chapter.scPanelsUnlocked))
                SupercCircuitsManager.Instance.UnlockAllPanels();
            else
                SupercCircuitsManager.Instance.LockAllPanels();
              #endregion

            // Tutorials are updated last, after all of the chapter's values have been applied.
            ReadmeOverlay.Instance.OnChapterLoad_UpdateTutos(_chapter);
        }

        #endregion
    }
}
