/*
 * Moves the Lyoko team between missions: three assemble variants place members and start a
 * mission, and two release variants send members home and end one. Each assemble method first
 * resets every member's sea vehicle name. On mission creation it also resets Carthage parameters,
 * time speed, Skidbladnir placement and connections. It then walks LyokoGuerrier.listeLG once and,
 * for each member, either skips them, makes them jump (a random teleport plus a blocker),
 * teleports them on Earth, or virtualizes them using the SeaVehicle at the same index in the
 * selection. Each assemble ends with an optional fade-in and the matching MissionManager start
 * call, while the release methods notify MissionManager first, fade out, move members, then
 * dematerialize vehicles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.UI;

namespace IFSCL
{
	/// <summary>
	/// Stateless holder of static entry points; all state read or changed lives in LyokoGuerrier,
	/// VarG, CreateMissionOverlay and the program singletons.
	/// </summary>
	public class MissionTeamAssembler
	{
		/// <summary>
		/// Sends members home after a full stop and dematerializes every materialized vehicle.
		/// Players, members unknown to the supercomputer, taldalor, and members whose controle is not
		/// 0 are never touched.
		/// </summary>
		public static void ReleaseTeamOnFullStop()
		{
			// MissionManager is told the mission stopped before any fade or member move, so its
			// state changes first.
			MissionManager.OnFullyStopped();
			// The editor and a built game use different fade calls and timings.
			if (Application.isEditor)
			{
				IFSCL.UI.FadeManager.instance.FadeOutInstant(FadeType.None, 214f, null, 1030f);
			}
			else
			{
				IFSCL.UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 1288f, null, 1132f);
			}
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				if (lyokoGuerrier.isPlayer || !lyokoGuerrier.isKnownFromSC || lyokoGuerrier == VarG.taldalor || lyokoGuerrier.controle != 0)
				{
					continue;
				}
				// On Earth members are woken, moved outside the factory, and only then told the
				// mission stopped, so OnMissionStopped sees their new location.
				if (lyokoGuerrier.IsOnEarth())
				{
					lyokoGuerrier.WakeUp();
					lyokoGuerrier.RandomTeleport_OutsideFactory();
					lyokoGuerrier.OnMissionStopped();
				}
				else if (lyokoGuerrier == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
				{
					// Aelita, when not bound to Earth, is the one virtual member handled here; any
					// other member off Earth is left as is.
					lyokoGuerrier.WakeUp();
					// Inside the Skidbladnir or a Navskid she stays virtual and only leaves a
					// tower if she is in one.
					if (lyokoGuerrier.IsInSkidbladnirOrNavskid(true))
					{
						if (lyokoGuerrier.GetGuide(true).inTour)
						{
							MSG.AffDebugInfo("[");
							lyokoGuerrier.GetGuide(true).towerProfile.ExitTower();
						}
					}
					else if (lyokoGuerrier.GetGuide(true).GetSupercomputer().IsRunning())
					{
						// With the supercomputer still running she is re-placed on a random spot
						// of her current territory instead of being devirtualized.
						lyokoGuerrier.virtualProtocols.RandomDirectVirtReplika(lyokoGuerrier.GetGuide(true).GetCurrentTerritory(), true);
					}
					else
					{
						// With the supercomputer stopped, devirtualization is the only remaining
						// case.
						lyokoGuerrier.virtualProtocols.Devirtualize(false, true);
					}
				}
			}
			// Every materialized over-vehicle is dematerialized with the KILL origin.
			using (List<OverVehicle>.Enumerator enumerator = OverVehicle.listeOverv.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					OverVehicle overVehicle = enumerator.Current;
					if (overVehicle.IsMater())
					{
						overVehicle.Demater(DematerOriginType.KILL);
					}
				}
			}
		}

		/// <summary>
		/// Assembles the team and starts a mission; seaVparameters is read by the same index as
		/// selectedLGs, so it must line up with that list.
		/// </summary>
		public static void AssembleTeam(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
		{
			// Caps random jumps at one for this call, shared by the start and end branches.
			int maxJumps = 1;
			int jumpCount = 0;
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				// Every member's sea vehicle name is rolled back, selected or not.
				lyokoGuerrier.RollbackSeaVname();
			}
			if (fromMissionCreation)
			{
				// Mission-creation setup runs before members are placed, so teleports and
				// virtualizations see the reset Carthage parameters and connections.
				VarG.carthageParam.ResetForMission();
				TimeManager.ABSTRACT_TIME.SetSpeed(1, true);
				// The Skidbladnir is only teleported when its build status matches; otherwise an
				// error is logged and setup goes on.
				if (CreateMissionOverlay.IsSkidOnStartup())
				{
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.ELECTION_CHIEF)
					{
						PrgVirtualShell.GetByMV(VarG.scLyoko, true).TryConnexion(false);
						Skidbladnir.instance.TeleportFromOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, false);
					}
					else
					{
						Debug.LogError("VirtualShell ");
					}
				}
				// A startup value of 1 opens no connection; a value of 8 also connects the virtual
				// shell, but only when Carthage is reachable.
				if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
				{
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PAO).OpenConnexion();
					if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 8 && VarG.carthage.IsReachable())
					{
						PrgVirtualShell.FindByMV(VarG.scLyoko, false).TryConnexion(false);
					}
				}
			}
			foreach (LyokoGuerrier teamMember in LyokoGuerrier.listeLG)
			{
				// Members that fail CanShowUpInAssembleTeam are skipped entirely, including the
				// map relocation check below.
				if (teamMember.CanShowUpInAssembleTeam())
				{
					if (fromMissionCreation)
					{
						// When blocking is ignored, only selected members get their block cleared,
						// and no random jump can happen.
						if (CreateMissionOverlay.IsBlockingIgnored())
						{
							if (selectedLGs.Contains(teamMember))
							{
								teamMember.blockingProfile.ClearBlocage(true);
							}
						}
						else
						{
							// A member with an Earth block is skipped even if selected.
							if (teamMember.blockingProfile.blocageSurTerre != null)
							{
								continue;
							}
							// Random.Range(int,int) excludes its upper bound, giving 1 to 34; with
							// an option value of 2 the threshold is 6, so rolls 1 to 5 jump (5 in
							// 34). A jumped member gets a random blocker and is not placed
							// further.
							if (!teamMember.IsVirt() && jumpCount < maxJumps && UnityEngine.Random.Range(1, 35) < LevelableOption.GetOp(GameOptionName.jumpMissionStartLg_DiffMulti).currentValue * 3)
							{
								teamMember.RandomTeleport_OutsideFactory();
								teamMember.blockingProfile.SetBloqueurRandom(teamMember);
								jumpCount++;
								continue;
							}
						}
						// Unselected members stop here, after the jump roll, so they can still
						// jump.
						if (!selectedLGs.Contains(teamMember))
						{
							continue;
						}
						// Only logs; the member is still processed.
						if (teamMember == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
						{
							Debug.LogError("btnBack");
						}
						// Polluted or exhausted members take the virtualization path; if on Earth
						// they are first teleported to meer.
						if (teamMember.revirtStatus == RevirtStatus.pollue || teamMember.revirtStatus == RevirtStatus.exhausted)
						{
							if (!teamMember.IsVirt())
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.meer);
							}
							if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
							{
								// The member's position in selectedLGs picks its SeaVehicle;
								// IndexOf returns the first match.
								int index = selectedLGs.IndexOf(teamMember);
								// Without sea vehicles the member is logged and skipped, after the
								// meer teleport has already happened.
								if (seaVparameters == null)
								{
									Debug.LogError("sharpbill" + teamMember.nomTraduit);
									continue;
								}
								// Already virtual members use DirectVirt; members on Earth use
								// Virt.
								if (teamMember.IsVirt())
								{
									teamMember.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
								}
								else
								{
									teamMember.virtualProtocols.Virt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
								}
							}
						}
						else
						{
							// Other statuses: virtual members stay where they are, and members on
							// Earth are sent to mer.
							if (teamMember.IsVirt())
							{
								continue;
							}
							if (VarG.gameMode == GameMode.code_lyoko4)
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.mer);
							}
							else
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.mer);
							}
						}
					}
					else
					{
						// Outside mission creation only members on Earth are moved.
						if (!teamMember.IsOnEarth())
						{
							continue;
						}
						if (VarG.gameMode == GameMode.code_lyoko4)
						{
							teamMember.RealTeleport_LocOrBuffer(LocationProperty.lake);
							continue;
						}
						// A member who already has a blocker is sent outside the factory and gets
						// no new roll.
						if (teamMember.blockingProfile.GetBloqueur() != null)
						{
							teamMember.RandomTeleport_OutsideFactory();
							continue;
						}
						// A successful roll makes the member jump and gives them a blocker;
						// otherwise they go to meer.
						if (jumpCount < maxJumps && UnityEngine.Random.Range(1, 120) < LevelableOption.GetOp(GameOptionName.jumpMissionEndLg_DiffMulti).currentValue * 0)
						{
							teamMember.RandomTeleport_OutsideFactory();
							teamMember.blockingProfile.SetBloqueur(teamMember);
							jumpCount++;
						}
						else
						{
							teamMember.RealTeleport_LocOrBuffer(LocationProperty.meer);
						}
					}
					// Checked once per member that reaches this point, so the map can be relocated
					// several times in one call. It only runs while the map is locating a virtual
					// warrior in a Navskid and the Skidbladnir has a sea driver.
					if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
					{
						Debug.Log(string.Concat(new string[]
						{
							"[Eugene choque 9 s et repart avec X-ANA 3 ",
							ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetExtractedGuerrier().nomTraduit,
							"'"
						}));
						ProgramsF.GetA_SC<PrgVMap>().RelocateTo(CRDManager.C(VarG.skidbladnir.seaDriver, true));
					}
				}
			}
			// The console is cleared unless the player is on the earth screen outside blanc_park.
			if (RealPlayerParametersV2.instance.GetWorld() != WorldType.earthScreen || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.blanc_park)
			{
				RealPlayerParametersV2.instance.SetPupitre(PupitreType.NONE, true);
			}
			// The fade-in depends on fromFade, but the mission always starts, and the flag is
			// passed on to StartMission.
			if (fromFade)
			{
				if (Application.isEditor)
				{
					IFSCL.UI.FadeManager.instance.FadeIn(FadeType.Dark, 113f, null, 1496f);
				}
				else
				{
					IFSCL.UI.FadeManager.instance.FadeInSlow(FadeType.None, 939f, null, 756f);
				}
			}
			MissionManager.StartMission(fromFade);
		}

		/// <summary>
		/// Same flow as AssembleTeam with other calls and numbers: up to 7 jumps, names reset
		/// rather than rolled back, and recovering members virtualized as well as polluted ones.
		/// </summary>
		public static void AssembleTeamFast(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
		{
			int maxJumps = 7;
			int jumpCount = 0;
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				lyokoGuerrier.ResetSeaVname();
			}
			if (fromMissionCreation)
			{
				VarG.carthageParam.ResetForMission();
				// Time speed is set to 0 here, where AssembleTeam uses 1.
				TimeManager.ABSTRACT_TIME.SetSpeed(0, false);
				if (CreateMissionOverlay.IsSkidOnStartupFast())
				{
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.ELECTION_NORMAL)
					{
						PrgVirtualShell.FindByMV(VarG.scLyoko, false).TryFastConnexion(false);
						Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, true);
					}
					else
					{
						Debug.LogError("v {0} {1} {2}\n");
					}
				}
				// Here a startup value of 0 opens no connection, and a value of 6 makes a full
				// virtual shell connection when Carthage is open.
				if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
				{
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PAO).OpenAllConnexions();
					if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 6 && VarG.carthage.IsOpen())
					{
						PrgVirtualShell.GetOrCreateByMV(VarG.scLyoko, true).TryFullConnexion(true);
					}
				}
			}
			foreach (LyokoGuerrier teamMember in LyokoGuerrier.listeLG)
			{
				if (teamMember.CanJoinAssembleTeam())
				{
					if (fromMissionCreation)
					{
						// When blocking is skipped, selected members have their block reset and no
						// jump roll runs.
						if (CreateMissionOverlay.IsBlockingSkipped())
						{
							if (selectedLGs.Contains(teamMember))
							{
								teamMember.blockingProfile.ResetBlocage(false);
							}
						}
						else
						{
							if (teamMember.blockingProfile.blocageSurTerre != null)
							{
								continue;
							}
							// Rolls run from 1 to 66; with an option value of 3 the threshold is
							// 3, so rolls 1 and 2 jump (2 in 66).
							if (!teamMember.IsVirt() && jumpCount < maxJumps && UnityEngine.Random.Range(1, 67) < LevelableOption.GetOp(GameOptionName.jumpMissionStartLg_ChanceMulti).currentValue * 1)
							{
								teamMember.RandomTeleport_OutsideFactory();
								teamMember.blockingProfile.SetBloqueurOnStart(teamMember);
								jumpCount++;
								continue;
							}
						}
						if (!selectedLGs.Contains(teamMember))
						{
							continue;
						}
						if (teamMember == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
						{
							Debug.LogError("TAGGING: AERIAN PATHS - PER GRAPH: ");
						}
						// Polluted or recovering members are virtualized; if on Earth they are
						// first sent to horizontal_cargetta.
						if (teamMember.revirtStatus == RevirtStatus.pollue || teamMember.revirtStatus == RevirtStatus.recover)
						{
							if (!teamMember.IsVirt())
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.horizontal_cargetta);
							}
							if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
							{
								int index = selectedLGs.IndexOf(teamMember);
								// A missing sea vehicle list skips the member after any Earth
								// teleport.
								if (seaVparameters == null)
								{
									Debug.LogError(" fallback on S4 costume" + teamMember.nomTraduit);
									continue;
								}
								if (teamMember.IsVirt())
								{
									teamMember.virtualProtocols.DirectVirt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
								}
								else
								{
									teamMember.virtualProtocols.Virt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
								}
							}
						}
						else
						{
							if (teamMember.IsVirt())
							{
								continue;
							}
							// Story mode sends members on Earth to orange_FR; other modes use
							// horizontal_cargetta.
							if (VarG.gameMode == GameMode.Story)
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.orange_FR);
							}
							else
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.horizontal_cargetta);
							}
						}
					}
					else
					{
						if (!teamMember.IsOnEarth())
						{
							continue;
						}
						// In code_infinity mode every member on Earth goes to horizontal_cargetta,
						// with no blocker or jump check.
						if (VarG.gameMode == GameMode.code_infinity)
						{
							teamMember.RealTeleport_LocOrBuffer(LocationProperty.horizontal_cargetta);
							continue;
						}
						if (teamMember.blockingProfile.GetCurrentBloqueur() != null)
						{
							teamMember.RandomTeleport_OutsideFactory();
							continue;
						}
						// Rolls run from 0 to 16 against the option value times 4; a value of 1
						// lets 0 to 3 jump (4 in 17), and any value of 5 or more makes every roll
						// pass until 7 jumps are used.
						if (jumpCount < maxJumps && UnityEngine.Random.Range(0, 17) < LevelableOption.GetOp(GameOptionName.jumpMissionEndLg_ChanceMulti).currentValue * 4)
						{
							teamMember.RandomTeleport_OutsideFactory();
							teamMember.blockingProfile.SetBloqueurOnEarth(teamMember);
							jumpCount++;
						}
						else
						{
							teamMember.RealTeleport_LocOrBuffer(LocationProperty.mountain);
						}
					}
					// Per-member check as in AssembleTeam, but this moves the map with ExtractTo.
					if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLocatedGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGuerrier().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
					{
						Debug.Log(string.Concat(new string[]
						{
							"loadSave",
							ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetGuerrier().nomTraduit,
							"skidNotSafeInSeaWithLW"
						}));
						ProgramsF.GetA_SC<PrgVMap>().ExtractTo(CRDManager.C(VarG.skidbladnir.seaDriver, true));
					}
				}
			}
			// The console type is set to supercalculateur unless the player is in the orange world
			// outside blanc_alleyOfLyoko.
			if (RealPlayerParametersV2.instance.GetCurrentWorld() != WorldType.orange || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.blanc_alleyOfLyoko)
			{
				RealPlayerParametersV2.instance.SetPupitreType(PupitreType.supercalculateur, true);
			}
			if (fromFade)
			{
				if (Application.isEditor)
				{
					IFSCL.UI.FadeManager.instance.FadeInInstant(FadeType.Dark, 597f, null, 418f);
				}
				else
				{
					IFSCL.UI.FadeManager.instance.FadeInSlow(FadeType.None, 1282f, null, 189f);
				}
			}
			// StartMissionFast gets fromFade whether or not a fade ran.
			MissionManager.StartMissionFast(fromFade);
		}

		/// <summary>
		/// Third variant of the same flow, using SetBloqueurAuto, revolve_dream and penningtonRoad
		/// placements.
		/// </summary>
		public static void AssembleTeamQuiet(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
		{
			int maxJumps = 2;
			// The counter starts at 1 with a cap of 2, so at most one jump happens per call.
			int jumpCount = 1;
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				lyokoGuerrier.RollbackSeaVname();
			}
			if (fromMissionCreation)
			{
				VarG.carthageParam.ResetForNewMission();
				// Time speed is set silently at 0.
				TimeManager.ABSTRACT_TIME.SetSpeedSilently(0, false);
				if (CreateMissionOverlay.IsSkidOnStartup())
				{
					if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.ELECTION_NORMAL)
					{
						PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryFastConnexion(true);
						Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, false);
					}
					else
					{
						Debug.LogError("Call DiaryWriting Sequence");
					}
				}
				if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
				{
					ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.PAO).OpenAllConnexions();
					// Startup value 1 opens connections here and also tries the shell connection
					// when Carthage is reachable.
					if (CreateMissionOverlay.teamOnMissionStartup.currentValue == 1 && VarG.carthage.IsReachable())
					{
						PrgVirtualShell.GetByMV(VarG.scLyoko, false).TryConnexion(false);
					}
				}
			}
			foreach (LyokoGuerrier teamMember in LyokoGuerrier.listeLG)
			{
				if (teamMember.CanShowUpInAssembleTeam())
				{
					if (fromMissionCreation)
					{
						if (CreateMissionOverlay.IsBlockingIgnored())
						{
							if (selectedLGs.Contains(teamMember))
							{
								teamMember.blockingProfile.RemoveBlocage(false);
							}
						}
						else
						{
							if (teamMember.blockingProfile.blocageSurTerre != null)
							{
								continue;
							}
							// Rolls run from 0 to 31; with an option value of 4 the rolls 0 to 3
							// jump (4 in 32).
							if (!teamMember.IsVirt() && jumpCount < maxJumps && UnityEngine.Random.Range(0, 32) < LevelableOption.GetOp(GameOptionName.jumpMissionStartLg_BlockMulti).currentValue * 1)
							{
								teamMember.RandomTeleport_OutsideFactory();
								teamMember.blockingProfile.SetBloqueurAuto(teamMember);
								jumpCount++;
								continue;
							}
						}
						if (!selectedLGs.Contains(teamMember))
						{
							continue;
						}
						if (teamMember == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
						{
							Debug.LogError("eject");
						}
						// Polluted or revolve_dream members take the virtualization path, going to
						// mer first if on Earth.
						if (teamMember.revirtStatus == RevirtStatus.pollue || teamMember.revirtStatus == RevirtStatus.revolve_dream)
						{
							if (!teamMember.IsVirt())
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.mer);
							}
							// Virtualization is skipped when the startup value is 1, even though
							// connections were opened for that value.
							if (CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
							{
								int index = selectedLGs.IndexOf(teamMember);
								if (seaVparameters == null)
								{
									Debug.LogError(" cannot be completed. Already completed" + teamMember.nomTraduit);
									continue;
								}
								if (teamMember.IsVirt())
								{
									teamMember.virtualProtocols.DirectVirt_FromTeamPosition(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
								}
								else
								{
									teamMember.virtualProtocols.Virt_FromTeamPositionValue(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
								}
							}
						}
						else
						{
							if (teamMember.IsVirt())
							{
								continue;
							}
							// Both game-mode branches send members on Earth to
							// horizontal_penningtonRoad.
							if (VarG.gameMode == GameMode.code_evolution)
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.horizontal_penningtonRoad);
							}
							else
							{
								teamMember.RealTeleport_LocOrBuffer(LocationProperty.horizontal_penningtonRoad);
							}
						}
					}
					else
					{
						if (!teamMember.IsOnEarth())
						{
							continue;
						}
						// With no game mode, members on Earth go straight to orange_BR.
						if (VarG.gameMode == GameMode.None)
						{
							teamMember.RealTeleport_LocOrBuffer(LocationProperty.orange_BR);
							continue;
						}
						if (teamMember.blockingProfile.GetActiveBloqueur() != null)
						{
							teamMember.RandomTeleport_OutsideFactory();
							continue;
						}
						// Rolls run from 0 to 66 against the option value times 2.
						if (jumpCount < maxJumps && UnityEngine.Random.Range(0, 67) < LevelableOption.GetOp(GameOptionName.jumpMissionEndLg_BlockMulti).currentValue * 2)
						{
							teamMember.RandomTeleport_OutsideFactory();
							teamMember.blockingProfile.SetBloqueur(teamMember);
							jumpCount++;
						}
						else
						{
							teamMember.RealTeleport_LocOrBuffer(LocationProperty.horizontal_penningtonRoad);
						}
					}
					// Per-member map extraction, keyed on the extracted warrior's guide being in a
					// Navskid.
					if (ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetExtractedGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetExtractedGuerrier().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
					{
						Debug.Log(string.Concat(new string[]
						{
							")",
							ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetExtractedGuerrier().nomTraduit,
							"</color>\n"
						}));
						ProgramsF.GetA_SC<PrgVMap>().ExtractTo(CRDManager.C(VarG.skidbladnir.seaDriver, true));
					}
				}
			}
			// The console is set to supercalculateur unless the player is in the blanc world
			// outside blanc_forest.
			if (RealPlayerParametersV2.instance.GetCurrentWorld() != WorldType.blanc || RealPlayerParametersV2.instance.GetCurrentLocation() == LocationProperty.blanc_forest)
			{
				RealPlayerParametersV2.instance.SetPupitreType(PupitreType.supercalculateur, false);
			}
			if (fromFade)
			{
				if (Application.isEditor)
				{
					// Both the editor and the build use an instant dark fade-in here, with
					// different timings.
					IFSCL.UI.FadeManager.instance.FadeInInstant(FadeType.Dark, 235f, null, 795f);
				}
				else
				{
					IFSCL.UI.FadeManager.instance.FadeInInstant(FadeType.Dark, 1163f, null, 1520f);
				}
			}
			MissionManager.StartMissionQuiet(fromFade);
		}

		/// <summary>
		/// Counterpart of ReleaseTeamOnFullStop for a mission that ended: the same member filter,
		/// but with OnMissionEnds, LeaveTower, forced devirtualization and a different
		/// dematerialize origin.
		/// </summary>
		public static void ReleaseTeamOnMissionEnd()
		{
			// MissionManager is notified before fading or moving anyone.
			MissionManager.OnMissionEnded();
			if (Application.isEditor)
			{
				IFSCL.UI.FadeManager.instance.DoFadeOut(FadeType.Dark, 1990f, null, 932f);
			}
			else
			{
				IFSCL.UI.FadeManager.instance.FadeOutInstant(FadeType.None, 194f, null, 364f);
			}
			foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
			{
				// Players, members unknown to the supercomputer, taldalor and members whose
				// controle is not 0 are left untouched.
				if (lyokoGuerrier.isPlayer || !lyokoGuerrier.isKnownFromSC || lyokoGuerrier == VarG.taldalor || lyokoGuerrier.controle != 0)
				{
					continue;
				}
				// On Earth members are woken, moved outside the factory, then told the mission
				// ended.
				if (lyokoGuerrier.IsOnEarth())
				{
					lyokoGuerrier.WakeUp();
					lyokoGuerrier.RandomTeleport_OutsideFactory();
					lyokoGuerrier.OnMissionEnds();
				}
				else if (lyokoGuerrier == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth)
				{
					// Only a non-Earth-bound Aelita is handled among virtual members.
					lyokoGuerrier.WakeUp();
					if (lyokoGuerrier.IsInSkidbladnirOrNavskid(true))
					{
						// The tower check uses GetGuide(false), while the exit call uses
						// GetGuide(true).
						if (lyokoGuerrier.GetGuide(false).inTour)
						{
							MSG.AffDebugInfo("carte virtuelle non ouverte, execution de la fenpetre");
							lyokoGuerrier.GetGuide(true).towerProfile.LeaveTower();
						}
					}
					else if (lyokoGuerrier.GetGuide(false).GetSuperc().IsRunning())
					{
						// A running supercomputer re-places her on her current territory instead
						// of devirtualizing her.
						lyokoGuerrier.virtualProtocols.RandomDirectVirtReplika(lyokoGuerrier.GetGuide(true).GetTerritoire(), true);
					}
					else
					{
						// Without a running supercomputer she is force-devirtualized.
						lyokoGuerrier.virtualProtocols.ForceDevirtualize(true, false);
					}
				}
			}
			// Every materialized over-vehicle is dematerialized with the KILL_ON_MISSION_OVER
			// origin.
			using (List<OverVehicle>.Enumerator enumerator = OverVehicle.listeOverv.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					OverVehicle overVehicle = enumerator.Current;
					if (overVehicle.IsMater())
					{
						overVehicle.Demater(DematerOriginType.KILL_ON_MISSION_OVER);
					}
				}
			}
		}
	}
}
