/*
 * Opens the builder window and starts a compilation. StartCompile checks four conditions in order:
 * a pending final confirmation, an empty build list, energy, and a finished simulation. It reports
 * the first one that fails and stops there. Only when all pass does it save parameters, start the
 * wait-bar timers, launch any assembler windows the builds need, and start the building animation
 * and sound.
 */
using System;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder : ProgramsF
    {

        public virtual void LaunchBuild(bool _withErrorMessage = true, bool _direct = false)
        {
            // Opens the window only when it is closed; otherwise it shows the blue already-open
            // message.
            if (etat == OpenCloseStatus.close)
                OpenWin(_withErrorMessage, _direct);
            else
                AffDejaOuvert(MSGcolor.blue);
        }

        public override void CloseWinOnCondition()
        {
            CloseWin(false);
        }

        public void StartCompile()
        {
            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("waitingForCompilationConfirm"), this, true);
                return;
            }

            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("missingBuildCodes"),
                                   this, true);
                return;
            }

            // This runs after the empty-list check, so a request with no build codes returns
            // before AskForEnergy is called.
            if (!AskForEnergy(true))
                return;

            if (!readyToCompile)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("simNotPerformed"),
                                   this, true);
                return;
            }

            SaveBuildParameters();
            VirtualBuild.SetupReadyTimes();
            graph.infiniteWaitBar.StartTimerAnm();
            foreach (InfiniteWaitBar _infiniteWaitBar in graph.infiniteWaitBarSeparated)
                _infiniteWaitBar.StartTimerAnm();

            // OSes
            if (VirtualBuild.NeedLyokoWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC)
                         .Execution(true, false);
            }

            // The skid window takes precedence: the navskid window is opened only when no skid
            // window is needed.
            if (VirtualBuild.NeedSkidWindow())
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC)
                         .ExecuteForSkid();
            else
                if (VirtualBuild.NeedNavskidWindow())
                    ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC)
                             .ExecuteForNavskid();

            // -- Turn on Compilation FX
            isBuilding = true;
            graph.animator.Play("virtualBuilder_Started");

            DebugLogList.LogVBuild("VirtualBuild.buildsCalled TOTAL " + VirtualBuild.buildsCalled.Count);
            // Indexing entry 0 relies on the earlier return for an empty list. Only the first
            // requested build is recorded.
            latestBuildModified = VirtualBuild.buildsCalled[0];
            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.audioSourceBuildingLoop.Play();
            RefreshResume();
        }



    }
}
