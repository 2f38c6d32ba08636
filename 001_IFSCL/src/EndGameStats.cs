/*
 * Keeps one process-wide set of end-game statistics and game-over values in static fields, so
 * every caller reads and resets the same data. The monster getters scan RefLyokoLife.refListe for
 * the counted monster with the highest devirtualization total, and the lost-warrior getters format
 * LyokoGuerrierUtils.totalLGPerdus_LastGame. The reset methods rewrite the counters in localStats,
 * set gameOverReason and then call one file writer. Every writer builds its path from a
 * SaveFolderUtilities call, returns early when that file does not exist, writes a single line by
 * appending or truncating, and then clears fileTimeStamps. OnStartup and Raz both end by emptying
 * energyStats.ini.
 */
using IFSCL.Save;
using IFSCL.VirtualWorld;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using IFSCL.UI;


namespace IFSCL
{
    /// <summary>
    /// Manages local end-game statistics.
    /// Also writes the related .ini files in the save folder (such as the energy stats file)
    /// </summary>
    public class EndGameStats : MonoBehaviour
    {
        static public int latestHour;

        static public bool isFileDirty = false;

        /// <summary>
        /// The Load and Set methods replace this whole object, while Raz and the Reset methods
        /// change its fields in place; those methods clear both challenge lists, so the lists must
        /// not be null.
        /// </summary>
        static public StatsData localStats = new StatsData();
        /// <summary>
        /// Each file writer in this class clears this list right after it writes its line.
        /// </summary>
        static public List<string> fileTimeStamps = new List<string>();

        static public string gameOverReason = "";

        static public ResultType resultType = ResultType.Neutral;
        static public bool gameOverCalled = false;
        static public bool gameOverOffer_CalledOnce = false;

        /// <summary>
        /// Empties energyStats.ini through DoClearFile; nothing happens if that file is absent.
        /// </summary>
        public static void OnStartup()
        {
            DoClearFile();
        }


        #region UI getters

        /// <summary>
        /// Linear scan that keeps only a strictly larger total, so a tie goes to the earliest entry
        /// in refListe, and entries whose monsterCounter is false are skipped. For example, totals
        /// 3, 5, 5 pick the first monster with 5. If no counted monster has a total above zero, the
        /// localized word for the "aucun" key is returned.
        /// </summary>
        public static string GetMostKilledMonster()
        {
            string monsterName = "";
            int monsterCount = 0;
            foreach(RefLyokoLife monster in RefLyokoLife.refListe)
            {
                if(! monster.monsterCounter) continue;
                if(monster.totalDevirt > monsterCount)
                {
                    monsterName = monster.nomTraduit;
                    monsterCount = monster.totalDevirt;
                }
            }

            if (monsterCount == 0)
            {
                monsterName = MSG.GetWord("aucun");
            }
            return monsterName;
        }
        /// <summary>
        /// Returns the last game's lost-warrior total as a decimal string; the other GetLostLG
        /// methods below return this same value.
        /// </summary>
        public static string GetLostLGnum()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        #endregion

        #region Interactions


        /// <summary>
        /// Zeroes every counter, clears the abandon flag, both challenge lists and gameOverReason,
        /// then truncates energyStats.ini. It changes the current localStats in place, so a Load
        /// call made afterwards replaces these reset values.
        /// </summary>
        public static void Raz()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 0;
            localStats.timelineCreated = 0;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 0;
            localStats.tempsJeu = 0;
            localStats.hasAbandonnedLwForWait = false;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "";
            DoClearFile();
        }

        /// <summary>
        /// Replaces the statistics object as a whole; LoadStats, LoadStatsFromData and
        /// SetLocalStats make the same assignment.
        /// </summary>
        public static void LoadFromSavegame(StatsData data)
        {
            localStats = data;
        }

        #endregion

