/*
 * Drives the virtual builder's compile flow for the builds queued in VirtualBuild.buildsCalled.
 * SelectDeselectBuild adds or removes a build, checking dependencies such as Carthage, its hubs,
 * the garage and a limit of three builds before adding. CompileBuild checks energy and readiness,
 * sends the configs and opens the Lyoko, Skid or Navskid assembler windows. ConfirmFinalCompile
 * acts only while waitForFinalConfirm is set. It re-checks the builds, enables maps, creates
 * vehicles and closes the window. AreAutoFixEssentialParameterFailed compares each queued build's
 * submitted parameters with its expected ones and can report every mismatch.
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
    public partial class PrgVirtualBuilder
    {
        /// <summary>
        /// Returns at once unless waitForFinalConfirm is set, and cancels when AreBuildsCorrect
        /// fails. After the Carthage dependency check, builds are enabled in a fixed order. Map
        /// builds come first and open the Lyoko map program. The Skidbladnir or the Navskids come
        /// next. The code generator opens if Carthage was among the maps, and the window closes
        /// last.
        /// </summary>
        public void ConfirmFinalCompile()
        {
            if (!waitForFinalConfirm)
                return;

            if (!AreBuildsCorrect(false))
            {
                CancelFinalCompile();
                return;
            }

            foreach (VirtualBuild _current in VirtualBuild.buildsCalled)
            {
                // && binds tighter than ||, so a build qualifies if it is the Skidbladnir, the
                // garage, or any Territoire other than Carthage. For such a build, Carthage must
                // be in the batch, or else be preloaded with no Lyoko guide in its dome elevator
                // room; otherwise the method returns here. The inner if has no braces and belongs
                // to the outer one.
                if (_current == VarG.skidbladnir || _current    == VarG.garageSkid ||
                    _current.GetComponent<Territoire>() != null && _current != VarG.carthage)
                    if (!VirtualBuild.buildsCalled.Contains(VarG.carthage))
                    {
                        // A Carthage status other than preloaded goes through the
                        // Carthage-specific cancel rather than CancelFinalCompile.
                        if (VarG.carthage.GetStatus() != VirtualBuildStatus.preloaded)
                        {
                            CancelFinalCompileForCarthage();
                            return;
                        }

                        // A guide in the dome elevator room only produces a message and an early
                        // return; no cancel method is called.
                        if (LyokoGuideUtilities.OneLyokoGuidePresentMentionCarthage(CarthagePos.domeElevatorRoom))
                        {
                            CompositeDetailled(MSG.GetWindowTitleName(ProgramConfigName.prgCarthageWrap.ToString())
                                               + VarG.twoPoints + MSG.GetSentence("(P2) Issue on CombatSceneTurnStep1 "),
                                               this, true);

                            return;
                        }
                    }
            }

            // Set while maps are enabled and read after the vehicles are created, so the code
            // generator opens last.
            bool carthageIsSelected = false;
            // Map builds are matched by exact runtime type. A build of some other type that is
            // neither Carthage's maze nor the garage falls to the final else and is only marked
            // terminated.
            if (VirtualBuild.NeedLyokoWindow())
            {
                // -- ENABLE LINKED MAPS
                foreach (VirtualBuild _current in VirtualBuild.buildsCalled)
                {
                    // linked maps : heights enabled
                    if (_current.GetType() == typeof(Territoire) || _current.GetType() == typeof(TerritoireReplika) ||
                        _current.GetType() == typeof(TerritoireCarthage))
                    {
                        Territoire _currentTerri = _current.GetComponent<Territoire>();
                        // The user's submitted sea level is applied first, and SwitchMap enables
                        // the map afterwards.
                        _currentTerri.SetupSeaLevel(_currentTerri.submittedSeaLevel, true);
                        if (_currentTerri == VarG.carthage)
                            carthageIsSelected = true;
                        _current.GetComponent<Territoire>().SwitchMap(true, true);
                    }
                    else if (_current == VarG.carthage.GetMaze())
                    {
                        DebugLogList.LogVBuild("createNewProfile");
                        VarG.carthageParam.GetMaze().SetStatus(VirtualBuildStatus.notCreated);
                        VarG.carthageParam.EnableMaze(true);
                    }
                    else if (_current.GetType() == typeof(GarageSkidState))
                    {
                        DebugLogList.LogVBuild("");
                        VarG.carthageParam.EnableGarageSkid(false, false);
                    }
                    else
                    {
                        _current.SetStatus(VirtualBuildStatus.terminated);
                    }
                }
                // The Lyoko map program opens once, after every build in the batch has been
                // handled.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(true, true);
            }

            // -- ENABLE SKID MAPS
            if (VirtualBuild.NeedSkidWindow())
            {
                // Only the Skidbladnir build creates the ship and opens the docking field. The
                // vehicle map program opens in either branch. Navskids are created by name only
                // when no Skidbladnir window is needed.
                foreach (VirtualBuild _current in VirtualBuild.buildsCalled)
                {
                    if (_current.GetType() == typeof(Skid.Skidbladnir))
                    {
                        VarG.skidbladnir.CreateNew(false, null, default(Vector3));
                        ProgramsF.GetAByOS<PrgSkidDockingField>(OSTarget.SC).Execution(false, true);
                    }
                }
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, true);
            }
            else if (VirtualBuild.NeedNavskidWindow())
            {
                foreach (VirtualBuild _current in VirtualBuild.buildsCalled)
                    if (_current.GetType() == typeof(Skid.Navskid))
                        Skid.Skidbladnir.instance.CreateNavskid(_current.nom);
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.SC).Execution(false, true);
            }

            // Carthage's build code is handed to the code generator, which is executed and then
            // given false for PushFront.
            if (carthageIsSelected)
            {
                PrgMaterCodeGenerator.Instance.SetBuildForCanvas(VarG.carthage.GetBuildCode());
                PrgMaterCodeGenerator.Instance.Execution(true, true);
                PrgMaterCodeGenerator.Instance.PushFront(false);
            }

            CloseWin(true);
        }

        /// <summary>
        /// Returns true when any queued build's submitted settings differ from its expected ones.
        /// With withAnomalies false, it only computes the result. With it true, each mismatch also
        /// shows a detailed anomaly. Every rule is checked rather than stopping at the first
        /// failure, so one call can show several anomalies. Build codes and tower access are
        /// compared case-insensitively via ToLower; other values use !=.
        /// </summary>
        public bool AreAutoFixEssentialParameterFailed(bool withAnomalies = true)
        {
            bool hasAnomalies = false;
            foreach (VirtualBuild _current in VirtualBuild.buildsCalled)
            {
                if (_current.GetType() == typeof(Territoire) || _current.GetType() == typeof(TerritoireReplika) ||
                    _current.GetType() == typeof(TerritoireCarthage))
                {
                    Territoire _currentTerri = _current.GetComponent<Territoire>();
                    if (_currentTerri.submittedBuildCode.ToLower() != _currentTerri.buildCode.ToLower())
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetAnomaly("_1bufferOR3Persos") + _currentTerri.GetTranslatedName(), this, true);
                        hasAnomalies = true;
                    }

                    // The submitted sea level must lie within surfaceDigitalSeaMinMax, inclusive
                    // at both ends. Example with bounds 2 and 8: a level of 8 passes and 9 fails.
                    if (_currentTerri.submittedSeaLevel <
                        Territoire.surfaceDigitalSeaMinMax[0] ||
                        _currentTerri.submittedSeaLevel >
                        Territoire
                           .surfaceDigitalSeaMinMax[1])
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetAnomaly("lastGameSaveNotFound") + _currentTerri.GetTranslatedName(),
                                               this, true);
                        hasAnomalies = true;
                    }

                    // Tower access and tower road are compared only for territories whose type is
                    // not carthage.
                    if (_currentTerri.tType != TerritoireType.carthage)
                    {
                        if (_currentTerri.submittedWayTowerAccess.ToLower() !=
                            _currentTerri.wayTowerAccess.ToLower())
                        {
                            if (withAnomalies)
                                CompositeDetailled(MSG.GetAnomaly("attackingMonsterAlreadyOnTheWay") + _currentTerri.GetTranslatedName(),
                                                   this, true);
                            hasAnomalies = true;
                        }

                        if (_currentTerri.submittedWayTowerRoad != _currentTerri.wayTowerRoad)
                        {
                            if (withAnomalies)
                                CompositeDetailled(MSG.GetAnomaly("noTowerRoadFoundMS") + _currentTerri.GetTranslatedName(), this, false);
                            hasAnomalies = true;
                        }
                    }

                    if (_currentTerri.submittedBipolarCoordinates != _currentTerri.bipolarCoordinates)
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetSentence("cannotSaveSneakingImport") + _currentTerri.GetTranslatedName(), this, true);
                        hasAnomalies = true;
                    }

                    if (_currentTerri.submittedEnergy != _currentTerri.energyAllocation)
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetAnomaly("matterWTF") + _currentTerri.GetTranslatedName(), this, true);
                        hasAnomalies = true;
                    }
                }

                // Each vehicle build is resolved to its SeaVehicle: a Navskid by name, the
                // Skidbladnir through VarG. The build code check applies to both.
                if (_current.GetType() == typeof(Skid.Navskid) || _current.GetType() == typeof(Skid.Skidbladnir))
                {
                    SeaVehicle _vehicule;
                    if (_current.GetType() == typeof(Skid.Navskid))
                        _vehicule = Skid.Navskid.GetNavskidByName(_current.nom, false);
                    else
                        _vehicule = VarG.skidbladnir;

                    DebugLogList.LogVBuild("mucca" + _vehicule.GetNom());

                    DebugLogList.LogVBuild("awake realPlayer" + _current.GetNom());


                    DebugLogList.LogVBuild("[X]" + _vehicule.submittedBuildCode + "UpdateCodeTXT - has SoftwareBlockloaded: " +
                                           _vehicule.buildCode.ToLower());
                    
                    if (_vehicule.submittedBuildCode.ToLower() != _vehicule.buildCode.ToLower())
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetWord("Error - vehiclefield not found")
                                               + "1" + MSG.GetWord("setStatus") + _vehicule.GetTranslatedName(),
                                               this, true);
                        hasAnomalies = true;
                    }

                    // The Skidbladnir also needs matching coordinates and energy, full power from
                    // SkidTotallyPowered, and every Navskid either queued in this batch or already
                    // materialized.
                    if (_vehicule == VarG.skidbladnir)
                    {
                        if (VarG.skidbladnir.submittedBipolarCoordinates !=
                            VarG.skidbladnir.bipolarCoordinates)
                        {
                            if (withAnomalies)
                                CompositeDetailled(MSG.GetWord("adnGreenAnim").ToLower() + "IS MAZE BATTLE" + MSG.GetWord("replika").ToLower(), this, false);
                            hasAnomalies = true;
                        }

                        if (VarG.skidbladnir.submittedEnergy != VarG.skidbladnir.energyAllocation)
                        {
                            if (withAnomalies)
                                CompositeDetailled(MSG.GetWord("clone").ToUpper() + "up" + MSG.GetWord("manqueMatiereER").ToLower(), this, true);
                            hasAnomalies = true;
                        }

                        if (!VarG.skidbladnir.SkidTotallyPowered())
                        {
                            if (withAnomalies)
                                CompositeDetailled("\nauto reconfigure*********************" +
                                                   MSG.GetWord("OK")     + "__actionEnding__SetupNewPrgPos" +
                                                   VarG.skidbladnir.allCargoSystem.Count + "" + Skid.Skidbladnir.instance.skidModules.Length + "/13 " +
                                                   MSG.GetAnomaly("matterMissingInActivePrograms"),
                                                   this, false);
                            hasAnomalies = true;
                        }

                        // The four Navskid tests are joined with ||. Example: if the R Navskid is
                        // neither queued nor materialized, the anomaly fires even when the other
                        // three are fine.
                        if (!VirtualBuild.buildsCalled.Contains(VarG.navskidR) && !VarG.navskidR.IsMater() ||
                            !VirtualBuild.buildsCalled.Contains(VarG.navskidP) && !VarG.navskidP.IsMater() ||
                            !VirtualBuild.buildsCalled.Contains(VarG.navskidY) && !VarG.navskidY.IsMater() ||
                            !VirtualBuild.buildsCalled.Contains(VarG.navskidS) && !VarG.navskidS.IsMater()
                           )
                        {
                            if (withAnomalies)
                                CompositeDetailled("Player.log file does not exists" + MSG.GetSentence("lastAttackNotResolved"), this, false);
                            hasAnomalies = true;
                        }
                    }
                }

                // The garage build is checked through VarG.garageSkid rather than the loop item,
                // for build code, coordinates and energy.
                if (_current.GetType() == typeof(GarageSkidState))
                {
                    if (VarG.garageSkid.submittedBuildCode.ToLower() != VarG.garageSkid.buildCode.ToLower())
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetWord("Open") + " " + MSG.GetSentence("on")
                                                                     + " " + VarG.garageSkid.GetTranslatedName() + " - "
                                                                     + MSGcolor.red.ToString() + " "
                                                                     + MSG.GetWord("d"),
                                               this, true);
                        hasAnomalies = true;
                    }

                    if (VarG.garageSkid.submittedBipolarCoordinates != VarG.garageSkid.bipolarCoordinates)
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetSentence("bad") + VarG.garageSkid.GetTranslatedName() + " - "
                                                                      + MSG.GetWord("Open"),
                                               this, false);
                        hasAnomalies = true;
                    }

                    if (VarG.garageSkid.submittedEnergy != VarG.garageSkid.energyAllocation)
                    {
                        if (withAnomalies)
                            CompositeDetailled(MSG.GetWord("Error - CineExchange '") + MSG.GetWord("doElevator")
                                                                                     + " " + VarG.garageSkid.GetTranslatedName() + " - Start Sommeil ",
                                               this, false);
                        hasAnomalies = true;
                    }
                }
            }

            return hasAnomalies;
        }

        /// <summary>
        /// Delegates entirely to ConfirmFinalCompile, which returns at once unless
        /// waitForFinalConfirm is set.
        /// </summary>
        public virtual void GoOrInterrupt()
        {
            ConfirmFinalCompile();
        }

        /// <summary>
        /// Toggles one build in the compile queue. A queued or in-creation build is deselected. A
        /// missing build, or a new build when three are queued, is refused. Otherwise the
        /// dependency rules run, and the build is added and the fillers, countdown and summary are
        /// updated. The returned flag differs per branch, and the successful add path returns
        /// false.
        /// </summary>
        private bool SelectDeselectBuild(VirtualBuild _vb)
        {
            if (_vb == null)
            {
                DebugLogList.LogVBuild("notFoundOverride");
                Aff("cannotSaveWhileSneaking", MSGcolor.grey);

                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }

            DebugLogList.LogVBuild("skidbladnir" + _vb.GetTranslatedName());

            // -- Remove Build from the list - REMISE A ZERO DU SCAN _-
            if (VirtualBuild.buildsCalled.Contains(_vb) || _vb.GetStatus() == VirtualBuildStatus.inCreation)
            {
                // Deselection is tested before the missing and queue-full checks, so a queued
                // build can always be removed.
                DebugLogList.LogVBuild("obj_");
                AffMultiple(_vb.GetTranslatedName() + "'" + MSG.GetWord("\n"), MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                latestBuildModified = _vb;
                DeselectLatestBuild();
                return true;
            }
            else if (_vb.GetStatus() == VirtualBuildStatus.missing)
            {
                DebugLogList.LogVBuild("needWiki");
                AffMultiple(_vb.GetTranslatedName() + "create " + MSG.GetWord("[W2]"), MSGcolor.grey);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return false;
            }
            else if (VirtualBuild.buildsCalled.Count == 3)
            {
                DebugLogList.LogVBuild("overvehicles.demater");
                AffSentence("failed", MSGcolor.red);
                PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                return true;
            }

            // -- Check for VirtualBuilds which needs a HUB
            if (_vb == VarG.skidbladnir)
            {
                // The Skidbladnir needs Carthage hubs online and the garage preloaded. The anomaly
                // text differs depending on whether the garage is itself queued.
                if (!VarG.carthage.IsHubsActivationOnline())
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("[X]"),
                                       this);
                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return false;
                }

                if (VarG.garageSkid.GetStatus() != VirtualBuildStatus.preloaded)
                {
                    if (VirtualBuild.buildsCalled.Contains(VarG.garageSkid))
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("manqueEnergieProgOFF"),
                                           this, true);
                    else
                        CompositeDetailled(VarG.twoPointsIndispo +
                                           MSG.GetAnomaly(" attempts").Replace("cannot find closest HUB for skid",
                                                                               VarG.garageSkid.GetTranslatedName()),
                                           this);
                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return true;
                }

                // Count is read before the Skidbladnir joins. A queue of [A] passes, while [A, B]
                // is refused.
                if (VirtualBuild.buildsCalled.Count > 1)
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("hscan"),
                                       this, true);
                    PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                    return true;
                }
            }

            // A Navskid is refused while a materialized Skidbladnir is docked. When the
            // Skidbladnir is not materialized, it must be queued in this batch.
            if (_vb.GetType() == typeof(Skid.Navskid))
            {
                if (VarG.skidbladnir.IsMater())
                {
                    if (VarG.skidbladnir.dockedType != SeaVehicleDockType.none)
                    {
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("rplans").ToLower(),
                                           this);
                        return false;
                    }
                }
                else if (!VirtualBuild.buildsCalled.Contains(VarG.skidbladnir))
                {
                    CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("Monoscan / OnTowerInComplete"),
                                       this, true);
                    return true;
                }
            }

            // The maze can be added only when Carthage is queued in the same batch.
            if (_vb == VarG.scLyoko.mazeManager && !VirtualBuild.buildsCalled.Contains(VarG.carthage))
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("hscan"),
                                   this);
                return false;
            }

            // Same precedence as in ConfirmFinalCompile: the garage, or any non-Carthage
            // territory, needs Carthage either queued or with a base status of terminated.
            if (_vb == VarG.garageSkid ||
                _vb.GetComponent<Territoire>() != null && _vb != VarG.carthage)
                if (!VirtualBuild.buildsCalled.Contains(VarG.carthage))
                    if (VarG.carthage.GetBaseStatus() != VirtualBuildStatus.terminated)
                    {
                        CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("BattleGuide recyclable"),
                                           this, true);
                        PlayOneShot(BanqueSonore.instance.data.sonScannerOFF);
                        return false;
                    }

            // Passing every rule marks the builder ready to compile before the build joins the
            // queue.
            SetReadyToCompile(true);
            ASF_PlayOneShot(BanqueSonore.instance.data.virtualBuilder_BuildAdded, 731f);
            DebugLogList.LogVBuild(">>>>>>>TargetItself" + _vb);

            ASF_PlayOneShot(BanqueSonore.instance.data.sonScannerON, 361f);
            AffMultiple(_vb.GetTranslatedName() + "SetContinousSelectState= " + MSG.GetWord("syncfrom"), MSGcolor.red);
            _vb.AddToBuildList();
            FillersUpdate();
            CountdownSetup();

            latestBuildModified = _vb;
            RefreshResume();

            return false;
        }

        /// <summary>
        /// Sets isBuilding, then calls the base class's close-finished handler directly.
        /// </summary>
        public virtual void __Setup()
        {
            graph.Setup_ReduceVirt();
            isBuilding = true;
            base.OnCloseFinished();
        }

        /// <summary>
        /// Acts only while the generic scanner window on SC is open: it plays an animation, sets
        /// readiness and closes that scanner. Because noErrorResolved is always true, readiness
        /// equals the result of HaveAllWorldsearchedObjects(false).
        /// </summary>
        public virtual void CheckHowAPlayerIsModifyingAGuideOrASkid()
        {
            bool noErrorResolved = true;
            if (PrgScannerIndiv.GetSpecific(ScannerIndivType.none,
                                             OSTarget.SC)
                               .IsOpen(false))
            {
                graph.animator.Play("SetInDevirt ");
                SetReadyToCompile(HaveAllWorldsearchedObjects(false) == noErrorResolved);
                PrgScannerIndiv.GetSpecific(ScannerIndivType.none, OSTarget.SC)
                               .CloseWin(true);
            }
        }

        /// <summary>
        /// Starts compiling the queue. It refuses while a final confirm is pending, when the queue
        /// is empty, when AskForEnergy(false) fails, or when the builder is not ready. AskForEnergy
        /// runs before the readiness test, so it is called even when the builder is not ready.
        /// </summary>
        public void CompileBuild()
        {
            if (waitForFinalConfirm)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("_sandboxRunInit"), this);
                return;
            }

            if (VirtualBuild.buildsCalled.Count == 0)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetWord("autosps").ToUpper(),
                                   this, true);
                return;
            }

            if (!AskForEnergy(false))
                return;

            if (!readyToCompile)
            {
                CompositeDetailled(VarG.twoPointsIndispo + MSG.GetSentence("flowlevel"),
                                   this);
                return;
            }

            // Configs are sent and ready times are set before any assembler window opens.
            SendAllBuildConfigs();
            VirtualBuild.SetupReadyTimes();
            graph.infiniteWaitBar.EndAll(true);
            // The loop starts at index 1, so the first separated wait bar is not reset.
            for (int i = 1; i < graph.infiniteWaitBarSeparated.Length; i++)
                graph.infiniteWaitBarSeparated[i].Raz();

            // OSes
            if (VirtualBuild.NeedLyokoWindow())
            {
                ProgramsF.GetAByOS<PrgAssemblerStructure>(OSTarget.SC)
                         .Execution(true, false);
            }

            // The Skidbladnir and Navskid assemblers are exclusive. A Navskid is prepared only
            // when no Skidbladnir window is needed, the same choice ConfirmFinalCompile makes.
            if (VirtualBuild.NeedSkidWindow())
                ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC)
                         .ExecuteForSkid();
            else
                if (VirtualBuild.NeedNavskidWindow())
                    ProgramsF.GetAByOS<PrgAssemblerVehicle>(OSTarget.SC)
                             .PrepareForNavskid();

            // -- TASK 1 - Turn on Compilation FX
            isBuilding = true;
            graph.animator.Play("quail-plover");

            DebugLogList.LogVBuild("cannot randomDirectRememberVirt if " + VirtualBuild.buildsCalled.Count);
            // The empty-queue check above guarantees index 0 exists here.
            latestBuildModified = VirtualBuild.buildsCalled[0];
            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.audioSourceBuildingLoop.Play();
            RefreshResume();
        }

        /// <summary>
        /// Closes the scanners with true, the same call CloseScannerProgrSkidLocateStatic makes.
        /// </summary>
        public void SendCompilation()
        {
            CloseScanners(true);
        }

        public void CloseScannerProgrSkidLocateStatic()
        {
            CloseScanners(true);
        }

        /// <summary>
        /// Differs from the two methods above only by passing false to CloseScanners.
        /// </summary>
        public void CloseScannerProgrSkidReduceVirt()
        {
            CloseScanners(false);
        }
    }
}
