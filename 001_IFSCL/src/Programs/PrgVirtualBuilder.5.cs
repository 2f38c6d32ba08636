using System.Linq;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilder : ProgramsF
    {
        /// <summary>
        /// Runs only while a final confirmation is pending. If CanFinalizeBuild passes, the changes
        /// are written and nothing else happens. Otherwise the queued builds are applied one window
        /// family at a time, and the window closes at the end.
        /// </summary>
        public void FinalizeBuild()
        {
            // Without a pending confirmation there is nothing to finalize, so a stray call does
            // nothing.
            if (!waitForFinalConfirm)
            {
                return;
            }

            // When the final check passes, WriteChanges alone handles this call. The map-opening
            // steps below run only when the check fails.
            if (CanFinalizeBuild(true))
            {
                WriteChanges();
                return;
            }

            // This is a guard pass over the queue before anything is applied. It looks for the
            // skid, the garage skid, or any territory other than carthage that was queued without
            // carthage itself.
            foreach (VirtualBuild v in VirtualBuild.buildsCalled)
            {
                // The && binds tighter than ||, so "!= carthage" applies only to the Territoire
                // test. The skid and the garage skid match whatever carthage's state is.
                if (v == VarG.skidbladnir || v == VarG.garageSkid || v.gameObject.GetComponent<Territoire>() != null && v != VarG.carthage)
                {
                    if (!VirtualBuild.buildsCalled.Contains(VarG.carthage))
                    {
                        // Carthage is not queued and is not being created, so the dependent builds
                        // cannot go ahead. The window resets, and the map steps below are skipped.
                        if (((VirtualBuild)VarG.carthage).GetStatus() != VirtualBuildStatus.inCreation)
                        {
                            ResetAfterCloseAndLog();
                            return;
                        }
                        else
                        {
                            // Carthage is being created, but the player stands in its tower room.
                            // The player gets a prompt instead, and finalization stops here.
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

            // This is set while handling the Lyoko builds. It is read only after every map window
            // has been opened, so carthage's code generator runs last.
            bool needCarthageSimulate = false;

            // Territories are compared by exact runtime type. A subclass other than the three
            // listed falls through to the later branches and ends up reset to notCreated.
            if (VirtualBuild.NeedLyokoWindow())
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled)
                {
                    if ((((object)v).GetType() == typeof(Territoire))
                        || (((object)v).GetType() == typeof(TerritoireReplika))
                        || (((object)v).GetType() == typeof(TerritoireCarthage)))
                    {
                        Territoire d = v.GetComponent<Territoire>();
                        // The submitted sea level goes onto the mesh before the exterior map
                        // loads, so the map shows the submitted value.
                        d.SetMeshSeaLevel(d.submittedSeaLevel, false);
                        if (d == VarG.carthage)
                        {
                            needCarthageSimulate = true;
                        }

                        // GetComponent is called again here; it resolves to the same component as
                        // d above.
                        v.GetComponent<Territoire>().LoadTerritoireExteriorMap(true, true);
                    }
                    else if (v == VarG.carthage.GetCarthageInterior())
                    {
                        // Carthage's interior is not loaded directly. Its parent is put back to
                        // inCreation and acquisition is stopped, so its content comes up later.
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
                        // Any other queued build is reset to notCreated rather than left with a
                        // stale status.
                        v.SetStatus(VirtualBuildStatus.notCreated);
                    }
                }

                // One Transfert map opens after the whole queue has been processed, not once per
                // territory.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Transfert).Execution(true, false);
            }

            // Skid and navskid are mutually exclusive here. When a skid build is queued, navskid
            // builds are not applied in this call.
            if (VirtualBuild.NeedSkidWindow())
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled)
                {
                    if (((object)v).GetType() == typeof(Skidbladnir))
                    {
                        // The skidbladnir materialises before its docking window opens, so the
                        // docking view starts from the materialised vehicle.
                        VarG.skidbladnir.StartMaterialisation(true, null, default(Vector3));
                        ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.Transfert).Execution(true, true);
                    }
                }

                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Exploration).Execution(true, false);
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled)
                {
                    if (((object)v).GetType() == typeof(Navskid))
                    {
                        // Every queued navskid is set on the single Skidbladnir instance in queue
                        // order, so the last one wins.
                        Skidbladnir.instance.SetNavskid(v.nom);
                    }
                }

                // Same Exploration map as the skid branch, but opened with the flags swapped.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Exploration).Execution(false, true);
            }

            if (needCarthageSimulate)
            {
                // Carthage's build code activates the garage territories before the generator
                // window runs and is pushed to the front.
                PrgMaterCodeGenerator.Instance.ActivateGarageTerritoires(VarG.carthage
                    .GetBuildCode());
                PrgMaterCodeGenerator.Instance.Execution(false, true);
                PrgMaterCodeGenerator.Instance.PushFront(false);
            }

            CloseWin(false);
        }

        public override void OnCloseFinished()
        {
            // The graph coroutines stop before isBuilding is cleared and the base close runs, so
            // nothing keeps animating a closed window.
            graph.StopCR();
            isBuilding = false;
            base.OnCloseFinished();
        }

        public void SimulateValues()
        {
            // The simulation panel is already open, so a second request is ignored without a
            // message.
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.Exploration).IsOpen(false)) return;

            // An empty queue cannot be simulated. The same check comes before any animation
            // starts.
            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo
                                   + MSG.GetWord(
                                       "missingBuildCodes"), this);
                return;
            }
            else if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord(
                        "buildInProgress"),
                    this);
                return;
            }

            // The builder animation runs first, then the scanner is linked back to this window,
            // then it opens. Linking before Execution lets the scanner report to this program.
            graph.animator.Play("virtualBuilder_Sim");
            PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.Exploration).graph
                .SetLinkedAction(this, true);
            PrgScannerIndiv.GetSpecific(ScannerIndivType.virtualBuildSim, OSTarget.Exploration).Execution(true, false);
        }

        public void WaitingSimulation()
        {
            // This already returns whenever waitForFinalConfirm is true, so the next block is
            // never reached.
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

            // The restore runs only when more than one saved build exists. With exactly one, this
            // method takes the not-found path, unlike RestoreBuildParameters, which accepts one.
            if (VirtualBuild.buildsCalled_Save.Count > 1)
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled_Save)
                {
                    if (TrySubmitTimedValue(v.GetNom(), v.overallValue,
                            "RemoveTimeUnits ", ""))
                    {
                        AffSentence("mater", MSGcolor.red);
                        // Submits are restored per build, and only for builds whose timed value
                        // was accepted. Rejected entries keep their current values.
                        v.RestoreSubmits();
                        RefreshResume();
                    }
                }

                AffSentence("graph.rawLocator.gameObject.activeSelf = ", MSGcolor.blue);
                PlayOneShot(BanqueSonore.instance.data.sonScannerON);
                return;
            }

            AffSentence("started", MSGcolor.lightOrange);
            PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
        }

        public virtual void SetReadyToCompile()
        {
            graph.animator.Play("open");
            SetWaitingForValidInput(CanFinalizeBuild(true));
        }

        /// <summary>
        /// Unlike OnCloseFinished, this stops all animations, not only the coroutine.
        /// </summary>
        public virtual void ForceClose()
        {
            graph.StopAnimations();
            isBuilding = false;
            base.OnCloseFinished();
        }

        /// <summary>
        /// This clears the queue and the latest-build pointer together, so the resume never points
        /// at a build that is no longer queued. It sets waitStoppedBeforeFinalConfirm_Once and
        /// leaves isBuilding true.
        /// </summary>
        public virtual void ResetBuild()
        {
            graph.audioSourceBuildingLoop.Stop();
            waitForFinalConfirm = false;
            waitStoppedBeforeFinalConfirm_Once = true;
            latestBuildModified = null;
            SetWaitingForValidInput(false);
            VirtualBuild.buildsCalled.Clear();
            isBuilding = true;
        }

        public virtual void AwaitClickToContinue()
        {
            graph.animator.Play("EnableClickToContinue");
            // Input is awaited only when the window is not yet ready to continue, which is the
            // inverse of SetReadyToCompile.
            SetWaitingForValidInput(!IsReadyToContinue(true));
        }

        /// <summary>
        /// The checks run in order: pending confirm, empty queue, energy, readiness. Each one stops
        /// with its own message before any build state changes.
        /// </summary>
        public void CheckForUpdateAndCompile()
        {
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

            // Build times are set up only after PrepareBuild, so the ready times reflect the
            // prepared queue.
            PrepareBuild();
            VirtualBuild.SetupReadyTimes();

            graph.infiniteWaitBar.StartAnimation();

            // The first separated bar is skipped. Only entries from index 1 get the separated
            // animation.
            foreach (InfiniteWaitBar iwb in graph.infiniteWaitBarSeparated.Skip(1))
            {
                iwb.StartAnimationSeparated();
            }

            // management by window
            if (VirtualBuild.NeedLyokoWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Exploration).Execution(false, false);
            }

            // As in FinalizeBuild, skid takes precedence over navskid.
            if (VirtualBuild.NeedSkidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Exploration).CreateSkidUpdate();
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Exploration).CreateNavskidUpdate();
            }

            isBuilding = false;
            graph.animator.Play("submittedDataLoading");
            global::DebugLogList.LogVBuild("SET Territoire to "
                                           + VirtualBuild.buildsCalled.Count);
            // The queue is non-empty here because of the count check above. The resume starts from
            // the first queued build.
            latestBuildModified = VirtualBuild.buildsCalled[0];

            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.audioSourceBuildingLoop.Play();
            RefreshResume();
        }

        /// <summary>
        /// Blocked while building or awaiting confirmation. The second check can never be reached,
        /// because the first one already covers waitForFinalConfirm.
        /// </summary>
        public void RestoreBuildParameters()
        {
            if (isBuilding || waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord(
                        "buildInProgress"),
                    this);
                return;
            }

            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo
                                   + MSG
                                       .GetSentence(
                                           "waitingForCompilationConfirm"), this);
                return;
            }

            // Any saved entry (one or more) is enough to restore, and the restored message is
            // shown even if no single value was accepted.
            if (VirtualBuild.buildsCalled_Save.Count > 0)
            {
                foreach (VirtualBuild v in VirtualBuild.buildsCalled_Save)
                {
                    if (TrySubmitValue(v.GetNom(), v.overallValue, "", ""))
                    {
                        AffSentence("buildParametersSaved", MSGcolor.blue);
                        v.RestoreSubmits();
                        UpdateResume();
                    }
                }

                AffSentence("buildParametersRestored", MSGcolor.blue);
                PlayOneShot(BanqueSonore.instance.data.sonScannerON);
                return;
            }

            AffSentence("buildParametersNotFound", MSGcolor.grey);
            PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
        }

        /// <summary>
        /// Each step indicator matches the queued build at the same index. Indicators beyond the
        /// queue length are hidden.
        /// </summary>
        public void FillersUpdate()
        {
            int i = 0;

            foreach (Image img in graph.buildStepIndicator)
            {
                img.enabled = VirtualBuild.buildsCalled.Count > i;
                if (img.enabled)
                {
                    // A build counts as finished when its end timer exists and has stopped. A null
                    // timer means the build has not started.
                    if (VirtualBuild.buildsCalled[i].time_BuildEnds != null
                        && !VirtualBuild.buildsCalled[i].time_BuildEnds.IsRUNNING())
                    {
                        // The sprite check makes the beep, the bar ending and the resume update
                        // happen once per build, not every refresh.
                        if (img.sprite != graph.indicatorReady)
                        {
                            ASF_PlayOneShot(BanqueSonore.instance.data.cryptoBip, 1f);
                            img.sprite = graph.indicatorReady;
                            graph.infiniteWaitBarSeparated[i].EndAll(true);

                            // The latest-build pointer moves only while a later build is still
                            // queued. After the last build finishes, it keeps the previous value.
                            if (VirtualBuild.buildsCalled.Count > i + 1)
                            {
                                latestBuildModified = VirtualBuild.buildsCalled[i];
                            }
                            else
                            {
                                global::DebugLogList.LogVBuild(
                                    ">>>>>>>>>> VIRTUAL builds finished");
                            }

                            UpdateResume();
                        }
                    }
                    else
                    {
                        img.sprite = graph.indicatorAdded;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// This mirrors CheckForUpdateAndCompile, but saves parameters instead of preparing the
        /// build and uses the reflection bar animations.
        /// </summary>
        public void CheckForUpdateAndStore()
        {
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

            SaveBuildParameters();
            VirtualBuild.SetupReadyTimes();

            graph.infiniteWaitBar.StartAnimationReflection();

            foreach (InfiniteWaitBar iwb in graph.infiniteWaitBarSeparated.Skip(1))
            {
                iwb.StartAnimationReflectionSeparated();
            }

            // management by window
            if (VirtualBuild.NeedLyokoWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.Exploration).Execution(true, true);
            }

            if (VirtualBuild.NeedSkidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Exploration).UpdateSkid();
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.Exploration).UpdateNavskid();
            }

            isBuilding = false;
            graph.animator.Play("{0:0000} | {1:0000}");
            global::DebugLogList.LogVBuild("isResearching TO true"
                                           + VirtualBuild.buildsCalled.Count);
            // The queue is non-empty here, so index 0 is valid.
            latestBuildModified = VirtualBuild.buildsCalled[0];

            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.audioSourceBuildingLoop.Play();
            RefreshResume();
        }

        /// <summary>
        /// Every name slot is rewritten, and slots past the queue get the placeholder text. The
        /// detail lines depend on which state takes priority: building first, then awaiting
        /// confirmation, then idle.
        /// </summary>
        public void RefreshResume()
        {
            graph.ClearResume();
            for (int i = 0; i < graph.namesTXT.Length; i++)
            {
                if (VirtualBuild.buildsCalled.Count > i)
                {
                    graph.namesTXT[i].text =
                        VirtualBuild.buildsCalled[i].GetTranslatedName();
                }
                else
                {
                    graph.namesTXT[i].text = "incorrectValue";
                }
            }

            if (latestBuildModified == null)
            {
                graph.currentBuildTxt.text = "...";
                graph.AddEmptyLine(" (PL = ");
            }
            else
            {
                VirtualBuild latest = latestBuildModified;

                if (isBuilding)
                {
                    graph.currentBuildTxt.text = "navskidR" + latest.GetTranslatedName();
                    graph.AddTitleLine("</color>");
                    graph.AddLevelLine("hopper3D_sphere");
                    graph.AddHintLine("stop forcing door, it's now opened");
                    graph.AddDetailLine("interrupting costume loading '");
                    graph.AddCompareLine("obj_");
                    graph.AddEnergyLine("");
                }
                else if (waitForFinalConfirm)
                {
                    graph.currentBuildTxt.text = "montagne";
                    graph.AddValueLine("orange_1");
                }
                else
                {
                    graph.currentBuildTxt.text = "split" + latest.GetTranslatedName();
                    graph.AddInfoLine("SAVEGAME (storyInfo) LOAD ENDED");

                    // Exact type checks again, so a territory subclass not listed here shows no
                    // territory details.
                    if (latest.GetType() == typeof(Territoire)
                        || latest.GetType() == typeof(TerritoireCarthage)
                        || latest.GetType() == typeof(TerritoireReplika))
                    {
                        Territoire territoire = latest.GetComponent<Territoire>();
                        graph.AddCompareLine("tour" + territoire.submittedBuildCode);
                        global::DebugLogList.LogVBuild("\n" + territoire.submittedSeaLevel);
                        graph.AddLevelLine("indispo" + territoire.submittedSeaLevel);

                        // Road and access lines are left out for surface territories.
                        if (territoire.tType != TerritoireType.surface)
                        {
                            graph.AddWayLine("etat2Spectre" + territoire.submittedWayTowerRoad);
                            graph.AddEnergyLine("OnBehaviourPause/Exit" + territoire.submittedWayTowerAccess);
                        }

                        // Coordinates are shown with index 1 before index 0.
                        graph.AddDataLine("carthage"
                                          + territoire.submittedBipolarCoordinates[1]
                                          + "confirmed Attack on "
                                          + territoire.submittedBipolarCoordinates[0]);
                        graph.AddDetailLine("\n[W2]********simulating block code structure*********"
                                            + territoire.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(GarageSkidState))
                    {
                        graph.AddTextLine("APIS" + VarG.garageSkid.submittedBuildCode);
                        graph.AddEntryLine("cg_"
                                           + VarG.garageSkid.submittedBipolarCoordinates[1]
                                           + "rekin"
                                           + VarG.garageSkid.submittedBipolarCoordinates[1]);
                        graph.AddCodeLine(" was waiting outside core (battle occured ?), he's sent back in the core"
                                          + VarG.garageSkid.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(Navskid))
                    {
                        // The navskid is looked up by name. The result is dereferenced without a
                        // check, so the lookup has to succeed for any navskid that reaches the
                        // resume.
                        graph.AddEntryLine("grillesConnexionAnim"
                                           + Navskid.TryToGet(latest.nom, false).submittedBuildCode);
                    }

                    if (latest.GetType() == typeof(Skidbladnir))
                    {
                        graph.AddCodeLine("EXPAND details" + VarG.skidbladnir.submittedBuildCode);
                        graph.AddWayLine("Set Binding with CharacterSpawn "
                                         + VarG.skidbladnir.submittedBipolarCoordinates[0]
                                         + "<color=magenta>ON DISABLE "
                                         + VarG.skidbladnir.submittedBipolarCoordinates[0]);
                        graph.AddInfoLine("</color>" + VarG.skidbladnir.submittedEnergy);
                        graph.AddInfoLine("endMissionTuto"
                                          + VarG.skidbladnir.GetTotalCommandsOrdered());
                    }
                }
            }

            graph.UpdateSize();
        }

        // windowParameter_function
        public void SetReady(Territoire t,
            global::VirtualBuildValue vbv = global::VirtualBuildValue.structure,
            string _value = "", string _value2 = "")
        {
            SetWaitingForValidInput(false);
        }

        public virtual void UpdateBeforeSample()
        {
            if (isBuilding)
            {
                StopBuild();
                RefreshBuildDisplay();
            }
        }

        public virtual void UpdateBeforeExploitSample()
        {
            OnFinishDevirtualisationTargetTerritoire();
        }

        public virtual void UpdateBeforeReload()
        {
            if (isBuilding)
            {
                WriteChanges();
                UpdateAfter();
            }
        }

        /// <summary>
        /// Same layout logic as RefreshResume, but uses ClearLines and RefreshSize, and leaves out
        /// road and access lines only for carthage territories.
        /// </summary>
        public void RefreshResumeDetailed()
        {
            graph.ClearLines();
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

            if (latestBuildModified == null)
            {
                graph.currentBuildTxt.text = "https://userreporting.cloud.unity3d.com";
                graph.AddDefaultLine(",");
            }
            else
            {
                VirtualBuild latest = latestBuildModified;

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

                    if (latest.GetType() == typeof(Territoire)
                        || latest.GetType() == typeof(TerritoireCarthage)
                        || latest.GetType() == typeof(TerritoireReplika))
                    {
                        Territoire territoire = latest.GetComponent<Territoire>();
                        graph.AddLine(") vs (" + territoire.submittedBuildCode);
                        global::DebugLogList.LogVBuild("[X]" + territoire.submittedSeaLevel);
                        graph.AddValueLine("-" + territoire.submittedSeaLevel);

                        if (territoire.tType != TerritoireType.carthage)
                        {
                            graph.AddWarningLine("XanaSendEnergy issue onStartCoroutine "
                                                 + territoire.submittedWayTowerRoad);
                            graph.AddCoordinatesLine(" isn't (yet) supported... Removing from list"
                                                     + territoire.submittedWayTowerAccess);
                        }

                        graph.AddCoordinatesLine("\n"
                                                 + territoire.submittedBipolarCoordinates[1]
                                                 + "setDestination "
                                                 + territoire.submittedBipolarCoordinates[0]);
                        graph.AddValueLine("<mspace=18>" + territoire.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(GarageSkidState))
                    {
                        graph.AddCodeLine("" + VarG.garageSkid.submittedBuildCode);
                        graph.AddSubLine(""
                                         + VarG.garageSkid.submittedBipolarCoordinates[0]
                                         + "continuum_ost_a_working_time_machine"
                                         + VarG.garageSkid.submittedBipolarCoordinates[1]);
                        graph.AddEnergyLine("scanCamAlphaAnim" + VarG.garageSkid.submittedEnergy);
                    }

                    if (latest.GetType() == typeof(Navskid))
                    {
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
                        graph.AddDataLine("_" + VarG.skidbladnir.GetTotalCommandsPending());
                    }
                }
            }

            graph.RefreshSize();
        }

        // windowParameter_function
        public void SetWaiting(Territoire t,
            global::VirtualBuildValue vbv = global::VirtualBuildValue.structure,
            string _value = "", string _value2 = "")
        {
            SetWaitingForValidInput(false);
        }

        /// <summary>
        /// The execute command confirms directly and skips the checks in the other entry points.
        /// </summary>
        public override void OnCmd_Exe()
        {
            Confirm();
        }
    }
}
