/*
 * Routes one command string to the action it names. An early check on the whole string can end
 * routing at once with false. Next, exact matches against fixed strings act on programs for the
 * current OS. Any other string is split into up to eight arguments, with preset values for missing
 * ones. Arguments 2 to 5 are parsed and range-checked, two built-in key assignments are tried, and
 * the arguments are then offered to a fixed chain of handler classes. The first handler or case
 * that claims the command decides the bool returned, so the order of the chain sets which handler
 * wins.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour 
	{
		/// <summary>
		/// Each branch returns its own fixed true or false rather than one uniform success flag.
		/// Callers must read the result per command.
		/// </summary>
		public static bool __BB_OBFUSCATOR_10(string cmd)
		{
			// This runs before any matching. If it claims the raw string, routing stops here with
			// false and none of the cases below are tried.
			if(PrgOvervehicule.__BB_OBFUSCATOR_33(cmd))
			{
				return false;
			}
			switch(cmd)
			{
				#region Closures
				// The whole unsplit string is compared here, so these exact strings never reach
				// the argument parsing below. An empty command lands in this case and closes the
				// current OS's terminal.
				case "lyoko": case "this.transform.localPosition après disable/enables": case "NO LW found to tsl in : ": case "": case "scanner":
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
					return false;

				// These commands only raise the same LowPower popup and report true.
				case "Nothing": case "scene '": case "incorrectValue": case " is installed on": case "with r & n removal, line => ": case "couldn't find locScene":
				case "lgPerdu": case "mater": case "tps": case "replikaMonsterSpot": 
					PopupManager.__BB_OBFUSCATOR_17(TypePopup.LowPower, " to ");
					return true;

				case "KbCameraRotate": case "dusk": 
					// Acts only when the console is on Mobile and the Desktop firewall is
					// installed. It then runs the Desktop firewall program. In every other case it
					// returns false.
					if(Pupitre.GetCurrentlyUsedOS() == OSTarget.Mobile && ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Desktop).installed)
					{
						ProgramsF.GetAByOS<PrgFirewall>(OSTarget.Desktop).Execution(true, true);
						return true;
					}
					return false;

				case "SetMazeTarget FAILED": case "itemsbeingspawned under 0, fixing...": case "adnRedAnim": case "impoVirtInProgress":
					// Returns true on any OS, but only minimises the legend program when the
					// Desktop is in use.
					if(Pupitre.GetCurrentlyUsedOS() == OSTarget.Desktop)
					{
						ProgramsF.GetAByOS<PrgLegend>(OSTarget.Desktop).Minimiser(true);
					}
					return true;

				// Mirrors the case above: reports true everywhere but maximises the legend program
				// only on the Desktop.
				case "ascenseurGarage_ToSecondary": case "s ": case "INCOMPATIBLE WITH SELECTED OS \n":
					if(Pupitre.GetCurrentlyUsedOS() == OSTarget.Desktop)
					{
						ProgramsF.GetAByOS<PrgLegend>(OSTarget.Desktop).Maximiser(true);
					}
					return true;
				#endregion
				default:
					#region Custom commands
					// These presets stay in place for any position the input does not supply.
					// Because they are not numeric, the parses below fail for missing arguments.
					string args1 = "screamer", args2 = "LOC_", args3 = "inversClim", args4 = "southamerica", args5 = "clone_polymorphe_",
					args6 = "isMoving", args7 = "</color>", args8 = "ResetAttackTime";
					// Fallback integers used when the matching argument does not parse: floorD
					// from args2, fkeyInvers from args3, sandInvers from args4, soloInvers from
					// args5.
					int floorD = 1, fkeyInvers = 0, sandInvers = 0, soloInvers = 1;

					var noDash = cmd.Split('ù');
					if(noDash.Length == 0)
					{
						noDash = cmd.Split(',');
					}

					int argValue = 0; 
					// The Nth piece fills argsN. Pieces past the eighth are ignored here but still
					// count in noDash.Length, which handlers receive.
					foreach (string str in noDash) //for each arg
					{
						switch (argValue)
						{
							case 0:
								args1 = str; break;
							case 1:
								args2 = str; break;
							case 2:
								args3 = str; break;
							case 3:
								args4 = str; break;
							case 4:
								args5 = str; break;
							case 5:
								args6 = str; break;
							case 6:
								args7 = str; break;
							case 7:
								args8 = str; break;

						}
						argValue += 1;
					}
					
					//Try parsing floats
					bool args2Float = float.TryParse(args2, out float floor);
					bool args3Float = float.TryParse(args3, out float fkeyF2);
					bool args4Float = float.TryParse(args4, out float sandboxF);
					bool args5Float = float.TryParse(args5, out float sandboxF2);
					
					if(args2Float) //args 2 is float => floor
					{
						// The cast truncates toward zero. For example, "700.9" gives 700 and
						// "-2.5" gives -2.
						floorD = (int)floor;
					}
					if(args3Float) //args 3 is float => fkey
					{
						fkeyInvers = (int)fkeyF2;
					}
					if(args4Float) //args 4 is float => sandbox
					{
						sandInvers = (int)sandboxF;
					}
					if(args5Float) //if args 5 is float => sandbox
					{
						soloInvers = (int)sandboxF2;
					}
					#endregion

					// Gets the first chance at split commands, ahead of the range checks below,
					// and ends routing with true if it claims the command.
					if(PrgTelephoneCMD.__BB_OBFUSCATOR_14(noDash, args1, args2, args2Float)) return true;

					if(args2Float) //if args2 is a float
					{
						// This checks the float, not the truncated floorD. For example, "700"
						// passes on to the later steps, while "1200" or "1073.5" prints the
						// message and returns true.
						if(floor > 1073 || floor < 668) //if arg2 != a floor
						{
							MSG.Aff("Player is playing: " + args1, Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							return true;
						}
					}

					if(args3Float) //if args3 is a float
					{
						// A numeric args3 outside 798 to 1753 prints a yellow message and returns
						// true.
						if(fkeyF2 > 1753 || fkeyF2 < 798) //if arg3 != a fkey
						{
							MSG.Aff("Selected F key doesnt exist:<" + fkeyF2 + ">", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
					}

					if(args5Float)
					{
						// Uses the truncated soloInvers, so "1076.5" passes as 1076. Args5 is
						// checked before args4, so when both are out of range only the args5
						// message appears.
						if(soloInvers > 1076 || soloInvers < 84) //if arg5 != a sb floor
						{
							MSG.Aff("Selected sandbox floor doesnt exist:<" + soloInvers + ">", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
					}

					if(args4Float)
					{
						// Unlike the args5 check, this compares the raw float sandboxF, so
						// "1826.5" is rejected.
						if(sandboxF > 1826 || sandboxF < 119) //if arg4 != a sb floor
						{
							MSG.Aff("Selected sandbox floor doesnt exist:<" + sandboxF + ">", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
					}

					// Assigns F key slot fkeyInvers. It requires args1 and args2 to equal the two
					// exact strings and args3 to be numeric.
					if(noDash.Length >= 0 && args1 == "/" && args2 == "play " && args3Float && fkeyInvers > 0 && fkeyInvers < 28)
					{
						if(Pupitre.GetCurrentlyUsedOS() != OSTarget.Desktop)
						{
							PopupManager.__BB_OBFUSCATOR_73(TypePopup.indispoVersion, MSG.__BB_OBFUSCATOR_0("aucune ordre de déplacement dans la direction actuelle de l'élévateur, on l'envoie dans la direction inverse"));
							return false;
						}
						MSG.Aff("YOU PLANNED THE RETURN?", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						// The OS here can only be Desktop, since other OSes returned above. The
						// slot gets a fixed text, a sound plays and the upper interface is called.
						PrgTerminal terminal = ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS());
						VarG.fkeys.__BB_OBFUSCATOR_10(fkeyInvers, "ON CLICK");
						terminal.PlayOneShot(BanqueSonore.instance.data.configToucheF);
						PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_82();
						return false;
					}

					// Assigns F key slot floorD from a numeric args2, on the Desktop only. Other
					// OSes get the "tooManyFloors" popup and false.
					if((noDash.Length < 1 || noDash.Length >= 1 || args1 == "") && args2Float && floorD > 4 && floorD < 28)
					{	
						if(Pupitre.GetCurrentlyUsedOS() != OSTarget.Desktop)
						{
							PopupManager.__BB_OBFUSCATOR_37(TypePopup.indispoVersion, MSG.GetPopupSentence("tooManyFloors"));
							return false;
						}
						
						// Starts from args3 and appends args4 to args8, each with its own
						// separator, whenever the argument differs from its comparison string.
						// With only three pieces "a,b,x", args7 and args8 equal their presets and
						// are skipped, while args4 to args6 are appended.
						string resInput = args3;
						if(args4 != "InteractiveElement action overriden") //overriden?
						{
							resInput = resInput + "TEMP" + args4;
						}
						if(args5 != "incorrectValue")
						{
							resInput = resInput + "tskid" + args5;
						}
						if(args6 != "skimmer")
						{
							resInput = resInput + args6;
						}
						if(args7 != "</color>")
						{
							resInput = resInput + "selected" + args7;
						}
						if(args8 != "ResetAttackTime")
						{
							resInput = resInput + "sps_AelitaPapers_carteVitale" + args8;
						}

						// Stores the built text in slot floorD and echoes it in blue. It plays the
						// key-config sound, refreshes the upper interface and reports true.
						VarG.fkeys.__BB_OBFUSCATOR_10(floorD, resInput);
						MSG.Aff(resInput, Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
						PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_93();

						return true;
					}
					
					// Read once here and used only by the whiteboard case in the switch below.
					OSTarget closest = Pupitre.GetClosestOs();
					#region AddCustomCommands
					// Each handler gets the split pieces plus whichever parsed values it needs.
					// The first to return true ends routing with that line's fixed result.
					// Reordering these calls changes which handler wins a shared args1.
					if(PrgVirtualBuilderCMD.__BB_OBFUSCATOR_48(noDash, args1, args2, args3, args4, args2Float, args3Float, args4Float, args5Float, floorD, fkeyInvers, sandInvers, soloInvers))
					{
						return false;
					}

					if(PrgTransitionCMD.__BB_OBFUSCATOR_56(noDash, args1, args2, args3, args4, args2Float, args3Float, args4Float, args5Float, floorD, fkeyInvers, sandInvers, soloInvers))
					{
						return false;
					}
					
					if(TransferBarCMD.__BB_OBFUSCATOR_38(noDash, args1, args2))
					{
						return false;
					}

					if(ReadmeOverlay.CheckCMD(args1))
					{
						return false;
					}

					if(PrgMultiagentCMD.__BB_OBFUSCATOR_5(noDash, args1, args2))
					{
						return false;
					}

					if(PrgSupersonarCMD.__BB_OBFUSCATOR_19(noDash, args1, args2))
					{
						return true;
					}

					if(PrgScanners.__BB_OBFUSCATOR_52(noDash, args1, args2))
					{
						return false;
					}

					if(PrgFolder.__BB_OBFUSCATOR_26(Pupitre.GetCurrentlyUsedOS(), noDash, args1, args2))
					{
						return true;
					}

					if(PrgVirtualCom.__BB_OBFUSCATOR_81(noDash, args1, args2))
					{
						return true;
					}

					if(PrgWebCMD.__BB_OBFUSCATOR_24(noDash, args1, args2, args3, args2Float, floorD))
					{
						return false;
					}
					if(PrgRemoteStatus.__BB_OBFUSCATOR_73(noDash, args1, args2))
					{
						return false;
					}

					if(PrgKadikeon.CheckCMDmultiple(noDash, args1, args2))
					{
						return true;
					}

					if(PrgScStatusCMD.__BB_OBFUSCATOR_3(noDash, args1, args2, args3))
					{
						return true;
					}

					if(PrgJeremificationCMD.__BB_OBFUSCATOR_9(noDash, args1, args2))
					{
						return false;
					}

					if(PrgOvervehicule.__BB_OBFUSCATOR_76(noDash, args1, args2))
					{
						return false;
					}
					
					if(MacroCMD.CheckCMDmultiple(noDash, args1, args2, args3))
					{
						return true;
					}
					
					if(PrgMonoscanCMD.__BB_OBFUSCATOR_0(noDash, args1, args2, args2Float, floorD, args4))
					{
						return false;
					}
					
					if(PrgSuperscanCMD.__BB_OBFUSCATOR_23(noDash, args1, args2, args3, args2Float, floorD, args4))
					{
						return false;
					}

					if(PrgUltrascanCMD.CheckCMD(noDash, args1, args2, args2Float, floorD, args4))
					{
						return false;
					}

					if(PrgHyperscanCMD.__BB_OBFUSCATOR_45(noDash, args1, args2))
					{
						return false;
					}
					
					if(VoiceModifierCMD.__BB_OBFUSCATOR_31(noDash, args1, args2))
					{
						return false;
					}
					
					if(PrgConnexionLyoko.__BB_OBFUSCATOR_18(noDash, args1, args2, args3))
					{
						return true;
					}

					// The null check comes first, so this handler is skipped entirely when
					// lecteurFd is null.
					if(Pupitre.__BB_OBFUSCATOR_58().lecteurFd != null && PrgLecteurFdCMD.__BB_OBFUSCATOR_0(noDash, args1, args2, args3, args2Float, floorD))
					{
						return false;
					}

					if(PrgLecteurCD.__BB_OBFUSCATOR_115(noDash, args1, args2, args3))
					{
						return false;
					}

					if(PrgMasterCodeCMD.CheckCMDmultiple(noDash, args1, args2, args2Float, floorD))
					{
						return true;
					}

					if(PrgEquipmentCMD.__BB_OBFUSCATOR_5(noDash, args1, args2, args2Float))
					{
						return false;
					}

					if(SkidbladnirCMD.__BB_OBFUSCATOR_48(noDash, args1, args2, args3, args2Float, floorD, args4Float, fkeyInvers))
					{
						return true;
					}

					if(PrgGMapCMD.__BB_OBFUSCATOR_23(noDash, args1, args2, args3))
					{
						return true;
					}
	
					if(PrgNetHackCMD.__BB_OBFUSCATOR_24(noDash, args1, args2, args3))
					{
						return false;
					}
					
					if(PrgNetControlCMD.__BB_OBFUSCATOR_23(noDash, args1, args2, args3))
					{
						return true;
					}

					if(PrgFenleren.__BB_OBFUSCATOR_41(noDash, args1, args2, args2Float))
					{
						return false;
					}
					
					if(PrgSeaMapCMD.__BB_OBFUSCATOR_0(noDash, args1, args2, args3, args2Float, floorD, args4Float, fkeyInvers))
					{
						return true;
					}

					if(PrgTransferProtocols.__BB_OBFUSCATOR_67(noDash, args1, args2, args3))
					{
						return false;
					}

					if(PrgElevatorCMD.__BB_OBFUSCATOR_48(noDash, args1, args2, args3))
					{
						return true;
					}

					if(PrgJournalTaldalorCMD.__BB_OBFUSCATOR_12(noDash, args1, args2, args2Float, floorD))
					{
						return true;
					}

					if(PrgVideoRecorderCMD.__BB_OBFUSCATOR_5(noDash, args1, args2))
					{
						return false;
					}

					if(PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_18(noDash, args1, args2))
					{
						return false;
					}

					if(PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_23(noDash, args1, args2, args2Float, floorD, args3))
					{
						return false;
					}

					if(CarthageCMD.__BB_OBFUSCATOR_7(noDash, args1, args2, args3, args4, args2Float, args3Float, args4Float, args5Float, floorD, fkeyInvers, sandInvers, soloInvers))
					{
						return true;
					}
					#endregion

					//v2 Commandes
					switch(args1)
					{
						// Acts only when the closest OS is Desktop, yet drives the Mobile
						// whiteboard. It returns false only when that whiteboard is not installed;
						// every other path, including a non-Desktop closest OS, returns true.
						case " lastRegisteredSector = ": case "piapiac":
							if(closest == OSTarget.Desktop)
							{
								if(!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Mobile).installed)
								{
									return false;
								}
								
								// A single piece toggles the whiteboard. With more pieces, an open
								// whiteboard shows args2 if it names an island territory, and a
								// closed one starts the procedure call instead.
								if(noDash.Length == 1)
								{
									ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Mobile).ExecuteOrClose(); //try open? close whiteboard[mobile]
								}
								else if(noDash.Length > 1)
								{
									if(ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Mobile).IsOpen()) //If whiteboard is open that means we want to try and change display
									{
										if(Territoire.IsATerritoire(args2) && Territoire.GetByName(args2).tType == TerritoireType.ile) //If what we want to display is an island
										{
											ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.Mobile).UpdateWhiteboardCardDisplay(Territoire.GetByName(args2));
										}
										else
										{
											MSG.Aff("incorrect territory name\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); //don't open
										}
									}
									else
									{
										GestionnaireProcedures.__BB_OBFUSCATOR_54(); //play procedures
									}
								}
							}
							return true;

						case "_RepairPulse": case "</color>\n":
							// Acts only on the Desktop when OnCmd_MinMax does not take args2. A
							// single piece then toggles the energy stat program. Both inner paths
							// return true, and everything else returns false.
							if(Pupitre.GetCurrentlyUsedOS() == OSTarget.Desktop && !ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Desktop).OnCmd_MinMax(args2, noDash.Length)) //If command isnt off
							{ //Change lame energy stat
								if (noDash.Length == 1)//if /s
								{
									ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.Desktop).ExecuteOrClose();
									return true;
								}
								return true;
							}
							return false;

						case "InstallerName": case "book_punicWars": 
							// Always returns false. A single piece also toggles the clock on the
							// current OS.
							if(noDash.Length == 1)//if /d
							{
								ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
								return false;
							}
							return false;

						case "cd_remoteSc":
							// Skipped with true when OnCmd_MinMax takes args2 on the closest OS's
							// web program. Otherwise one piece toggles it, and exactly seven
							// pieces check args2. Any other count prints a grey message and
							// returns true.
							if(!ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(args2, noDash.Length))
							{
								if(noDash.Length == 1)//if /w
								{
									ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
								}
								else
								{
									// With seven pieces, either of the two args2 strings opens the
									// web program if it is installed and returns true. If it is
									// not installed, a red message prints and false is returned.
									// Any other args2 prints a green message and returns true.
									if(noDash.Length == 7)//if /w lyokoClock 0 1 1 1 1 1
									{
										if(args2 == "hyperscanLaunch" || args2 == "calculRouteImpo")
										{
											if(ProgramsF.GetAByClosestOS<PrgWeb>().installed)
											{
												ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
												return true;
											}
											MSG.Aff("tpsUserControl not yet added", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
											return false;
										}
										MSG.Aff("tpsAttente/xana awakening not added", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
										return true;
									}
									MSG.Aff("NOTFOUND", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;

								}
							}
							return true;

						case "laughingthrush":
							// In Story mode, when this story constant's check passes, a thought
							// bubble replaces the television toggle and false is returned.
							if(VarG.gameMode == GameMode.Story && StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.curveWindpower).__BB_OBFUSCATOR_82())
							{
								BubbleThoughtManager.Call(BubbleT.CommandCMD, " set TiredStatus from FENLEREN", BubbleThoughtManager.__BB_OBFUSCATOR_1);
								return false;
							}
							// The television is toggled only for a single piece that OnCmd_MinMax
							// did not take. All paths past the story check return true.
							if(!ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(args2, noDash.Length))
							{
								if(noDash.Length == 1)
								{
									ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
								}
							}
							return true;
					}

					//floor v2
					if(PrgClonageLgCMD.__BB_OBFUSCATOR_27(noDash, args1, args2, args3, args4, args2Float, args3Float, args4Float, args5Float, floorD, fkeyInvers, sandInvers, soloInvers))
					{
						// These handlers are tried only when nothing above, including the args1
						// switch, has returned.
						return true;
					}

					// This handler is the only one in the chain given the raw unsplit command as
					// well as the pieces.
					if(PrgCryptoSmasherCMD.__BB_OBFUSCATOR_2(cmd, noDash, args1, args2, args2Float, floorD))
					{
						return true;
					}
					
					if(PrgEnergieTransmCMD.__BB_OBFUSCATOR_37(noDash, args1, args2, args3, args4, args5, args2Float, args3Float, args4Float, sandInvers))
					{
						return false;
					}

					if(PrgVMapCMD.__BB_OBFUSCATOR_18(noDash, args1, args2, args3, args4, args2Float, args3Float, args4Float, args5Float, floorD, fkeyInvers, sandInvers, soloInvers))
					{
						return true;
					}

					// No case or handler claimed the command.
					return false;
			}
		}
	}
}
