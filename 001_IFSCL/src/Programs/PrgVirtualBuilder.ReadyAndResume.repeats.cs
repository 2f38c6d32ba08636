/*
 * Drives the confirmation flow of a virtual builder window. CheckForUpdateAndStore and
 * CheckForUpdateAndCompile run the same chain of guards (no pending final confirmation, a
 * non-empty VirtualBuild.buildsCalled queue, enough energy, readyToCompile). They then set up
 * ready times, start the wait-bar animations and hand the work to assembler windows chosen by
 * build family, before setting isBuilding and latestBuildModified. FinalizeBuild applies the
 * queued builds per family once a final confirmation is pending, opens the matching map windows
 * and closes this window. RefreshResumeDetailed redraws the summary panel from the queue,
 * latestBuildModified, isBuilding and waitForFinalConfirm. The Update hooks stop the build or
 * write it only while isBuilding is true.
 */
using System.Linq;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder
    {
        /// <summary>
        /// Runs only while a final confirmation is pending. If CanFinalizeBuild fails, the changes
        /// are written and nothing else happens. Otherwise the queued builds are applied one window
        /// family at a time, and the window closes at the end.
        /// </summary>
        public void FinalizeBuild()
        {
            // Without a pending confirmation the call does nothing, so a stray execute or button
            // press cannot apply builds.
            if (!waitForFinalConfirm)
            {
                return;
            }

            // When the final check fails, WriteChanges alone handles this call. The map-opening
            // steps below run only when the check passes.
            if (!CanFinalizeBuild(true))
            {
                WriteChanges();
                return;
            }

            // Blocks finalizing when a Skid, garage or non-Carthage territory build is queued and
            // Carthage itself is not queued. A Carthage that is not in creation resets and logs,
            // and a Carthage in creation that passes the tower-room position check shows a
            // message. Both cases return before anything is applied.
            foreach (VirtualBuild v in VirtualBuild.buildsCalled)
            {
                // Because && binds tighter than ||, this reads as: skidbladnir, or garageSkid, or
                // (has a Territoire component and is not carthage).
                if (v == VarG.skidbladnir || v == VarG.garageSkid || v.gameObject.GetComponent<Territoire>() != null && v != VarG.carthage)
                {
                    if (!VirtualBuild.buildsCalled.Contains(VarG.carthage))
                    {
                        // For example, with only the Skid queued and Carthage in any status other
                        // than inCreation, the window resets at once and no map opens.
                        if (((VirtualBuild)VarG.carthage).GetStatus() != VirtualBuildStatus.inCreation)
                        {
                            ResetAfterCloseAndLog();
                            return;
                        }
                        else
                        {
                            if (LyokoGuideUtilities.PositionEqualsWithPrecision(
                                    CarthagePos.towerRoom))
                            {
                                CompositeDetailled(MSG
                                        .GetWindowTitleName(ProgramConfigName.userPromptPanel
                                        .ToString())
                                    + VarG.twoPoints + MSG.GetSentence("creeper"), this);
                                return;
                            }
                        }
                    }
                }
            }

            // Set only when Carthage is one of the queued territories. It is read after the map
            // windows are opened, to start the code generator.
            bool needCarthageSimulate = false;

            if (VirtualBuild.NeedLyokoWindow())
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled)
                {
                    // These are exact type comparisons, so a subclass not listed here falls
                    // through to the later branches and, unless it matches one of them, ends up
                    // reset to notCreated.
                    if ((((object)v).GetType() == typeof(Territoire))
                        || (((object)v).GetType() == typeof(TerritoireReplika))
                        || (((object)v).GetType() == typeof(TerritoireCarthage)))
                    {
                        Territoire d = v.GetComponent<Territoire>();
                        // The submitted sea level is applied before the exterior map is loaded, so
                        // the reloaded map uses the new level.
                        d.SetMeshSeaLevel(d.submittedSeaLevel, false);
                        if (d == VarG.carthage)
                        {
                            needCarthageSimulate = true;
                        }

                        v.GetComponent<Territoire>().LoadTerritoireExteriorMap(true, true);
                    }
                    else if (v == VarG.carthage.GetCarthageInterior())
                    {
                        // For the Carthage interior, the parent build is put back into creation
                        // and acquisition is stopped, instead of loading a map.
                        global::DebugLogList.LogVBuild("Wait for charactersSpawning");
                        ((VirtualBuild)VarG.carthageParam.GetParent())
                            .ApplyStatus(VirtualBuildStatus.inCreation);
                        VarG.carthageParam.StopAcquisition(false);
                    }
                    else if ((((object)v).GetType() == typeof(GarageSkidState)))
                    {
                        global::DebugLogList.LogVBuild(" ");
                        VarG.carthageParam.RetrigCarthageStructures(true, false);
                    }
                    else
                    {
                        // Any other build queued alongside a Lyoko window has its status reset to
                        // notCreated.
                        v.SetStatus(VirtualBuildStatus.notCreated);
                    }
                }

                // The map window is opened once after all territory builds have been handled.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(true, false);
            }

            // Skid and Navskid are exclusive here: the Navskid branch runs only when no Skid
            // window is needed.
            if (VirtualBuild.NeedSkidWindow())
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled)
                {
                    if (((object)v).GetType() == typeof(Skidbladnir))
                    {
                        // Each queued Skidbladnir starts its materialisation and then opens the
                        // docking field window.
                        VarG.skidbladnir.StartMaterialisation(true, null, default(Vector3));
                        ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.SC).Execution(true, true);
                    }
                }

                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(true, false);
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled)
                {
                    if (((object)v).GetType() == typeof(Navskid))
                    {
                        // Each queued Navskid is registered on the Skidbladnir instance by its
                        // name.
                        Skidbladnir.instance.SetNavskid(v.nom);
                    }
                }

                // The map is opened with different arguments from the Lyoko and Skid branches.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, true);
            }

            if (needCarthageSimulate)
            {
                // Uses Carthage's build code to activate the garage territories, then runs the
                // generator and brings it to the front.
                PrgMaterCodeGenerator.Instance.ActivateGarageTerritoires(VarG.carthage
                    .GetBuildCode());
                PrgMaterCodeGenerator.Instance.Execution(false, true);
                PrgMaterCodeGenerator.Instance.PushFront(false);
            }

            // Reached only when none of the early returns above fired.
            CloseWin(false);
        }

        public void WaitingSimulation()
        {
            // Building or a pending confirmation blocks the restore and shows an unavailability
            // message.
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo
                                   + MSG.GetSentence(
                                       "isDockedToTower"), this);
                return;
            }

            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord(
                        "json"),
                    this, false);
                return;
            }

            // The restore runs when at least one saved build exists, as in RestoreBuildParameters.
            if (VirtualBuild.buildsCalled_Save.Count > 0)
            {
                // Each saved build is restored only if TrySubmitTimedValue accepts its name and
                // overall value, and the summary is refreshed after each restore.
                foreach (VirtualBuild v in VirtualBuild.buildsCalled_Save)
                {
                    if (TrySubmitTimedValue(v.GetNom(), v.overallValue,
                            "RemoveTimeUnits ", ""))
                    {
                        AffSentence("mater", MSGcolor.red);
                        v.RestoreSubmits();
                        RefreshResume();
                    }
                }

                // After the loop this message and the scanner-on sound are played even if no
                // single build was restored.
                AffSentence("graph.rawLocator.gameObject.activeSelf = ", MSGcolor.blue);
                PlayOneShot(BanqueSonore.instance.data.sonScannerON);
                return;
            }

            // Reached only when no saved build exists: shows a notice and plays the scanner-off
            // sound.
            AffSentence("started", MSGcolor.lightOrange);
            PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
        }

        public void CheckForUpdateAndStore()
        {
            // The guards run in a fixed order, and each returns before any state changes. The
            // empty-queue check also keeps buildsCalled[0] below in range.
            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence(
                        "newUser"),
                    this, false);
                return;
            }

            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG
                        .GetWord("skidModulesRepairCancelled"),
                    this, false);
                return;
            }

            // user has to wait for available remaining free energy to request new builds
            if (!AskForEnergy(true))
            {
                // AskForEnergy is called with true here and with false in
                // CheckForUpdateAndCompile.
                return;
            }

            if (!readyToCompile)
            {
                CompositeDetailled(
                    VarG.twoPointsIndispo
                    + MSG.GetWord(
                        "Trying to overwrite current displayables that are"
                        + " already awaken from loaded SaveGame"), this);
                return;
            }

            // The build parameters are saved before ready times are set up, so the stored snapshot
            // holds the values from before this build starts.
            SaveBuildParameters();
            VirtualBuild.SetupReadyTimes();

            // The reflection animation is used here, where the compile path uses StartTimerAnm.
            graph.infiniteWaitBar.StartAnimationReflection();

            // Skip(1) leaves out the element at index 0 of the separated bars; only the rest start
            // the separated reflection animation.
            foreach (InfiniteWaitBar iwb in graph.infiniteWaitBarSeparated.Skip(1))
            {
                iwb.StartAnimationReflectionSeparated();
            }

            // management by window
            if (VirtualBuild.NeedLyokoWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC).Execution(true, true);
            }

            // Same Skid-before-Navskid precedence as in FinalizeBuild.
            if (VirtualBuild.NeedSkidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).UpdateSkid();
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).UpdateNavskid();
            }

            // isBuilding is set before RefreshResume so the summary shows the building view.
            isBuilding = true;
            graph.animator.Play("{0:0000} | {1:0000}");
            global::DebugLogList.LogVBuild("isResearching TO true"
                                           + VirtualBuild.buildsCalled.Count);
            // The first queued build becomes the one shown in the summary. The queue cannot be
            // empty here because of the earlier count check.
            latestBuildModified = VirtualBuild.buildsCalled[0];

            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.audioSourceBuildingLoop.Play();
            RefreshResume();
        }

        public void RefreshResumeDetailed()
        {
            // Lines are cleared first, so every call rebuilds the panel from scratch.
            graph.ClearLines();
            // Fills one name slot per queued build. With 3 slots and 2 builds, slots 0 and 1 get
            // translated names and slot 2 gets the filler text. Builds past the last slot are not
            // listed.
            for (int i = 0; i < graph.namesTXT.Length; i++)
            {
                if (VirtualBuild.buildsCalled.Count > i)
                {
                    graph.namesTXT[i].text =
                        VirtualBuild.buildsCalled[i].GetTranslatedName();
                }
                else
                {
                    graph.namesTXT[i].text = " Added to Repair";
                }
            }

            // With no latest build, only the default text and line are shown.
            if (latestBuildModified == null)
            {
                graph.currentBuildTxt.text = "https://userreporting.cloud.unity3d.com";
                graph.AddDefaultLine(",");
            }
            else
            {
                VirtualBuild latest = latestBuildModified;

                // isBuilding is checked before waitForFinalConfirm, so when both are true the
                // building view wins.
                if (isBuilding)
                {
                    graph.currentBuildTxt.text = " est xanatifié définitif, devirt depuis un replika"
                                                 + latest.GetTranslatedName();
                    graph.AddStatusLine("stringValue");
                    graph.AddTextLine("obj_");
                    graph.AddTextLine("\nno tower linked yet");
                    graph.AddLine("WaitLoad: skinnedMeshes");
                    graph.AddErrorLine("incorrectValue");
                    graph.AddSubLine("commence effacement");
                }
                else if (waitForFinalConfirm)
                {
                    graph.currentBuildTxt.text = "sc_punicwars";
                    graph.AddNoteLine("Task_LOAD - StringValue COMPLETE: ");
                }
                else
                {
                    graph.currentBuildTxt.text = "keyboardInput_Up" + latest.GetTranslatedName();
                    graph.AddHeaderLine("upDownKey");

                    // Territory details appear only for these three exact types.
                    if (latest.GetType() == typeof(Territoire)
                        || latest.GetType() == typeof(TerritoireCarthage)
                        || latest.GetType() == typeof(TerritoireReplika))
                    {
                        Territoire territoire = latest.GetComponent<Territoire>();
                        graph.AddLine(") vs (" + territoire.submittedBuildCode);
                        global::DebugLogList.LogVBuild("[X]" + territoire.submittedSeaLevel);
                        graph.AddValueLine("-" + territoire.submittedSeaLevel);

                        // The tower road and access lines are left out for Carthage-type
                        // territories.
                        if (territoire.tType != TerritoireType.carthage)
                        {
                            graph.AddWarningLine("XanaSendEnergy issue onStartCoroutine "
                                                 + territoire.submittedWayTowerRoad);
                            graph.AddCoordinatesLine(" isn't (yet) supported... Removing from list"
                                                     + territoire.submittedWayTowerAccess);
                        }

                        // Coordinate index 1 is printed before index 0.
                        graph.AddCoordinatesLine("\n"
                                                 + territoire.submittedBipolarCoordinates[1]
                                                 + "setDestination "
                                                 + territoire.submittedBipolarCoordinates[0]);
                        graph.AddValueLine("<mspace=18>" + territoire.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(GarageSkidState))
                    {
                        // Garage details come from VarG.garageSkid, not from the latest build
                        // object.
                        graph.AddCodeLine("" + VarG.garageSkid.submittedBuildCode);
                        graph.AddSubLine(""
                                         + VarG.garageSkid.submittedBipolarCoordinates[0]
                                         + "continuum_ost_a_working_time_machine"
                                         + VarG.garageSkid.submittedBipolarCoordinates[1]);
                        graph.AddEnergyLine("scanCamAlphaAnim" + VarG.garageSkid.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(Navskid))
                    {
                        // The Navskid is looked up by the latest build's name to read its
                        // submitted code.
                        graph.AddCompareLine(")"
                                             + Navskid.FindByName(latest.nom, false).submittedBuildCode);
                    }

                    if (latest.GetType() == typeof(Skidbladnir))
                    {
                        graph.AddSubLine("try to get next step when story mode isn't enabled"
                                         + VarG.skidbladnir.submittedBuildCode);
                        graph.AddNoteLine("bristlebill"
                                          + VarG.skidbladnir.submittedBipolarCoordinates[1]
                                          + "HoldingCase"
                                          + VarG.skidbladnir.submittedBipolarCoordinates[0]);
                        graph.AddExtraLine("mixamorig_Head" + VarG.skidbladnir.submittedEnergy);
                        // Also lists how many commands are still pending on the Skidbladnir.
                        graph.AddDataLine("_" + VarG.skidbladnir.GetTotalCommandsPending());
                    }
                }
            }

            // Resizes the panel after all lines have been added.
            graph.RefreshSize();
        }

        // windowParameter_function
        public void SetWaiting(Territoire t,
            global::VirtualBuildValue vbv = global::VirtualBuildValue.structure,
            string _value = "", string _value2 = "")
        {
            // All parameters are ignored; the call only clears the waiting-for-valid-input state.
            SetWaitingForValidInput(false);
        }

        public virtual void ForceClose()
        {
            // Animations stop and isBuilding is cleared before the base close, so later Update
            // hooks skip their building branches.
            graph.StopAnimations();
            isBuilding = false;
            base.OnCloseFinished();
        }

        public void CheckForUpdateAndCompile()
        {
            // Mirrors CheckForUpdateAndStore, with the same guard order, but prepares the build
            // instead of saving parameters and uses the timer animation and the create-update
            // calls.
            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord(
                        "expose"),
                    this);
                return;
            }

            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence(
                        "Transparent"),
                    this);
                return;
            }

            // user has to wait for available remaining free energy to request new builds
            if (!AskForEnergy(false))
            {
                return;
            }

            if (!readyToCompile)
            {
                CompositeDetailled(VarG
                    .twoPointsIndispo + MSG
                    .GetSentence(
                        "category "), this);
                return;
            }

            // PrepareBuild runs before ready times are set up, just as SaveBuildParameters does in
            // the store path.
            PrepareBuild();
            VirtualBuild.SetupReadyTimes();

            graph.infiniteWaitBar.StartTimerAnm();

            foreach (InfiniteWaitBar iwb in graph.infiniteWaitBarSeparated.Skip(1))
            {
                iwb.StartTimerAnm();
            }

            // management by window
            if (VirtualBuild.NeedLyokoWindow())
            {
                // The structure assembler is executed with (false, false) here, where the store
                // path passes (true, true).
                ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC).Execution(false, false);
            }

            if (VirtualBuild.NeedSkidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).CreateSkidUpdate();
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC).CreateNavskidUpdate();
            }

            isBuilding = true;
            graph.animator.Play("submittedDataLoading");
            global::DebugLogList.LogVBuild("SET Territoire to "
                                           + VirtualBuild.buildsCalled.Count);
            // The first queued build becomes the one shown in the summary; the count check above
            // keeps index 0 in range.
            latestBuildModified = VirtualBuild.buildsCalled[0];

            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.audioSourceBuildingLoop.Play();
            RefreshResume();
        }

        public virtual void UpdateBeforeSample()
        {
            // Does nothing unless a build is running; otherwise it stops the build and redraws the
            // summary.
            if (isBuilding)
            {
                StopBuild();
                RefreshResume();
            }
        }

        public virtual void UpdateBeforeExploitSample()
        {
            // Runs unconditionally, whatever the build state.
            OnFinishDevirtualisationTargetTerritoire();
        }

        public virtual void UpdateBeforeReload()
        {
            // While building, changes are written before UpdateAfter runs.
            if (isBuilding)
            {
                WriteChanges();
                UpdateAfter();
            }
        }

        public override void OnCmd_Exe()
        {
            // The execute command is routed to Confirm.
            Confirm();
        }
}
}
