/*
 * Positions the team members in LyokoGuerrier.listeLG when a mission starts, and restores them
 * when it ends. The two startup methods first reset per-member state. On mission creation they
 * also advance the clock and may hack the Skidbladnir or open materialization. They then walk
 * every member: selected ones are virtualized or sent to factory locations, while a capped random
 * roll moves some members outside with a blocking. Each startup method ends by refreshing the
 * player, fading and closing the action in MissionManager. The end methods notify MissionManager,
 * fade, wake non-player in-game members, route an off-earth aelita through a tower exit, Replika
 * or protocol call, and then act on each materialized OverVehicle.
 */
using System;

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
		/// Startup with a chance of replica and Xana blockings. selectedLGs and seaVparameters are
		/// read as parallel lists: a selected member's vehicle is the entry at its own index in
		/// selectedLGs.
		/// </summary>
		public static void AssembleTeamOnMissionStartup_normalHidden(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
		{
			// nbSorti counts members sent outside by a random roll in this call. Starting at 0
			// with a cap of 4, at most four members can get a new replica or Xana blocking per
			// call.
			int nbMaxSorti = 4;
			int nbSorti = 0;
			// Runs for every member before any placement, so the later virtualization calls start
			// from the rolled-back vehicle name.
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				lg.RollbackSeaVname();
			}
			// Clock, Skidbladnir and materialization steps run only for a freshly created mission;
			// a call with fromMissionCreation false places members without touching time or
			// connections.
			if (fromMissionCreation)
			{
				VarG.carthageParam.OnClockTimeSkip();//reduce by 1 all aging values
				TimeManager.ABSTRACT_TIME.AddTimeUnits(1, false);//+1s
				if (CreateMissionOverlay.CurrentPlanStartsInVirtual_boolEqual_true())
				{
					// The fast connexion is made on the shell before HackSkid gets the configured
					// skid value; any other build status only logs an error and skips both calls.
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.IP)
					{
						PrgVirtualShell.GetByMVOrCreate(VarG.scLyoko, true).TryFastConnexion(true);
						Skidbladnir.instance.HackSkid(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, false);
					}
					else
					{
						Debug.LogError("night");
					}
				}
				// Any nonzero team setting opens materialization through the os_m connexion
				// program. A value of 3 also runs a fast materialization, but only when carthage
				// reports mater codes.
				if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
				{
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.os_m).ConnecterEtablirMateriaOnlyForMaterFix();
					if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 3 && VarG.carthage.HasMaterCodes())
					{
						PrgVirtualShell.GetByMVOrCreate(VarG.scLyoko, true).DoFastConnecterMateria(true);
					}
				}
			}
			// Second pass over all members; those for which CanShowUpInAssembleTeam is false are
			// left exactly where they are.
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.CanShowUpInAssembleTeam())
				{
					if (fromMissionCreation)
					{
						if (CreateMissionOverlay.CurrentPlanStartsInVirtual_boolEqual_false())
						{
							if (selectedLGs.Contains(lg))
							{
								// When the plan does not start in virtual, a selected member only
								// has its blocking removed here and then falls through to the
								// placement below.
								lg.blockingProfile.RemoveBlocage_coroutine_IfCustomMode(false);
							}
						}
						else	// prepare for and away mission, and sometimes a member is set to use Replica
						{
							// A member already blocked on Earth is skipped entirely, even when
							// selected, and does not count toward nbSorti.
							if (lg.blockingProfile.blocageSurTerre != null)
							{
								continue;
							}
							// Random.Range on ints returns 1 to 20, so the chance is the count of
							// draws below option*4. Option 2 gives threshold 8, so draws 1 to 7
							// pass (7/20). Option 0 never passes, and option 6 or more always
							// does. Virtualized members never roll.
							if (!lg.IsVirt() && nbSorti < nbMaxSorti && UnityEngine.Random.Range(1, 21) < (LevelableOption.GetOp(GameOptionName.classRepresentative).currentValue * 4))
							{
								lg.RandomTeleport_OutsideFactory();
								lg.blockingProfile.EtablirBlocageReplica_coroutine(lg);
								nbSorti++;
								continue;
							}
						}
						// Members that were not selected stop here on the creation path, after the
						// replica roll has had its chance.
						if (!selectedLGs.Contains(lg))
						{
							continue;
						}
						if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
						{
							Debug.LogError("on teleport ");
						}
						// Members whose revirtStatus is unrevirt or recover go to virtualization;
						// any other status sends a non-virtualized member to a real factory
						// location.
						if (lg.revirtStatus == RevirtStatus.unrevirt || lg.revirtStatus == RevirtStatus.recover)
						{
							// Members not yet virtualized are first placed at the scanners, so
							// that the virtualization below starts from there.
							if (!lg.IsVirt())
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.factoryScanners);
							}
							// With team setting 1, no VirtFromTeamPosition call happens and the
							// member stays at the scanners location set above.
							if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
							{
								// IndexOf returns the member's first position in selectedLGs.
								// seaVparameters must hold at least that many entries, or the
								// indexer below throws ArgumentOutOfRangeException.
								int selectedIndex = selectedLGs.IndexOf(lg);
								// A null vehicle list logs an error and skips this member's
								// virtualization; the loop goes on with the next member.
								if (seaVparameters == null)
								{
									Debug.LogError("forest" + lg.nomTraduit);
									continue;
								}
								if (lg.IsVirt())
								{
									lg.virtualProtocols.VirtFromTeamPosition(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[selectedIndex]);
								}
								else
								{
									lg.virtualProtocols.VirtFromTeamPosition(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[selectedIndex]);
								}
							}
						}
						else
						{
							// Already virtualized members keep their current state when their
							// status does not call for revirtualization.
							if (lg.IsVirt())
							{
								continue;
							}
							// Situation mode sends the member to the lab; every other game mode
							// sends it to the bridge.
							if (VarG.gameMode == GameMode.Situation)
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.factoryLab);
							}
							else
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.factoryBridge);
							}
						}
					}
					else	// not a mission creation, not a story mode
					{
						// Path taken when the call is not a mission creation. Members that are not
						// on Earth are left alone.
						if (!lg.IsOnEarth())
						{
							continue;
						}
						// In Story mode every earthbound member goes to school, with no blocking
						// check and no random roll.
						if (VarG.gameMode == GameMode.Story)
						{
							lg.RealTeleport_LocOrBuffer(LocationProperty.school);
							continue;
						}
						// A member that already has a Xana blocking is only moved outside the
						// factory. No new blocking is set and nbSorti is not incremented.
						if (lg.blockingProfile.GetXanaBlocage() != null)
						{
							lg.RandomTeleport_OutsideFactory();
							continue;
						}
						// Range(1, 32) yields 1 to 31 and the threshold is option*1. Option 4
						// passes on draws 1 to 3 (3/31); option 32 or more always passes. Members
						// who lose the roll, or any member once the cap is hit, go to the lift.
						if (nbSorti < nbMaxSorti && UnityEngine.Random.Range(1, 32) < (LevelableOption.GetOp(GameOptionName.xanaIndependanceUse).currentValue * 1))
						{
							lg.RandomTeleport_OutsideFactory();
							lg.blockingProfile.EtablirBlocageEntiteXana_coroutine(lg);
							nbSorti++;
						}
						else
						{
							lg.RealTeleport_LocOrBuffer(LocationProperty.factoryLift);
						}
					}
					// Checked after each member that was not skipped by a continue, so the
					// research can be restarted several times in one call. It needs the map to be
					// locating, a cached virtualized guerrier whose guide is in the Navskid, and a
					// seaDriver to be set.
					if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierCached() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierCached().GetGuide(true).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
					{
						Debug.Log("meduse" + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierOwner().nomTraduit + " which doesn't have OBJ");
						ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver, false));
					}
				}
			}
			// The player is refreshed unless it is in the nadiQuad world with a buffer location
			// other than the known-good location.
			if (RealPlayerParametersV2.instance.GetWorld() != WorldType.nadiQuad || RealPlayerParametersV2.instance.GetBufferLocation() == LocationProperty.knownGoodLocation_KGL)
			{
				RealPlayerParametersV2.instance.MettreAjourPersu(PupitreType.NONE, false);
			}
			// The fade only runs when fromFade is true; the editor and player builds use different
			// durations.
			if (fromFade)
			{
				if (Application.isEditor)
				{
					FadeManager.instance.DoFade(FadeType.None, 1745f, null, 525f);
				}
				else
				{
					FadeManager.instance.DoFadeIn(FadeType.None, 930f, null, 838f);
				}
			}
			// MissionManager closes the action last, after all members are placed, and is told
			// whether a fade ran.
			MissionManager.EndAction(fromFade);
		}

		/// <summary>
		/// Startup variant with its own rolls and locations. nbSorti starts at 1 against a cap of
		/// 5, so at most four members can be sent outside (counter 1 to 4, then 5 stops further
		/// rolls).
		/// </summary>
		public static void AssembleTeamOnMissionStartup_normalCustom(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
		{
			int nbMaxSorti = 5;
			int nbSorti = 1;
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Every member's schedule is reset before any placement.
				lg.ResetSchedule();
			}
			if (fromMissionCreation)
			{
				VarG.carthageParam.OnClockTimeSkipNight();
				TimeManager.ABSTRACT_TIME.RemoveTimeUnits(0, true);
				// Here the Skidbladnir is hacked only when its status is inCreation, and the shell
				// runs its closing protocol before HackSkid. GetByMVOrCreate is passed false here.
				if (CreateMissionOverlay.CurrentPlanStartsOnLyoko_ValueEqual_Now_custom())
				{
					if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
					{
						PrgVirtualShell.GetByMVOrCreate(VarG.scLyoko, false).VirtClosingProtocol(false);
						Skidbladnir.instance.HackSkid(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, true);
					}
					else
					{
						Debug.LogError("dyn ");
					}
				}
				// Nonzero team settings open materialization through the os_esaq program. Value 6
				// with CanUseOldMechanics also tries a fast connexion on a shell fetched with
				// GetByMV, which does not create one.
				if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
				{
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.os_esaq).ConnecterEtablirMateriaOnlyForMaterFix();
					if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 6 && VarG.carthage.CanUseOldMechanics())
					{
						PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryFastConnexion(false);
					}
				}
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (lg.CanShowUpInAssembleTeam())
				{
					if (fromMissionCreation)
					{
						// Unlike the hidden variant, blockings are removed when the plan does
						// start in virtual, and the replica roll happens otherwise.
						if (CreateMissionOverlay.CurrentPlanStartsInVirtual_boolEqual_true())
						{
							if (selectedLGs.Contains(lg))
							{
								lg.blockingProfile.RemoveBlocage_coroutine_IfStoryMode(false);
							}
						}
						else	// prepare for and away mission, and sometimes a member is set to use Replica
						{
							if (lg.blockingProfile.blocageSurTerre != null)
							{
								continue;
							}
							// Range(1, 128) yields 1 to 127 and the threshold is option*8. Option
							// 4 gives 32, so draws 1 to 31 pass (31/127). Option 16 or more always
							// passes.
							if (!lg.IsVirt() && nbSorti < nbMaxSorti && UnityEngine.Random.Range(1, 128) < (LevelableOption.GetOp(GameOptionName.alwaysForceMissionReplica).currentValue * 8))
							{
								lg.RandomTeleport_OutsideFactory();
								lg.blockingProfile.EtablirBlocageReplicaOrg_coroutine(lg);
								nbSorti++;
								continue;
							}
						}
						if (!selectedLGs.Contains(lg))
						{
							continue;
						}
						if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
						{
							Debug.LogError("playableAsset ");
						}
						if (lg.revirtStatus == RevirtStatus.unrevirt || lg.revirtStatus == RevirtStatus.tired)//tired for try real tp if it's time already but you're on virtual then kept virtual forced
						{
							if (!lg.IsVirt())
							{
								// Non-virtualized members are placed at the bridge, not the
								// scanners, before virtualization.
								lg.RealTeleport_LocOrBuffer(LocationProperty.factoryBridge);
							}
							if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
							{
								// Same parallel-list precondition as in the hidden variant: the
								// index into selectedLGs must be valid in seaVparameters.
								int selectedIndex = selectedLGs.IndexOf(lg);
								if (seaVparameters == null)
								{
									Debug.LogError("Problem while calculated list of selected LGs with their SeaV parameters before assembling the team." + lg.nomTraduit);
									continue;
								}
								// Virtualized and non-virtualized members take different protocol
								// calls here, both with the team setting and the member's vehicle
								// entry.
								if (lg.IsVirt())
								{
									lg.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[selectedIndex]);
								}
								else
								{
									lg.virtualProtocols.DANGER_PROTOCOLE_NO_MULTI_PARTICULATION(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[selectedIndex]);
								}
							}
						}
						else
						{
							if (lg.IsVirt())
							{
								continue;
							}
							// Study mode sends the member to the scanners; other modes send it to
							// the lift.
							if (VarG.gameMode == GameMode.Study)
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.factoryScanners);
							}
							else
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.factoryLift);
							}
						}
					}
					else	// not a mission creation, not a story mode
					{
						if (!lg.IsOnEarth())
						{
							continue;
						}
						// In Location mode every earthbound member goes to the dorm without a
						// blocking check or roll.
						if (VarG.gameMode == GameMode.Location)
						{
							lg.RealTeleport_LocOrBuffer(LocationProperty.dorm);
							continue;
						}
						if (lg.blockingProfile.GetEarthBlocage() != null)
						{
							lg.RandomTeleport_OutsideFactory();
							continue;
						}
						// Range(1, 52) yields 1 to 51 and the threshold is option*4. Option 3
						// gives 12, so draws 1 to 11 pass (11/51). Losing members go to the dorm.
						if (nbSorti < nbMaxSorti && UnityEngine.Random.Range(1, 52) < (LevelableOption.GetOp(GameOptionName.xanaPolymorphUse).currentValue * 4))
						{
							lg.RandomTeleport_OutsideFactory();
							lg.blockingProfile.EtablirBlocageEntiteXanaScript_coroutine(lg);
							nbSorti++;
						}
						else
						{
							lg.RealTeleport_LocOrBuffer(LocationProperty.dorm);
						}
					}
					// Same per-member research restart as the hidden variant, but the target
					// guerrier is checked, the guide is fetched with false, and the research
					// starts immediately.
					if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierCached() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierTarget().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierCached().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
					{
						Debug.Log(" " + ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrierTarget().nomTraduit + "SIM/ issue fixed on line ");
						ProgramsF.GetA_SC<PrgVMap>().StartResearchImmediate(CRDManager.C(VarG.skidbladnir.seaDriver, true));
					}
				}
			}
			// Refresh for the supercalculateur desk when the player is off Earth or its cached
			// location is unknown.
			if (RealPlayerParametersV2.instance.GetWorld() != WorldType.earth || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.unknown)
			{
				RealPlayerParametersV2.instance.MettreAjourPersu(PupitreType.supercalculateur, true);
			}
			if (fromFade)
			{
				if (Application.isEditor)
				{
					FadeManager.instance.DoFadeFlash(FadeType.Dark, 1922f, null, 1759f);
				}
				else
				{
					FadeManager.instance.DoFadeOut(FadeType.None, 1675f, null, 1411f);
				}
			}
			// Completion goes through the standby-zone variant of EndAction.
			MissionManager.EndAction_signStandbyZone(fromFade);
		}

		/// <summary>
		/// MissionManager is told the mission fully stopped before the fade and before any member
		/// is moved.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_normalHidden()
		{
			MissionManager.OnFullyStopped();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFade(FadeType.Dark, 421f, null, 481f);
			}
			else
			{
				FadeManager.instance.DoFade(FadeType.None, 1864f, null, 213f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				// Only members that are not the player, are known, are not taldalor and are in game
				// are handled.
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					// Earthbound members are woken, moved outside the factory and then told the
					// mission ended, in that order.
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionEnds();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						// Of the off-earth members only aelita is handled, and only when she is
						// not bound to Earth; others stay where they are.
						lg.WakeUp();
						// In the Skidbladnir or Navskid she only leaves a tower she is in; if she
						// is not in a tower, nothing more happens.
						if (lg.IsInSkidbladnirOrNavskid(false))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffCriticalInfo("");
								lg.GetGuide(true).towerProfile.ExceptionnalExitQuest();
							}
						}
						else if (lg.GetGuide(false).GetSuperc().IsReplika())
						{
							// On a Replika supercomputer she is randomly revirtualized in her
							// guide's cached territory.
							lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoireCached(), true);
						}
						else
						{
							lg.virtualProtocols.ByPassProtocole(true, true);
						}
					}
				}
			}
			// Materialized over-vehicles are devirtualized after all members, with origin RTTP.
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Devirtualiser(DematerOriginType.RTTP);
				}
			}
		}

		/// <summary>
		/// Same flow as the hidden end, with a tower abort, a recall protocol and KILL
		/// dematerialization of over-vehicles.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_normalCustom()
		{
			MissionManager.OnFullyStopped();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeInstant(FadeType.Dark, 1213f, null, 1007f);
			}
			else
			{
				FadeManager.instance.DoFadeInOut(FadeType.Dark, 1463f, null, 728f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionEnds();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						// The guide is fetched with false for the tower check but with true for
						// the Replika check below.
						if (lg.IsInSkidbladnirOrNavskid(false))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffDebugInfo("-0000");
								lg.GetGuide(true).towerProfile.AbortTowerQuest();
							}
						}
						else if (lg.GetGuide(true).GetSupercalculateur().IsReplikaActive())
						{
							lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoireCached(), true);
						}
						else
						{
							lg.virtualProtocols.RecallProtocol(false, true);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Dematerialiser(DematerOriginType.KILL);
				}
			}
		}

		/// <summary>
		/// Skidbladnir presence is checked with true here, and the Replika branch uses the locked
		/// revirtualization on the uncached territory.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_smallCustom()
		{
			MissionManager.OnFullyStopped();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeIn(FadeType.Dark, 446f, null, 236f);
			}
			else
			{
				FadeManager.instance.DoFade(FadeType.Dark, 737f, null, 1283f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionEnds();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(true))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffCriticalInfo(" hasn't audioSourceFenetre");
								lg.GetGuide(true).towerProfile.ExitTowerQuest();
							}
						}
						else if (lg.GetGuide(false).GetSupercalculateur().IsReplika())
						{
							lg.virtualProtocols.RandomDirectVirtReplikaLocked(lg.GetGuide(true).GetTerritoire(), true);
						}
						else
						{
							// Outside any Replika the emergency devirt protocol runs, and
							// over-vehicles are devirtualized as a return to Earth.
							lg.virtualProtocols.EmergencyDevirtProtocol(false, false);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Devirtualiser(DematerOriginType.RETURN_TO_EARTH);
				}
			}
		}

		/// <summary>
		/// KO end: instead of the full-stop notice MissionManager gets the internal random message
		/// call first.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_normalHiddenKO()
		{
			MissionManager.SetMemberInternalRandomForMessageException_MaybeNotNecessitaryAnymore();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeIn(FadeType.Dark, 212f, null, 1671f);
			}
			else
			{
				FadeManager.instance.DoFadeInOut(FadeType.None, 677f, null, 980f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						// Earthbound members are told the mission was interrupted rather than
						// ended.
						lg.OnMissionInterrupted();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(false))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffCriticalInfo(" ");
								lg.GetGuide(false).towerProfile.ExceptionnalExitQuest();
							}
						}
						else if (lg.GetGuide(true).GetSupercCached().IsReplika())
						{
							lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoire(), false);
						}
						else
						{
							// Outside the Skidbladnir and Replika this variant runs the sacrifice
							// protocol with both flags false.
							lg.virtualProtocols.SacrificeProtocole(false, false);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Devirtualiser(DematerOriginType.RETURN_TO_EARTH);
				}
			}
		}

		/// <summary>
		/// KO variant that still calls OnMissionEnds for earthbound members.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_normalCustomKO()
		{
			MissionManager.SetMemberInternalRandomForMessageException_MaybeNotNecessitaryAnymore();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeIn(FadeType.Dark, 980f, null, 1616f);
			}
			else
			{
				FadeManager.instance.DoFadeOutIn(FadeType.Dark, 584f, null, 668f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionEnds();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(true))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffCriticalInfo("\n");
								lg.GetGuide(false).towerProfile.LeaveTower();
							}
						}
						else if (lg.GetGuide(false).GetSupercCached().IsReplika())
						{
							lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoire(), true);
						}
						else
						{
							// The devirt protocol runs here, and over-vehicles are dematerialized
							// with origin MANUAL.
							lg.virtualProtocols.DevirtProtocol(true, false);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Dematerialiser(DematerOriginType.MANUAL);
				}
			}
		}

		/// <summary>
		/// KO variant that marks earthbound members as interrupted and forces over-vehicle
		/// devirtualization with origin SCRIPT.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_smallCustomKO()
		{
			MissionManager.SetMemberInternalRandomForMessageException_MaybeNotNecessitaryAnymore();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeIn(FadeType.None, 1058f, null, 1505f);
			}
			else
			{
				FadeManager.instance.DoFade(FadeType.None, 968f, null, 1765f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionInterrupted();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(true))
						{
							if (lg.GetGuide(true).inTour)
							{
								MSG.AffDebugInfo("noNAME");
								lg.GetGuide(false).towerProfile.ForceExitTower();
							}
						}
						else if (lg.GetGuide(false).GetSupercalculateur().IsReplikaDestroyed())
						{
							lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoire(), true);
						}
						else
						{
							lg.virtualProtocols.SacrificeProtocole(true, true);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.ForceDevirtualiser(DematerOriginType.SCRIPT);
				}
			}
		}

		/// <summary>
		/// Aborted end: MissionManager.OnMissionAborted runs before the fade, and earthbound
		/// members are interrupted.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_normalHiddenAborted()
		{
			MissionManager.OnMissionAborted();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFade(FadeType.None, 126f, null, 438f);
			}
			else
			{
				FadeManager.instance.DoFade(FadeType.None, 621f, null, 1742f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionInterrupted();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(false))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffDebugInfo("lgToSurface.count ");
								lg.GetGuide(true).towerProfile.ExceptionnalExitQuest();
							}
						}
						else if (lg.GetGuide(false).GetSupercCached().IsReplika())
						{
							lg.virtualProtocols.RandomDirectVirtReplikaLocked(lg.GetGuide(false).GetTerritoire(), true);
						}
						else
						{
							// Outside any Replika she goes through VirtualAgonieProtocol;
							// over-vehicles are devirtualized with origin MISSION_END.
							lg.virtualProtocols.VirtualAgonieProtocol(true, false);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Devirtualiser(DematerOriginType.MISSION_END);
				}
			}
		}

		/// <summary>
		/// Aborted variant that still calls OnMissionEnds on earthbound members and dematerializes
		/// over-vehicles with MISSION_END.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_normalCustomAborted()
		{
			MissionManager.OnMissionAborted();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeOutIn(FadeType.Dark, 878f, null, 1224f);
			}
			else
			{
				FadeManager.instance.DoFadeOut(FadeType.Dark, 1855f, null, 1898f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionEnds();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(true))
						{
							if (lg.GetGuide(false).inTour)
							{
								MSG.AffCriticalInfo("taldalor");
								lg.GetGuide(false).towerProfile.ExitTowerQuest();
							}
						}
						else if (lg.GetGuide(false).GetSuperc().IsReplika())
						{
							lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(false).GetTerritoireCached(), false);
						}
						else
						{
							// The fallback here is RevolutionaryProtocol, with both flags false.
							lg.virtualProtocols.RevolutionaryProtocol(false, false);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					over.Dematerialiser(DematerOriginType.MISSION_END);
				}
			}
		}

		/// <summary>
		/// Aborted variant with a locked Replika revirtualization, chosen when the Replika is
		/// active.
		/// </summary>
		public static void AssembleTeamOnMissionEnd_smallCustomAborted()
		{
			MissionManager.OnMissionAborted();
			if (Application.isEditor)
			{
				FadeManager.instance.DoFadeCross(FadeType.Dark, 1072f, null, 1009f);
			}
			else
			{
				FadeManager.instance.DoFadeInOut(FadeType.None, 695f, null, 310f);
			}
			foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
			{
				if (!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LgControlState.inGame)
				{
					if (lg.IsOnEarth())
					{
						lg.WakeUp();
						lg.RandomTeleport_OutsideFactory();
						lg.OnMissionInterrupted();
					}
					else if (lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
					{
						lg.WakeUp();
						if (lg.IsInSkidbladnirOrNavskid(false))
						{
							if (lg.GetGuide(true).inTour)
							{
								MSG.AffDebugInfo("_locConfig.name ");
								lg.GetGuide(false).towerProfile.ForceExitTower();
							}
						}
						else if (lg.GetGuide(false).GetSuperc().IsReplikaActive())
						{
							lg.virtualProtocols.RandomDirectVirtReplikaLocked(lg.GetGuide(false).GetTerritoireCached(), true);
						}
						else
						{
							lg.virtualProtocols.VirtualAgonieProtocol(true, true);
						}
					}
				}
			}
			foreach (OverVehicle over in OverVehicle.listeOverv)
			{
				if (over.IsMater())
				{
					// Materialized over-vehicles are force-devirtualized with origin KILL after
					// every member has been handled.
					over.ForceDevirtualiser(DematerOriginType.KILL);
				}
			}
		}
	}
}
