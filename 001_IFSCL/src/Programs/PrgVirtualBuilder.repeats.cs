
/*
 * Drives the virtual builder window through its states: choosing a memory slot, reloading saved
 * builds, opening the build simulation scanner and sending the called builds off to compile. The
 * methods share the isBuilding, waitForFinalConfirm and readyToCompile flags with the static lists
 * VirtualBuild.buildsCalled and buildsCalled_Save. SendBuilds saves the parameters and only then
 * sets isBuilding; from that point LoadMemory and both simulation openers refuse with a message.
 * Of the methods here, only FinishClose sets isBuilding back to false, so closing the window is
 * what lifts those refusals.
 */
namespace IFSCL.Programs
{
    using System;
    using System.Collections.Generic;
    using IFSCL.Skid;
    using IFSCL.VirtualWorld;
    using IFSCL.UI;
    using UnityEngine;

    public partial class PrgVirtualBuilder
    {
        /// <summary>
        /// Clears isBuilding before handing off to the base close step, so the next opening of the
        /// window starts without the busy refusals in LoadMemory and the simulation openers.
        /// </summary>
        public virtual void FinishClose()
        {
            this.graph.ResetDisplay();
            this.isBuilding = false;
            base.OnCloseFinished();
        }

        /// <summary>
        /// Plays animator state e, then shows the memory window title followed by a
        /// click-to-continue sentence.
        /// </summary>
        public void SelectMemory()
        {
            DebugLogList.LogVBuild("transSelectMemory");
            // isBuilding is set here so that input and memory loading are refused while this state
            // lasts.
            this.isBuilding = true;
            VirtualBuild.RAZ_AllVb(false);
            this.graph.animator.Play("e");
            CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.virtualBuilderMemory.ToString()) + VarG.twoPoints + MSG.GetSentence("clickToContinue"),
            this);
        }

        /// <summary>
        /// This method and CancelCompileBypass both pass false to the overload, so they behave the
        /// same.
        /// </summary>
        public void CancelCompile()
        {
            CancelCompile(false);
        }

        public void CancelCompileBypass()
        {
            CancelCompile(false);
        }

        public void LoadMemory()
        {
            // The busy check comes first, so while isBuilding is set the busy sentence is shown
            // even if a final confirmation is also pending.
            if (this.isBuilding)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("static"),
                this);
                return;
            }
            else
            {
                if (this.waitForFinalConfirm)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("text/plain"),
                    this);
                }
                else
                {
                    // Saved builds are restored only when more than one was saved; with one or
                    // none, the failure message and sound are used instead.
                    if (VirtualBuild.buildsCalled_Save.Count > 1)
                    {
                        // Each saved build is offered again by name and overallValue. The blue
                        // message, RestoreSubmits and the screen-saver attempt run once for every
                        // accepted build, so two accepted builds show the waiting message twice.
                        foreach (VirtualBuild vb in VirtualBuild.buildsCalled_Save)
                        {
                            // Only builds whose value is accepted get their earlier submissions
                            // restored.
                            if (TrySubmitValue(vb.GetNom(), vb.overallValue, "", "</mark>") == true)
                            {
                                AffSentence("waitingForCompilationConfirm", MSGcolor.blue);
                                vb.RestoreSubmits();
                                TryActivateVolatileScreenSaver();
                            }
                        }

                        // This summary message and the scanner-on sound follow the loop whatever
                        // it accepted, even when no build passed TrySubmitValue.
                        AffSentence("nameTranslation_", MSGcolor.blue);
                        PlayOneShot(BanqueSonore.instance.data.sonScannerON);
                    }
                    else
                    {
                        AffSentence("Legacy tempFadeOut, do not use anymore in OsEvent markers", MSGcolor.orange);
                        PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    }
                }
            }
        }

        public void OpenBuildSimulation()
        {
            // An already open simulation makes the call return silently, before any message, so a
            // repeated click does nothing.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).IsOpen(true))
            {
                return;
            }
            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("yyyy-MM-dd\\THH:mm:ssK"),
                this);
                return;
            }
            if (this.isBuilding || this.waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("LWlockedInsideScRoom"),
                this);
                return;
            }
            // Reached only with at least one called build and with neither isBuilding nor
            // waitForFinalConfirm set; the scanner graph is set up for this builder with false
            // before Execution runs.
            this.graph.animator.Play("dynamicContent_Back");
            PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).graph.SetupForBuilder(this, false);
            PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.SC).Execution(false, false);
        }

        /// <summary>
        /// Uses the same guard order as OpenBuildSimulation, but links and executes the scanner
        /// with true as the first argument, and uses its own messages and animator state.
        /// </summary>
        public void OpenBuildSimulationInspect()
        {
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.SC).IsOpen(true))
            {
                return;
            }
            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("aucuneTourForDecrypt"),
                this);
                return;
            }
            if (this.isBuilding || this.waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("[X]"),
                this);
                return;
            }
            this.graph.animator.Play(":</size><color=#8FC8E7> ");
            PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.SC).graph.LinkBuilder(this, true);
            PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.SC).Execution(true, false);
        }

        public void SendBuilds()
        {
            // Guards run in this order: pending final confirmation, no called builds, refused
            // energy, not ready. Each stops the method before any state changes, and the energy
            // refusal shows no message of its own here.
            if (this.waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence(" - "),
                this, true);
                return;
            }
            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("_TintColor"),
                this, true);
                return;
            }
            // Energy is requested before the ready check, so a refused request stops the process
            // before anything is saved or animated.
            if (!AskForEnergy(true)) { return; }
            if (!this.readyToCompile)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("CallVideo"),
                this);
                return;
            }
            // Parameters are saved before the build starts, so LoadMemory can bring back exactly
            // what was sent.
            SaveBuildParameters();

            VirtualBuild.KnotObstruals();
            // The main wait bar and every separated wait bar start their timer animation together.
            this.graph.infiniteWaitBar.StartTimerAnm();
            foreach (InfiniteWaitBar iwb in this.graph.infiniteWaitBarSeparated)
            {
                iwb.StartTimerAnm();
            }

            // The Lyoko assembler check is separate from the vehicle checks below, so a single
            // send can open both the structure assembler and a vehicle assembler.
            if (VirtualBuild.NeedLyokoWindow())
            {
                PrgAssemblerStructure assembler = ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC);
                assembler.Execution(false, true);
            }
            // Only one vehicle assembler opens: the Skidbladnir window takes priority over the
            // navskid window.
            if (VirtualBuild.NeedSkidWindow())
            {
                PrgAssemblerVehicle assemblerV = ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC);
                assemblerV.OpenWinForSkid();
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                PrgAssemblerVehicle assemblerV = ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC);
                assemblerV.ExecuteForNavskid();
            }

            // Set only after every guard has passed and the assembler windows have opened; from
            // here on, LoadMemory and both simulation openers refuse.
            this.isBuilding = true;
            this.graph.animator.Play("pleaseWait");
            DebugLogList.LogVBuild("Waiting for " + VirtualBuild.buildsCalled.Count);
            // buildsCalled is known to be non-empty here because of the check above, so index 0
            // exists.
            this.latestBuildModified = VirtualBuild.buildsCalled[0];
            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            this.graph.audioSourceBuildingLoop.Play();
            this.TryActivateVolatileScreenSaver();
        }
    }
}
