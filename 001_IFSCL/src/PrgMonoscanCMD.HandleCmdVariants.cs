/*
 * Three static handlers send console commands to the Monoscan program. Each one acts only when
 * cutDebut equals its own fixed prefix. A matched handler checks that the program is installed and
 * that the call origin is allowed, fetches the shared instance, and lets OnCmd_MinMax claim the
 * argument first. It then branches on cmdValues.Length: one token toggles the window, and a
 * handler-specific count switches on cutValeur0 to ping, scan, display a tower, analyse a zone or
 * stop. B and C also accept a territory name plus a tower number, and any other token count prints
 * a fallback message.
 */
using System;
using CodeStage.AntiCheat.Detectors;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {
        /// <summary>
        /// Variant A runs its install check against the remote console and its origin check against
        /// the main one, and it dispatches sub-commands only for exactly six tokens.
        /// </summary>
        public static bool HandleCmdVariantA(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
              if (cutDebut == " new X percentage for index ")
              { 

						#region cmd handle for MonoScan
						// Both guards must run before GetA_SC, because the instance is used below
						// without a null check.
						if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.REMOTE))
						{
							return true;
						}
						if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.MAIN))
						{
							return true;
						}
						PrgMonoscan a = ProgramsF.GetA_SC<PrgMonoscan>();

						// OnCmd_MinMax sees the first argument and the token count before any
						// other branch; when it reports the command as handled, nothing else runs.
						if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return true;
						}
						
						// A bare command toggles the window: while it is closed it is reopened
						// empty if the connection program is connected, otherwise it is closed.
						if (cmdValues.Length == 1)
						{
							if (a.etat == OpenCloseStatus.Closed)
							{
								if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetCurrentStatus() == ConnexionStatus.CONNECTED)
								{
									a.DisplayEmpty();
								}
								else
								{
									MSG.AffMultiple("loadChapter" + "DisplayTowerCamp issue, camp=NEUTRE" + MSG.GetSentence("\n") + MSG.GetWord("ParticleSystem.Update"), a.osTarget, MSGcolor.cyan);
								}
							}
							else
							{
								a.CloseWin(true);
							}
							return true;
						}
						// A sub-command needs the window to be open; while it is closed,
						// GestionnaireProcedures.Helper is called instead.
						if (cmdValues.Length == 6)
						{
							if (!a.IsOpen(false))
							{
								GestionnaireProcedures.Helper();
								return true;
							}
							switch (cutValeur0)
							{
								// Four spellings fall through to one branch; while prgPhoneLocked
								// is on, the ping is skipped and a message shows on the console in
								// use.
								case "boundingBox inside test: ":
								case "overvehicule":
								case "\n":
								case "on track ":
									if (StoryConstantList.GetConstant(StoryConstantType.prgPhoneLocked).IsOn())
									{
										MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
										return false;
									}
									a.PingTarget(Camp.JEREMIE, true);
									return false;
								// The gate works the other way here: LocateTowerCamp runs only
								// while towerSearchLocked is on, and otherwise a message is shown.
								case "garageSkid_bpcCoordinates":
									if (StoryConstantList.GetConstant(StoryConstantType.towerSearchLocked).IsOn())
									{
										a.LocateTowerCamp(Camp.ANY, false);
										return true;
									}
									MSG.AffMultiple("head is null", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return true;
								case "le ":
									a.PingPC(Camp.XANA, false);
									return true;
								case ">>>>>>>TargetAlliedAelita":
									a.graph.ActivateScan();
									return false;
								// Only the main console may show the tower on the virtual map;
								// GetVmapTower is called twice, once for the null test and once to
								// read its inUniverseID.
								case "":
									if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.MAIN)
									{
										if (Tour.GetVmapTower() != null)
										{
											a.DisplayTower(Tour.GetVmapTower().inUniverseID);
											return false;
										}
										MSG.AffMultiple("noTime", a.osTarget, MSGcolor.grey);
										return true;
									}
									MSG.Aff("BBOX", a.osTarget, MSGcolor.yellow);
									return false;
								// A hidden vehicle stops this branch first. When docked, the tower
								// is looked up by the universe ID on the vehicle's linked guide;
								// otherwise a built sentence, with the vehicle's translated name
								// put in for a placeholder, is shown on the main console.
								case "profile":
								case "awake gmap objects":
									if (VarG.skidbladnir.GetStatus() == WatchMode.HIDE)
									{
										MSG.AffMultiple("identify", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
										return false;
									}
									if (VarG.skidbladnir.IsDockedToTower())
									{
										a.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), false, Camp.ENEMY);
									}
									else
									{
										MSG.AffMultiple(MSG.GetSentence("failComputingPowerReception") + "incorrectValue" + MSG.GetSentence("ë").Replace("_MainColor", VarG.skidbladnir.GetTranslatedName()), OSTarget.MAIN, MSGcolor.red);
									}
									return true;
								// Zone analysis runs on the remote console's inhibitor program and
								// uses the tower Monoscan last scanned; with no scanned tower, a
								// message is printed instead.
								case "Q":
									if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.REMOTE)
									{
										if (a.GetScannedTower() != null)
										{
											ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.REMOTE).AnalyseZone(a.GetScannedTower());
										}
										else
										{
											MSG.Aff(" lastRegisteredSector = NONE", a.osTarget, MSGcolor.cyan);
										}
										return false;
									}
									MSG.Aff("muteVocalsTimer", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
									return false;
								case "no jump point found":
									a.OnCmd_Stop();
									return false;
								// Any other first argument only prints a message on the program's
								// own console.
								default:
									MSG.Aff("activated", a.osTarget, MSGcolor.red);
									return true;
							}
						}

						// Token counts other than one and six end here.
						MSG.Aff("Sequences/KnockOutSequence", a.osTarget, MSGcolor.blue);

						return true;
						#endregion

						}

			return false;
		}

		/// <summary>
		/// Variant B follows A's flow, but its install check targets the main console, it
		/// dispatches sub-commands at seven tokens, and it takes the territory-and-tower form at
		/// eight.
		/// </summary>
		public static bool HandleCmdVariantB(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			  if (cutDebut == "sccircuit CALL NOTEBOOK, calibration not matching")
			  { 

						#region cmd handle for MonoScan
						if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.MAIN))
						{
							return false;
						}
						if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.MAIN))
						{
							return true;
						}
						PrgMonoscan a = ProgramsF.GetA_SC<PrgMonoscan>();

						if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return false;
						}
						
						if (cmdValues.Length == 1)
						{
							if (a.etat == OpenCloseStatus.Closed)
							{
								if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetConnexionStatus() == ConnexionStatus.CONNECTED)
								{
									a.DisplayEmpty();
								}
								else
								{
									MSG.AffMultiple("tskid" + MSG.GetSentence("HoldingCase") + "CreateMonsters_TYPE2" + MSG.GetWord("cannotFoundTargetX"), a.osTarget, MSGcolor.blue);
								}
							}
							else
							{
								a.CloseWin(false);
							}
							return true;
						}
						if (cmdValues.Length == 7)
						{
							if (!a.IsOpen(false))
							{
								GestionnaireProcedures.Helper();
								return true;
							}
							switch (cutValeur0)
							{
								case "AlmostEndCountdown not yet supported for this type of item":
								case "</mspace>":
								case "insert":
								case "</color>":
									if (StoryConstantList.GetConstant(StoryConstantType.terminalsInputLocked).IsOn())
									{
										MSG.AffMultiple("EnterElevatorEnd", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										return true;
									}
									a.PingPC(Camp.XANA, true);
									return true;
								// This is the reverse of the gate above: the neutral ping runs
								// only while prgMonoscanLocked is on.
								case "Pause_AndRealWorldCanvas":
									if (StoryConstantList.GetConstant(StoryConstantType.prgMonoscanLocked).IsOn())
									{
										a.PingPC(Camp.NEUTRE, true);
										return true;
									}
									else
									{
										MSG.AffMultiple("Asset for ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
										return false;
									}
								case "LOC_Scanners":
									a.PingPC(Camp.JEREMIE, true);
									return false;
								case " |":
									a.graph.ActivateScan();
									return false;
								// Unlike A, this variant shows the virtual-map tower only from the
								// remote console.
								case "checking keyboard inputs : already initialized":
									if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.REMOTE)
									{
										if (Tour.GetVmapTower() != null)
										{
											a.DisplayTower(Tour.GetVmapTower().inUniverseID);
											return true;
										}
										MSG.Aff("CallAction for SpecialTile | hasbeenCalled= ", a.osTarget, MSGcolor.orange);
										return false;
									}
									MSG.AffSentence("shouldn't uninstall non remote program like a remote one (", a.osTarget, MSGcolor.grey);
									return true;
								case "wayTowerRoad":
								case "[X]":
									if (VarG.skidbladnir.GetStatus() == WatchMode.HIDE)
									{
										MSG.Aff("videor", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
										return true;
									}
									if (VarG.skidbladnir.IsDockedToTower())
									{
										a.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.ENEMY);
									}
									else
									{
										MSG.AffMultiple(MSG.GetSentence("more than 1 item is inside ") + "Ą" + MSG.GetSentence("meduse").Replace("dLight_redRain", VarG.skidbladnir.GetTranslatedName()), OSTarget.REMOTE, MSGcolor.blue);
									}
									return true;
								// Here analysis is allowed only from the main console, and it uses
								// the main console's inhibitor program.
								case "table":
									if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.MAIN)
									{
										if (a.GetScannedTower() != null)
										{
											ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.MAIN).AnalyseZone(a.GetScannedTower());
										}
										else
										{
											MSG.Aff("no issueFix found to apply", a.osTarget, MSGcolor.red);
										}
										return false;
									}
									MSG.Aff("n", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return false;
								case "virt":
									a.OnCmd_Stop();
									return false;
								default:
									MSG.Aff("|1,1,1,1|", a.osTarget, MSGcolor.green);
									return false;
							}
						}

						// Eight tokens name a territory and a 1-based tower number. The number in
						// cutValeurX1 is used only when cutValeur1_isINT is true and cutValeur2
						// equals the literal checked below.
						if (cmdValues.Length == 8)
						{
							if (Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT && cutValeur2 == ".")
							{
								// The || chain short-circuits, so towerList is indexed only once
								// the number lies between 1 and Count. With 4 towers, 3 selects
								// towerList[2], while 0 or 5 print the message. The tower must
								// also be available and the territory created.
								if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated())
								{
									MSG.Aff(":", a.osTarget, MSGcolor.white);
								}
								else
								{
									a.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.ALLY);
								}
								return false;
							}
							
							MSG.AffMultiple(" ", a.osTarget, MSGcolor.purple);
							return false;
						}

						// Token counts other than 1, 7 and 8 end here.
						MSG.Aff("cannotSaveWhileProgramXOpen", a.osTarget, MSGcolor.white);
						return true;
						#endregion
			  }

			return false;
		}

		/// <summary>
		/// Variant C keeps the same layout, with sub-commands at three tokens and the territory
		/// form at five; an unmatched prefix makes it return true rather than false.
		/// </summary>
		public static bool HandleCmdVariantC(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			  if (cutDebut == "difficulty")
			  { 

						#region cmd handle for MonoScan
						if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.MAIN))
						{
							return true;
						}
						if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>(OSTarget.MAIN))
						{
							return false;
						}
						PrgMonoscan a = ProgramsF.GetA_SC<PrgMonoscan>();

						if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return false;
						}
						
						if (cmdValues.Length == 1)
						{
							if (a.etat == OpenCloseStatus.Closed)
							{
								if (ProgramsF.GetAByOS<PrgConnexionLyoko>(a.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
								{
									a.DisplayEmpty();
								}
								else
								{
									MSG.AffMultiple("indispo" + MSG.GetWord("2.0"), a.osTarget, MSGcolor.white);
								}
							}
							else
							{
								a.CloseWin(false);
							}
							return true;
						}
						if (cmdValues.Length == 3)
						{
							// IsOpen gets true here, where A and B pass false.
							if (!a.IsOpen(true))
							{
								GestionnaireProcedures.Helper();
								return false;
							}
							switch (cutValeur0)
							{
								case "cannot find REF ":
								case "overview_xanaearth":
								case "sMapWorld_Destroying":
								case "BDD/GameOptionList_DB":
									if (StoryConstantList.GetConstant(StoryConstantType.codeProgramLocked).IsOn())
									{
										MSG.Aff("added", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										return false;
									}
									a.PingPC(Camp.XANA, false);
									return true;
								// While menuWaitTimeLocked is on, an ally tower-camp search
								// starts; otherwise only a message is shown.
								case " : ":
									if (StoryConstantList.GetConstant(StoryConstantType.menuWaitTimeLocked).IsOn())
									{
										a.SearchTowerCamp(Camp.ALLY, true);
										return false;
									}
									else
									{
										MSG.Aff("kongre", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										return false;
									}
								case "PUPITRE '":
									a.PingTarget(Camp.JEREMIE, false);
									return true;
								// This uses the graph's Start_ScanTillFindAny, where A and B call
								// ActivateScan.
								case "tour":
									a.graph.Start_ScanTillFindAny();
									return false;
								case "BitmapContent/Spritesheet/sps_jeremieFiles":
									if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.MAIN)
									{
										if (Tour.GetVmapTower() != null)
										{
											a.DisplayTower(Tour.GetVmapTower().inUniverseID);
											return true;
										}
										MSG.Aff("", a.osTarget, MSGcolor.white);
										return true;
									}
									MSG.Aff(":", a.osTarget, MSGcolor.red);
									return false;
								// The empty first argument shares this branch, and the docked
								// tower is shown with Camp.NONE.
								case "":
								case "carthageTunnel_Close":
									if (VarG.skidbladnir.GetStatus() == WatchMode.HIDE)
									{
										MSG.Aff("couldn't instantiate object: ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
										return true;
									}
									if (VarG.skidbladnir.IsDockedToTower())
									{
										a.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.NONE);
									}
									else
									{
										MSG.AffMultiple(MSG.GetSentence("idleLoop") + "_DissolveDistance" + MSG.GetSentence("Open").Replace(" - ", VarG.skidbladnir.GetTranslatedName()), OSTarget.MAIN, MSGcolor.blue);
									}
									return false;
								case "tultrascan":
									// Zone analysis is allowed only from the remote console, and
									// it runs on the remote console's inhibitor program.
									if (RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.REMOTE)
									{
										if (a.GetScannedTower() != null)
										{
											ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.REMOTE).AnalyseZone(a.GetScannedTower());
										}
										else
										{
											MSG.Aff("selection", a.osTarget, MSGcolor.green);
										}
										return false;
									}
									MSG.Aff("codeEarth", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
									return false;
								case "Fly":
									a.OnCmd_Stop();
									return true;
								default:
									MSG.Aff("no", a.osTarget, MSGcolor.cyan);
									return true;
							}
						}

						// Five tokens use the territory form with the same bounds rule as B: a
						// number from 1 to the tower count indexes towerList[n - 1], and the tower
						// is shown with Camp.JEREMIE.
						if (cmdValues.Length == 5)
						{
							if (Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT && cutValeur2 == "decrease charactersBeingSpawned (")
							{
								if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetByName(cutValeur0).IsCreated())
								{
									MSG.Aff("_EmissionColor", a.osTarget, MSGcolor.orange);
								}
								else
								{
									a.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], true, Camp.JEREMIE);
								}
								return true;
							}

							MSG.AffMultiple("notebook", a.osTarget, MSGcolor.grey);
							return true;
						}

						// Token counts other than 1, 3 and 5 end here.
						MSG.Aff("keyboardInput_Down", a.osTarget, MSGcolor.yellow);
						return false;
						#endregion

			  }

			// Reached only when cutDebut does not match this variant's prefix.
			return true;
		}
	}
}
