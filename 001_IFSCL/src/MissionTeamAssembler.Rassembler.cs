/*
 * Moves the Lyoko warriors into place at mission start, then fades out and starts the mission.
 * When called from mission creation it first advances the clocks and fast-connects the
 * supercomputer programs that the chosen startup option needs. It then walks every warrior,
 * unblocking, teleporting or directly virtualizing the selected ones. Without mission creation it
 * only sends warriors on Earth to the meeting spot or outside the factory. One counter, shared by
 * both branches, caps the random Earth-trouble detours per call, and the real player may be moved
 * to the supercomputer console before the mission starts.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    // manage teleports and teleports the team to the correct parameter
    /// </summary>
    public partial class MissionTeamAssembler
    {
        #region mission start actors moving
        /// <summary>
        /// do our best to teleport the team to mission start, or destab team to lyoko if it was not asked
        /// 
        /// 
        /// can be called from a script-started mission
        /// fromMissionCreation=true
        /// 
        /// can be called after a rabbit-to-lyoko -triggered mission
        /// fromMissionCreation=false
        /// </summary>
        public static void Rassembler(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
        {
            // At most two warriors per call can be diverted by the random Earth-trouble roll;
            // attentionTruckC counts them across the whole loop.
            int attentionTruck = 2;
            int attentionTruckC = 0;
            foreach (LyokoGuerrier lop in LyokoGuerrier.listeLG)
            {
                // This runs for every warrior before any teleport, whether or not they are
                // selected.
                lop.RollbackSeaVname();
            }

            if (fromMissionCreation)
            {
                // The clock skip and the extra time unit happen only when a mission is being
                // created, not after a rabbit-triggered mission.
                VarG.carthageParam.OnClockTimeSkip();
                TimeManager.ABSTRACT_TIME.AddTimeUnits(1, true);

                if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                {
                    // If the skid is not created, this only logs and goes on, so the warriors are
                    // still processed as if the skid start applied.
                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                    {
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);
                        Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue);
                    }
                    else
                    {
                        Debug.LogError("try to start on skid but skid not created");
                    }
                }
                // A startup value of 1 skips the Lyoko connection; the extra shell connection
                // below also needs value 3 and Carthage codes.
                if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                {
                    ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC).TryFastConnexion();
                    if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 3 && VarG.carthage.HasMaterCodes()) {
                        //carthage bound validation
                        PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(true);//pour nav associé au carthage
                    }
                }
            }

            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.CanShowUpInAssembleTeam())
                {
                    if (fromMissionCreation)
                    {

                        if (CreateMissionOverlay.IsTeamStartOnSkidSelected())
                        {
                            // On a skid start, selected warriors are only unblocked, and nobody is
                            // rolled for Earth troubles.
                            if (selectedLGs.Contains(lg))
                            {
                                lg.blockingProfile.Debloquer(false);
                            }
                        }
                        else
                        {

                            // A warrior already blocked on Earth is skipped entirely, even when
                            // selected, and also skips the locating check further down.
                            if (lg.blockingProfile.blocageSurTerre!= null)
                            {
                                continue;
                            }
                            // Int Random.Range excludes its max, so this draws 1 to 11. With
                            // earthTroubles 2 the threshold is 4, so 1, 2 and 3 hit, a 3 in 11
                            // chance; with earthTroubles 0 it never hits.
                            if (!lg.IsVirt() && attentionTruckC < attentionTruck && UnityEngine.Random.Range(1, 12) < (float)(LevelableOption.GetOp(GameOptionName.earthTroubles).currentValue * 2))
                            {
                                lg.RandomTeleport_OutsideFactory();
                                lg.blockingProfile.SetBloqueurAuto(lg);
                                attentionTruckC++;
                                continue;//does not teleport to earth base
                            }
                        }

                        // The roll above runs before this check, so unselected warriors can also
                        // be sent outside the factory.
                        if (!selectedLGs.Contains(lg))
                        {
                            continue;
                        }

                        if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
                        {
                            // This only logs; the warrior is still teleported and virtualized
                            // below.
                            Debug.LogError("mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place");
                        }
                        // Only intact or tired warriors can be placed for the mission; any other
                        // status goes to the else branch.
                        if (lg.revirtStatus == RevirtStatus.intact || lg.revirtStatus == RevirtStatus.tired)
                        {
                            if (!lg.IsVirt())
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.billardPosition);
                            }
                            if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
                            {
                                // seaVparameters is read by the warrior's position in selectedLGs,
                                // so the two lists must line up.
                                int indexInArray = selectedLGs.IndexOf(lg);
                                if(seaVparameters == null)
                                {
                                    Debug.LogError("couldn't retrieve SeaV parameters from phoneOverlay for sea vehicle assignment of " + lg.nomTraduit);
                                    // With no sea parameters the warrior keeps the Earth teleport
                                    // above but is not virtualized.
                                    continue;
                                }
                                if (lg.IsVirt())
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexInArray]);
                                }
                                else
                                {
                                    lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[indexInArray]);
                                }
                            }
                        }
                        else
                        {
                            // Warriors in any other revirt status who are still virtualized are
                            // left where they are.
                            if (lg.IsVirt())
                            {
                                continue;
                            }
                            if (VarG.gameMode == GameMode.Story)
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.lit);
                            }
                            else
                            {
                                lg.RealTeleport_LocOrBuffer(LocationProperty.billardPosition);
                            }
                        }
                    }
                    else
                    {//no selction                        
                        // Without mission creation, only warriors on Earth are moved.
                        if (!lg.IsOnEarth())
                        {
                            continue;
                        }
                        if (VarG.gameMode == GameMode.Story)
                        {
                            // In Story mode everyone on Earth goes to the meeting spot with no
                            // trouble roll.
                            lg.RealTeleport_LocOrBuffer(LocationProperty.billardPosition);
                            continue;
                        }
                        if (lg.blockingProfile.GetBloqueur() != null)
                        {
                            // A warrior who already has a blocker goes outside the factory without
                            // using up the cap.
                            lg.RandomTeleport_OutsideFactory();
                            continue;
                        }
                        // This draws 1 to 10, so earthTroubles 2 gives 3 in 10, unlike the 1-to-11
                        // draw above.
                        if (attentionTruckC < attentionTruck && UnityEngine.Random.Range(1, 11) < (LevelableOption.GetOp(GameOptionName.earthTroubles).currentValue* 2))
                        {
                            lg.RandomTeleport_OutsideFactory();
                            lg.blockingProfile.SetBloqueurAuto(lg);
                            attentionTruckC++;
                        }
                        else
                        {
                            lg.RealTeleport_LocOrBuffer(LocationProperty.billardPosition);
                        }
                    }
                    // This runs on each loop pass that reaches it; if the map is locating a
                    // virtualized warrior aboard the navskid and the skid has a sea driver, the
                    // search restarts on the driver.
                    if (ProgramsF.GetA_SC<PrgVMap>().isLocating)
                    {
                        if (ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null)
                        {
                            if(ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt()
                                && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide().vehicleProfile.inNavskid
                                && VarG.skidbladnir.seaDriver!= null)
                            {
                                Debug.Log("was locating a LW in navskid ("
                                    + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit + ")- fallback to driver instead");
                                ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, true));
                            }
                        }
                    }
                }
            }
            // The real player is put on the supercomputer console unless they are in the city away
            // from the control location.
            if (RealPlayerParametersV2.instance.GetWorld() != WorldType.city || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.control)
            {
                RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, true);
            }

            if (fromFade)
            {
                // The dark fade lasts 0.2 s in the editor and 1.2 s in builds.
                if (Application.isEditor)
                {
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 0.2f);
                } else { 
                    FadeManager.instance.DoFadeOut(FadeType.Dark, 1.2f);
                }
            }
            // fromFade is passed on, so the mission start sees whether a fade was run.
            MissionManager.StartIt(fromFade);
        }
        #endregion
    }
}
