/*
 * Holds end-of-game statistics in static fields and reads an hourly energy log from an ini file in
 * the save folder's parent directory. LoadEnergyStats parses that file into one DayEnergyPair per
 * day, each with 24 hourly averages. DoClearFile empties the file, and both OnStartup and Raz call
 * it; Raz also zeroes the counters in localStats. GetMostKilledMonster and GetLostLGnum turn other
 * game data into display strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IFSCL.Save;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class EndGameStats : MonoBehaviour
    {
        //internal save data
        public static StatsData localStats = new StatsData();
        public static string gameOverReason = "";
        public static int latestHour = 0;
        public static bool isFileDirty = false;
        public static List<string> fileTimeStamps = new List<string>();
        public static ResultType resultType = ResultType.Neutral;
        public static bool gameOverCalled = false;
        public static bool gameOverOffer_CalledOnce = false;

        #region OnStartup
        public static void OnStartup()
        {
            DoClearFile();
        }
        #endregion

        #region PrepareStampEnergyConsumption
        public static void PrepareStampEnergyConsumption()
        {
        }
        #endregion

        #region DoStampEnergyConsumption
        public static void DoStampEnergyConsumption(int _quantity)
        {

        }
        #endregion

        #region DoStampEnergyConsumptionEachHour
        public static void DoStampEnergyConsumptionEachHour()
        {
        }
        #endregion

        /// <summary>
        /// Each line is energy_day_hour, split on underscores: an integer energy reading, a day
        /// label compared as text, and an hour from 0 to 23 indexing the 24-slot array. Readings in
        /// one hour are averaged with integer division; for example, 10_d1_3, 21_d1_3 and 30_d1_4
        /// give d1 hour 3 = 31/2 = 15 and hour 4 = 30. Days are grouped by consecutive lines, so a
        /// day label that reappears later becomes a second pair. Any unparsable number makes the
        /// whole result null.
        /// </summary>
        public static List<DayEnergyPair> LoadEnergyStats()
        {
            // A missing file leaves reader null, so the not-found branch below is taken.
            StreamReader reader = File.Exists(GetEnergyIniPath()) ? new StreamReader(GetEnergyIniPath()) : null;
            if (reader != null)
            {
                int lineIndex = 0;
                int dayIndex = 0;
                List<DayEnergyPair> dayPairs = new List<DayEnergyPair>();

                // Hours with no readings stay 0 in the array.
                int[] energyForDay = new int[24];

                string line;
                string[] lineCut;
                string previousDay = "";

                string newDay = "";

                int tempHour = 0;

                int tempHourTotalE = 0;
                int tempHourCountE = 0;


                bool isFirst = true;
                while ((line = reader.ReadLine()) != null)
                {

                    lineCut = line.Split('_');

                    // The first line seeds previousDay so it does not count as a day change.
                    if (isFirst)
                    {
                        previousDay = lineCut[1];
                        isFirst = false;
                    }

                    newDay = lineCut[1];

                    // A day change closes the current array, with its last hour averaged, and starts
                    // a new one. The running totals are reset so they do not carry into the new day.
                    if (previousDay!=newDay)
                    {
                        if (tempHourCountE != 0)
                        {
                            energyForDay[tempHour] = (tempHourTotalE / tempHourCountE);
                        }
                        tempHourTotalE = 0;
                        tempHourCountE = 0;
                        //add to par
                        dayPairs.Add(new DayEnergyPair(previousDay, energyForDay));
                        dayIndex++;

                        previousDay = newDay;
                        energyForDay = new int[24];
                    }

                    if (int.TryParse(lineCut[2], out int tempEnergyHour))
                    {
                        // An hour change writes the mean of the finished hour before the totals
                        // are cleared.
                        if(tempHour!=tempEnergyHour)
                        {
                            if(tempHourCountE!= 0)
                            {
                                energyForDay[tempHour] = (tempHourTotalE / tempHourCountE);
                            }
                            //reset for next hour
                            tempHourTotalE = 0;
                            tempHourCountE = 0;

                            tempHour = tempEnergyHour;
                        }

                        if (int.TryParse(lineCut[0], out int tempEnergy))
                        {
                            tempHourTotalE += tempEnergy;

                            // The slot holds the running sum until the hour changes, the day
                            // changes or the file ends, when it is replaced by the mean.
                            energyForDay[tempEnergyHour] = tempHourTotalE;
                            tempHourCountE++;

                            Debug.Log("lineID " + lineIndex + " | read energy of day " + newDay + " | hour= " + tempEnergyHour + " | parsedE= " + tempEnergy + " | currentHourTotalE= " + tempHourTotalE);
                        }
                        else
                        {
                            Debug.LogError("cannot read energy of day " + newDay + " | lineIndex= " + lineIndex);
                            return null;
                        }
                    }
                    else
                    {
                        Debug.LogError("energyStats.ini error reading hour | lineIndex= " + lineIndex);
                        return null;
                    }

                    lineIndex++;
                }

                //add last pair
                if (tempHourCountE != 0)
                {
                    // The last hour and the last day are closed here, because no later line
                    // triggers their change branches.
                    energyForDay[tempHour] = (tempHourTotalE / tempHourCountE);
                }

                // At this point newDay holds the last line's day label.
                dayPairs.Add(new DayEnergyPair(newDay, energyForDay));
                dayIndex++;

                Debug.Log("results.ini: totallines processed=" + lineIndex + " | total days =" + dayIndex);
                reader.Close();
                return dayPairs;
            }
            else
            {
                Debug.LogWarning("energyStats.ini not found");
                return null;
            }
        }

        private static string GetEnergyIniPath()
        {
            return Path.Combine(SaveFolderUtilities.GetSaveGameFolderParent(), "energyStatsTemp.ini");
        }

        /// <summary>
        /// Scans every entry of RefLyokoLife.refListe. With the strict comparison a tie keeps the
        /// first monster found, so counts 4, 7, 7 return the first 7's name.
        /// </summary>
        public static string GetMostKilledMonster()
        {
            string result = "";
            int maxV = 0;
            int vTest;
            foreach(RefLyokoLife rll in RefLyokoLife.refListe)
            {
                // A monster never devirtualised counts 0, so it never wins.
                vTest = rll.totalDevirt;
                if (vTest > maxV)
                {
                    maxV = vTest;
                    result = rll.nomTraduit;
                }
            }
            // With no devirtualisation at all, the localized "aucun" word is returned.
            if (maxV == 0)

                result = MSG.GetWord("aucun");
            return result;
        }

        public static string GetLostLGnum()
        {
            return LyokoGuerrierUtils.totalLGPerdus_LastGame.ToString();
        }

        #region Raz
        /// <summary>
        /// Zeroes the per-game counters and clears the challenge lists in place; latestHour,
        /// resultType and both game-over flags keep their values.
        /// </summary>
        public static void Raz()
        {
            localStats.nbVirt = 0;
            localStats.nbVirtDiff = 0;
            localStats.nbFrontiereRescue = 0;
            localStats.timelineCreated = 0;
            localStats.nbReboots = 0;
            localStats.anomalyCaused = 0;
            localStats.warningCaused = 0;
            localStats.tempsJeu = 0;
            localStats.hasAbandonnedLwForWait = false;
            localStats.successfulChallenges.Clear();
            localStats.failedChallenges.Clear();
            gameOverReason = "";
            
            DoClearFile();
        }
        #endregion

        #region DoClearFile
        /// <summary>
        /// A missing file stays absent, and fileTimeStamps is then not cleared; an existing file is
        /// truncated to zero length rather than deleted.
        /// </summary>
        public static void DoClearFile()
        {
            string _path = GetEnergyIniPath();
            if (File.Exists(_path) == false)
                return;
            // Passing false to StreamWriter overwrites instead of appending, and the using block
            // closes the file.
            using (StreamWriter streamJv = new StreamWriter(_path, false))
            {
                streamJv.Write("");
            }
            fileTimeStamps.Clear();
        }
        #endregion

        #region LoadFromGameSave
        /// <summary>
        /// Replaces localStats wholesale; no field is merged with the previous stats.
        /// </summary>
        public static void LoadFromGameSave(StatsData data)
        {
            localStats = data;
        }
        #endregion
    }

    /// <summary>
    /// Holds one day of energy readings: the day label from the file and a 24-entry array of hourly
    /// means indexed by hour.
    /// </summary>
    public class DayEnergyPair
    {
        public string dayName;
        public int[] energyPerHourARRAY;

        public DayEnergyPair(string _dayName, int[] _energyPerHourARRAY)
        {
            this.dayName = _dayName;
            this.energyPerHourARRAY = _energyPerHourARRAY;
        }
    }
}