        /// <summary>
        /// Appends the line "1". The using declaration disposes the writer when the method returns,
        /// which flushes the line to disk.
        /// </summary>
        public static void AppendStampLine()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_9(VarG.gameMode == (GameMode)6, VarG.currentGameLoadedIsAutoSave, 0, false), "");

            if (!System.IO.File.Exists(path)) return;

            // The second argument true opens the file in append mode, so earlier lines are kept;
            // the existence check above means this is only reached for a file that already exists.
            using var file = new System.IO.StreamWriter(path, true);

            file.WriteLine("1");
            fileTimeStamps.Clear();
        }
        public static void EmptyHookA()
        {
        }
        /// <summary>
        /// Appends an empty line to razPhones, so each call adds one more line terminator to the
        /// file.
        /// </summary>
        public static void AppendRazPhonesLine()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_13(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, 0, true), "razPhones");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, true);

            file.WriteLine("");
            fileTimeStamps.Clear();
        }
        public static void EmptyHookB()
        {
        }
        public static string GetLostLGCount()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        /// <summary>
        /// Forwards to AppendAlreadyAddedLine, so each call adds one "alreadyAdded" line.
        /// </summary>
        public static void StampAlreadyAdded()
        {
            AppendAlreadyAddedLine();
        }
        public static void EmptyHookC()
        {
        }
        public static void LoadStats(StatsData data)
        {
            localStats = data;
        }
        public static void EmptyHookD()
        {
        }
        public static void EmptyHookE()
        {
        }
        public static void EmptyHookF()
        {
        }
        /// <summary>
        /// Unlike Raz, this sets timelineCreated and tempsJeu to 1 and the abandon flag to true,
        /// then truncates the cyberSpider2D file instead of energyStats.ini.
        /// </summary>
        public static void ResetAndWriteCyberSpider()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 0;
            localStats.timelineCreated = 1;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 0;
            localStats.tempsJeu = 1;
            localStats.hasAbandonnedLwForWait = true;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "[ICON_LOCPIN] ";
            WriteCyberSpiderFile();
        }
        /// <summary>
        /// Same scan as GetMostKilledMonster, but the running maximum starts at 1, so a monster
        /// needs a total of at least 2 to replace the starting text. For example, totals 1 and 1
        /// return the starting string unchanged.
        /// </summary>
        public static string GetTopMonsterForLoad()
        {
            string monsterName = "GAME SCENE WAITING FOR LOAD - wait for loadingScene to be active";
            int monsterCount = 1;
            foreach (RefLyokoLife monster in RefLyokoLife.refListe)
            {
                if (!monster.monsterCounter) continue;
                if (monster.totalDevirt > monsterCount)
                {
                    monsterName = monster.nomTraduit;
                    monsterCount = monster.totalDevirt;
                }
            }

            if (monsterCount == 0)
            {
                monsterName = MSG.__BB_OBFUSCATOR_11("SaveCompleteDelegate has NO DELEGATE");
            }
            return monsterName;
        }
        /// <summary>
        /// The maximum starts at 0, as in GetMostKilledMonster, so any counted monster with a
        /// positive total replaces the starting text; if none has one, the MSG call result is
        /// returned.
        /// </summary>
        public static string GetTopMonsterForElevator()
        {
            string monsterName = "Elevator_boxTrapClose";
            int monsterCount = 0;
            foreach (RefLyokoLife monster in RefLyokoLife.refListe)
            {
                if (!monster.monsterCounter) continue;
                if (monster.totalDevirt > monsterCount)
                {
                    monsterName = monster.nomTraduit;
                    monsterCount = monster.totalDevirt;
                }
            }

            if (monsterCount == 0)
            {
                monsterName = MSG.__BB_OBFUSCATOR_43("");
            }
            return monsterName;
        }
        /// <summary>
        /// Append mode is false, so the file is truncated and afterwards holds only the single line
        /// written here.
        /// </summary>
        public static void WriteCyberSpiderFile()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_16(VarG.gameMode == (GameMode)5, VarG.currentGameLoadedIsAutoSave, 0, true), "cyberSpider2D");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, false);

            file.WriteLine("tbx");
            fileTimeStamps.Clear();
        }
        /// <summary>
        /// The threshold starts at 1: totals 0, 2, 7 return the name of the monster with 7, and
        /// totals that are all 1 or below leave the "%" text.
        /// </summary>
        public static string GetTopMonsterPercent()
        {
            string monsterName = "%";
            int monsterCount = 1;
            foreach (RefLyokoLife monster in RefLyokoLife.refListe)
            {
                if (!monster.monsterCounter) continue;
                if (monster.totalDevirt > monsterCount)
                {
                    monsterName = monster.nomTraduit;
                    monsterCount = monster.totalDevirt;
                }
            }

            if (monsterCount == 0)
            {
                monsterName = MSG.__BB_OBFUSCATOR_11("piculet");
            }
            return monsterName;
        }
        public static void LoadStatsFromData(StatsData data)
        {
            localStats = data;
        }
        /// <summary>
        /// Sets nbFrontiereRescue, timelineCreated and tempsJeu to 1 and the abandon flag to true,
        /// then appends to razPhones instead of truncating a file.
        /// </summary>
        public static void ResetAndAppendRazPhones()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 1;
            localStats.timelineCreated = 1;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 0;
            localStats.tempsJeu = 1;
            localStats.hasAbandonnedLwForWait = true;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "onMemoryBtnClick cannot display LW, shouldn't be visible in the first place if there's no LW";
            AppendRazPhonesLine();
        }
        /// <summary>
        /// Uses GetSavedGameFolder, as DoClearFile does, but with a different mode comparison and
        /// different last two arguments, and it appends instead of truncating.
        /// </summary>
        public static void AppendTextDiaryLine()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.GetSavedGameFolder(VarG.gameMode == GameMode.None, VarG.currentGameLoadedIsAutoSave, 1, true), "textDiaryFile of name ");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, true);

            file.WriteLine("");
            fileTimeStamps.Clear();
        }
        /// <summary>
        /// StampOnce and StampAgain both forward to AppendStampLine, so each call appends another
        /// "1" line.
        /// </summary>
        public static void StampOnce()
        {
            AppendStampLine();
        }
        public static void StampAgain()
        {
            AppendStampLine();
        }
        /// <summary>
        /// Sets nbVirtDiff, nbFrontiereRescue, timelineCreated and anomalyCaused to 1 and leaves
        /// the abandon flag false, then truncates energyStats.ini as Raz does.
        /// </summary>
        public static void ResetWithNightRainReason()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 1;
            localStats.nbFrontiereRescue = 1;
            localStats.timelineCreated = 1;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 1;
            localStats.tempsJeu = 0;
            localStats.hasAbandonnedLwForWait = false;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "dLight_nightRain";
            DoClearFile();
        }
        public static string GetLostLGText()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        public static string GetLostLGNumber()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        public static void SetLocalStats(StatsData data)
        {
            localStats = data;
        }
        /// <summary>
        /// Forwards to WriteLongspurFile, as StampLongspurAgain does; that writer truncates, so
        /// repeated calls still leave one line in the file.
        /// </summary>
        public static void StampLongspur()
        {
            WriteLongspurFile();
        }
        public static void EmptyHookG()
        {
        }
        public static string GetLostLGString()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        public static string GetLostLGTotal()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        public static void EmptyHookH()
        {
        }
        /// <summary>
        /// Sets nbFrontiereRescue, timelineCreated, anomalyCaused and tempsJeu to 1, then appends
        /// through AppendStampLine.
        /// </summary>
        public static void ResetAndAppendStamp()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 1;
            localStats.timelineCreated = 1;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 1;
            localStats.tempsJeu = 1;
            localStats.hasAbandonnedLwForWait = false;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "meduse";
            AppendStampLine();
        }
        /// <summary>
        /// Forwards to AppendHyperscanLine, so each call adds one " on" line.
        /// </summary>
        public static void StampHyperscan()
        {
            AppendHyperscanLine();
        }
        public static void StampLongspurAgain()
        {
            WriteLongspurFile();
        }
        /// <summary>
        /// The only reset that sets nbVirt to 1; it also sets nbFrontiereRescue to 1 and the
        /// abandon flag to true, then truncates through WriteCommandRecognizedFile.
        /// </summary>
        public static void ResetAndWriteCommandRecognized()
        {
            localStats.nbVirt = 1;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 1;
            localStats.timelineCreated = 0;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 0;
            localStats.tempsJeu = 0;
            localStats.hasAbandonnedLwForWait = true;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "LoadingScene";
            WriteCommandRecognizedFile();
        }
        /// <summary>
        /// Appends "alreadyAdded" in append mode, so every call adds a line and keeps the earlier
        /// ones.
        /// </summary>
        public static void AppendAlreadyAddedLine()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_65(VarG.gameMode == (GameMode)8, VarG.currentGameLoadedIsAutoSave, 1, false), "");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, true);

            file.WriteLine("alreadyAdded");
            fileTimeStamps.Clear();
        }
        public static string GetLostLGValue()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        /// <summary>
        /// Truncates energyStats.ini to one empty line instead of deleting it, so the file still
        /// exists afterwards; a missing file is not created. For example, a file of 24 lines ends
        /// up holding only a line terminator.
        /// </summary>
        public static void DoClearFile()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.GetSavedGameFolder(VarG.gameMode == GameMode.Story, VarG.currentGameLoadedIsAutoSave, 0, false), "energyStats.ini");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, false);

            file.WriteLine("");
            fileTimeStamps.Clear();
        }
        public static string GetLostLGDisplay()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }
        public static void PrepareStampEnergyConsumption()
        {
        }
        public static void DoStampEnergyConsumption()
        {
        }
        public static void DoStampEnergyConsumptionEachHour()
        {
        }
        /// <summary>
        /// The threshold is 1 here too; if no counted monster has a total above 1, the newline it
        /// starts with is returned.
        /// </summary>
        public static string GetTopMonsterUnique()
        {
            string monsterName = "\n";
            int monsterCount = 1;
            foreach (RefLyokoLife monster in RefLyokoLife.refListe)
            {
                if (!monster.monsterCounter) continue;
                if (monster.totalDevirt > monsterCount)
                {
                    monsterName = monster.nomTraduit;
                    monsterCount = monster.totalDevirt;
                }
            }

            if (monsterCount == 0)
            {
                monsterName = MSG.__BB_OBFUSCATOR_43("CREATUREUNIQUE/");
            }
            return monsterName;
        }
        /// <summary>
        /// The only reset that sets nbReboots to 1; it also sets timelineCreated to 1 and the
        /// abandon flag to true, then truncates energyStats.ini.
        /// </summary>
        public static void ResetWithRebootReason()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 0;
            localStats.timelineCreated = 1;
            localStats.nbReboots = 1;
            localStats.anomalyCaused = 0;
            localStats.tempsJeu = 0;
            localStats.hasAbandonnedLwForWait = true;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "WaitAFrame";
            DoClearFile();
        }
        /// <summary>
        /// Same rule as the other threshold-1 scans: only a total of 2 or more replaces the
        /// starting text.
        /// </summary>
        public static string GetTopMonsterForHolomap()
        {
            string monsterName = "DesactiverHolomap | is activated ? => ";
            int monsterCount = 1;
            foreach (RefLyokoLife monster in RefLyokoLife.refListe)
            {
                if (!monster.monsterCounter) continue;
                if (monster.totalDevirt > monsterCount)
                {
                    monsterName = monster.nomTraduit;
                    monsterCount = monster.totalDevirt;
                }
            }

            if (monsterCount == 0)
            {
                monsterName = MSG.__BB_OBFUSCATOR_43("pt");
            }
            return monsterName;
        }
        /// <summary>
        /// Appends " on" with its leading space kept, and leaves the existing lines in place.
        /// </summary>
        public static void AppendHyperscanLine()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_65(VarG.gameMode == (GameMode)4, VarG.currentGameLoadedIsAutoSave, 0, true), "hyperscan");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, true);

            file.WriteLine(" on");
            fileTimeStamps.Clear();
        }
        public static void EmptyHookI()
        {
        }
        public static void EmptyHookJ()
        {
        }
        public static void EmptyHookK()
        {
        }
        /// <summary>
        /// Truncates, then writes "mazeResolved", so the file holds exactly that one line.
        /// </summary>
        public static void WriteLongspurFile()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_36(VarG.gameMode == (GameMode)8, VarG.currentGameLoadedIsAutoSave, 0, false), "longspur");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, false);

            file.WriteLine("mazeResolved");
            fileTimeStamps.Clear();
        }

        /// <summary>
        /// Truncating writer: after a call, the file holds only the single text line written here.
        /// </summary>
        public static void WriteCommandRecognizedFile()
        {
            string path = System.IO.Path.Combine(SaveFolderUtilities.__BB_OBFUSCATOR_22(VarG.gameMode == GameMode.Custom, VarG.currentGameLoadedIsAutoSave, 0, true), "\n");

            if (!System.IO.File.Exists(path)) return;

            using var file = new System.IO.StreamWriter(path, false);

            file.WriteLine("ebq command recognized");
            fileTimeStamps.Clear();
        }
    }


}
