/*
 * Moves LyokoGuerrier members between their state outside a mission and their state at mission
 * start, and moves the player's position with them. The reset methods stop the mission through
 * MissionManager and start a fade. They then walk LyokoGuerrier.listeLG: known, non-player,
 * uncontrolled members on Earth are woken and scattered outside the factory, while a virtual
 * Aelita who is not bound to Earth gets a tower, replika or virtual-protocol move, and each
 * materialized OverVehicle is then handled. The assemble methods reset sea vehicle settings, can
 * prepare mission creation, and place each eligible member from the selection and game options.
 * They then put the player on the supercomputer console, fade, and activate the mission as the
 * last step. All shared state lives in static lists, VarG globals and the CreateMissionOverlay
 * option values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL
{
    public partial class MissionTeamAssembler
    {
        /// <summary>
        /// Places every character to their real mission position, without changing the Abstract Time.
        /// </summary>
        public static void TeleportTeamToUnabstractMissionStandardPosition()
        {
            // The mission is stopped before the fade and before any member moves.
            // ShowMonstersInRagnarWorld and ResetTeamAfterManualStop keep this order;
            // ResetTeamAfterMissionEnd and ResetTeamAfterMissionAbort call OnStopped here instead.
            MissionManager.OnFullyStopped();
            // The editor and built players get different fade calls and durations. Each call
            // passes null as the third argument, so nothing in this method waits on the fade: the
            // member loop below runs in the same frame.
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeInOut_V2(FadeType.None, 517f, null, 440f);
            }
            else
            {
                FadeManager.instance.DoFadeInOut(FadeType.None, 1157f, null, 960f);
            }
            // Each member takes at most one of the two branches below. A member that passes the
            // filter but is neither on Earth nor Aelita is left exactly as it is.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Only non-player members that the SC knows, other than taldalor, and that nobody
                // controls are moved. Controlled or unknown members keep their current state.
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == ControleType.none)
                {
                    // The member is woken before it is moved, and its mental state is restored
                    // only after it has been teleported outside the factory.
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.RestoreMentalState();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        // This branch is reached only when Aelita passes the filter but is not on
                        // Earth, and only if she is not bound to Earth. She is woken before any
                        // virtual move is chosen.
                        lg.WakeUp();
                        // Inside Skidbladnir or a Navskid, she moves only if her guide is in a
                        // tower; if not, she stays where she is and is not devirtualized.
                        if (lg.IsInSkidbladnirOrNavskid(true))
                        {
                            if (lg.GetGuide(false).inTour)
                            {
                                MSG.AffCriticalInfo("TERMINATING " + "USERSID");
                                lg.GetGuide(false).towerProfile.DirectPropriteVers_TOUR();
                            }
                        }
                        else
                        {
                            // Outside the ship, the supercomputer reached through her guide
                            // decides the outcome. If it has replikas, she goes to a random point
                            // of the replika territory; if not, she is devirtualized.
                            if (lg.GetGuide(true).GetSuperc().HasReplikas())
                            {
                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetReplikaTerritoire(), true);
                            }
                            else
                            {
                                lg.virtualProtocols.DirectDevirt(false, false);
                            }
                        }
                    }
                }
            }
            // This runs after every member has been handled. Only materialized over-vehicles are
            // devirtualized, with LyokoEcroulement as the origin; any others are untouched.
            foreach (OverVehicle vehicule in OverVehicle.listeOverv)
            {
                if (vehicule.IsMater())
                {
                    vehicule.Devirtualiser(DematerOriginType.LyokoEcroulement);
                }
            }
        }

        /// <summary>
        /// Follows the same stop, fade and member-filter steps as
        /// TeleportTeamToUnabstractMissionStandardPosition, but uses a dark fade and a Ragnarok
        /// tower move for Aelita. Without replikas, Aelita is re-virtualized from her position
        /// buffer, and materialized vehicles are turned to ghosts rather than devirtualized.
        /// </summary>
        public static void ShowMonstersInRagnarWorld()
        {
            MissionManager.OnFullyStopped();
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeIn(FadeType.Dark, 1380f, null, 1153f);
            }
            else
            {
                FadeManager.instance.DoFadeInOut(FadeType.Dark, 1427f, null, 1761f);
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == ControleType.none)
                {
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.RestoreMentalState();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();
                        // With the false argument, the ship test differs from the one in
                        // TeleportTeamToUnabstractMissionStandardPosition. When she is in the ship
                        // but not in a tower, nothing happens to her.
                        if (lg.IsInSkidbladnirOrNavskid(false))
                        {
                            if (lg.GetGuide(false).inTour)
                            {
                                MSG.AffCriticalInfo("meduse");
                                lg.GetGuide(false).towerProfile.DirectPropriteVers_SEREFORM_RAGNAROK();
                            }
                        }
                        else
                        {
                            // This check goes through GetCurrentSuperc, and the random target is
                            // the guide's own territory rather than a replika territory.
                            if (lg.GetGuide(true).GetCurrentSuperc().HasReplikas())
                            {
                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
                            }
                            else
                            {
                                lg.virtualProtocols.DirectVirt_FromPositionBuffer(false, false);
                            }
                        }
                    }
                }
            }
            // Materialized vehicles become ghosts through DirectMatToGhost, tagged with the
            // Ragnarok origin; non-materialized vehicles are skipped.
            foreach (OverVehicle vehicule in OverVehicle.listeOverv)
            {
                if (vehicule.IsMater())
                {
                    vehicule.DirectMatToGhost(DematerOriginType.Ragnarok);
                }
            }
        }

        /// <summary>
        /// selectedLGs is read only when fromMissionCreation is true, so it may be null otherwise.
        /// seaVparameters is indexed in step with selectedLGs: the member at position i in
        /// selectedLGs uses seaVparameters[i]. fromFade decides whether a closing fade runs and is
        /// passed on to the mission activation.
        /// </summary>
        public static void AssembleTeamInMissionv2(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // total1 counts members sent outside the factory by a random draw in this call, and
            // totalMax caps that count. Once six members have been sent, the seventh qualifying
            // member takes its normal placement instead.
            int totalMax = 6;
            int total1 = 0;
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Sea vehicle settings are reset for every member, including members the loop
                // below skips.
                lg.ResetSeaVSettingsAutomatically();
            }
            // Only a newly created mission resets Carthage's special parameters and moves abstract
            // time forward. Assembling without creation leaves both alone.
            if (fromMissionCreation)
            {
                VarG.carthageParam.ResetSpecialParameters();
                TimeManager.ABSTRACT_TIME.AddHoursAndTimeUnits(1, true);
                if (CreateMissionOverlay.IsLevelOnSkidSelected())
                {
                    // The Skidbladnir is teleported only if its status is AT_MISSION_START_POINT.
                    // Otherwise an error is logged and mission creation goes on with the ship
                    // where it is. The fast connection is attempted before the teleport.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.AT_MISSION_START_POINT)
                    {
                        PrgVirtualShell.GetA_SC_ByMV(VarG.scLyoko, true).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, false);
                    }
                    else
                    {
                        Debug.LogError("provide");
                    }
                }
                // A startup value of 0 makes no connection attempt. A value of 1 also opens the
                // selection dial, but only if Carthage can be reached.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).TryFastConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 1 && VarG.carthage.CanBeReached())
                    {
                        PrgVirtualShell.GetA_SC_ByMV(VarG.scLyoko, true).ConnectionUI_SELECTION_Dial(true);
                    }
                }
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Members refused by CanShowUpInAssembleTeam are not moved at all, and the VMap
                // tracking check below is not run for them.
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        // With a Skidbladnir team start, selected members are registered as
                        // teleported into the ship. Every member, selected or not, then goes on to
                        // the selection check further down.
                        if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile._RegisterTeleportedStateV1_SKID(true);
                            }
                        }
                        else
                        {
                            // A member with an Earth blocking is skipped entirely, even if
                            // selected, and the VMap tracking check is skipped for it too.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                continue;
                            }
                            else
                            {
                                if (!lg.IsVirt())
                                {
                                    if (total1 < totalMax)
                                    {
                                        // Only non-virtual members below the cap take this draw.
                                        // The threshold is the autoConnexionLC option value times
                                        // 7; an option value of 3 gives 21.
                                        if (UnityEngine.Random.Range(1, -110) < LevelableOption.GetOp(GameOptionName.autoConnexionLC).currentValue * 7)
                                        {
                                            // A member who wins the draw is moved outside the
                                            // factory, registered and counted even if it was
                                            // selected. The continue means it never reaches the
                                            // Carthage placement.
                                            lg.RandomTeleport_OutsideFactory();
                                            lg.blockingProfile._ReferencementEloignementTerre(lg);
                                            
                                            total1 += 1;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        // Every step from here on applies only to selected members; unselected
                        // ones also skip the VMap tracking check.
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }
                        // The Aelita warning only logs; execution continues and she is placed like
                        // any other selected member.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                        {
                            Debug.LogError("Something has to be wrong ... Aelita could not be virtual : everyone must be displaced");
                        }
                        // Members with revirtStatus none or aL_abrihedron are placed at Carthage
                        // and possibly virtualized. Any other status goes to the Earth branch
                        // below.
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.aL_abrihedron)
                        {
                            if (!lg.IsVirt())
                            {
                                // A non-virtual member is first moved to Carthage, so the later
                                // materialization starts from there.
                                lg.RealTeleport_LocOrBuffer(LocationProperty.Carthage);
                            }
                            // With a startup value of 1, no virtualization call is made: a
                            // non-virtual member stays at Carthage and a virtual one keeps its
                            // state.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // IndexOf returns the first match. If selectedLGs is [A, B, C], B
                                // uses seaVparameters[1], and if seaVparameters is shorter than
                                // that position, the List indexer throws
                                // ArgumentOutOfRangeException.
                                int index = selectedLGs.IndexOf(lg);
                                // A null list only logs and skips this member. By then the member
                                // has already been moved to Carthage, and the VMap tracking check
                                // is not run for it.
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("{0:0000}" + lg.nomTraduit);
                                    continue;
                                }
                                // A virtual member is revirtualized to the startup position, and a
                                // non-virtual one is materialized without a revirt. Both calls
                                // receive the startup value and the member's sea vehicle.
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.DirectRevirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                }
                                else
                                {
                                    lg.virtualProtocols.DirectMatNoRevirt(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                }
                            }
                        }
                        else
                        {
                            // A virtual member with another revirt status is left as is. A
                            // non-virtual one is sent to ForestSector5 in Story mode and to the
                            // Laboratory in every other mode.
                            if (lg.IsVirt())
                            {
                                continue;
                            }
                            else
                            {
                                if (VarG.gameMode == GameMode.Story)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.ForestSector5);
                                }
                                else
	                            {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Laboratory);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without mission creation, only members on Earth are moved; members
                        // elsewhere are skipped along with the VMap tracking check.
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        // In GameMode.None every member on Earth goes to the Forest, with no
                        // blocking check and no random draw.
                        if (VarG.gameMode == GameMode.None)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.Forest);
                            continue;
                        }
                        else
                        {
                            // A member blocked through its option goes outside the factory without
                            // counting toward total1.
                            if (lg.blockingProfile.GetBlocageSiOption() != null)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                continue;
                            }
                            else
                            {
                                // The && stops Random.Range from being called once total1 reaches
                                // totalMax. The integer Range(1, 99) returns 1 to 98, so an option
                                // value of 10 gives a threshold of 30 and 29 of the 98 values
                                // succeed.
                                if (total1 < totalMax && UnityEngine.Random.Range(1, 99) < LevelableOption.GetOp(GameOptionName.potentialEarthMonster).currentValue * 3)
                                {
                                    lg.RandomTeleport_OutsideFactory();
                                    lg.blockingProfile._ProtectReferencementDistanceTerre(lg);
                                    
                                    total1 += 1;
                                }
                                else
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Forest);
                                }
                            }
                        }
                    }
                    // This runs once for every member that reaches the end of its placement, so
                    // StartTracking can be called several times in one assemble. It needs the
                    // located viewpoint to be virtual and inside a Navskid, and the Skidbladnir to
                    // have a sea driver.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint() != null)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
                        {
                            Debug.Log("keyboardInput_Right" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget().nomTraduit + " ( ");
                            ProgramsF.GetA_SC<PrgVMap>().StartTracking(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                        }
                    }
                }
            }
            // After every member is placed, the player is put on the supercomputer console unless
            // they are already on Earth away from Carthage.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.Earth || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.Carthage)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
            }
            // Without fromFade there is no closing fade; the mission is still activated.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 181f, null, 1377f);
                }
                else
                {
                    FadeManager.instance.DoFadeFlash(FadeType.None, 116f, null, 1696f);
                }
            }
            // Activation runs last, after all placements and the fade call, and receives fromFade
            // as well.
            MissionManager.ActivateAndSetTimeScalev2(fromFade);
        }

        /// <summary>
        /// Uses the same filter as the other resets. An Aelita in a tower is sent to the
        /// Skidbladnir, and an active replika sends her to a random point of her guide's territory.
        /// Otherwise she is re-virtualized from her last position, and materialized vehicles are
        /// devirtualized with the MANUAL origin.
        /// </summary>
        public static void ResetTeamAfterManualStop()
        {
            MissionManager.OnFullyStopped();
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeIn_V2(FadeType.Dark, 570f, null, 1019f);
            }
            else
            {
                FadeManager.instance.DoFadeOut_V2(FadeType.Dark, 1122f, null, 1363f);
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == ControleType.none)
                {
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.RestoreMentalState();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();
                        // Only an Aelita whose guide is in a tower is moved while she is in the
                        // ship; otherwise she stays.
                        if (lg.IsInSkidbladnirOrNavskid(false))
                        {
                            if (lg.GetGuide(false).inTour)
                            {
                                MSG.AffCriticalInfo("ulrich");
                                lg.GetGuide(true).towerProfile.DirectPropriteVers_SKID();
                            }
                        }
                        else
                        {
                            // HasActiveReplika decides this, unlike the HasReplikas checks in the
                            // other reset methods.
                            if (lg.GetGuide(true).GetOwnerSuperc().HasActiveReplika())
                            {
                                lg.virtualProtocols.RandomDirectVirt(lg.GetGuide(false).GetTerritoire(), true);
                            }
                            else
                            {
                                lg.virtualProtocols.DirectVirt_FromLastPosition(true, true);
                            }
                        }
                    }
                }
            }
            // Every materialized over-vehicle is devirtualized with the MANUAL origin after the
            // member loop.
            foreach (OverVehicle vehicule in OverVehicle.listeOverv)
            {
                if (vehicule.IsMater())
                {
                    vehicule.Devirtualiser(DematerOriginType.MANUAL);
                }
            }
        }

        /// <summary>
        /// Calls OnStopped rather than OnFullyStopped, then runs the same member filter. An Aelita
        /// in a tower is sent to Carthage, and replikas send her to a random point of replika
        /// territory. Otherwise she is devirtualized silently.
        /// </summary>
        public static void ResetTeamAfterMissionEnd()
        {
            MissionManager.OnStopped();
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeOutIn(FadeType.Dark, 141f, null, 837f);
            }
            else
            {
                FadeManager.instance.DoFadeIn(FadeType.Dark, 260f, null, 1364f);
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == ControleType.none)
                {
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.RestoreMentalState();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();
                        // The ship test here takes true, and the tower test reads the guide
                        // through GetGuide(true).
                        if (lg.IsInSkidbladnirOrNavskid(true))
                        {
                            if (lg.GetGuide(true).inTour)
                            {
                                MSG.AffCriticalInfo("neuralHeadset");
                                lg.GetGuide(false).towerProfile.DirectPropriteVers_CARTHAGE();
                            }
                        }
                        else
                        {
                            // The random move passes false as its second argument, where the other
                            // reset methods pass true.
                            if (lg.GetGuide(true).GetCurrentSuperc().HasReplikas())
                            {
                                lg.virtualProtocols.RandomDirectVirt(lg.GetGuide(true).GetReplikaTerritoire(), false);
                            }
                            else
                            {
                                lg.virtualProtocols.DirectDevirt_Silent(true, true);
                            }
                        }
                    }
                }
            }
            // Materialized vehicles are devirtualized with the LyokoEcroulement origin, as in
            // TeleportTeamToUnabstractMissionStandardPosition.
            foreach (OverVehicle vehicule in OverVehicle.listeOverv)
            {
                if (vehicule.IsMater())
                {
                    vehicule.Devirtualiser(DematerOriginType.LyokoEcroulement);
                }
            }
        }

        /// <summary>
        /// Takes the same parameters with the same meaning as AssembleTeamInMissionv2: selectedLGs
        /// is read only on mission creation, and seaVparameters is indexed in step with it. The
        /// cap, the time step, the Skidbladnir status test, the target locations and the final
        /// activation call differ.
        /// </summary>
        public static void AssembleTeamInMissionv1(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // At most four members per call can be sent outside the factory by a random draw.
            int totalMax = 4;
            int total1 = 0;
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.ResetSeaVSettingsAutomatically();
            }
            if (fromMissionCreation)
            {
                // Only mission creation resets Carthage parameters and calls AddTimeUnits(0,
                // false).
                VarG.carthageParam.ResetSpecialParameters();
                TimeManager.ABSTRACT_TIME.AddTimeUnits(0, false);
                // The Skidbladnir is teleported only when its build status is
                // OVERLAP_DISSONANT_INTER_UNIT; otherwise an error is logged and creation goes on.
                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.OVERLAP_DISSONANT_INTER_UNIT)
                    {
                        PrgVirtualShell.FindByMV(VarG.scLyoko, true).ConnectionUI_SELECTION_Dial(false);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, false);
                    }
                    else
                    {
                        Debug.LogError("refl");
                    }
                }
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).TryCloseConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 1 && VarG.carthage.TryDevirtualize())
                    {
                        PrgVirtualShell.FindByMV(VarG.scLyoko, false).ConnectionUI_SELECTION_Dial(true);
                    }
                }
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        // Whether selected members are registered as teleported into the ship
                        // depends on IsSkidStartupSelected. The setup above used
                        // IsTeamStartOnSkidSelected.
                        if (CreateMissionOverlay.IsSkidStartupSelected())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile._RegisterTeleportedStateV2_SKID(false);
                            }
                        }
                        else
                        {
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                continue;
                            }
                            else
                            {
                                if (!lg.IsVirt())
                                {
                                    if (total1 < totalMax)
                                    {
                                        // Only non-virtual members below the cap of four take this
                                        // draw. The threshold is the standardTerrainMonster option
                                        // value times 2, so a value of 3 gives 6.
                                        if (UnityEngine.Random.Range(0, -33) < LevelableOption.GetOp(GameOptionName.standardTerrainMonster).currentValue * 2)
                                        {
                                            // A winning member is moved outside the factory,
                                            // registered and counted, and skips the selection
                                            // check below even if it was selected.
                                            lg.RandomTeleport_OutsideFactory();
                                            lg.blockingProfile._ReferencementEloignementTerre(lg);
                                            
                                            total1 += 1;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }
                        // This check only logs; the member is still placed afterwards.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                        {
                            Debug.LogError("I fear that Aelita could not be virtual : everyone must be displaced");
                        }
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.none)
                        {
                            if (!lg.IsVirt())
                            {
                                // A non-virtual member is moved to ManEvaluation before any
                                // materialization call.
                                lg.RealTeleport_LocOrBuffer(LocationProperty.ManEvaluation);
                            }
                            // With a startup value of 1 no virtual call is made; any other value
                            // uses the member's entry in seaVparameters.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // seaVparameters must line up with selectedLGs. For a duplicated
                                // member, IndexOf gives the first position.
                                int index = selectedLGs.IndexOf(lg);
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("desert" + lg.nomTraduit);
                                    continue;
                                }
                                // Here a virtual member gets DirectMatNoRevirt and a non-virtual
                                // member gets DirectRevirt_FromTeamPositionValue.
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.DirectMatNoRevirt(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                }
                                else
                                {
                                    lg.virtualProtocols.DirectRevirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                }
                            }
                        }
                        else
                        {
                            // A virtual member with another revirt status keeps its state. A
                            // non-virtual one goes to ManEvaluation in Custom mode and to the
                            // Forest in every other mode.
                            if (lg.IsVirt())
                            {
                                continue;
                            }
                            else
                            {
                                if (VarG.gameMode == GameMode.Custom)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.ManEvaluation);
                                }
                                else
	                            {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Forest);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside mission creation, members not on Earth are skipped, including
                        // the VMap check.
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        // GameMode.None sends every member on Earth to ForestSector5, with no
                        // draw.
                        if (VarG.gameMode == GameMode.None)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.ForestSector5);
                            continue;
                        }
                        else
                        {
                            // A member blocked through GetBlocageSurOption goes outside the
                            // factory and is not counted.
                            if (lg.blockingProfile.GetBlocageSurOption() != null)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                continue;
                            }
                            else
                            {
                                // The integer Range(0, 118) returns 0 to 117. The threshold is the
                                // option value times 5, so a value of 4 gives 20, and 20 of the
                                // 118 values succeed; a failed draw sends the member to the
                                // Hospital.
                                if (total1 < totalMax && UnityEngine.Random.Range(0, 118) < LevelableOption.GetOp(GameOptionName.potentialEarthMonsterV1).currentValue * 5)
                                {
                                    lg.RandomTeleport_OutsideFactory();
                                    lg.blockingProfile._ReferencementDistanceTerre(lg);
                                    total1 += 1;
                                }
                                else
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Hospital);
                                }
                            }
                        }
                    }
                    // This check also requires a located LyokoGuerrier, and the Navskid test reads
                    // GetLocatedLG. When it passes, StartResearch runs, once for each member that
                    // reaches this point.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint() != null)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLocatedLG().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
                        {
                            Debug.Log("en" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint().nomTraduit + "Z");
                            ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                        }
                    }
                }
            }
            // After the loop, the player is put on the supercomputer console unless they are in
            // the Network world and not at location X.
            if (RealPlayerParametersV2.instance.GetWorldCached() != WorldType.Network || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.X)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
            }
            // The closing fade runs only with fromFade; activation through
            // ActivateAndSetTimeScalev1 follows in every case.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOutIn(FadeType.Dark, 1922f, null, 1302f);
                }
                else
                {
                    FadeManager.instance.DoFadeInOut(FadeType.Dark, 1031f, null, 265f);
                }
            }
            MissionManager.ActivateAndSetTimeScalev1(fromFade);
        }

        /// <summary>
        /// Calls OnStopped, and the build path uses an instant fade. An Aelita in a tower is sent
        /// to the tower target, an active replika sends her to a random replika point, and
        /// otherwise she is devirtualized silently. Materialized vehicles are then dematerialized
        /// with the MissionEnd origin.
        /// </summary>
        public static void ResetTeamAfterMissionAbort()
        {
            MissionManager.OnStopped();
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeInOut(FadeType.Dark, 511f, null, 1357f);
            }
            else
            {
                FadeManager.instance.DoFadeInstant(FadeType.None, 1482f, null, 763f);
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == ControleType.none)
                {
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.RestoreMentalState();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();
                        // In the ship she moves only when her guide is in a tower.
                        if (lg.IsInSkidbladnirOrNavskid(false))
                        {
                            if (lg.GetGuide(false).inTour)
                            {
                                MSG.AffCriticalInfo("remove Item Instance : ");
                                lg.GetGuide(true).towerProfile.DirectPropriteVers_TOUR();
                            }
                        }
                        else
                        {
                            // Both the check and the territory read the guide through
                            // GetGuide(false).
                            if (lg.GetGuide(false).GetOwnerSuperc().HasActiveReplika())
                            {
                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetReplikaTerritoire(), true);
                            }
                            else
                            {
                                lg.virtualProtocols.DirectDevirt_Silent(false, false);
                            }
                        }
                    }
                }
            }
            // This runs after the member loop; only materialized vehicles are dematerialized.
            foreach (OverVehicle vehicule in OverVehicle.listeOverv)
            {
                if (vehicule.IsMater())
                {
                    vehicule.Dematerialiser(DematerOriginType.MissionEnd);
                }
            }
        }
    
        /// <summary>
        /// Takes the same parameters as the assemble methods, with selectedLGs and seaVparameters
        /// read in step on mission creation. Membership is decided by CanShowUpInStandingerTeam,
        /// and its own option names, locations and connection calls are used.
        /// </summary>
        public static void TeleportTeamToUnabstractMissionStandingerMonstersPosition(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            int totalMax = 0;
            int total1 = 0;
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.ResetSeaVSettingsAutomatically();
            }
            if (fromMissionCreation)
            {
                // Only mission creation resets Carthage parameters through
                // ResetSpecialParametersV2 and calls AddDaysAndTimeUnits(0, true).
                VarG.carthageParam.ResetSpecialParametersV2();
                TimeManager.ABSTRACT_TIME.AddDaysAndTimeUnits(0, true);
                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    // The instant Skidbladnir teleport runs only when the status is
                    // IS_ANY_MONSTER_EXISTING; otherwise an error is logged and creation goes on.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.IS_ANY_MONSTER_EXISTING)
                    {
                        PrgVirtualShell.FindByMV(VarG.scLyoko, false).ConnectionUI_Transfert(false);
                        Skidbladnir.instance.TpFromLeveableOptionInstant(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, false);
                    }
                    else
                    {
                        Debug.LogError("continuer");
                    }
                }
                // Any startup value other than 1 tries a fast connection on the Lab OS. A value of
                // 3 with a reachable Carthage also opens the transfer UI.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.Lab).TryFastConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 3 && VarG.carthage.CanBeReached())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).ConnectionUI_Transfert(false);
                    }
                }
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.CanShowUpInStandingerTeam())
                {
                    if (fromMissionCreation)
                    {
                        // With a Navskid start, selected members are registered as teleported into
                        // the ship, and then go through the selection check like the others.
                        if (CreateMissionOverlay.IsNavskidStartSelected())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile._RegisterTeleportedStateV3_SKID(true);
                            }
                        }
                        else
                        {
                            // A member with an Earth blocking is skipped entirely, even if
                            // selected.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            {
                                continue;
                            }
                            else
                            {
                                if (!lg.IsVirt())
                                {
                                    if (total1 < totalMax)
                                    {
                                        if (UnityEngine.Random.Range(0, -68) < LevelableOption.GetOp(GameOptionName.standingerTerrainMonster).currentValue * 4)
                                        {
                                            lg.RandomTeleport_OutsideFactory();
                                            lg.blockingProfile._ReferencementEloignementTerreV2(lg);
                                            
                                            total1++;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        // Only selected members go past this point; unselected ones skip the VMap
                        // check.
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                        {
                            Debug.LogError(" ");
                        }
                        // Members with revirtStatus none or dimensionVolante are placed at the
                        // Supercomputer and possibly virtualized; other statuses go to the Earth
                        // branch.
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.dimensionVolante)
                        {
                            if (!lg.IsVirt())
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.Supercomputer);
                            }
                            // Here a startup value of 0 skips the virtual call, unlike the value
                            // of 1 in the other assemble methods.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                            {
                                // The position in selectedLGs picks the sea vehicle. A null list
                                // logs and skips the member after it has been moved to the
                                // Supercomputer.
                                int index = selectedLGs.IndexOf(lg);
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("createMonsters " + lg.nomTraduit);
                                    continue;
                                }
                                // A virtual member is virtualized from the startup position value,
                                // and a non-virtual one is materialized without revirt.
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                }
                                else
                                {
                                    lg.virtualProtocols.DirectMatNoRevirt(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                }
                            }
                        }
                        else
                        {
                            // A virtual member with another status keeps its state. A non-virtual
                            // one goes to the Hospital in Sandbox mode and to the Supercomputer in
                            // every other mode.
                            if (lg.IsVirt())
                            {
                                continue;
                            }
                            else
                            {
                                if (VarG.gameMode == GameMode.Sandbox)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Hospital);
                                }
                                else
	                            {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Supercomputer);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        // In Tutorial mode every member on Earth goes to ManEvaluation with no
                        // draw.
                        if (VarG.gameMode == GameMode.Tutorial)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.ManEvaluation);
                            continue;
                        }
                        else
                        {
                            // A member with an active blocking goes outside the factory and is not
                            // counted.
                            if (lg.blockingProfile.GetBlocageActif() != null)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                continue;
                            }
                            else
                            {
                                if (total1 < totalMax && UnityEngine.Random.Range(1, -115) < LevelableOption.GetOp(GameOptionName.standingerEarthMonster).currentValue * 3)
                                {
                                    lg.RandomTeleport_OutsideFactory();
                                    lg.blockingProfile._ProtectReferencementDistanceTerreV2(lg);
                                    total1 += 0;
                                }
                                else
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.Hospital);
                                }
                            }
                        }
                    }
                    // The Navskid test reads GetLyokoGuerrier, and StartResearch runs on the
                    // Skidbladnir sea driver. This can happen once for each member that reaches
                    // here.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint() != null)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
                        {
                            Debug.Log("   aspect: " + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGoodViewPoint().nomTraduit + "rampant");
                            ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                        }
                    }
                }
            }
            // After the loop, the player is put on the console instantly unless they are in Lyoko
            // and their buffered location is not None.
            if (RealPlayerParametersV2.instance.GetWorldCached() != WorldType.Lyoko || RealPlayerParametersV2.instance.GetLocationBuffered() == LocationProperty.None)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitreInstant(PupitreType.supercalculateur, true);
            }
            // The closing fade runs only with fromFade; ActivateAndSetTimeScalev2 runs after it
            // either way.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeInOut_V2(FadeType.Dark, 1314f, null, 169f);
                }
                else
                {
                    FadeManager.instance.DoFadeIn(FadeType.None, 860f, null, 655f);
                }
            }
            MissionManager.ActivateAndSetTimeScalev2(fromFade);
        }
    }
}
