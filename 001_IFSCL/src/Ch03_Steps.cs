/*
 * Runs numbered chapter-three story steps through the static CallStep, keeping no instance state.
 * A tower picked at random on the first call is kept in a static field and reused by later calls,
 * so step 11 places aelita at the same tower each time. Step 0 resets two software codes and
 * uninstalls two programs.
 */
using System;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.Programs;

namespace IFSCL
{
    /// <summary>
    /// Chapter three step's method.
    /// IMPORTANT : everything must be static, no instance can be stored.
    /// </summary>
    public class Ch03_Steps : ChapterManager
    {
        /// <summary>
        /// Stays null until the first CallStep and is never re-picked after that.
        /// </summary>
        public static Tour towerN;

        public static void CallStep(int stepNum, bool asDebug) 
        {
            if (towerN == null)
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(4, 6)];

            switch (stepNum)
            {
                case 0:
                    // Read once so both software codes get the same last edit date.
                    DateTime _time = TimeManager.ABSTRACT_TIME.dateTime;
                    if (true)
                    {
                        SoftwareCode SC = SoftwareCode.GetByEnum(CdContentType.materAelita, false);
                        SC.totalRetakesNeeded = 6;
                        SC.lastEditDate = _time;
                        SC.GenerateCodeIssues(10);
                        SC.SetCodingStatus(CodingStatus.underRevision, false);
                    }
                    if (true)
                    {
                        SoftwareCode SC = SoftwareCode.GetByEnum(CdContentType.monoscan, false);
                        SC.totalRetakesNeeded = 0;
                        SC.lastEditDate = _time;
                        SC.GenerateCodeIssues(10);
                        SC.SetCodingStatus(CodingStatus.readyToEdit, false);
                    }
                    ProgramsF.GetA_SC<PrgMonoscan>().Uninstall(true);
                    ProgramsF.GetA_SC<PrgSuperscan>().Uninstall(true);
                    break;

                case 11:
                    if (VarG.aelita.IsVirt())
                    {
                        VarG.aelita.GetGuide(true).DirectTeleport(towerN.GetTerritoire(), towerN, Vector3.zero, true);
                    }
                    else
                    {
                        // Without an existing virtual aelita, a new guide is created at the
                        // tower's coordinates.
                        LyokoGuide.Create("aelita", CRDManager.C(towerN, false), 0, false, true, false);
                    }
                    break;
            }
        }
    }
}
