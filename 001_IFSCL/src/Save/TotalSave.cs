/*
 * Captures one full snapshot of the running game. The constructor builds each section from live
 * static state and singletons at the moment it is called, including xana data, real units,
 * LyokoGuerrier entries, clocks, ambiance, software codes, world stages, objectives, events,
 * vehicles, inventory and diaries. The sections are readonly, so they are set once in the
 * constructor, and saveSchemaVersion is the only writable field.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Save
{
    /// <summary>
    /// contain general format and data of copied totalSave (to save or to reload) No method - pure data
    /// </summary>
    public class TotalSave
    {
        public readonly XanaData gdXA;
        public readonly RealUnitData gdRU;
        public readonly LyokoGuerrierData gdHM;

        public readonly UtilitiesData gdUTILS;
        public readonly TimeManagerData gdTIME;
        public readonly AmbianceSaveData gdAMB;
        public readonly SoftwareCodeData gdSOF;
        public readonly RealWorldData gdRW;
        public readonly RealPlayerData gdRP;
        public readonly GameObjectiveAndChallengeData gdGO;
        public readonly DisplayablesData gdDIS;
        public readonly GameEventData gdGEV;
        public readonly ZoneEventData gdZEV;
        public readonly PupitreEventData gdPEV;
        public readonly VarGData gdVAR;
        public readonly MenuInfoData gdME;
        public readonly OverVehiclesData gdOVERV;
        public readonly ProgramsFData gdPRG;
        public readonly InventoryData gdINV;
        public readonly VirtualWorldData gdVWD;
        public readonly SkidbladnirData gdSKI;
        public readonly VehiclesData gdVEH;
        public readonly StatsData gdSTATS;
        public readonly DiaryData gdDIARY;
        public readonly TextDiaryData gdTEXTDIARY;

        // Version of the save's layout, read and raised by SaveMigrations.Run.
        public int saveSchemaVersion;

        /// <summary>
        /// Each section constructor reads its source directly, so AmbianceManager.instance,
        /// RealWorldStage.instance, RealPlayerParametersV2.instance and the static lists must be
        /// set up before a TotalSave is built. saveSchemaVersion is not set here and starts at 0.
        /// </summary>
        public TotalSave(bool storySave, bool fakeGeneration = false){
            gdXA = new XanaData();
            gdRU = new RealUnitData();
            gdHM = new LyokoGuerrierData();

            
            gdUTILS = new UtilitiesData();
            gdTIME = new TimeManagerData();
            gdAMB = new AmbianceSaveData(AmbianceManager.instance);
            gdSOF = new SoftwareCodeData(SoftwareCode.liste.ToArray());
            gdRW = new RealWorldData(RealWorldStage.instance);
            gdRP = new RealPlayerData(RealPlayerParametersV2.instance);
            gdGO = new GameObjectiveAndChallengeData(GameObjectiveList.listeLoaded);
            gdDIS = new DisplayablesData();
            gdGEV = new GameEventData();
            gdZEV = new ZoneEventData();
            gdPEV = new PupitreEventData();
            gdVAR = new VarGData(); // timetillReuse of overv
            gdME = new MenuInfoData();
            gdOVERV = new OverVehiclesData();
            gdPRG = new ProgramsFData();
            gdINV = new InventoryData();
            gdVWD = new VirtualWorldData();
            gdSKI = new SkidbladnirData();
            gdVEH = new VehiclesData();


            // Takes EndGameStats.localStats as it stands instead of building a new StatsData
            // section.
            gdSTATS = EndGameStats.localStats;

            gdDIARY = new DiaryData();
            gdTEXTDIARY = new TextDiaryData();
        }
    }
}
