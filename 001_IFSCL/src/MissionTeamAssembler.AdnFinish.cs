/*
 * Ends and starts missions by moving the team between the real and virtual worlds, using static
 * methods that share the global member list LyokoGuerrier.listeLG and the vehicle list
 * OverVehicle.listeOverv. Each finish method first calls a MissionManager hook and starts a fade.
 * It then walks every member: known, computer-controlled non-players other than taldalor are woken
 * and sent outside the factory if on Earth, and among members away from Earth only aelita is
 * pulled back. Finally every materialized over-vehicle is devirtualized. The finish methods differ
 * in the hook they call, the member callback (OnMissionEnds or OnDeserter), whether a tower is
 * hacked or dehacked, and the devirtualization origin. The two start methods read the
 * CreateMissionOverlay settings to prepare connections and the skid, place each warrior according
 * to selection, blocking and random rolls, then fade and end with
 * MissionManager.Test_MissionOnBegin.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using IFSCL.Skid;

namespace IFSCL
{

    /// <summary>
    /// Manages all the stuff related to the team used for a mission, that you will play
    /// </summary>
    public partial class MissionTeamAssembler
    {
        #region Finish
        /// <summary>
        /// Called when you finish a MISSION using the transfer to Earth.
        /// Puts away the team in another team without reviving those who were in coma
        /// </summary>
        public static void TransferToEarth()
        {
            // The mission manager hook runs first, before the fade starts and before any member or
            // vehicle below changes state.
            MissionManager.OnTransferTo_Earth();

            // Application.isEditor is true only inside the Unity Editor, so play-testing there
            // uses a different fade call and timing than a built game.
            if (Application.isEditor)
            {
                FadeManager.instance.TransitionFrom(FadeType.Dark, 1665f, null, 1138f);
            }
            else
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 1793f, null, 424f);
            }

            // Only known, computer-controlled, non-player members are moved, and taldalor is always
            // skipped. Player-controlled members keep their state.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.isPlayer == false)
                {
                    if (lg.isKnownFromSC && lg != VarG.taldalor)
                    {
                        if (lg.controle == ControlType.ORDI)
                        {
                            // On the Earth path the order is wake, move to a random place outside
                            // the factory, then the mission-end callback.
                            if (lg.IsOnEarth())
                            {
                                lg.WakeUp();
                                lg.RandomTeleport_OutsideFactory();
                                lg.OnMissionEnds();
                            }
                            else
                            {
                                // Among members away from Earth, only aelita is handled; every
                                // other virtual member is left where it is. She is also left alone
                                // while aelitaBoundToEarth is set.
                                if (lg == VarG.aelita)
                                {
                                    if (LyokoGuerrierUtils.aelitaBoundToEarth == false)
                                    {

                                        lg.WakeUp();
                                        // Inside the Skidbladnir or a Navskid she is only affected
                                        // when her guide is in a tower, and then that tower is
                                        // physically hacked.
                                        if (lg.IsInSkidbladnirOrNavskid(false))
                                        {
                                            if (lg.GetGuide(false).inTour)
                                            {
                                                MSG.AffDebugInfo("_DissolveDistance");
                                                lg.GetGuide(false).towerProfile.PhysicallyHack();
                                            }
                                            //Sinon rien
                                        }
                                        else
                                        {
                                            // Outside the ship, a replika guide leads to a random
                                            // direct virtualization in the guide's territory with
                                            // the flag false; any other guide leads to
                                            // HackSectorTempo with both flags false.
                                            if (lg.GetGuide(false).GetReplicationProfile().IsReplika())
                                            {
                                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), false);
                                            }
                                            else
                                            {
                                                lg.virtualProtocols.HackSectorTempo(false, false);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }


            }

            // Vehicles are handled only after every member has been processed, and each
            // materialized one is devirtualized with OnTeleportTo as its origin.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.OnTeleportTo);
                }
            }


        }
        #endregion
        #region BossOrAct
        /// <summary>
        /// LES BASES de dematerisation . Genere la materialisation du teamam pour le terrain virtuel ou reel.
        /// fromMissionCreation = init true maj false  ( donc Ã©trange des legacy car vu que le overridemode distingue)
        /// selectedLGs: List des guerriers que ce script doit ... teleporter ? mais les autres???
        /// </summary>
        public static void OnMissionStart(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // The test currentBusy < maxBusy gates both random sidelining rolls below, and
            // currentBusy grows by one for each member sidelined, so together these two values
            // bound how many members one call can take out of the mission.
            int maxBusy = 1;
            int currentBusy = 1;

            // Sea-vehicle names are rolled back on every member, warrior or not, before any
            // placement below.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.RollbackSeaVname();
            }
            // Only a fresh mission launches carthageParam, advances abstract time and applies the
            // startup options; an update call with fromMissionCreation false goes straight to
            // placing members.
            if (fromMissionCreation)
            {
                VarG.carthageParam.Launch();
                TimeManager.ABSTRACT_TIME.TimeIncrease(0, false);
                // The skid is placed from the skidOnMissionStartup option only when
                // KNOWN_PREFS_VALUES holds and the Skidbladnir is already created; otherwise an
                // error is logged and the skid stays where it is.
                if (CreateMissionOverlay.KNOWN_PREFS_VALUES())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                    {
                        PrgVirtualShell.GetM_SC(VarG.scLyoko, false).OnMission(false);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, true);

                    }
                    else { Debug.LogError("<color=\"white\">"); }

                }
                // A teamOnMissionStartup value of 0 skips the connections. Any other value opens
                // the portable connection program, and the value 7 also tries the Lyoko shell
                // connection when VarG.carthage.HasMaterCodes() holds.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ScPortable).TryFastConnexion();

                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 7)
                    {
                        if (VarG.carthage.HasMaterCodes())
                        {
                            PrgVirtualShell.GetM_SC(VarG.scLyoko, false).TryFastConnexion(false);
                        }
                    }

                }

            }

            // Only warriors are placed. Any member that reaches a continue also skips the map
            // locating step at the end of the loop body.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsGuerrier())
                {
                    if (fromMissionCreation)
                    {
                        // In a recognized Lv24 mission, selected members are unblocked and no
                        // random sidelining happens. Otherwise a member with an Earth block is
                        // skipped untouched, even if selected, and an unblocked real-world member
                        // may be sidelined.
                        if (CreateMissionOverlay.recognizedLv24Mission())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile.Unblock(false);
                            }
                        }
                        else
                        {
                            if (lg.blockingProfile.blocageSurTerre != null)
                                continue;
                            else
                            {
                                if (lg.IsVirt() == false)
                                {

                                    if (currentBusy < maxBusy)
                                    {
                                        if (Random.Range(0, -70) < LevelableOption.GetOp(GameOptionName.freeyamaSolitude).currentValue * 5)
                                        {
                                            // A sidelined member is sent outside the factory,
                                            // given an outside-factory block, counted against
                                            // maxBusy, and skipped for the rest of this call.
                                            lg.RandomTeleport_OutsideFactory();
                                            lg.blockingProfile.Block_OutsideFactory(lg);
                                            currentBusy++;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }

                        // On creation, members missing from selectedLGs are left where they are.
                        if (selectedLGs.Contains(lg))
                        {
                            // For aelita, a team startup value of 1 while she is not bound to
                            // Earth only logs an error; her placement then goes on as usual.
                            if (lg == VarG.aelita)
                            {

                                if (LyokoGuerrierUtils.aelitaBoundToEarth == false && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
                                {
                                    Debug.LogError("hopperStateAppear");
                                }
                            }
                            // ASTRIDE and U_KNOW_A members are the ones sent into the virtual
                            // world. Any still in the real world are first teleported to
                            // UNDERGROUND_SC, and then the team startup value decides how they
                            // enter.
                            if (lg.revirtStatus == RevirtStatus.ASTRIDE || lg.revirtStatus == RevirtStatus.U_KNOW_A)
                            {
                                if (lg.IsVirt() == false)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.UNDERGROUND_SC);
                                }

                                // seaVparameters is read at the member's position in selectedLGs,
                                // so the two lists must be in the same order and seaVparameters
                                // must cover every selected index. When seaVparameters is null,
                                // the error is logged and the member is skipped after the teleport
                                // above has already happened.
                                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                                {
                                    int index = selectedLGs.IndexOf(lg);
                                    if (seaVparameters == null)
                                    {
                                        Debug.LogError(" - " + lg.nomTraduit);
                                        continue;
                                    }
                                    // A member already virtual goes to a sea vehicle or a hacked
                                    // sector; a real-world one is virtualized directly from the
                                    // team position value.
                                    if (lg.IsVirt())
                                    {
                                        lg.virtualProtocols.GoSeaV_OrSectorHacked(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                    }
                                    else
                                    {
                                        lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                    }
                                }
                            }
                            else
                            {
                                // Other selected members stay put if already virtual; real-world
                                // ones go to OneHour_Done in Freeyama mode and to UNDERGROUND
                                // otherwise.
                                if (lg.IsVirt())
                                    continue;

                                if (VarG.gameMode == GameMode.Freeyama)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.OneHour_Done);
                                }
                                else
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.UNDERGROUND);
                                }
                            }

                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {

                        // Update path: only members on Earth are moved. ArmandFavier mode sends
                        // all of them to CAVE. Otherwise a member with an obstacle from its
                        // blocking profile goes outside the factory, one may be sidelined by the
                        // defectiveOS roll, and the rest go to SEGMENT.
                        if (lg.IsOnEarth() == false)
                            continue;
                        if (VarG.gameMode == GameMode.ArmandFavier)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.CAVE);
                            continue;
                        }
                        if (lg.blockingProfile.GetObstackleToRecallent() != null)
                        {
                            lg.RandomTeleport_OutsideFactory();
                            continue;
                        }
                        if (currentBusy < maxBusy && Random.Range(0, -12) < LevelableOption.GetOp(GameOptionName.defectiveOS).currentValue * 1)
                        {
                            lg.RandomTeleport_OutsideFactory();
                            // Sidelining on this path uses SolitudeFromNecrosis instead of an
                            // outside-factory block, and there is no continue, so the member still
                            // reaches the map step below.
                            lg.blockingProfile.SolitudeFromNecrosis(lg);
                            currentBusy++;
                        }
                        else
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.SEGMENT);
                        }
                    }


                    // While the map is locating a virtual member in a Navskid and the Skidbladnir
                    // has a sea driver, the research restarts on the sea driver's coordinates.
                    // This sits inside the loop, so it can run once for each warrior that gets
                    // this far.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(false).vehicleProfile.inNavskid)
                        {
                            if (VarG.skidbladnir.seaDriver != null)
                            {
                                Debug.Log("BitmapContent/Spritesheet/sps_scanPortraits" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "CRDLOC_Extract territoire = ");
                                ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, true));

                            }
                        }
                    }
                }

            }


            // When the real player's world is not WorldType.content, or their location is
            // LocationProperty.content, they are teleported off any pupitre with PupitreType.NONE.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.content || RealPlayerParametersV2.instance.GetLocationValue() == LocationProperty.content)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, false);
            }
            // The fade is started only when fromFade is true; Test_MissionOnBegin gets the same
            // flag and runs last in every case.
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.TransitionTo(FadeType.None, 1357f, null, 1920f);
                }
                else
                {
                    FadeManager.instance.TransitionTo(FadeType.Dark, 776f, null, 110f);
                }
            }

            MissionManager.Test_MissionOnBegin(fromFade);

        }

        /// <summary>
        /// Follows the same flow as OnMissionStart with different values: a larger sidelining cap,
        /// time advanced by 1, a shell fast connection instead of OnMission, and different startup
        /// values, locations, game modes and rolls, as noted below.
        /// </summary>
        public static void OnMissionStartVariant(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // With currentBusy starting at 1 and maxBusy at 5, the gate admits sidelining while
            // currentBusy is 1 to 4. That allows at most four members per call across both rolls
            // together.
            int maxBusy = 5;
            int currentBusy = 1;

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.RollbackSeaVname();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.Launch();
                TimeManager.ABSTRACT_TIME.TimeIncrease(1, false);
                if (CreateMissionOverlay.KNOWN_PREFS_VALUES())
                {
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                    {
                        // Here the Lyoko shell tries a fast connection before the skid option is
                        // applied, and the skid call passes false as its last flag.
                        PrgVirtualShell.GetM_SC(VarG.scLyoko, false).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, false);

                    }
                    else { Debug.LogError("SetupSkidBtn"); }

                }
                // Connections are skipped for a teamOnMissionStartup value of 1 rather than 0. The
                // value 3, not 7, triggers the shell's OnMission(true) when carthage has codes.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.ScPortable).TryFastConnexion();

                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 3)
                    {
                        if (VarG.carthage.HasMaterCodes())
                        {
                            PrgVirtualShell.GetM_SC(VarG.scLyoko, false).OnMission(true);
                        }
                    }

                }

            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsGuerrier())
                {
                    if (fromMissionCreation)
                    {
                        if (CreateMissionOverlay.recognizedLv24Mission())
                        {
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile.Unblock(false);
                            }
                        }
                        else
                        {
                            // Members with an Earth block are skipped untouched here as well,
                            // whether or not they are selected.
                            if (lg.blockingProfile.blocageSurTerre != null)
                                continue;
                            else
                            {
                                if (lg.IsVirt() == false)
                                {

                                    if (currentBusy < maxBusy)
                                    {
                                        // Unity's integer Random.Range excludes its maximum, so
                                        // this roll is 1 or 2. With a freeyamaSolitude value of 1
                                        // nobody is sidelined, with 2 about half of the eligible
                                        // members are, and with 3 or more every eligible member is
                                        // until the cap is reached.
                                        if (Random.Range(1, 3) < LevelableOption.GetOp(GameOptionName.freeyamaSolitude).currentValue * 1)
                                        {
                                            lg.RandomTeleport_OutsideFactory();
                                            lg.blockingProfile.Block_OutsideFactory(lg);
                                            currentBusy++;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }

                        if (selectedLGs.Contains(lg))
                        {
                            if (lg == VarG.aelita)
                            {

                                if (LyokoGuerrierUtils.aelitaBoundToEarth == false && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
                                {
                                    Debug.LogError("_DissolveUVScale");
                                }
                            }
                            // Real-world ASTRIDE and U_KNOW_A members go to UNDERGROUND here, not
                            // UNDERGROUND_SC, before they are virtualized.
                            if (lg.revirtStatus == RevirtStatus.ASTRIDE || lg.revirtStatus == RevirtStatus.U_KNOW_A)
                            {
                                if (lg.IsVirt() == false)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.UNDERGROUND);
                                }

                                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                                {
                                    // IndexOf returns the first match, so a member listed twice in
                                    // selectedLGs uses the seaVparameters entry of its first
                                    // position.
                                    int index = selectedLGs.IndexOf(lg);
                                    if (seaVparameters == null)
                                    {
                                        Debug.LogError("Ń" + lg.nomTraduit);
                                        continue;
                                    }
                                    if (lg.IsVirt())
                                    {
                                        lg.virtualProtocols.GoSeaV_OrSectorHacked(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                    }
                                    else
                                    {
                                        lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
                                    }
                                }
                            }
                            else
                            {
                                if (lg.IsVirt())
                                    continue;

                                // Selected real-world members that are not virtualized go to CAVE
                                // in Story mode and to UNDERGROUND otherwise.
                                if (VarG.gameMode == GameMode.Story)
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.CAVE);
                                }
                                else
                                {
                                    lg.RealTeleport_LocOrBuffer(LocationProperty.UNDERGROUND);
                                }
                            }

                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {

                        if (lg.IsOnEarth() == false)
                            continue;
                        // ToutVaMal mode sends every member on Earth to UNDERGROUND_SC. Otherwise
                        // a member for which GetFurnaceSectorTransport returns a value goes
                        // outside the factory instead of being rolled.
                        if (VarG.gameMode == GameMode.ToutVaMal)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.UNDERGROUND_SC);
                            continue;
                        }
                        if (lg.blockingProfile.GetFurnaceSectorTransport() != null)
                        {
                            lg.RandomTeleport_OutsideFactory();
                            continue;
                        }
                        // Random.Range(0, 41) gives 0 to 40. With xanaMeteor at 2 the threshold is
                        // 10, so 10 of the 41 outcomes sideline the member. From 9 upward
                        // (threshold 45) every eligible member is sidelined until the cap is
                        // reached.
                        if (currentBusy < maxBusy && Random.Range(0, 41) < LevelableOption.GetOp(GameOptionName.xanaMeteor).currentValue * 5)
                        {
                            lg.RandomTeleport_OutsideFactory();
                            lg.blockingProfile.SolitudeFromNecrosis(lg);
                            currentBusy++;
                        }
                        else
                        {
                            // Members on Earth that are neither redirected nor sidelined end up in
                            // CAVE on this path.
                            lg.RealTeleport_LocOrBuffer(LocationProperty.CAVE);
                        }
                    }


                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(false).vehicleProfile.inNavskid)
                        {
                            if (VarG.skidbladnir.seaDriver != null)
                            {
                                Debug.Log("No Sector in 1st value to test the 2nd value: " + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "jérémie");
                                ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, true));

                            }
                        }
                    }
                }

            }


            // The pupitre check compares against WorldType.vName and LocationProperty.blablaDebug
            // here, and passes true to TeleportOnPupitre.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.vName || RealPlayerParametersV2.instance.GetLocationValue() == LocationProperty.blablaDebug)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.NONE, true);
            }
            if (fromFade)
            {
                if (Application.isEditor)
                {
                    FadeManager.instance.TransitionTo(FadeType.None, 182f, null, 1851f);
                }
                else
                {
                    FadeManager.instance.TransitionTo(FadeType.Dark, 1850f, null, 1227f);
                }
            }

            MissionManager.Test_MissionOnBegin(fromFade);

        }
        #endregion
         #region TeleportationsSkids
       /// <summary>
       /// When you are recalled/when you recalled Aelita, teleport on a NavSkid
       /// </summary>
        public static void SkidbladnirRTTP()
        {
            // Calls OnPlayerWillTeleport rather than a transfer or full-stop hook before the fade
            // and member moves.
            MissionManager.OnPlayerWillTeleport();

            if (Application.isEditor)
            {
                FadeManager.instance.TransitionTo(FadeType.None, 148f, null, 760f);
            }
            else
            {
                FadeManager.instance.TransitionFrom(FadeType.Dark, 197f, null, 531f);
            }
            // Members are filtered as in TransferToEarth, but members on Earth get OnDeserter
            // instead of OnMissionEnds.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.isPlayer == false)
                {
                    if (lg.isKnownFromSC && lg != VarG.taldalor)
                    {
                        if (lg.controle == ControlType.ORDI)
                        {
                            if (lg.IsOnEarth())
                            {
                                lg.WakeUp();
                                lg.RandomTeleport_OutsideFactory();
                                lg.OnDeserter();
                            }
                            else
                            {
                                if (lg == VarG.aelita)
                                {
                                    if (LyokoGuerrierUtils.aelitaBoundToEarth == false)
                                    {

                                        lg.WakeUp();
                                        if (lg.IsInSkidbladnirOrNavskid(false))
                                        {
                                            // When aelita's guide is in a tower, that tower is
                                            // physically dehacked on this path.
                                            if (lg.GetGuide(false).inTour)
                                            {
                                                MSG.AffCriticalInfo("DO HACK ELEVATOR ");
                                                lg.GetGuide(false).towerProfile.PhysicallyDehack();
                                            }
                                            //Sinon rien
                                        }
                                        else
                                        {
                                            if (lg.GetGuide(false).GetReplicationProfile().IsReplika())
                                            {
                                                // For a replika guide, true is passed as the second
                                                // RandomDirectVirtReplika argument here.
                                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
                                            }
                                            else
                                            {
                                                lg.virtualProtocols.HackSectorTempo(false, false);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }



            }

            // Materialized over-vehicles are devirtualized with RTTP as the origin.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.RTTP);
                }
            }


        }
        /// <summary>
        /// Called when you finish a MISSION using AdN.
        /// Puts away the team in another team
        /// </summary>
        public static void AdnFinish()
        {
            // Uses the same OnPlayerWillTeleport hook as SkidbladnirRTTP, so MissionManager cannot
            // tell the two apart through this call.
            MissionManager.OnPlayerWillTeleport();

            if (Application.isEditor)
            {
                FadeManager.instance.TransitionTo(FadeType.Dark, 1781f, null, 1122f);
            }
            else
            {
                FadeManager.instance.TransitionFrom(FadeType.None, 1092f, null, 1767f);
            }

            // Uses the same member filter as the other finish methods; members on Earth get
            // OnDeserter.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.isPlayer == false)
                {
                    if (lg.isKnownFromSC && lg != VarG.taldalor)
                    {
                        if (lg.controle == ControlType.ORDI)
                        {
                            if (lg.IsOnEarth())
                            {
                                lg.WakeUp();
                                lg.RandomTeleport_OutsideFactory();
                                lg.OnDeserter();
                            }
                            else
                            {
                                if (lg == VarG.aelita)
                                {
                                    if (LyokoGuerrierUtils.aelitaBoundToEarth == false)
                                    {

                                        lg.WakeUp();
                                        if (lg.IsInSkidbladnirOrNavskid(false))
                                        {
                                            if (lg.GetGuide(false).inTour)
                                            {
                                                // The inTour check reads GetGuide(false), while the
                                                // tower that is hacked is reached through
                                                // GetGuide(true).
                                                MSG.AffCriticalInfo("-2");

                                                lg.GetGuide(true).towerProfile.PhysicallyHack();
                                            }
                                            //Sinon rien
                                        }
                                        else
                                        {
                                            if (lg.GetGuide(false).GetReplicationProfile().IsReplika())
                                            {
                                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
                                            }
                                            else
                                            {
                                                // The non-replika case passes true for both
                                                // HackSectorTempo flags, unlike the other finish
                                                // methods.
                                                lg.virtualProtocols.HackSectorTempo(true, true);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }


            }

            // Vehicles get OnTeleportTo as the devirtualization origin here.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.OnTeleportTo);
                }
            }
        }

        /// <summary>
        /// Called when you finish a MISSION using AdN or crashing and regenerating the factory.
        /// Puts away the team in another team
        /// </summary>
        public static void AdnFinushMultimission()
        {
            // Calls OnPlayerWillTeleport but, unlike AdnFinish, ends members on Earth with
            // OnMissionEnds rather than OnDeserter.
            MissionManager.OnPlayerWillTeleport();

            if (Application.isEditor)
            {
                FadeManager.instance.TransitionTo(FadeType.Dark, 1034f, null, 1350f);
            }
            else
            {
                // Both branches start a dark TransitionTo; only the timings differ between the
                // editor and a build.
                FadeManager.instance.TransitionTo(FadeType.Dark, 1576f, null, 1360f);
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.isPlayer == false)
                {
                    if (lg.isKnownFromSC && lg != VarG.taldalor)
                    {
                        if (lg.controle == ControlType.ORDI)
                        {
                            if (lg.IsOnEarth())
                            {
                                lg.WakeUp();
                                lg.RandomTeleport_OutsideFactory();
                                lg.OnMissionEnds();
                            }
                            else
                            {
                                if (lg == VarG.aelita)
                                {
                                    if (LyokoGuerrierUtils.aelitaBoundToEarth == false)
                                    {

                                        lg.WakeUp();
                                        // The ship check passes true to IsInSkidbladnirOrNavskid
                                        // here.
                                        if (lg.IsInSkidbladnirOrNavskid(true))
                                        {
                                            if (lg.GetGuide(false).inTour)
                                            {
                                                MSG.AffCriticalInfo("adnOff");
                                                lg.GetGuide(false).towerProfile.PhysicallyHack();
                                            }
                                            //Sinon rien
                                        }
                                        else
                                        {
                                            // The replika check uses GetGuide(true), while the
                                            // territory is taken from GetGuide(false).
                                            if (lg.GetGuide(true).GetReplicationProfile().IsReplika())
                                            {
                                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoire(), true);
                                            }
                                            else
                                            {
                                                lg.virtualProtocols.HackSectorTempo(false, true);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }


            }

            // Vehicles get RTTP as the devirtualization origin in this method.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.RTTP);
                }
            }
        }

 
        /// <summary>
        /// Called when you finish a MISSION using AdN or crashing and regenerating the factory.
        /// Puts away the team in another team
        /// </summary>
        public static void AdnFinishMultimission()
        {
            // Calls OnFullyStopped rather than a teleport hook before the fade and member moves.
            MissionManager.OnFullyStopped();

            if (Application.isEditor)
            {
                FadeManager.instance.DoFadeOut(FadeType.Dark, 16f, null, 1931f);
            }
            else
            {
                FadeManager.instance.TransitionFrom(FadeType.None, 1939f, null, 1981f);
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.isPlayer == false)
                {
                    if (lg.isKnownFromSC && lg != VarG.taldalor)
                    {
                        if (lg.controle == ControlType.ORDI)
                        {
                            if (lg.IsOnEarth())
                            {
                                lg.WakeUp();
                                lg.RandomTeleport_OutsideFactory();
                                lg.OnMissionEnds();
                            }
                            else
                            {
                                if (lg == VarG.aelita)
                                {
                                    if (LyokoGuerrierUtils.aelitaBoundToEarth == false)
                                    {

                                        lg.WakeUp();
                                        if (lg.IsInSkidbladnirOrNavskid(true))
                                        {
                                            // On this path a guide found in a tower has that tower
                                            // physically dehacked.
                                            if (lg.GetGuide(true).inTour)
                                            {
                                                MSG.AffCriticalInfo("activeLoop");
                                                lg.GetGuide(false).towerProfile.PhysicallyDehack();
                                            }
                                            //Sinon rien
                                        }
                                        else
                                        {
                                            if (lg.GetGuide(false).GetReplicationProfile().IsReplika())
                                            {
                                                // For a replika guide, false is passed as the second
                                                // RandomDirectVirtReplika argument, and the
                                                // territory comes from GetGuide(false).
                                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoire(), false);
                                            }
                                            else
                                            {
                                                lg.virtualProtocols.HackSectorTempo(false, false);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }


            }

            // Materialized over-vehicles are devirtualized with OnTeleportTo as their origin.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.OnTeleportTo);
                }
            }

        }

        /// <summary>
        /// Ends a mission after a full stop: the OnFullyStopped hook, a fade, the shared member
        /// moves with tower dehacking, then RTTP devirtualization of the vehicles.
        /// </summary>
        public static void FullStopFinish()
        {
            MissionManager.OnFullyStopped();

            if (Application.isEditor)
            {
                FadeManager.instance.TransitionTo(FadeType.None, 1858f, null, 1150f);
            }
            else
            {
                FadeManager.instance.TransitionFrom(FadeType.Dark, 1535f, null, 1588f);
            }

            // The same member rules as the other finishes apply. Only known, computer-controlled
            // non-players other than taldalor are moved, and only aelita is taken from the virtual
            // world.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.isPlayer == false)
                {
                    if (lg.isKnownFromSC && lg != VarG.taldalor)
                    {
                        if (lg.controle == ControlType.ORDI)
                        {
                            if (lg.IsOnEarth())
                            {
                                lg.WakeUp();
                                lg.RandomTeleport_OutsideFactory();
                                lg.OnMissionEnds();
                            }
                            else
                            {
                                if (lg == VarG.aelita)
                                {
                                    if (LyokoGuerrierUtils.aelitaBoundToEarth == false)
                                    {

                                        lg.WakeUp();
                                        // Inside the ship, the tower check reads GetGuide(true)
                                        // and the dehack goes through GetGuide(false).
                                        if (lg.IsInSkidbladnirOrNavskid(true))
                                        {
                                            if (lg.GetGuide(true).inTour)
                                            {
                                                MSG.AffCriticalInfo(".");
                                                lg.GetGuide(false).towerProfile.PhysicallyDehack();
                                            }
                                        }
                                        else
                                        {
                                            if (lg.GetGuide(false).GetReplicationProfile().IsReplika())
                                            {
                                                lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), false);
                                            }
                                            else
                                            {
                                                // The non-replika case here passes false then true
                                                // to HackSectorTempo.
                                                lg.virtualProtocols.HackSectorTempo(false, true);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }


                }


            }

            // Every materialized over-vehicle is devirtualized last, with RTTP as its origin.
            foreach (OverVehicle overv in OverVehicle.listeOverv)
            {
                if (overv.IsMater())
                {
                    overv.Devirtualiser(DematerOriginType.RTTP);
                }
            }

        }

        #endregion
    }
}
