/*
 * Prepares the warriors and the wider game state for a mission start in four variants (Solstice,
 * Katrina, Void, Phynance) that share one shape, and resets that state in FullStop. Each variant
 * first restores every warrior's sea-vehicle name. When called from mission creation, it then
 * resets Carthage parameters and the abstract clock, may place the Skidbladnir, and opens the team
 * module. Next it walks LyokoGuerrier.listeLG once, either placing selected warriors at the chosen
 * team start or scattering Earth-bound ones, with a per-call counter capping how many are sent
 * outside the factory and blocked. Afterwards it may put the player on a pupitre, fades out when
 * fromFade is set, and hands off to MissionManager.StartIt; FullStop reverses this by waking and
 * re-placing warriors and dematerializing vehicles.
 */
using System.Collections.Generic;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
namespace IFSCL
{
    public partial class MissionTeamAssembler
    {
        /// <summary>
        /// Solstice variant. selectedLGs and seaVparameters are read as parallel lists: a warrior's
        /// sea vehicle is taken from the same index the warrior has in selectedLGs. So whenever the
        /// team start value leads to positioning, seaVparameters needs at least as many entries as
        /// selectedLGs. A null seaVparameters is tolerated: each affected warrior is logged and
        /// skipped.
        /// </summary>
        public static void StartMissionAssembly_Solstice(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // num is the cap and num2 the running count of warriors sent outside the factory and
            // blocked. Because num2 starts at 1 and must stay below 4, at most three warriors are
            // scattered per call, counted across the whole loop.
            int num = 4;
            int num2 = 1;
            foreach (LyokoGuerrier lG in LyokoGuerrier.listeLG)
            {
                // Runs for every warrior, including those the loop below skips, so every
                // sea-vehicle name is restored before any placement.
                lG.RollbackSeaVname();
            }
            if (fromMissionCreation)
            {
                // Mission-creation setup happens before the warrior loop, so Carthage parameters,
                // the clock and the Skidbladnir are in place when warriors are positioned.
                VarG.carthageParam.SetupFromMissionStart();
                TimeManager.ABSTRACT_TIME.SetTime(0, useUpdateDate: false);
                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    // The Skidbladnir is placed only when its status is onTowerINcomplete. A fast
                    // connection through the Lyoko virtual shell is tried first, then the
                    // Skidbladnir is teleported from the skidOnMissionStartup value as a non-full
                    // setup. In any other status only an error is logged and the mission still
                    // starts.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.onTowerINcomplete)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(useMA: false);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, isFull: false);
                    }
                    else
                    {
                        Debug.LogError("Monoscan / OnTowerInComplete");
                    }
                }
                // A team start value of 1 skips the team module; any other value opens it on the
                // real-screen connection program. Value 5 also opens the Carthage scan, but only
                // if Carthage can switch rooms.
                int currentValue = CreateMissionOverlay.teamOnMissionStartup.currentValue;
                if (currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.REALSCREEN).OpenTeamModule();
                    if (currentValue == 5 && VarG.carthage.CanSwitchRoom())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).OpenCarthageScanFromStart(isClosingForfeited: true);
                    }
                }
            }
            // Single pass over every warrior. Warriors for which CanShowUpInAssembleTeam is false
            // are skipped before any placement and before the map check at the end of the
            // iteration.
            foreach (LyokoGuerrier lG2 in LyokoGuerrier.listeLG)
            {
                if (!lG2.CanShowUpInAssembleTeam())
                {
                    continue;
                }
                if (fromMissionCreation)
                {
                    // When the team starts on the Skidbladnir, selected warriors only get a
                    // monoscan block set here. Every warrior then goes on to the selection test,
                    // bypassing the random scattering.
                    if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                    {
                        if (selectedLGs.Contains(lG2))
                        {
                            lG2.blockingProfile.SetSurMonoscanBlock(isActive: true);
                        }
                    }
                    else
                    {
                        // A warrior already holding an Earth block (blocageSurTerre) is skipped
                        // entirely, even if selected. It is neither placed nor reaches the map
                        // check.
                        if (lG2.blockingProfile.blocageSurTerre != null)
                        {
                            continue;
                        }
                        // Only non-virtual warriors can be scattered, and only while the counter
                        // is under the cap. A random roll is compared with the tourRestart option
                        // value times 8. On success the warrior is teleported outside the factory,
                        // blocked in terms of the team and counted. The continue then keeps it out
                        // of the team even if it was selected.
                        if (!lG2.IsVirt() && num2 < num && Random.Range(1, -103) < LevelableOption.GetOp(GameOptionName.tourRestart).currentValue * 8)
                        {
                            lG2.RandomTeleport_OutsideFactory();
                            lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                            num2++;
                            continue;
                        }
                    }
                    // From here on, only warriors listed in selectedLGs are positioned.
                    if (!selectedLGs.Contains(lG2))
                    {
                        continue;
                    }
                    // This only logs; Aelita is then processed like any other selected warrior.
                    if (lG2 == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
                    {
                        Debug.LogError("thisisthenewway");
                    }
                    // Only devirtualized or immediately waking warriors are sent to the team
                    // start; all other selected warriors fall to the else branch.
                    if (lG2.revirtStatus == RevirtStatus.DEVIRTED || lG2.revirtStatus == RevirtStatus.WAKINGUP_IMMEDIATE)
                    {
                        // Non-virtual warriors are first moved to the factory center, so the
                        // team-position call below starts from there.
                        if (!lG2.IsVirt())
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.REALFACTORYCENTER);
                        }
                        if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                        {
                            // num3 pairs the warrior with its sea vehicle. For example, with
                            // selectedLGs [A, B, C] and warrior C, num3 is 2 and seaVparameters[2]
                            // is used. IndexOf returns the first match, so a warrior listed twice
                            // uses one entry.
                            int num3 = selectedLGs.IndexOf(lG2);
                            // Without a sea-vehicle list, the warrior is logged and the continue
                            // also skips the map check at the end of the iteration.
                            if (seaVparameters == null)
                            {
                                Debug.LogError("II_" + lG2.nomTraduit);
                                continue;
                            }
                            else if (lG2.IsVirt())
                            {
                                lG2.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                            else
                            {
                                lG2.virtualProtocols.MoveInMission_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                        }
                    }
                    else
                    {
                        // Selected warriors in any other revirt state are left where they are if
                        // virtual. Otherwise they are placed on Earth by game mode: DEPOTBOT when
                        // the mode is None, FRIGO for any other mode.
                        if (lG2.IsVirt())
                        {
                            continue;
                        }
                        if (VarG.gameMode == GameMode.None)
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTBOT);
                        }
                        else
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.FRIGO);
                        }
                    }
                }
                else
                {
                    // Outside mission creation, only warriors on Earth are handled; all others
                    // skip both placement and the map check.
                    if (!lG2.IsOnEarth())
                    {
                        continue;
                    }
                    // In Custom mode every Earth warrior goes to the factory center, with no block
                    // check and no random roll.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.REALFACTORYCENTER);
                        continue;
                    }
                    // A warrior already under a monoscan block is sent outside the factory without
                    // counting toward the cap.
                    if (lG2.blockingProfile.GetOnMonoscanBlock() != null)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        continue;
                    }
                    // Uses the same capped roll as the creation path, but with xanatifDamage times
                    // 6. It applies to every Earth warrior, selected or not. Warriors that fail
                    // the roll, or arrive once the cap is reached, go to DEPOTBOT.
                    if (num2 < num && Random.Range(0, -30) < LevelableOption.GetOp(GameOptionName.xanatifDamage).currentValue * 6)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                        num2++;
                    }
                    else
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTBOT);
                    }
                }
                // Reached at the end of each iteration that did not continue. If the virtual map
                // is locating a virtual warrior whose guide is in the Navskid, and the Skidbladnir
                // has a sea driver, the research restarts on the sea driver's coordinates. These
                // conditions do not depend on the current warrior, so the restart can happen on
                // several iterations of one call.
                if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(fromSetter: false).vehicleProfile.inNavskid && !(VarG.skidbladnir.seaDriver == null))
                {
                    Debug.Log("incorrectValue" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "!= GetLyokoDirection().y: ");
                    ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, fromsetter: false));
                }
            }
            // The player is put on the supercalculator pupitre unless they are in the TOUR world
            // at a location other than SUPERCALCULATOR.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.TOUR || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.SUPERCALCULATOR)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
            }
            // Editor and build use different fade-out parameters. When fromFade is false no fade
            // runs here, and the same flag is passed on to StartIt.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 1830f, null, 1050f);
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 728f, null, 1745f);
                }
            }
            // MissionManager.StartIt is called last, after every warrior has been placed.
            MissionManager.StartIt(fromFade);
        }

        /// <summary>
        /// Notifies MissionManager.OnFullyStopped first, then fades out, then resets warriors and
        /// dematerializes vehicles.
        /// </summary>
        public static void FullStop()
        {
            MissionManager.OnFullyStopped();
            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeOut(FadeType.None, 917f, null, 1705f);
            }
            else
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 1438f, null, 568f);
            }
            foreach (LyokoGuerrier lG in LyokoGuerrier.listeLG)
            {
                // The player, unknown characters, the one held in VarG.taldalor and characters whose
                // controle is not 0 are never touched here.
                if (lG.isPlayer || !lG.isKnownFromSC || lG == VarG.taldalor || lG.controle != 0)
                {
                    continue;
                }
                // Earth warriors are woken, teleported to a random spot outside the factory, and
                // then passed to TryAddToMonoscanBlock_Simple.
                if (lG.IsOnEarth())
                {
                    lG.WakeUp();
                    lG.RandomTeleport_OutsideFactory();
                    lG.TryAddToMonoscanBlock_Simple();
                }
                else if (lG == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                {
                    lG.WakeUp();
                    if (lG.IsInSkidbladnirOrNavskid(false))
                    {
                        if (lG.GetGuide(fromSetter: false).inTour)
                        {
                            MSG.AffDebugInfo(" - is already possessed - CANCEL");
                            lG.GetGuide(fromSetter: true).towerProfile.ComeBackInSupercalculator();
                        }
                    }
                    else if (lG.GetGuide(fromSetter: true).GetSuperc().IsVirt())
                    {
                        lG.virtualProtocols.DirectVirt_FromSupercalculator(lG.GetGuide(fromSetter: true).GetTerritoire(), true);
                    }
                    else
                    {
                        lG.virtualProtocols.DirectVirt_FromEarthConnexion(false, true);
                    }
                }
            }
            // Every overvehicle that is currently materialized starts dematerializing, with MANUAL
            // as the origin.
            foreach (OverVehicle item in OverVehicle.listeOverv)
            {
                if (item.IsMater())
                {
                    item.StartDematerialisationCoroutine(DematerOriginType.MANUAL);
                }
            }
        }

        /// <summary>
        /// Katrina variant. It follows the Solstice flow, but with a cap of 6 and a counter
        /// starting at 1 (so at most five scattered warriors). It also sets abstract time to 1 with
        /// a date update and places the Skidbladnir as a full setup. Other option names, locations,
        /// flags and fade values differ as well.
        /// </summary>
        public static void StartMissionAssembly_Katrina(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            int num = 6;
            int num2 = 1;
            foreach (LyokoGuerrier lG in LyokoGuerrier.listeLG)
            {
                lG.RollbackSeaVname();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.SetupFromMissionStart();
                TimeManager.ABSTRACT_TIME.SetTime(1, useUpdateDate: true);
                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.onTowerINcomplete)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(useMA: false);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, isFull: true);
                    }
                    else
                    {
                        Debug.LogError("Shrink");
                    }
                }
                int currentValue = CreateMissionOverlay.teamOnMissionStartup.currentValue;
                // Any team start value other than 1 opens the team module. Value 4 also opens the
                // Carthage scan, but only if Carthage can move rooms.
                if (currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.REALSCREEN).OpenTeamModule();
                    if (currentValue == 4 && VarG.carthage.CanMoveRoom())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).OpenCarthageScanFromStart(isClosingForfeited: false);
                    }
                }
            }
            foreach (LyokoGuerrier lG2 in LyokoGuerrier.listeLG)
            {
                if (!lG2.CanShowUpInAssembleTeam())
                {
                    continue;
                }
                if (fromMissionCreation)
                {
                    if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                    {
                        // In this variant the monoscan block of selected warriors is cleared
                        // (isActive false) rather than set.
                        if (selectedLGs.Contains(lG2))
                        {
                            lG2.blockingProfile.SetSurMonoscanBlock(isActive: false);
                        }
                    }
                    else
                    {
                        if (lG2.blockingProfile.blocageSurTerre != null)
                        {
                            continue;
                        }
                        // Random.Range(0, 85) yields 0 to 84. With xanatifPhynance at 10 the
                        // threshold is 50, so 50 of the 85 rolls succeed. Any value of 17 or more
                        // (17 × 5 = 85) makes scattering certain until the cap is reached.
                        if (!lG2.IsVirt() && num2 < num && Random.Range(0, 85) < LevelableOption.GetOp(GameOptionName.xanatifPhynance).currentValue * 5)
                        {
                            lG2.RandomTeleport_OutsideFactory();
                            lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                            num2++;
                            continue;
                        }
                    }
                    if (!selectedLGs.Contains(lG2))
                    {
                        continue;
                    }
                    // The Aelita log here triggers on team start value 0 and, as in the other
                    // variants, does not stop processing.
                    if (lG2 == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                    {
                        Debug.LogError("split");
                    }
                    if (lG2.revirtStatus == RevirtStatus.DEVIRTED || lG2.revirtStatus == RevirtStatus.WAKINGUP_IMMEDIATE)
                    {
                        // Non-virtual warriors are staged at DEPOTMID before being moved into the
                        // mission.
                        if (!lG2.IsVirt())
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTMID);
                        }
                        if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                        {
                            int num3 = selectedLGs.IndexOf(lG2);
                            if (seaVparameters == null)
                            {
                                Debug.LogError("Mdemater" + lG2.nomTraduit);
                                continue;
                            }
                            else if (lG2.IsVirt())
                            {
                                // Whether virtual or not, the warrior is moved with MoveInMission
                                // using its paired sea vehicle.
                                lG2.virtualProtocols.MoveInMission_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                            else
                            {
                                lG2.virtualProtocols.MoveInMission_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                        }
                    }
                    else
                    {
                        if (lG2.IsVirt())
                        {
                            continue;
                        }
                        // Game mode SOLSTICE sends these warriors to MANUFACT; every other mode
                        // sends them to DEPOTBOT.
                        if (VarG.gameMode == GameMode.SOLSTICE)
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.MANUFACT);
                        }
                        else
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTBOT);
                        }
                    }
                }
                else
                {
                    if (!lG2.IsOnEarth())
                    {
                        continue;
                    }
                    // In KATRINA mode every Earth warrior goes to the factory center, and the
                    // block check and roll are skipped.
                    if (VarG.gameMode == GameMode.KATRINA)
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.REALFACTORYCENTER);
                        continue;
                    }
                    if (lG2.blockingProfile.GetOnMonoscanBlock() != null)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        continue;
                    }
                    // The capped roll uses xanaHumanXanatif times 5; warriors that are not
                    // scattered go to DEPOTMID.
                    if (num2 < num && Random.Range(1, -36) < LevelableOption.GetOp(GameOptionName.xanaHumanXanatif).currentValue * 5)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                        num2++;
                    }
                    else
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTMID);
                    }
                }
                // Same map check as the other variants, except that the guide and the sea-driver
                // coordinates are fetched with the setter flag set to true.
                if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(fromSetter: true).vehicleProfile.inNavskid && !(VarG.skidbladnir.seaDriver == null))
                {
                    Debug.Log("apalis" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "");
                    ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, fromsetter: true));
                }
            }
            // Teleports the player to the NONE pupitre with the flag true, unless they are in the
            // KATRINA world at a location other than MAINPUPITRENNC.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.KATRINA || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.MAINPUPITRENNC)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
            }
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 1882f, null, 1380f);
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 773f, null, 1871f);
                }
            }
            MissionManager.StartIt(fromFade);
        }

        /// <summary>
        /// Void variant. Setup differs from the others: Carthage adds to its time counter, and the
        /// clock adds time units instead of being set. The Skidbladnir branch follows
        /// IsMonoscanStartSelected and needs status notCreated. The team module opens on the
        /// supercalculator OS.
        /// </summary>
        public static void StartMissionAssembly_Void(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // With the cap at 1 and the counter starting at 0, at most one warrior can be
            // scattered per call.
            int num = 1;
            int num2 = 0;
            foreach (LyokoGuerrier lG in LyokoGuerrier.listeLG)
            {
                lG.RollbackSeaVname();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.AddTimeCounter();
                TimeManager.ABSTRACT_TIME.AddTimeUnits(0, useUpdateDate: false);
                // Skidbladnir setup here checks the monoscan-start option; the loop below still
                // checks IsTeamStartOnSkidSelected.
                if (CreateMissionOverlay.IsMonoscanStartSelected())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).OpenCarthage(false);
                        Skidbladnir.instance.TryMakeCorrection_Simple(CreateMissionOverlay.skidOnMissionStartup.currentValue, isFull: true);
                    }
                    else
                    {
                        Debug.LogError("TryAttack for waiting LISTED: ");
                    }
                }
                int currentValue = CreateMissionOverlay.teamOnMissionStartup.currentValue;
                // Any team start value other than 1 opens the team module. Value 2 also attempts a
                // fast connection, but only if Carthage can switch rooms.
                if (currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SUPERCALCULATOR).OpenTeamModule();
                    if (currentValue == 2 && VarG.carthage.CanSwitchRoom())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(useMA: true);
                    }
                }
            }
            foreach (LyokoGuerrier lG2 in LyokoGuerrier.listeLG)
            {
                if (!lG2.CanShowUpInAssembleTeam())
                {
                    continue;
                }
                if (fromMissionCreation)
                {
                    if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                    {
                        if (selectedLGs.Contains(lG2))
                        {
                            lG2.blockingProfile.SetSurMonoscanBlock(isActive: false);
                        }
                    }
                    else
                    {
                        if (lG2.blockingProfile.blocageSurTerre != null)
                        {
                            continue;
                        }
                        // A successful roll against xanaNTHperCounter times 7 scatters and blocks
                        // the warrior. This uses up the single slot allowed by the cap.
                        if (!lG2.IsVirt() && num2 < num && Random.Range(0, -87) < LevelableOption.GetOp(GameOptionName.xanaNTHperCounter).currentValue * 7)
                        {
                            lG2.RandomTeleport_OutsideFactory();
                            lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                            num2++;
                            continue;
                        }
                    }
                    if (!selectedLGs.Contains(lG2))
                    {
                        continue;
                    }
                    if (lG2 == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
                    {
                        Debug.LogError("obj_none");
                    }
                    // Unlike the other variants, this accepts WAKINGUP rather than
                    // WAKINGUP_IMMEDIATE alongside DEVIRTED.
                    if (lG2.revirtStatus == RevirtStatus.DEVIRTED || lG2.revirtStatus == RevirtStatus.WAKINGUP)
                    {
                        if (!lG2.IsVirt())
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.REALFACTORYCENTER);
                        }
                        if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                        {
                            int num3 = selectedLGs.IndexOf(lG2);
                            if (seaVparameters == null)
                            {
                                Debug.LogError("selectCat" + lG2.nomTraduit);
                                continue;
                            }
                            else if (lG2.IsVirt())
                            {
                                lG2.virtualProtocols.MoveInMission_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                            else
                            {
                                lG2.virtualProtocols.MoveInMission_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                        }
                    }
                    else
                    {
                        if (lG2.IsVirt())
                        {
                            continue;
                        }
                        // Game mode SOLSTICE sends these warriors to FRIGO; every other mode sends
                        // them to DEPOTTOP.
                        if (VarG.gameMode == GameMode.SOLSTICE)
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.FRIGO);
                        }
                        else
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTTOP);
                        }
                    }
                }
                else
                {
                    if (!lG2.IsOnEarth())
                    {
                        continue;
                    }
                    // In VOID mode every Earth warrior goes to DEPOTMID, and the block check and
                    // roll are skipped.
                    if (VarG.gameMode == GameMode.VOID)
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTMID);
                        continue;
                    }
                    if (lG2.blockingProfile.GetOnMonoscanBlock() != null)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        continue;
                    }
                    // Random.Range(0, 68) yields 0 to 67. With xanaAttackFrequency at 5 the
                    // threshold is 35, so 35 of 68 rolls succeed. Warriors that fail go to
                    // MINAUTVOID.
                    if (num2 < num && Random.Range(0, 68) < LevelableOption.GetOp(GameOptionName.xanaAttackFrequency).currentValue * 7)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                        num2++;
                    }
                    else
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.MINAUTVOID);
                    }
                }
                if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(fromSetter: false).vehicleProfile.inNavskid && !(VarG.skidbladnir.seaDriver == null))
                {
                    Debug.Log("dnaExchangeLimit" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "tour");
                    // Here the map jumps once to the sea driver's coordinates with JumpSingle
                    // instead of restarting the research.
                    ProgramsF.GetA_SC<PrgVMap>().JumpSingle(CRDManager.C(VarG.skidbladnir.seaDriver, fromsetter: true));
                }
            }
            // Teleports the player to the NONE pupitre with the flag false, unless they are in the
            // KATRINA world at a location other than TOURSUPERCALCULATOR.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.KATRINA || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.TOURSUPERCALCULATOR)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, false);
            }
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 258f, null, 872f);
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 1271f, null, 1245f);
                }
            }
            MissionManager.StartIt(fromFade);
        }

        /// <summary>
        /// Phynance variant. It uses a cap of 7 with a counter starting at 1 (at most six scattered
        /// warriors). The Skidbladnir is corrected only when its status is inCreation, as a full
        /// setup with the isFullVariation flag. It positions selected warriors for every team start
        /// value except 0.
        /// </summary>
        public static void StartMissionAssembly_Phynance(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            int num = 7;
            int num2 = 1;
            foreach (LyokoGuerrier lG in LyokoGuerrier.listeLG)
            {
                lG.RollbackSeaVname();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.SetupFromMissionStart();
                TimeManager.ABSTRACT_TIME.SetTime(1, useUpdateDate: true);
                if (CreateMissionOverlay.IsMonoscanStartSelected())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).OpenCarthage(false);
                        // TryMakeCorrection_Simple receives the skidOnMissionStartup value
                        // together with both the full flag and the variation flag.
                        Skidbladnir.instance.TryMakeCorrection_Simple(CreateMissionOverlay.skidOnMissionStartup.currentValue, isFull: true, isFullVariation: true);
                    }
                    else
                    {
                        Debug.LogError("aelita");
                    }
                }
                int currentValue = CreateMissionOverlay.teamOnMissionStartup.currentValue;
                if (currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SUPERCALCULATOR).OpenTeamModule();
                    if (currentValue == 1 && VarG.carthage.CanSwitchRoom())
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(useMA: false);
                    }
                }
            }
            foreach (LyokoGuerrier lG2 in LyokoGuerrier.listeLG)
            {
                if (!lG2.CanShowUpInAssembleTeam())
                {
                    continue;
                }
                if (fromMissionCreation)
                {
                    if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                    {
                        if (selectedLGs.Contains(lG2))
                        {
                            // As in Solstice, selected warriors get their monoscan block set
                            // (isActive true).
                            lG2.blockingProfile.SetSurMonoscanBlock(isActive: true);
                        }
                    }
                    else
                    {
                        if (lG2.blockingProfile.blocageSurTerre != null)
                        {
                            continue;
                        }
                        // The roll compares against xanaPoltergeist times 3 and applies only to
                        // non-virtual warriors below the cap.
                        if (!lG2.IsVirt() && num2 < num && Random.Range(0, -25) < LevelableOption.GetOp(GameOptionName.xanaPoltergeist).currentValue * 3)
                        {
                            lG2.RandomTeleport_OutsideFactory();
                            lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                            num2++;
                            continue;
                        }
                    }
                    if (!selectedLGs.Contains(lG2))
                    {
                        continue;
                    }
                    if (lG2 == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
                    {
                        Debug.LogError("adnBlueAnim");
                    }
                    if (lG2.revirtStatus == RevirtStatus.DEVIRTED || lG2.revirtStatus == RevirtStatus.WAKINGUP_IMMEDIATE)
                    {
                        if (!lG2.IsVirt())
                        {
                            // Non-virtual warriors are staged at DEPOTBOT before being
                            // virtualized.
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTBOT);
                        }
                        // The test is against 0 here, so team start value 1 also leads to
                        // positioning and needs a sea-vehicle entry.
                        if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                        {
                            int num3 = selectedLGs.IndexOf(lG2);
                            if (seaVparameters == null)
                            {
                                Debug.LogError("connectLpAntenna_Anybody" + lG2.nomTraduit);
                                continue;
                            }
                            else if (lG2.IsVirt())
                            {
                                // Both virtual and non-virtual warriors are virtualized directly
                                // at the team position with their paired sea vehicle.
                                lG2.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                            else
                            {
                                lG2.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[num3]);
                            }
                        }
                    }
                    else
                    {
                        if (lG2.IsVirt())
                        {
                            continue;
                        }
                        // Custom mode sends these warriors to DEPOTTOP; every other mode sends
                        // them to MANUFACT.
                        if (VarG.gameMode == GameMode.Custom)
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.DEPOTTOP);
                        }
                        else
                        {
                            lG2.RealTeleport_LocOrBuffer(LocationProperty.MANUFACT);
                        }
                    }
                }
                else
                {
                    if (!lG2.IsOnEarth())
                    {
                        continue;
                    }
                    // In Story mode every Earth warrior goes to the factory center, and the block
                    // check and roll are skipped.
                    if (VarG.gameMode == GameMode.Story)
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.REALFACTORYCENTER);
                        continue;
                    }
                    if (lG2.blockingProfile.GetOnMonoscanBlock() != null)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        continue;
                    }
                    // The capped roll uses xanaRepairhomeClickCount times 3; warriors that are not
                    // scattered go to MANUFACT.
                    if (num2 < num && Random.Range(1, -114) < LevelableOption.GetOp(GameOptionName.xanaRepairhomeClickCount).currentValue * 3)
                    {
                        lG2.RandomTeleport_OutsideFactory();
                        lG2.blockingProfile.SetBlockInTermsOfTeam(lG2);
                        num2++;
                    }
                    else
                    {
                        lG2.RealTeleport_LocOrBuffer(LocationProperty.MANUFACT);
                    }
                }
                if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(fromSetter: false).vehicleProfile.inNavskid && !(VarG.skidbladnir.seaDriver == null))
                {
                    Debug.Log(" " + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "plant");
                    ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, fromsetter: false));
                }
            }
            // Teleports the player to the NONE pupitre with the flag false, unless they are in the
            // REALFACTORY world at a location other than MAINPUPITRE.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.REALFACTORY || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.MAINPUPITRE)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, false);
            }
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 1130f, null, 1110f);
                }
                else
                {
                    FadeManager.instance.DoFadeOut(FadeType.None, 1361f, null, 720f);
                }
            }
            // StartIt runs only after placement, the pupitre teleport and the optional fade have
            // all been issued.
            MissionManager.StartIt(fromFade);
        }
    }
}
