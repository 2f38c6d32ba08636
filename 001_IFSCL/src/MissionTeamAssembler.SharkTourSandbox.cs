/*
 * Places every warrior in LyokoGuerrier.listeLG when a mission is created or started, in three
 * variants that share one shape and differ in their options, locations, counters and calls. Each
 * variant first rolls back per-warrior state. Only when fromMissionCreation is set does it reset
 * the clock and time of day, optionally move the Skidbladnir and open the Lyoko connection. A
 * single pass then leaves each warrior blocked, gives it a capped random job, puts it on Earth, or
 * virtualizes it with the SeaVehicle at its selectedLGs index. The player is then taken off any
 * console under a world and location test, an optional fade-out runs, and
 * MissionManager.OnFullyStopped is called last. SandboxRepositionTeam reverses that order: it
 * stops and fades first, then moves bots and devirtualizes materialized overvehicles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using IFSCL;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;

namespace IFSCL
{
    public partial class MissionTeamAssembler
    {

        /// <summary>
        /// fromMissionCreation picks the placement branch inside the loop. selectedLGs must be
        /// non-null when it is true and any warrior passes CanShowUpInAssembleTeam, because
        /// Contains is called on it. seaVparameters is a parallel list matched by position: with
        /// selectedLGs [A, B], B gets seaVparameters[1].
        /// </summary>
        public static void AssembleTeam(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // Caps how many warriors one call can send to a random job. The counter below is
            // shared by both loop branches. Once it reaches the cap, the remaining warriors fall
            // through to normal placement.
            int maximumForcedVirtualizationsOnWorldstart = 5;
            int virtualsOnWorldStart = 0;

            // Runs for every warrior, including ones the loop later skips, so all placement below
            // starts after the rollback.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.RollbackSeaVname();
            }
            // Only the creation path touches the clock, time of day, Skidbladnir and connection; a
            // plain mission start leaves them as they are.
            if (fromMissionCreation)
            {
                VarG.carthageParam.OnClockTimeSkip();

                TimeManager.ABSTRACT_TIME.__SetAbstractTime(0, true); //user will start a mission at this time of day

                // The Skidbladnir is moved only when its status is REAL_IN_SKIDBLADNIR. Any other
                // status just logs an error, and warrior placement still goes ahead.
                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.REAL_IN_SKIDBLADNIR)
                    {
                        // The fast connection is attempted before the Skidbladnir is teleported to
                        // the position chosen in the creation overlay.
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, true);
                    }
                    else
                    {
                        Debug.LogError("dnaIssueRevirtFrontNeeded");
                    }
                }

                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1) //do NOT do when starting with Lyoko closed
                {
                    // For the option values that pass this check, the connection is started before
                    // any warrior is virtualized in the loop below.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.CarthageVSC).StartConnexionLyoko();
                    // Master-code virtualization also needs option value 3 and available master
                    // codes; without codes it is skipped silently.
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 3 && VarG.carthage.HasMaterCodes())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).VirtualizeUsingMasterrocode(true);
                    }
                }
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // A warrior that fails this test is skipped entirely, including the map-locating
                // step at the end of the loop body.
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        // With this start option, selected warriors are unlocked and the
                        // random-job step is skipped for everyone. Unselected warriors then stop
                        // at the selection check below.
                        if (CreateMissionOverlay.IsTeamStartMenuOfSkidSelected())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile.UnLock_Query(true);
                            }
                        }
                        else
                        {
                            // A warrior already blocked on Earth is left as it is, even if
                            // selected, and the continue also skips the map-locating step.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                continue; //do not touch
                            }
                            // Only warriors that are not virtualized can be sent to a random job.
                            // The continue means even a selected warrior that gets a job here is
                            // not placed below.
                            if (!lg.IsVirt() && virtualsOnWorldStart < maximumForcedVirtualizationsOnWorldstart
                                && UnityEngine.Random.Range(0, -27) < LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue * 6)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.Lock_SetTerritoryJob(lg);
                                virtualsOnWorldStart++;
                                continue;
                            }
                        }

                        // Warriors not in selectedLGs stop here, so only the chosen team is placed
                        // or virtualized.
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }

                        // This only logs; Aelita is still placed by the steps below.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth
                            && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                        {
                            Debug.LogError("Fn + F1");
                        }

                        // None and f1_press_sent take the fresh placement path. Any other revirt
                        // status goes to the else, which keeps virtual warriors as they are and
                        // puts the rest on Earth.
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.f1_press_sent)
                        {
                            if (!lg.IsVirt())
                            {
                                // A warrior on Earth is first put at a real location, so it stays
                                // there if virtualization is skipped below.
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_carth_realreal__fake_revirt_vr);
                            }
                            // Option value 1 is the closed-Lyoko start, so warriors stay at the
                            // real location just set.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // selectedLGs.Contains(lg) passed above, so the index is never -1.
                                // It must still be below seaVparameters.Count.
                                int chosenSeaVparameter = selectedLGs.IndexOf(lg);
                                // With no vehicle list, the warrior's name is logged and
                                // virtualization is skipped. The continue also skips the
                                // map-locating step for this warrior.
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("" + lg.nomTraduit);
                                    continue;
                                }
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionValue(
                                        CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[chosenSeaVparameter]);
                                }
                                else
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionValue(
                                        CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[chosenSeaVparameter]);
                                }
                            }
                        }
                        else
                        {
                            if (lg.IsVirt())
                            {
                                continue; //starts virtualized
                            }
                            // Sandbox mode puts non-virtual warriors at robot_creep; every other
                            // mode uses the same location as the fresh placement path.
                            if (VarG.gameMode == GameMode.Sandbox)
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robot_creep);
                            }
                            else
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_carth_realreal__fake_revirt_vr);
                            }
                        }
                    }
                    else //new mission being started
                    {
                        // On a plain mission start only warriors on Earth are handled; the rest,
                        // and their map-locating step, are skipped.
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        // Aftercoma mode sends every Earth warrior to its start location, with no
                        // blocking check or random job.
                        if (VarG.gameMode == GameMode.Aftercoma)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.start_of_aftercoma);
                            continue;
                        }
                        else
                        {
                            // Blocked warriors are moved outside the factory but keep their block.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                continue; //do not touch
                            }
                            // Random.Range(0, 6) returns 0 to 5. With the option at 1 the
                            // threshold is 8, so the test always passes until the cap is reached.
                            // With the option at 0 the threshold is 0, so it never passes.
                            if (virtualsOnWorldStart < maximumForcedVirtualizationsOnWorldstart
                                && UnityEngine.Random.Range(0, 6) < LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue * 8)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                // This branch gives a virtual job, while the creation branch above
                                // gives a territory job.
                                lg.blockingProfile.Lock_SetVirtualJob(lg);
                                virtualsOnWorldStart++;
                            }
                            else
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.ardennes__robots);
                            }
                        }
                    }

                    // This check does not depend on lg, so it repeats for each warrior that
                    // reaches this point. It starts a search on the sea driver's coordinates only
                    // while the located warrior is virtual and inside the Navskid.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null)
                        {
                            if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt())
                            {
                                if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.inNavskid)
                                {
                                    if (VarG.skidbladnir.seaDriver != null)
                                    {
                                        Debug.Log($"noname{ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit}sensors");
                                        ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The player is taken off any console unless it is in the forest world at a location
            // other than the assigned workshop.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.forest
                             || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.forest_castle_workshop_work_assigned)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
            }
            // The fade runs only when the caller asked for one; the editor and built player pass
            // different timings.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 596f, null, 1805f); //short fadeout if testing in editor
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 1839f, null, 1695f);
                }
            }
            // Called last, after every warrior is placed, with the same fromFade flag.
            MissionManager.OnFullyStopped(fromFade);
        }

        /// <summary>
        /// Same flow as AssembleTeam, with a different rollback call, time flag, connection target,
        /// master-code value, shark-start unlock, accepted revirt status and locating call.
        /// selectedLGs and seaVparameters follow the same preconditions.
        /// </summary>
        public static void AssembleTeamSharkTour(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            int maximumForcedVirtualizationsOnWorldstart = 5;
            // The counter starts at 1 against a cap of 5, so at most four warriors get a random
            // job: 1, 2, 3, 4 pass the check and 5 stops it.
            int virtualsOnWorldStart = 1;

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Rolls back virtuality, not the sea vehicle name as AssembleTeam does, for every
                // warrior before placement.
                lg.RollbackVirtuality();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.OnClockTimeSkip();

                TimeManager.ABSTRACT_TIME.__SetAbstractTime(1, false); //user will start a mission at this time of day

                // The Skidbladnir is moved only in REAL_IN_SKIDBLADNIR status; otherwise only an
                // error is logged and placement continues.
                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.REAL_IN_SKIDBLADNIR)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, true);
                    }
                    else
                    {
                        Debug.LogError("RealWorld");
                    }
                }

                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1) //do NOT do when starting with Lyoko closed
                {
                    // The connection is tried on the NormandyVSC target through a fast connection,
                    // not a full start.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.NormandyVSC).TryFastConnexion();
                    // Master-code virtualization here needs option value 0 and available master
                    // codes.
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 0 && VarG.carthage.HasMaterCodes())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).VirtualizeUsingMasterrocode(false);
                    }
                }
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        // With the shark start selected, selected warriors are unlocked with false
                        // and the random-job step is skipped.
                        if (CreateMissionOverlay.IsTeamStartOnSharkSelected())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile.UnLock_Query(false);
                            }
                        }
                        else
                        {
                            // An Earth-blocked warrior is skipped whole, whether or not it was
                            // selected.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                continue; //do not touch
                            }
                            // Only non-virtual warriors below the cap can be sent to a territory
                            // job. The continue keeps them out of team placement.
                            if (!lg.IsVirt() && virtualsOnWorldStart < maximumForcedVirtualizationsOnWorldstart
                                && UnityEngine.Random.Range(1, -101) < LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue * 1)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.Lock_SetTerritoryJob(lg);
                                virtualsOnWorldStart++;
                                continue;
                            }
                        }

                        // Unselected warriors go no further.
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }

                        // This only logs; the same option value 0 also drives master-code
                        // virtualization above.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth
                            && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                        {
                            Debug.LogError("END");
                        }

                        // Here usingTower, not f1_press_sent, joins none on the fresh placement
                        // path.
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.usingTower)
                        {
                            if (!lg.IsVirt())
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.ardennes__robots);
                            }
                            // Option value 1 keeps the team on Earth, so no vehicle is needed.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // Contains succeeded above, so the index is valid in selectedLGs.
                                // seaVparameters must hold at least as many entries.
                                int chosenSeaVparameter = selectedLGs.IndexOf(lg);
                                // A null list logs the name and skips virtualization and the
                                // map-locating step for this warrior.
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("arms" + lg.nomTraduit);
                                    continue;
                                }
                                // Already-virtual warriors use the Build call, and warriors on
                                // Earth use the Value call, with the same option value and
                                // vehicle.
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionBuild(
                                        CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[chosenSeaVparameter]);
                                }
                                else
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionValue(
                                        CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[chosenSeaVparameter]);
                                }
                            }
                        }
                        else
                        {
                            // A warrior that is already virtual keeps its place; only Earth
                            // warriors are moved.
                            if (lg.IsVirt())
                            {
                                continue; //starts virtualized
                            }
                            if (VarG.gameMode == GameMode.TutorialHeliios)
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_gw_real_revirt_towerrev);
                            }
                            else
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_gw_real_revirt_towerrev);
                            }
                        }
                    }
                    else //new mission being started
                    {
                        // Warriors not on Earth are skipped on a plain start.
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        // In TutorialSupercalculator mode every Earth warrior goes to one fixed
                        // location, with no blocking check or random job.
                        if (VarG.gameMode == GameMode.TutorialSupercalculator)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.robots_carth_realreal__fake_revirt_vr);
                            continue;
                        }
                        else
                        {
                            // Blocked warriors are moved outside the factory and keep their block.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                continue; //do not touch
                            }
                            if (virtualsOnWorldStart < maximumForcedVirtualizationsOnWorldstart
                                && UnityEngine.Random.Range(0, -73) < LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue * 3)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.Lock_SetVirtualJob(lg);
                                virtualsOnWorldStart++;
                            }
                            else
                            {
                                // Warriors not sent to a job are put at robots_U.
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_U);
                            }
                        }
                    }

                    // Same locating check as in AssembleTeam, but it ends the search on the sea
                    // driver's coordinates instead of starting one.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null)
                        {
                            if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt())
                            {
                                if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(false).vehicleProfile.inNavskid)
                                {
                                    if (VarG.skidbladnir.seaDriver != null)
                                    {
                                        Debug.Log($"Task_LOAD - CineExchange START{ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit}(higher)");
                                        ProgramsF.GetA_SC<PrgVMap>().ResearchEnd_SensorsTarget(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The player is taken off any console unless it is in the mountain basement world at a
            // cached location other than hostelGrounds.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.dm_gw_mountain_basement
                             || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.hostelGrounds)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
            }
            // The editor uses a dark fade here; the built player uses no fade type, each with its
            // own timings.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 1034f, null, 795f);
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 529f, null, 252f);
                }
            }
            // Runs after placement and the fade request.
            MissionManager.OnFullyStopped(fromFade);
        }

        /// <summary>
        /// Same flow again, with a cap of 6, a different Skidbladnir status test, a hack start
        /// instead of a connection, master codes at value 6, and a virtual job on the creation
        /// path.
        /// </summary>
        public static void AssembleTeamSandbox(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // With the counter starting at 0 and the cap at 6, up to six warriors can get a random
            // job in one call.
            int maximumForcedVirtualizationsOnWorldstart = 6;
            int virtualsOnWorldStart = 0;

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.RollbackVirtuality();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.OnClockTimeSkip();

                TimeManager.ABSTRACT_TIME.__SetAbstractTime(0, false); //user will start a mission at this time of day

                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    // This variant requires status V. It changes the shell with SetIC(false)
                    // rather than trying a fast connection, then teleports with the flags swapped.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.V)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).SetIC(false);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, false);
                    }
                    else
                    {
                        Debug.LogError("kadick");
                    }
                }

                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1) //do NOT do when starting with Lyoko closed
                {
                    // StartHackLyoko is used here, on the CarthageVSC target.
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.CarthageVSC).StartHackLyoko();
                    // Master-code virtualization needs option value 6 and available master codes.
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 6 && VarG.carthage.HasMaterCodes())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).VirtualizeUsingMasterrocode(false);
                    }
                }
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        // With this start option, selected warriors are unblocked through
                        // Debloquer(true) and the random-job step is skipped.
                        if (CreateMissionOverlay.IsTeamStartSandboweSelected())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile.Debloquer(true);
                            }
                        }
                        else
                        {
                            // Earth-blocked warriors are skipped whole.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                continue; //do not touch
                            }
                            // On this path a non-virtual warrior below the cap gets a virtual job
                            // rather than a territory job, and is then kept out of team placement.
                            if (!lg.IsVirt() && virtualsOnWorldStart < maximumForcedVirtualizationsOnWorldstart
                                && UnityEngine.Random.Range(1, -58) < LevelableOption.GetOp(GameOptionName.taldalorHopperOnStartup).currentValue * 8)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.Lock_SetVirtualJob(lg);
                                virtualsOnWorldStart++;
                                continue;
                            }
                        }

                        // Only selected warriors continue.
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }

                        // This only logs, at option value 1; the same value then skips
                        // virtualization below.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth
                            && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
                        {
                            Debug.LogError("Bubble Thought");
                        }

                        // Only a warrior whose revirt status is none takes this path; any other
                        // status goes to the else.
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.none)
                        {
                            if (!lg.IsVirt())
                            {
                                // Earth warriors are first put at the ygray location, where they
                                // stay if virtualization is skipped.
                                lg.RealTeleport_LocOrBuffer(LocationProperty.ygray);
                            }
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // The index is valid because Contains passed; seaVparameters must
                                // be at least as long as selectedLGs.
                                int chosenSeaVparameter = selectedLGs.IndexOf(lg);
                                // A null list logs the name and skips virtualization and the
                                // locating step.
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("UNKNOWN DATA" + lg.nomTraduit);
                                    continue;
                                }
                                // Both cases go through VirtualizeAndSeaTeleport with the option
                                // value and the matched vehicle.
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.VirtualizeAndSeaTeleport(
                                        CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[chosenSeaVparameter]);
                                }
                                else
                                {
                                    lg.virtualProtocols.VirtualizeAndSeaTeleport(
                                        CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[chosenSeaVparameter]);
                                }
                            }
                        }
                        else
                        {
                            // Already-virtual warriors are left in place.
                            if (lg.IsVirt())
                            {
                                continue; //starts virtualized
                            }
                            // ReFr mode uses the aftercoma start location; all other modes use the
                            // fake revirt location.
                            if (VarG.gameMode == GameMode.ReFr)
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.start_of_aftercoma);
                            }
                            else
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_carth_realreal__fake_revirt_vr);
                            }
                        }
                    }
                    else //new mission being started
                    {
                        // Only Earth warriors are placed on a plain start.
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        // With GameMode.None, every Earth warrior goes to ardennes__robots, with
                        // no blocking check.
                        if (VarG.gameMode == GameMode.None)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.ardennes__robots);
                            continue;
                        }
                        else
                        {
                            // Blocked warriors are moved outside the factory and keep their block.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                continue; //do not touch
                            }
                            if (virtualsOnWorldStart < maximumForcedVirtualizationsOnWorldstart
                                && UnityEngine.Random.Range(1, -25) < LevelableOption.GetOp(GameOptionName.taldalorHopperOnStartup).currentValue * 3)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.Lock_SetVirtualJob(lg);
                                virtualsOnWorldStart++;
                            }
                            else
                            {
                                // Warriors not given a job are put at robots_U.
                                lg.RealTeleport_LocOrBuffer(LocationProperty.robots_U);
                            }
                        }
                    }

                    // Repeats for each warrior that reaches it. It ends the search on the sea
                    // driver's coordinates, passing true to the coordinate call where the other
                    // variants pass false.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null)
                        {
                            if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt())
                            {
                                if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(false).vehicleProfile.inNavskid)
                                {
                                    if (VarG.skidbladnir.seaDriver != null)
                                    {
                                        Debug.Log($"co shouldn't be null{ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit}carteGraph_distributeEnd");
                                        ProgramsF.GetA_SC<PrgVMap>().ResearchEnd_SensorsTarget(CRDManager.C(VarG.skidbladnir.seaDriver, true));
                                    }
                                }
                            }
                        }
                    }
                }

            }
            // The player is taken off any console unless the world is none and the cached location
            // is not factory_passerelle_bottom.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.none
                             || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.factory_passerelle_bottom)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
            }
            // The fade is optional; the editor and built player use different timings.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 1824f, null, 1812f);
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 274f, null, 1343f);
                }
            }
            // Called after placement, as in the other variants.
            MissionManager.OnFullyStopped(fromFade);
        }

        /// <summary>
        /// Stops the mission and starts a dark fade before moving anyone, so bots are repositioned
        /// under the fade. No parameters: the set of warriors moved is decided by the filter below.
        /// </summary>
        public static void SandboxRepositionTeam()
        {
            // Called with no argument here, unlike the assemble methods, which pass fromFade.
            MissionManager.OnFullyStopped();

            // The editor uses a shorter dark fade than the built player.
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 0.1f, null, 0f);
            }
            else
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 0.9f, null, 0f);
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Only bots known from SC are moved. The player and Taldalor are never touched.
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == Controle.bot)
                {
                    // Bots on Earth are woken, moved outside the factory and then told the mission
                    // ended, in that order.
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.OnMissionEnds();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();
                        // Inside the Skidbladnir or Navskid, Aelita is not moved; only a set tower
                        // flag is cleared, with a critical message.
                        if (lg.IsInSkidbladnirOrNavskid(false))
                        {
                            if (lg.GetGuide(true).inTour)
                            {
                                MSG.AffCriticalInfo("aelita is tagged in tower but shouldn't, untagging...");
                                lg.GetGuide(true).towerProfile.SetInTourFalse();
                            }
                        }
                        else if (lg.GetGuide(true).GetSuperc().IsReplika())
                        {
                            lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
                        }
                        else
                        {
                            // Every other case gets a general random direct virtualization.
                            lg.virtualProtocols.RandomDirectVirt(false, true);
                        }
                    }
                }
            }
            // Every materialized overvehicle is devirtualized with the mission-start origin,
            // whether or not a bot was moved.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.MISSION_START);
                }
            }
        }
    }
}
