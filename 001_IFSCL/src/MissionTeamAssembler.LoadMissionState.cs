/*
 * Repositions the team (LyokoGuerrier), the skid and materialised OverVehicle objects when a
 * mission is deployed, loaded, stopped or reset. Three entry points (DoTourDepl, LoadMissionState,
 * LoadTourState) share one shape: a pass over every character, optional setup when the mission is
 * just being created, a placement pass that virtualises, teleports or makes characters latent, a
 * move of the player to the supercalculateur pupitre, a fade, and finally a MissionManager call.
 * The other five first stop or idle the MissionManager, fade, then send each known AI ally back to
 * Earth or re-virtualise Aelita, and dematerialise or devirtualise every materialised OverVehicle.
 * All of them read and change shared static state: LyokoGuerrier.listeLG, the VarG globals and the
 * CreateMissionOverlay option values.
 */
using System.Collections.Generic;
using UnityEngine;

using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Programs;
using IFSCL.Skid;

namespace IFSCL{
public partial class MissionTeamAssembler
{
	
	//--------------------------------------------DEPLOIEMENTS---------------------------------------------------------//
	/// <summary>
	/// Permet de déployer l'équipe dans la mission
	/// </summary>
	/// <param name="fromMissionCreation">la mission vient d'être créé ?</param>
	/// <param name="fromFade">Indique que l'on doit réaliser une transition.</param>
	public static void DoTourDepl(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
	{
		// Latent counter and cap: the latent branches below only run while nbLatents is under
		// maxLatents, and each latent assignment increments nbLatents.
		int maxLatents = 1;
		int nbLatents = 1;
		
		// Runs on every character in listeLG, including those the placement loop later filters out
		// with CanShowUpInAssembleTeam.
		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			lg.SwitchTourTeamValue();
		}

		// The creation-only setup runs before the placement loop, so any skid teleport and
		// connection change have already happened by the time characters are virtualised below.
		if(fromMissionCreation)
		{

			VarG.carthageParam.TurnIntoIdle();

			TimeManager.ABSTRACT_TIME.SwitchMomentState(1,true);

			if(CreateMissionOverlay.SkidOnStartMission())
			{
				// The skid is only initialised and teleported when its status is built; any other
				// status only logs an error, and setup continues.
				if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.built)
				{
					PrgVirtualShell.GetShellByMV(VarG.scLyoko, false).DoInit(false);

					Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue,false, true);
				}
				else Debug.LogError("://");
			}
			// A teamOnMissionStartup value of 0 skips the connection step entirely; any other
			// value cancels connection progress, and 8 additionally attempts a fast connexion when
			// the CONSTR codes are active.
			if(CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
			{
			
				var cnxProgram =ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.VR);
				
				cnxProgram.CancelConnexionProgress();

				if(CreateMissionOverlay.teamOnMissionStartup.currentValue == 8)
				{
					if(VarG.carthage.CONSTRCodesAreActive())
					{
					PrgVirtualShell.FindByMV(VarG.scLyoko, true).TryFastConnexion(true);
					}
				}
			}

		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			// Characters rejected by CanShowUpInAssembleTeam are neither placed nor checked by the
			// locating refresh at the end of the loop body.
			if(lg.CanShowUpInAssembleTeam())
			{
				if(fromMissionCreation)
				{
					// Because of the else-if chain, when the skid is selected the blocageSurTerre
					// check and the latent roll are both skipped; selected characters only get
					// their master blocker switched off before the selection check below.
					if(CreateMissionOverlay.SkidSelectedOnStartMission())
					{
						if(selectedLGs.Contains(lg))
						{
							lg.blockingProfile.SwitchMasterBlockerTo(false); 
						}
					}

					else if(lg.blockingProfile.blocageSurTerre != null) continue;

					else if(!lg.IsVirt() && nbLatents<maxLatents) 
					{
						// Random.Range(0,8) yields 0 to 7; with option value 1 the threshold is 4,
						// so values 0 to 3 pass, a 4 in 8 chance; with value 2 the threshold is 8
						// and every roll passes.
						if(UnityEngine.Random.Range(0,8) < (int)LevelableOption.GetOp(GameOptionName.latentOnMissionStart).currentValue * 4)
						{
							lg.RandomTeleport_OutsideFactory();
							lg.blockingProfile.SetLatentBloqueur(lg);
							nbLatents++;
							// The continue skips selection handling and the locating refresh for
							// this character.
							continue;
						}
					}

					// In creation mode, unselected characters are left where they are.
					if(selectedLGs.Contains(lg))
					{
						// This branch only logs; placement goes on as usual afterwards.
						if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 0)
						{
							Debug.LogError("as sector tower might not been postioned if skid not yet inside sector, we recall the directTeleport a second time");
						}
						

						// Only characters whose revirtStatus is none or exhausted are virtualised;
						// any other status goes to the teleport-only branch.
						if(lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.exhausted) //Non Matérialisée
						{	
							if(!lg.IsVirt())
							{
								//Teleport IRL sur Map Solaire
								lg.RealTeleport_LocOrBuffer(LocationProperty.missionStart);
							}
								
							// In this method a teamOnMissionStartup value of 1 skips
							// virtualisation, leaving only the Earth teleport above.
							if(CreateMissionOverlay.teamOnMissionStartup.currentValue != 1)
							{
								// seaVparameters is read at the character's position in
								// selectedLGs, so both lists must stay aligned; a shorter
								// seaVparameters makes the List indexer throw
								// ArgumentOutOfRangeException.
								int index = selectedLGs.IndexOf(lg);

								// A null seaVparameters logs and skips the character, but the
								// Earth teleport above has already been applied.
								if(seaVparameters == null)
								{
									Debug.LogError("sector5"+lg.nomTraduit);
									continue;
								}

								if(lg.IsVirt())	lg.virtualProtocols.DirectRevirtualisation(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);

								else lg.virtualProtocols.DirectVirtualisation(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
							}
						}
						else
						{
							// A virtual character in this branch stays where it is.
							if(lg.IsVirt()) continue; //on téléoprte pas : il faudra le rematérialiser ou le vdematDrive
							//Téléportation By Mission type
							switch(VarG.gameMode)
							{
								
								case GameMode.Sandbox:
									lg.RealTeleport_LocOrBuffer(LocationProperty.missionDefaultStart);
									break;
								
								default:
									lg.RealTeleport_LocOrBuffer(LocationProperty.missionDefaultStart);
									break;
							}
						}
					}
					else continue;
				}
				else
				{
					// Resume path: characters not on Earth are skipped, including the locating
					// refresh.
					if(!lg.IsOnEarth()) continue; 

					switch(VarG.gameMode)
					{
						// Story mode sends the character to meadtower and uses continue, so the
						// locating refresh at the end of the body is skipped; the default branch
						// uses break and reaches it.
						case GameMode.Story:
							lg.RealTeleport_LocOrBuffer(LocationProperty.meadtower);
							continue;
												
						default:	
							// A character already holding a bloqueur is sent outside the factory
							// with no new roll and does not count toward nbLatents.
							if(lg.blockingProfile.GetCurrentBloqueur() != null)
							{
								lg.RandomTeleport_OutsideFactory();
								continue;
							}
							else if(nbLatents < maxLatents && UnityEngine.Random.Range(0,88) < (int)LevelableOption.GetOp(GameOptionName.latentOnMissionResume).currentValue * 3) 
							{
								// Reached when the roll passed: Range(0,88) yields 0 to 87, so
								// with option value 1 the threshold is 3 and the chance is 3 in
								// 88.
								lg.RandomTeleport_OutsideFactory();
								lg.blockingProfile.SetBloqueurRandom(lg);
								nbLatents++;
							}
							else
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.missionStart);
							}
							break;
					}
				}	
				// Runs once per character that reaches the end of the loop body, so an active VMap
				// locate on a virtual, in-navskid target can restart research several times in one
				// call; it also needs the skid to have a seaDriver.
				if(ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLocatedLG().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget().GetGuide(false).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
				{
					Debug.Log("RecastGraph_earthfactory"+ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.CurrentDestination().nomTraduit+"missing Key, reupdating control strings...");
					ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver,true));
				}
			}
		}

		// The player is moved to the pupitre when outside the factory world, or when at backDisk2
		// even inside it.
		if(RealPlayerParametersV2.instance.GetWorld() != WorldType.factory || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.backDisk2)
		{
			RealPlayerParametersV2.instance.TeleportOnPupitre(PupitreType.supercalculateur, false);
		}

			
		// Editor and build call different FadeManager methods with different durations; with
		// fromFade false no fade is started.
		if(fromFade)
		{
			if(Application.isEditor)
			{
				FadeManager.instance.SetFadeOutState(FadeType.None, 1575f, null, 1669f);
			}
			else
			{
				FadeManager.instance.DoFadeOut(FadeType.None, 54f, null, 400f);
			}
		}

		// Runs after every teleport and virtualisation, so MissionManager loads with the team
		// already in place.
		MissionManager.LoadState(fromFade);
	}

	/// <summary>
	/// Stops the mission before fading and moving allies. On-Earth allies get OnMissionAborted,
	/// whereas the idle and load methods below call OnMissionEnds.
	/// </summary>
	public static void DoTowerDepl()
	{
		MissionManager.OnFullyStopped();

		if(Application.isEditor)
		{
			FadeManager.instance.FadeToDark(FadeType.None, 1024f, null, 159f);
		}
		else
		{
			FadeManager.instance.SetFadeOutState(FadeType.None, 401f, null, 763f);
		}


		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			// Only known, AI-controlled allies who are not the player and not taldalor are moved.
			if(!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LyokoControlType.allyAI)
			{
				// On-Earth allies are woken first, then teleported outside the factory, then
				// notified.
				if(lg.IsOnEarth())
				{
					lg.WakeUp();
					lg.RandomTeleport_OutsideFactory();
					lg.OnMissionAborted();
				}
				else if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth) 
				{
					// Aelita, when not bound to Earth, is placed according to her guide: if in the
					// skid or navskid she is only taken out of a tower she is in; otherwise she is
					// virtualised on a replika territoire or randomly on a sector.
					lg.WakeUp();

					if(lg.IsInSkidbladnirOrNavskid(true))
					{
						if(lg.GetGuide(false).inTour)
						{
							MSG.AffDebugInfo("open scanographe | direct = ");
							lg.GetGuide(true).towerProfile.SwitchInTourFalseDirect();
						}
					}
					else if(lg.GetGuide(false).GetSuperc().IsReplikaCopy())
					{
						lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
					}
					else
					{
						lg.virtualProtocols.RandomVirtOnSector(true, false);
					}
				}
			}
		}

		// Every materialised OverVehicle is dematerialised with the RTTPRevert origin.
		foreach(OverVehicle overv in OverVehicle.listeOverv)
		{
			if(overv.IsMater())
			{
				overv.Dematerialiser(DematerOriginType.RTTPRevert); 
			}
		}
	}
	//--------------------------------------LOADS---------------------------------------//
	/// <summary>
	/// Charge l'état de la mission et replace l'équipe
	/// </summary>
	/// <param name="fromFade"> Indique que l'on doit réaliser une transition.</param>
	public static void LoadMissionState(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
	{
		// Same latent counter and cap as in DoTourDepl.
		int maxLatents = 1;
		int nbLatents = 1;
		
		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			// Runs on every character before any filtering by CanShowUpInLoadedTeam.
			lg.RollbackSeaVname();
		}

		if(fromMissionCreation)
		{

			VarG.carthageParam.TurnOffActives();

			TimeManager.ABSTRACT_TIME.SetMomentState(0, false);

			if(CreateMissionOverlay.SkidOnLoadMission())
			{
				// Here the skid is only initialised and moved when its status is virtualised; any
				// other status logs and continues.
				if(VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualised)
				{
					PrgVirtualShell.GetShellByMV(VarG.scLyoko, true).DoInit(false);

					Skidbladnir.instance.DoFromOnEarth(CreateMissionOverlay.skidOnMissionStartup.currentValue, false, false);

				}
				else Debug.LogError("found empty value in ");
			}
			// Any non-zero value connects fast through the SC program; a value of 1 also
			// initialises the shell when the CONSTR codes are active.
			if(CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
			{
			
				var cnxProgram =ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.SC);
				
				cnxProgram.ConnectInLyokoFast();

				if(CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
				{
					if(VarG.carthage.CONSTRCodesAreActive())
					{
					PrgVirtualShell.GetByMV(VarG.scLyoko, false).DoInit(true);
					}
				}
			}
		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			if(lg.CanShowUpInLoadedTeam())
			{
				if(fromMissionCreation)
				{
					// SkidOnLoadMission gates both the setup above and this branch; when true, the
					// latent roll is skipped for every character.
					if(CreateMissionOverlay.SkidOnLoadMission())
					{
						if(selectedLGs.Contains(lg))
						{
							lg.blockingProfile.StopBlockingOtherVheicles(false);
						}
					}

					else if(lg.blockingProfile.blocageSurTerre != null) continue;

					else if(!lg.IsVirt() && nbLatents<maxLatents) 
					{
						if(UnityEngine.Random.Range(1,-4) < (int)LevelableOption.GetOp(GameOptionName.xanaSectorDestruction).currentValue * 5)
						{
							// A latent character is sent outside the factory, gets a skid master
							// block and counts toward nbLatents; the continue skips the rest of
							// its placement.
							lg.RandomTeleport_OutsideFactory();
							lg.blockingProfile.MasterBlockSkidFrom(lg);
							nbLatents++;
							continue;
						}
					}

					if(selectedLGs.Contains(lg))
					{
						// Only logs; does not change placement.
						if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
						{
							Debug.LogError("Q");
						}
						

						// Only characters not materialised, or whose revirtualisation is
						// exhausted, enter this branch.
						if(lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.exhausted) //Non Matérialisée
						{	
							if(!lg.IsVirt())
							{
								//Teleport IRL sur Map Solaire
								lg.RealTeleport_LocOrBuffer(LocationProperty.earthTower);
							}
								
							// Here a value of 0 is the one that skips virtualisation.
							if(CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
							{
								int index = selectedLGs.IndexOf(lg);

								if(seaVparameters == null)
								{
									// Logs and skips the character after any Earth teleport
									// already done above.
									Debug.LogError("erreurCoord"+lg.nomTraduit);
									continue;
								}

								// Characters already virtual are revirtualised; the others get a
								// first virtualisation.
								if(lg.IsVirt())	lg.virtualProtocols.DirectRevirtualisation(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);

								else lg.virtualProtocols.DirectVirtualisation(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
							}
						}
						else
						{
							// Materialised virtual characters are not moved.
							if(lg.IsVirt()) continue; //on téléoprte pas : il faudra le rematérialiser ou le vdematDrive
							
								switch(VarG.gameMode)
								{
									case GameMode.Editor:
										//Source Mission -> Earth Tower (For XanaSectorDestroy Editor Mission)
										lg.RealTeleport_LocOrBuffer(LocationProperty.earthTower);
										break;
									default:
										lg.RealTeleport_LocOrBuffer(LocationProperty.factory);
										break;
								}
						}
					}
					else continue;
				}
				else
				{
					// Load path without creation: only characters on Earth are repositioned.
					if(!lg.IsOnEarth()) continue; //on téléoprte pas

					switch(VarG.gameMode)
					{
						case GameMode.Sandbox:
							// The continue skips the locating refresh for Sandbox characters.
							lg.RealTeleport_LocOrBuffer(LocationProperty.overboost);
							continue;
						default:
							// Characters with a bloqueur are moved outside the factory without a
							// new roll.
							if(lg.blockingProfile.GetBloqueur() != null)
							{
								lg.RandomTeleport_OutsideFactory();
								continue;
							}
							else if(nbLatents < maxLatents && UnityEngine.Random.Range(1,34) < (int)LevelableOption.GetOp(GameOptionName.latentOnMissionLoad).currentValue * 3) 
							{
								// Range(1,34) yields 1 to 33; with option value 1 the threshold is
								// 3, so only 1 and 2 pass, a 2 in 33 chance.
								lg.RandomTeleport_OutsideFactory();
								lg.blockingProfile.SetBloqueurAuto(lg);
								nbLatents++;
							}
							else
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.missionStart);
							}
							break;
					}
				}	

					
				// Same per-character locating refresh as in DoTourDepl, here with the guide read
				// with true and the seaDriver coordinate built with false.
				if(ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLocatedLG().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget().GetGuide(true).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
				{
					Debug.Log("\n"+ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLocatedLG().nomTraduit+"ch");
					ProgramsF.GetA_SC<PrgVMap>().StartResearch(CRDManager.C(VarG.skidbladnir.seaDriver,false));
				}
			}
		}

		// The player is moved directly to the pupitre unless in the forest world at a location
		// other than croaSector.
		if(RealPlayerParametersV2.instance.GetCurrentWorld() != WorldType.forest || RealPlayerParametersV2.instance.GetLocation() == LocationProperty.croaSector)
		{
			RealPlayerParametersV2.instance.TeleportOnPupitreDirect(PupitreType.supercalculateur, true);
		}

		if(fromFade)
		{
			
			if(Application.isEditor)
			{
				FadeManager.instance.FadeFromDark(FadeType.None, 597f, null, 1740f);
			}
			else
			{
				FadeManager.instance.DoFadeOut(FadeType.None, 903f, null, 23f);
			}

		}
		
		// Called last, once the team has been placed.
		MissionManager.LoadState(fromFade);
	}

	/// <summary>
	/// Idles the MissionManager before fading, then runs the same ally selection as DoTowerDepl.
	/// </summary>
	public static void ResetTeamToIdle()
	{
		MissionManager.Idlelize();

		if(Application.isEditor)
		{
			FadeManager.instance.FadeToDark(FadeType.None, 564f, null, 1851f);
		}
		else
		{
			FadeManager.instance.FadeToDarkState(FadeType.Dark, 464f, null, 1454f);
		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			if(!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LyokoControlType.allyAI)
			{
				if(lg.IsOnEarth())
				{
					lg.WakeUp();
					lg.RandomTeleport_OutsideFactory();
					// OnMissionEnds is called after the teleport, so it sees the character already
					// outside the factory.
					lg.OnMissionEnds();
				}
				else if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth) 
				{
					// Guide-based placement: leave the tower if inside the skid or navskid,
					// otherwise virtualise on a replika copy or at random on a territory.
					lg.WakeUp();

					if(lg.IsInSkidbladnirOrNavskid(true))
					{
						if(lg.GetGuide(true).inTour)
						{
							MSG.AffDebugInfo("new ");
							lg.GetGuide(true).towerProfile.SwitchInTourFalse();
						}
					}
					else if(lg.GetGuide(true).GetSuperc().IsReplikaCopy())
					{
						lg.virtualProtocols.RandomReplikaVirt(lg.GetGuide(true).GetTerritoire(), false);
					}
					else
					{
						lg.virtualProtocols.RandomVirtOnTerritory(true, false);
					}
				}
			}
		}

		// Materialised OverVehicles are devirtualised with the Idle origin.
		foreach(OverVehicle overv in OverVehicle.listeOverv)
		{
			if(overv.IsMater())
			{
				overv.Devirtualiser(DematerOriginType.Idle); 
			}
		}
	}
	
	/// <summary>
	/// Same stop, fade and ally sequence, with the skid check passed false and replika detection
	/// through IsReplika.
	/// </summary>
	public static void LoadCarthage()
	{
		MissionManager.OnFullyStopped();

		if(Application.isEditor)
		{
			FadeManager.instance.SetFadeOutState(FadeType.None, 1585f, null, 408f);
		}
		else
		{
			FadeManager.instance.SetFadeInState(FadeType.None, 1641f, null, 1296f);
		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			if(!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LyokoControlType.allyAI)
			{
				if(lg.IsOnEarth())
				{
					lg.WakeUp();
					lg.RandomTeleport_OutsideFactory();
					lg.OnMissionEnds();
				}
				else if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth) 
				{	
					lg.WakeUp();

					// IsInSkidbladnirOrNavskid is called with false here, unlike the other
					// methods.
					if(lg.IsInSkidbladnirOrNavskid(false))
					{
						if(lg.GetGuide(true).inTour)
						{
							MSG.AffDebugInfo("SetupAllFromPreferenceValue error");
							lg.GetGuide(false).towerProfile.SetIntoTest();
						}
					}
					else if(lg.GetGuide(true).GetSuperc().IsReplika())
					{
						lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
					}
					else
					{
						lg.virtualProtocols.RandomVirtAnywhere(true, false);
					}
				}
			}
		}

		// Materialised OverVehicles are devirtualised directly with the RTTPRevert origin.
		foreach(OverVehicle overv in OverVehicle.listeOverv)
		{
			if(overv.IsMater())
			{
				overv.DevirtualiserDirect(DematerOriginType.RTTPRevert); 
			}
		}
	}

	/// <summary>
	/// Uses ForceStop on the MissionManager before the fade and ally moves.
	/// </summary>
	public static void LoadScene()
	{
		MissionManager.ForceStop();
		if(Application.isEditor)
		{
			FadeManager.instance.FadeFromDark(FadeType.None, 100f, null, 1493f);
		}
		else
		{
			FadeManager.instance.SetFadeInState(FadeType.Dark, 1457f, null, 1019f);
		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			if(!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LyokoControlType.allyAI)
			{
				if(lg.IsOnEarth())
				{
					lg.WakeUp();
					lg.RandomTeleport_OutsideFactory();
					lg.OnMissionEnds();
				}
				else if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth) 
				{
					lg.WakeUp();

					if(lg.IsInSkidbladnirOrNavskid(true))
					{
						if(lg.GetGuide(false).inTour)
						{
							MSG.AffDebugInfo("DOLOOK - cannot find lookActor: ");
							lg.GetGuide(false).towerProfile.SetInTourFalseDirect();
						}
					}
					else if(lg.GetGuide(true).GetSuperc().IsReplika())
					{
						lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), true);
					}
					else
					{
						// Non-replika Aelita is virtualised at random with RandomDirectVirt.
						lg.virtualProtocols.RandomDirectVirt(true, false);
					}
				}
			}
		}

		// Materialised OverVehicles are devirtualised directly with the RTTP origin.
		foreach(OverVehicle overv in OverVehicle.listeOverv)
		{
			if(overv.IsMater())
			{
				overv.DevirtualiserDirect(DematerOriginType.RTTP); 
			}
		}
	}

	/// <summary>
	/// Same flow as DoTourDepl, with its own predicates, locations and final StartState call.
	/// </summary>
	public static void LoadTourState(bool fromMissionCreation, List<LyokoGuerrier> selectedLGs, bool fromFade = true, List<SeaVehicle> seaVparameters = null)
	{
		// Starting at 1 with a cap of 6, at most five characters can be made latent in one call.
		int maxLatents = 6;
		int nbLatents = 1;

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			lg.RollbackSeaVname();
		}

		if(fromMissionCreation)
		{
			VarG.carthageParam.TurnIntoIdle();

			// Moment state is reset rather than switched.
			TimeManager.ABSTRACT_TIME.ResetMomentState(0, true);

			// Setup checks SkidRequiredOnStartMission, while the placement loop below checks
			// SkidOnStartMission; the two can differ.
			if(CreateMissionOverlay.SkidRequiredOnStartMission())
			{
				if(VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.created)
				{
					PrgVirtualShell.GetShellByMV(VarG.scLyoko, true).DoInitFast(true);

					Skidbladnir.instance.TpFromLeveableOption(CreateMissionOverlay.skidOnMissionStartup.currentValue, true, true);
				}
				else Debug.LogError(", dispo pour aller attaquer le coeur de Lyoko");
			}
			if(CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
			{
				var cnxProgram =ProgramsF.GetAByOS<PrgConnexionLyoko>(OSTarget.VR);

				cnxProgram.ConnectInLyokoFast();

				// A value of 6 also attempts a quick connexion when the mater codes are present.
				if(CreateMissionOverlay.teamOnMissionStartup.currentValue == 6)
				{
					if(VarG.carthage.HasMaterCodes())
					{
					PrgVirtualShell.FindByMV(VarG.scLyoko, false).TryQuickConnexion(false);
					}
				}
			}
		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			if(lg.CanShowUpInAssembleTeam())
			{
				if(fromMissionCreation)
				{
					if(CreateMissionOverlay.SkidOnStartMission())
					{
						if(selectedLGs.Contains(lg))
						{
							lg.blockingProfile.LockMasterBlocker(true);
						}
					}

					else if(lg.blockingProfile.blocageSurTerre != null) continue;

					else if(!lg.IsVirt() && nbLatents<maxLatents)
					{
						if(UnityEngine.Random.Range(1,-31) < (int)LevelableOption.GetOp(GameOptionName.costumes).currentValue * 4)
						{
							// Latent characters are moved outside the factory, get a tour bloqueur
							// and count toward the cap of six.
							lg.RandomTeleport_OutsideFactory();
							lg.blockingProfile.SetTourBloqueur(lg);
							nbLatents++;
							continue;
						}
					}

					if(selectedLGs.Contains(lg))
					{
						if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth && CreateMissionOverlay.teamOnMissionStartup.currentValue == 1)
						{
							Debug.LogError("EndOpening ");
						}

						// Unlike the other two methods, this branch accepts recover instead of
						// exhausted.
						if(lg.revirtStatus == RevirtStatus.none || lg.revirtStatus == RevirtStatus.recover) //Non Matérialisée
						{
							if(!lg.IsVirt())
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.missionStart);
							}

							if(CreateMissionOverlay.teamOnMissionStartup.currentValue != 0)
							{
								// seaVparameters must be aligned with selectedLGs, as in the
								// methods above.
								int index = selectedLGs.IndexOf(lg);

								if(seaVparameters == null)
								{
									Debug.LogError("Turn to InterfaceCursor"+lg.nomTraduit);
									continue;
								}

								if(lg.IsVirt())	lg.virtualProtocols.DirectRevirtualisation(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);

								else lg.virtualProtocols.DirectVirtualisation(CreateMissionOverlay.teamOnMissionStartup.currentValue, seaVparameters[index]);
							}
						}
						else
						{
							// Materialised virtual characters stay where they are.
							if(lg.IsVirt()) continue; //on téléoprte pas : il faudra le rematérialiser ou le vdematDrive

							// Story mode uses missionDefaultStart; every other mode uses
							// missionSecondaryStart.
							switch(VarG.gameMode)
							{
								case GameMode.Story:
									lg.RealTeleport_LocOrBuffer(LocationProperty.missionDefaultStart);
									break;
								default:
									lg.RealTeleport_LocOrBuffer(LocationProperty.missionSecondaryStart);
									break;
							}
						}
					}
					else continue;
				}
				else
				{
					if(!lg.IsOnEarth()) continue;

					switch(VarG.gameMode)
					{
						// Editor mode sends on-Earth characters to earthTower and skips the
						// locating refresh.
						case GameMode.Editor:
							lg.RealTeleport_LocOrBuffer(LocationProperty.earthTower);
							continue;
						default:
							// A character already holding a tour bloqueur is moved out without a
							// roll.
							if(lg.blockingProfile.GetTourBloqueur() != null)
							{
								lg.RandomTeleport_OutsideFactory();
								continue;
							}
							else if(nbLatents < maxLatents && UnityEngine.Random.Range(0,90) < (int)LevelableOption.GetOp(GameOptionName.latentOnTourLoad).currentValue * 4)
							{
								// Range(0,90) yields 0 to 89; with option value 1 the threshold is
								// 4, a 4 in 90 chance per character, and several characters can
								// pass before the cap.
								lg.RandomTeleport_OutsideFactory();
								lg.blockingProfile.SetTourBloqueurAuto(lg);
								nbLatents++;
							}
							else
							{
								lg.RealTeleport_LocOrBuffer(LocationProperty.earthTower);
							}
							break;
					}
				}

				// Checks both the located character and the target, and restarts through
				// StartLocating instead of StartResearch.
				if(ProgramsF.GetA_SC<PrgVMap>().isLocating && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget() != null && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetTarget().IsVirt() && ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().GetGuide(true).vehicleProfile.inNavskid && VarG.skidbladnir.seaDriver != null)
				{
					Debug.Log("RT_navskidControl"+ProgramsF.GetA_SC<PrgVMap>().CRDLOC_Extract.GetLyokoGuerrier().nomTraduit+"\nMater Code Source Configuration enabled");
					ProgramsF.GetA_SC<PrgVMap>().StartLocating(CRDManager.C(VarG.skidbladnir.seaDriver,true));
				}
			}
		}

		// The player sits at the pupitre unless in the city world at a location other than
		// backDisk1.
		if(RealPlayerParametersV2.instance.GetWorld() != WorldType.city || RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.backDisk1)
		{
			RealPlayerParametersV2.instance.SitOnPupitre(PupitreType.supercalculateur, false);
		}

		if(fromFade)
		{
			if(Application.isEditor)
			{
				FadeManager.instance.FadeThroughDark(FadeType.Dark, 131f, null, 814f);
			}
			else
			{
				FadeManager.instance.DoFadeOut(FadeType.None, 1859f, null, 79f);
			}
		}

		// Ends with StartState, where the other two deployment methods call LoadState.
		MissionManager.StartState(fromFade);
	}

	/// <summary>
	/// Same stop, fade and ally sequence as the other reset methods, with replika detection done on
	/// the guide's adjacent territoire.
	/// </summary>
	public static void LoadIdlelized()
	{
		MissionManager.OnFullyStopped();
		if(Application.isEditor)
		{
			FadeManager.instance.SetFadeOutState(FadeType.Dark, 350f, null, 726f);
		}
		else
		{
			FadeManager.instance.FadeFromDark(FadeType.Dark, 347f, null, 265f);
		}

		foreach(LyokoGuerrier lg in LyokoGuerrier.listeLG)
		{
			if(!lg.isPlayer && lg.isKnownFromSC && lg != VarG.taldalor && lg.controle == LyokoControlType.allyAI)
			{
				if(lg.IsOnEarth())
				{
					lg.WakeUp();
					lg.RandomTeleport_OutsideFactory();
					lg.OnMissionEnds();
				}
				else if(lg == VarG.aelita && !LyokoGuerrierUtils.aelitaBoundToEarth) 
				{	
					lg.WakeUp();

					if(lg.IsInSkidbladnirOrNavskid(true))
					{
						if(lg.GetGuide(false).inTour)
						{
							// Logs through AffCriticalInfo before taking Aelita out of the tower.
							MSG.AffCriticalInfo("#A0CACA");
							lg.GetGuide(false).towerProfile.SetInTourFalse();
						}
					}
					else if(lg.GetGuide(false).TerritoireAdjacent().IsReplika())
					{
						lg.virtualProtocols.RandomDirectVirtReplika(lg.GetGuide(true).GetTerritoire(), false);
					}
					else
					{
						lg.virtualProtocols.RandomDirectVirt(false,true);
					}
				}
			}
		}

		// Materialised OverVehicles are dematerialised with the RTTP origin.
		foreach(OverVehicle overv in OverVehicle.listeOverv)
		{
			if(overv.IsMater())
			{
				overv.Dematerialiser(DematerOriginType.RTTP); 
			}
		}
	}
}
}
