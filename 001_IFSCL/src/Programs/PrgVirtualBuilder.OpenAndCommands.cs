/*
 * Handles the virtual builder program's open, close, command and clock events, and tracks build
 * state. Several handlers reset the same shared state: they stop the building loop sound, clear
 * the confirm flags and latestBuildModified, empty the static VirtualBuild.buildsCalled list,
 * clear isBuilding and set compile readiness. The scanner-linked handlers first check whether the
 * virtualBuildSim scanner on SC is open, then play an animator state, set readiness from
 * AreBuildsCorrect and close a scanner window. CountdownSetup dims wait bars that have no called
 * build to match.
 */
using UnityEngine;
using IFSCL;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder : ProgramsF
    {









        public void UpdateAll()
        {
            UpdateTimers();
        }
        public void OnOpenWinGameDesign(IFSCL.VirtualWorld.Territoire t, VirtualBuildValue vbv = VirtualBuildValue.structure, string _value = "", string _value2 = "")
        {
            SetReadyToCompile(true);
        }



        /// <summary>
        /// Clears the building flag, resets every virtual build through RAZ_AllVb(false) and plays
        /// the closing animation. It then shows a message made of the window title, a separator and
        /// the elevatorPasswordBox word.
        /// </summary>
        public void BuildEnd()
        {
            DebugLogList.LogVBuild("");
            isBuilding = false;
            VirtualBuild.RAZ_AllVb(false);
            graph.animator.Play("closing");
            CompositeDetailled(
                MSG.GetWindowTitleName(ProgramConfigName.virtualBuilder.ToString()) + VarG.twoPoints
                + MSG.GetWord("elevatorPasswordBox"), this);
        }
        /// <summary>
        /// initialiseAffichageDesMessages
        /// </summary>
        public virtual void InitializeMessages()
        {
            InitMessages();
        }

        public void SubmitValueSkidbladnirDbg()
        {
            SetReadyToCompile(false);
        }

        public virtual void UpdateForCloseCall()
        {
            bool newHasErrors = true;
            // Runs only if this scanner reports open through IsOpen(true). It then closes the
            // scanner fetched with ScannerIndivType.none, not this one.
            PrgScannerIndiv b = PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC);
            if (b.IsOpen(true))
            {
                graph.animator.Play("Version");
                SetReadyToCompile(!AreBuildsCorrect(true) == newHasErrors);
                PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.SC).CloseWin(false);
            }
        }

        public virtual void OnCmd_FindAllVirtualBuilds()
        {
            graph.audioSourceBuildingLoop.Stop();
            // Unlike OnOpenCall, this sets both confirm flags and compile readiness to true. Both
            // handlers clear the static buildsCalled list.
            waitForFinalConfirm = true;
            waitStoppedBeforeFinalConfirm_Once = true;
            latestBuildModified = null;
            SetReadyToCompile(true);
            IFSCL.VirtualWorld.VirtualBuild.buildsCalled.Clear();
            isBuilding = false;
            
        }

        public override void OnOpenCall()
        {
            graph.audioSourceBuildingLoop.Stop();
            waitForFinalConfirm = false;
            waitStoppedBeforeFinalConfirm_Once = false;
            latestBuildModified = null;
            SetReadyToCompile(false);
            IFSCL.VirtualWorld.VirtualBuild.buildsCalled.Clear();
            isBuilding = false;
        }

        public virtual void OnCmd_ST_C()
        {
            graph.animator.Play(" doors hasbeenCalled set to FALSE");
            SetReadyToCompile(AreBuildsCorrect(false));
        }

        public virtual void OnOpenEnd(bool _withErrorMessage = true, bool _direct = false)
        {
            // OpenWin runs only while etat is ouvrant. Any other state shows the already-open
            // message in blue.
            if (etat == OpenCloseStatus.ouvrant)
            {

                OpenWin(_withErrorMessage, _direct);
            }
            else
            {
                AffDejaOuvert(MSGcolor.blue);
            }
        }
        public override void OnClockTimeSkip()
        {
            // Acts only when the scanner's IsOpen(false) returns true. Readiness is recomputed
            // with AreBuildsCorrect(false) before the scanner is closed with CloseWin(true).
            PrgScannerIndiv b = PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC);
            if (b.IsOpen(false))
            {            

                graph.animator.Play("virtualBuilder_Idle");
                SetReadyToCompile(AreBuildsCorrect(false));
                PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).CloseWin(true);
            }
        }

        public virtual void OnCmd_SafeQuit(bool _withErrorMessage = true, bool _direct = false)
        {
            // OpenWin runs only while etat is fermeture. Any other state shows the already-open
            // message in red.
            if (etat == OpenCloseStatus.fermeture)
            {
                
                OpenWin(_withErrorMessage, _direct);
            }
            else
            {
                AffDejaOuvert(MSGcolor.red);
            }
        }





        public override void OnCmd_Stop()
        {
            // Has an effect only during a build, where it raises an error and reinitialises the
            // messages.
            if (isBuilding)
            {
                CallError();
                InitMessages();
            }
        }

        public void SubmitValueNavskidDbg()
        {
            SetReadyToCompile(false);
        }

        public void CountdownSetup()
        {
            int tot = 0;


            // Sums timeNeeded over every called build.
            foreach (VirtualBuild item in VirtualBuild.buildsCalled)
            {
                tot += item.timeNeeded;
            }



            int i = 0;

            // Bars are matched to builds by position. With 3 called builds and 5 bars, the bars at
            // index 3 and 4 get alpha 0.2 and the first three keep their current alpha.
            foreach (InfiniteWaitBar item in graph.infiniteWaitBarSeparated)
            {

                if (i >= VirtualBuild.buildsCalled.Count)
                    item.GetComponent<CanvasGroup>().alpha = 0.2f;

                i++;
            }



        }
    }
}
