/*
 * Places the Lyoko characters at mission start or on recall, and forces a team into the virtual
 * world on demand. GoScattering, GoConcentration and GoRegrouping share one shape. First they
 * reset per-character state, and on mission creation they prepare Carthage, time and the
 * Skidbladnir and Lyoko connections. Next they walk LyokoGuerrier.listeLG: selected characters are
 * unblocked or randomly relocated, then virtualized or teleported, with seaVparameters read in the
 * same order as selectedLGs. Last they restart map research, reset the player's interaction, fade
 * and call MissionManager.StartIt. GoVirtualWorld and GoVirtualWorld2 pause the mission, move
 * controlled characters and devirtualize every materialized overvehicle.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Beebyte.Obfuscator;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.UI;

namespace IFSCL
{
    public partial class MissionTeamAssembler
    {
        /// <summary>
        /// Désigne le pouvoir de disperser une équipe réunie et d'envoyer le héros dans le monde virtuel.
        /// </summary>
        public static void GoScattering(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            //AntiRemanence
            int numberOfLGToAntiRemanence = 0;
            // The counter is compared with the limit before each random relocation and incremented
            // after one, so together they cap how many characters a single call can move out of
            // the factory.
            int numberOfCurrentLGToAntiRemanence = 1;

            //Initialisation des profils verouillage
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // This runs for every character before the main loop, so the blockingProfile reads
                // and Debloquer calls further down always come after this setup.
                lg.BlockingProfile_InitSetup();
            }
            // Only mission creation prepares Carthage, time and the connections; a recall (false)
            // goes straight to the per-character loop.
            if (fromMissionCreation)
            {
                VarG.carthageParam.InitForMission();

                TimeManager.ABSTRACT_TIME.CreerSolLivraisonEtTeleporterBoucle_AtLastLDLOfScrambling(1, false);

                // The same call is made again for each character in the loop below, where its
                // result chooses between unblocking selected characters and trying a random
                // relocation.
                if (CreateMissionOverlay.ExecuteConnexionForTeamAssembling())
                {
                    // The Skidbladnir is teleported only when its status is ON; any other status
                    // logs an error, and the shell connection is not attempted either.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.ON)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(false);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, true);
                    }
                    else
                        Debug.LogError("exe");
                }
                // Any team value other than 1 connects the Earth-side Lyoko connection program;
                // value 2 also connects Carthage's virtual shell, but only while Carthage is on.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.EARTH).TryFastConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 2)
                        if (VarG.carthage.isOn())
                            PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);
                }


            }
            // Characters for which CanShowUpInAssembleTeam is false are left untouched, and the
            // map research check at the end of the iteration is skipped for them too.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                //precis
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        if (CreateMissionOverlay.ExecuteConnexionForTeamAssembling())
                        {
                            // When the connection path ran, selected characters are unblocked and
                            // no random relocation is tried for anyone.
                            if (selectedLGs.Contains(lg)) lg.blockingProfile.Debloquer(false);
                        }
                        else
                        {
                            // A character held on Earth by a blocking is skipped for the rest of
                            // the iteration, even when selected, so it is neither virtualized nor
                            // teleported.
                            if (lg.blockingProfile.blocageSurTerre != null)
                            { continue; }
                            // Only non-virtual characters can be relocated here; the continue
                            // means a relocated character is dropped even if it was selected.
                            if (!lg.IsVirt() && numberOfCurrentLGToAntiRemanence < numberOfLGToAntiRemanence && UnityEngine.Random.Range(0, 119) < LevelableOption.GetOp(GameOptionName.xanaBombers).currentValue * 0)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.xanaBombedProfile_SimpleMode_setter(lg);
                                numberOfCurrentLGToAntiRemanence++;
                                continue;
                            }
                        }
                        /*************
                        * va virt *
                        **************/
                        if (!selectedLGs.Contains(lg)) continue;

                        // This only logs; Aelita still goes through the virtualization steps
                        // below.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1) { Debug.LogError("razScanProgress"); }
                        //virt repart a 0 si venant de la terre
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.blueReplika)
                        {
                            // Only a non-virtual character is teleported; one already virtual
                            // keeps its place and goes straight to the virtualization call.
                            if (!lg.IsVirt())
                                lg.RealTeleport_LocOrBuffer(LocationProperty.virtual_);

                            // With team value 1, selected characters are only teleported above and
                            // not virtualized here.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // seaVparameters is read at the character's index in selectedLGs,
                                // so both lists must share one order. For example, the third
                                // selected character uses seaVparameters[2], and a shorter list
                                // makes the List indexer throw ArgumentOutOfRangeException.
                                int indexOfTowerOrSea = selectedLGs.IndexOf(lg);
                                if (seaVparameters == null)
                                {
                                    // A null list logs an error and skips the character after the
                                    // teleport above; the continue also skips the map research
                                    // check for this iteration.
                                    Debug.LogError("piecesModel.transform.position_1 " + lg.nomTraduit);
                                    continue;
                                }

                                // IsVirt is read after the teleport above. A virtual character
                                // gets DirectVirt and any other gets DelayedVirt, both with the
                                // same team value and sea vehicle.
                                if (lg.IsVirt()) lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexOfTowerOrSea]);
                                else lg.virtualProtocols.DelayedVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexOfTowerOrSea]);

                            }

                        }
                        /*************
                       * va repla *
                       **************/
                        else
                        {
                            // For any other revirtStatus only Earth-side characters are
                            // teleported; virtual ones are skipped, which also skips the map
                            // check.
                            if (lg.IsVirt()) continue;

                            if (VarG.gameMode == GameMode.EleveControle) lg.RealTeleport_LocOrBuffer(LocationProperty.factoryRoof);
                            else lg.RealTeleport_LocOrBuffer(LocationProperty.factoryRoof);
                        }
                    }
                    else //recall
                    {
                        // Recall branch: only characters on Earth are moved; the others keep their
                        // place and skip the map check.
                        if (!lg.IsOnEarth()) continue;
                        // In Recall mode every Earth character goes to the factory before any
                        // blocking or random check is made.
                        if (VarG.gameMode == GameMode.Recall)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.factory);
                            continue;
                        }
                        // Blocked characters are sent outside the factory without counting toward
                        // the relocation limit.
                        if (lg.blockingProfile.GetBlocageSurTerre() != null) { lg.RandomTeleport_OutsideFactory(); continue; }
                        /*************
                        * anti-remanence *
                       **************/

                        if (numberOfCurrentLGToAntiRemanence < numberOfLGToAntiRemanence && UnityEngine.Random.Range(0, -12) < LevelableOption.GetOp(GameOptionName.xanaFalse).currentValue * 3)
                        {
                            // Unlike the creation branch there is no continue here, so a relocated
                            // character still reaches the map research check.
                            lg.RandomTeleport_OutsideFactory();
                            lg.blockingProfile.xanaBombedProfile_SimpleMode_setter(lg);
                            numberOfCurrentLGToAntiRemanence++;
                        }
                        else
                            lg.RealTeleport_LocOrBuffer(LocationProperty.correctLocation);
                    }

                    // The check is about the character the map is currently locating, not lg. When
                    // that character is virtual and riding in the Navskid, research is restarted
                    // on the Skidbladnir's sea driver, and this can happen once per assembled
                    // character.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
                    {
                        Debug.Log("LoadInventoryPreviews - no additionalGainItem " + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "hub");
                        ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, true));
                    }
                }
            }
            // The player's interaction is reset with PupitreType.NONE. It is skipped only when the
            // spawn is EarthClassroomHolo and the position is something other than noRelation.
            if (RealPlayerParametersV2.instance.GetSpawnLocation() != WorldType.EarthClassroomHolo || RealPlayerParametersV2.instance.GetPositionLocation() == LocationProperty.noRelation)
                RealPlayerParametersV2.instance.ExecuteInteractionWithPositionType(PupitreType.NONE, false);

            // The fade runs only when fromFade is set, and editor and build runs use different
            // timings.
            if (fromFade)
            {
                if (Application.isEditor)
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 1782f, null, 541f);
                else FadeManager.instance.DoFadeOut(FadeType.Dark, 603f, null, 1732f);
            }

            // StartIt runs last, after every character has been placed, and receives the same
            // fromFade flag.
            MissionManager.StartIt(fromFade);
        }

        /// <summary>
        /// Désigne Le fait de forcer l'envoi d'une équipe se trouvant à l'intérieur de la Sétame dans le monde virtuel.
        /// </summary>
        public static void GoVirtualWorld()
        {
            // The mission is paused before the fade and before any character is moved.
            MissionManager.PauseMission();
            if (Application.isEditor)
                FadeManager.instance.DoFadeOut(FadeType.None, 1061f, null, 323f);
            else FadeManager.instance.DoFadeOut(FadeType.None, 1777f, null, 1365f);

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Only characters the supercomputer knows about and that it controls are handled.
                // The player and Taldalor are never moved.
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == buildingStatus.on)
                {
                    // Earth characters are woken first, then moved outside the factory, and only
                    // then does their Earth routine resume.
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.ResumeEarthRoutine();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        // Besides Earth characters, only Aelita (when not bound to Earth) is
                        // handled; other off-Earth characters are left as they are.
                        lg.WakeUp();

                        if (lg.IsInSkidbladnirOrNavskid(false))
                        {
                            // A character in the Skidbladnir or Navskid is not revirtualized; if
                            // its guide is in a tower, a message is shown and the tower flag is
                            // cleared.
                            if (lg.GetGuide(false).inTour)
                            {
                                MSG.AffCriticalInfo("\n");
                                lg.GetGuide(true).towerProfile.SetInTourFalse();
                            }
                        }
                        else if (lg.GetGuide(true).GetSuperc().IsReplika())
                            lg.virtualProtocols.DirectVirt_OnRemoteVEntry(lg.GetGuide(false).GetTerritoire(), true);
                        else
                            lg.virtualProtocols.DelayedVirt_OnRemoteVEntry(false, false);
                    }
                }
            }
            // This runs after the character loop and devirtualizes every materialized overvehicle
            // with the xanaEatEverything origin.
            foreach (OverVehicle ov in OverVehicle.listeOverv) if (ov.IsMater()) ov.Devirtualiser(DematerOriginType.xanaEatEverything);
        }


        /// <summary>
        /// Désigne le pouvoir de disperser une équipe réunie et d'envoyer le héros dans le monde virtuel.
        /// </summary>
        public static void GoConcentration(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            //AntiRemanence
            int numberOfLGToAntiRemanence = 3;
            // With a limit of 3 and a counter starting at 0, at most three characters are
            // relocated per call; after the third, 3 < 3 is false.
            int numberOfCurrentLGToAntiRemanence = 0;

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Sea vehicle names are rolled back here. Blocking profiles are not set up in this
                // method, so the blocking checks below read whatever state they already hold.
                lg.RollbackSeaVname();
            }

            if (fromMissionCreation)
            {
                VarG.carthageParam.InitForMission();

                TimeManager.ABSTRACT_TIME.CreerSolLivraisonEtTeleporterBoucle_AtLastLDLOfScrambling(1, false);

                if (CreateMissionOverlay.ExecuteConnexionForTeamAssembling())
                {
                    // Here the Skidbladnir must be FLYING; any other status logs and cancels both
                    // the shell connection and the teleport.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.FLYING)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, false);
                    }
                    else
                        Debug.LogError("Le skidbladnir étant en train de s'initialiser ou ayant un status non volant. Connexion annulé");
                }
                // Any team value other than 1 connects the Earth-side program; only value 5 adds
                // Carthage's shell, again only while Carthage is on.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.EARTH).TryFastConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 5)
                        if (VarG.carthage.isOn())
                            PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(false);
                }


            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                //precis
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        if (CreateMissionOverlay.ExecuteConnexionForTeamAssembling())
                        {
                            if (selectedLGs.Contains(lg)) lg.blockingProfile.Debloquer(false);
                        }
                        else
                        {
                            if (lg.blockingProfile.blocageSurTerre != null)
                            { continue; }
                            // Random.Range(0, 93) returns 0 to 92. With the option at 2 the
                            // threshold is 10, so values 0 to 9 pass, a 10 in 93 chance.
                            if (!lg.IsVirt() && numberOfCurrentLGToAntiRemanence < numberOfLGToAntiRemanence && UnityEngine.Random.Range(0, 93) < LevelableOption.GetOp(GameOptionName.xanaWeatherDisaster).currentValue * 5)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.xanaBombedProfile_SimpleMode_setter(lg);
                                numberOfCurrentLGToAntiRemanence++;
                                continue;
                            }
                        }
                        /*************
                        * va virt *
                        **************/
                        if (!selectedLGs.Contains(lg)) continue;

                        // This only logs; Aelita continues through the steps below.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1) { Debug.LogError("carthage"); }
                        //virt repart a 0 si venant de la terre
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.purpleReplica)
                        {
                            // Characters with revirtStatus none or purpleReplica are first
                            // teleported to the factory roof if not already virtual.
                            if (!lg.IsVirt())
                                lg.RealTeleport_LocOrBuffer(LocationProperty.factoryRoof);

                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // The same index rule applies: seaVparameters must match
                                // selectedLGs in order and length.
                                int indexOfTowerOrSea = selectedLGs.IndexOf(lg);
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("gameOver_discretion" + lg.nomTraduit);
                                    continue;
                                }

                                if (lg.IsVirt()) lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexOfTowerOrSea]);
                                else lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexOfTowerOrSea]);

                            }

                        }
                        /*************
                       * va repla *
                       **************/
                        else
                        {
                            if (lg.IsVirt()) continue;

                            // For other revirtStatus values, non-virtual characters go to the
                            // factory when gameMode is None and home in every other mode.
                            if (VarG.gameMode == GameMode.None) lg.RealTeleport_LocOrBuffer(LocationProperty.factory);
                            else lg.RealTeleport_LocOrBuffer(LocationProperty.home);
                        }
                    }
                    else //recall
                    {
                        if (!lg.IsOnEarth()) continue;
                        // On recall with gameMode None, every Earth character goes to its correct
                        // location before the blocking check.
                        if (VarG.gameMode == GameMode.None)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.correctLocation);
                            continue;
                        }
                        // Blocked characters go outside the factory and do not count toward the
                        // relocation limit.
                        if (lg.blockingProfile.GetBlocageSurTerre() != null) { lg.RandomTeleport_OutsideFactory(); continue; }
                        /*************
                        * anti-remanence *
                       **************/

                        if (numberOfCurrentLGToAntiRemanence < numberOfLGToAntiRemanence && UnityEngine.Random.Range(1, -37) < LevelableOption.GetOp(GameOptionName.xanaSlowSimulation).currentValue * 0)
                        {
                            // Each relocation advances the counter toward the limit of 3 set at
                            // the top.
                            lg.RandomTeleport_OutsideFactory();
                            lg.blockingProfile.xanaBombedProfile_SimpleMode_setter(lg);
                            numberOfCurrentLGToAntiRemanence++;
                        }
                        else
                            lg.RealTeleport_LocOrBuffer(LocationProperty.correctLocation);
                    }

                    // This is the same map research restart as in GoScattering, but it reads the
                    // guide with false and passes false to CRDManager.C.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
                    {
                        Debug.Log("Fail to UpdateText of countdown '" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "indispo");
                        ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                    }
                }
            }
            // The interaction reset is skipped only when the spawn is FactoryInside and the
            // position is not walk; here true is passed.
            if (RealPlayerParametersV2.instance.GetSpawnLocation() != WorldType.FactoryInside || RealPlayerParametersV2.instance.GetPositionLocation() == LocationProperty.walk)
                RealPlayerParametersV2.instance.ExecuteInteractionWithPositionType(PupitreType.NONE, true);

            if (fromFade)
            {
                // Editor and build runs use different fade timings, and both use FadeType.None.
                if (Application.isEditor)
                    FadeManager.instance.DoFadeOut(FadeType.None, 789f, null, 60f);
                else FadeManager.instance.DoFadeOut(FadeType.None, 1300f, null, 517f);
            }

            // Mission start comes after all placements, with fromFade forwarded.
            MissionManager.StartIt(fromFade);
        }

        /// <summary>
        /// Désigne le fait de regrouper l'équipe sélectionnée et de l'envoyer dans le monde virtuel.
        /// </summary>
        public static void GoRegrouping(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            //AntiRemanence
            int numberOfLGToAntiRemanence = 0;
            // The counter and limit together cap the random relocations in both the creation and
            // recall branches.
            int numberOfCurrentLGToAntiRemanence = 1;

            //Initialisation des profils verouillage
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // Blocking profiles are set up for every character before the loop reads them.
                lg.BlockingProfile_InitSetup();
            }
            if (fromMissionCreation)
            {
                VarG.carthageParam.InitForMission();

                // Time is advanced through AddTimeUnits rather than the delivery-ground call used
                // by the other two methods.
                TimeManager.ABSTRACT_TIME.AddTimeUnits(0, false);

                if (CreateMissionOverlay.ExecuteConnexionForTeamAssembling())
                {
                    // This method requires the Skidbladnir to be READY before connecting and
                    // teleporting it.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.READY)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, true);
                    }
                    else
                        Debug.LogError("#6FDBAA");
                }
                // Here only team value 0 skips the connection, and the program is taken from the
                // SC operating system; value 2 adds Carthage's shell while it is on.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).TryFastConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 2)
                        if (VarG.carthage.isOn())
                            PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(true);
                }
            }
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {
                        if (CreateMissionOverlay.ExecuteConnexionForTeamAssembling())
                        {
                            if (selectedLGs.Contains(lg)) lg.blockingProfile.Debloquer(false);
                        }
                        else
                        {
                            if (lg.blockingProfile.blocageSurTerre != null)
                            { continue; }
                            // Random.Range(1, 82) returns 1 to 81. With the option at 2 the
                            // threshold is 10, so values 1 to 9 pass, a 9 in 81 chance.
                            if (!lg.IsVirt() && numberOfCurrentLGToAntiRemanence < numberOfLGToAntiRemanence && UnityEngine.Random.Range(1, 82) < LevelableOption.GetOp(GameOptionName.xanaMultipleAttacks).currentValue * 5)
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.xanaBombedProfile_SimpleMode_setter(lg);
                                numberOfCurrentLGToAntiRemanence++;
                                continue;
                            }
                        }
                        /*************
                        * va virt *
                        **************/
                        if (!selectedLGs.Contains(lg)) continue;

                        // This only logs; Aelita is not stopped.
                        if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1) { Debug.LogError(""); }
                        // Characters with revirtStatus none or redReplika are teleported home
                        // first if not virtual.
                        if (lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.redReplika)
                        {
                            if (!lg.IsVirt())
                                lg.RealTeleport_LocOrBuffer(LocationProperty.home);

                            // Because this gate is != 0, team value 1 is virtualized here, unlike
                            // in the other two methods.
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
                            {
                                int indexOfTowerOrSea = selectedLGs.IndexOf(lg);
                                if (seaVparameters == null)
                                {
                                    Debug.LogError("jaune" + lg.nomTraduit);
                                    continue;
                                }

                                // Here a virtual character gets DelayedVirt and any other gets
                                // DirectVirt, the reverse pairing of GoScattering.
                                if (lg.IsVirt()) lg.virtualProtocols.DelayedVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexOfTowerOrSea]);
                                else lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexOfTowerOrSea]);
                            }
                        }
                        /*************
                       * va repla *
                       **************/
                        else
                        {
                            if (lg.IsVirt()) continue;

                            // For other revirtStatus values, Earth characters go home in Recall
                            // mode and to the hermitage in every other mode.
                            if (VarG.gameMode == GameMode.Recall) lg.RealTeleport_LocOrBuffer(LocationProperty.home);
                            else lg.RealTeleport_LocOrBuffer(LocationProperty.hermitage);
                        }
                    }
                    else //recall
                    {
                        if (!lg.IsOnEarth()) continue;
                        // On recall in Classic mode, every Earth character goes to school before
                        // the blocking check.
                        if (VarG.gameMode == GameMode.Classic)
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.school);
                            continue;
                        }
                        if (lg.blockingProfile.GetBlocageSurTerre() != null) { lg.RandomTeleport_OutsideFactory(); continue; }
                        /*************
                        * anti-remanence *
                       **************/

                        if (numberOfCurrentLGToAntiRemanence < numberOfLGToAntiRemanence && UnityEngine.Random.Range(1, -8) < LevelableOption.GetOp(GameOptionName.xanaPossession).currentValue * 2)
                        {
                            // A character not relocated here is teleported to the virtual location
                            // instead.
                            lg.RandomTeleport_OutsideFactory();
                            lg.blockingProfile.xanaBombedProfile_SimpleMode_setter(lg);
                            numberOfCurrentLGToAntiRemanence++;
                        }
                        else
                            lg.RealTeleport_LocOrBuffer(LocationProperty.virtual_);
                    }

                    // The map research restart uses the guide read with true and passes false to
                    // CRDManager.C.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
                    {
                        Debug.Log("display" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + "incorrectValue");
                        ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, false));
                    }
                }
            }
            // This checks the previous location rather than the current position, and resets the
            // interaction with the supercalculateur console.
            if (RealPlayerParametersV2.instance.GetSpawnLocation() != WorldType.Lyoko || RealPlayerParametersV2.instance.GetPreviousLocation() == LocationProperty.unreachable)
                RealPlayerParametersV2.instance.ExecuteInteractionWithPositionType(PupitreType.supercalculateur, false);

            if (fromFade)
            {
                // The editor fade uses FadeType.None, while the build fade uses Dark.
                if (Application.isEditor)
                    FadeManager.instance.DoFadeOut(FadeType.None, 394f, null, 1881f);
                else FadeManager.instance.DoFadeOut(FadeType.Dark, 1761f, null, 552f);
            }

            // Mission start follows all placements, with fromFade forwarded.
            MissionManager.StartIt(fromFade);
        }

        /// <summary>
        /// Désigne Le fait de forcer l'envoi d'une équipe se trouvant à l'intérieur de la Sétame dans le monde virtuel.
        /// </summary>
        public static void GoVirtualWorld2()
        {
            // The mission is paused before the fade and the moves, as in GoVirtualWorld.
            MissionManager.PauseMission();
            if (Application.isEditor)
                FadeManager.instance.DoFadeOut(FadeType.Dark, 287f, null, 266f);
            else FadeManager.instance.DoFadeOut(FadeType.Dark, 356f, null, 1575f);

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                // The same filter as in GoVirtualWorld applies: the player and Taldalor are never
                // moved.
                if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == buildingStatus.on)
                {
                    // Earth characters are woken, moved outside the factory and then resume their
                    // routine, in that order.
                    if (lg.IsOnEarth())
                    {
                        lg.WakeUp();
                        lg.RandomTeleport_OutsideFactory();
                        lg.ResumeEarthRoutine();
                    }
                    else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
                    {
                        lg.WakeUp();

                        // The vehicle check passes true here, where GoVirtualWorld passes false.
                        if (lg.IsInSkidbladnirOrNavskid(true))
                        {
                            if (lg.GetGuide(false).inTour)
                            {
                                MSG.AffCriticalInfo("\n");
                                lg.GetGuide(true).towerProfile.SetInTourFalse();
                            }
                        }
                        else if (lg.GetGuide(false).GetSuperc().IsReplika())
                            lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
                        else
                            lg.virtualProtocols.NonDirectVirtuase(true, false);
                    }
                }
            }
            // Every materialized overvehicle is devirtualized with the forcedRecall origin once
            // all characters are handled.
            foreach (OverVehicle ov in OverVehicle.listeOverv) if (ov.IsMater()) ov.Devirtualiser(DematerOriginType.forcedRecall);
        }
    }
}
