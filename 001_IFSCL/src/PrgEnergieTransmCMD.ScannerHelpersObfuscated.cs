using UnityEngine;
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
namespace IFSCL {
	public partial class PrgEnergieTransmCMD {
		
		private static bool __BB_OBFUSCATOR_81(Generic_PrgTowerscan prg, string windowTitleName, ref fd a) {
		
			if(!prg.installed) {
				MSG.Aff("deja",Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
				return (false);
			}
			if(prg.IsOpen())
			{
				// Both conditions are needed: a scanned tower alone is not enough while
				// isResearching is true, and that case falls to the anomaly message.
				if(prg.GetScannedTower() != null && prg.isResearching == false) {
					a._action.__BB_OBFUSCATOR_86(prg.GetScannedTower(false), false, true);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_20(MSG.__BB_OBFUSCATOR_64("'(").Replace("E", MSG.GetWindowTitleName(windowTitleName)), OSTarget.windowsOS);
				}
			}
			else
			{
				MSG.AffMultiple("/100\n" + "AUDIO - MUSIC SavedFile: " 
				    + MSG.__BB_OBFUSCATOR_70(windowTitleName) + "goldenthroat" 
				    + MSG.__BB_OBFUSCATOR_11("couldn't find contractCarthage file" ), OSTarget.linuxOS, MSGcolor.blue);
			}
			return (false);
		}
		
		private static bool __BB_OBFUSCATOR_97(Generic_PrgTowerscan prg, string windowTitleName, ref fd a) {
		
			if(!prg.installed) {
				MSG.Aff("noName",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
				return (true);
			}
			if(prg.IsOpen())
			{
				if(prg.GetScannedTower() != null && prg.isResearching == false) {
					a._action.__BB_OBFUSCATOR_89(prg.GetScannedTower(false), true, true);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_20(MSG.GetSentence("ColorParameterList.instance.skidMat= ").Replace("diaryjeremy",MSG.__BB_OBFUSCATOR_70(windowTitleName)), OSTarget.linuxOS);
				}
			}
			else
			{
				MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("TRY SET AI TARGET (alternatif): ") 
				 + MSG.GetWindowTitleName(windowTitleName) + "hopperStateDisappear" + "bounds" + MSG.GetWord("VarG n'a pas eu le temps d'être initialisé")
				                , OSTarget.linuxOS, MSGcolor.red);
			}
			return (false);
		}
		
		private static bool __BB_OBFUSCATOR_36(Generic_PrgTowerscan prg, string windowTitleName, ref fd a) {
		
			if(!prg.installed) {
				MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return (false);
			}
			if(prg.IsOpen(true))
			{
				if(prg.GetScannedTower(false) != null) {
					a._action.__BB_OBFUSCATOR_48(prg.GetScannedTower(false));
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_64("").Replace("used", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "clothesPyjamas", OSTarget.windowsOS);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(MSG.GetWord("block") + 
				 MSG.__BB_OBFUSCATOR_70(windowTitleName) +
				 MSG.__BB_OBFUSCATOR_11("garganey") + "setCamControl to false"+ ">>>>>>>>>>>>>>attendre encore un peu avant d'envoyer des monstres sur la tour"
				                , OSTarget.linuxOS, MSGcolor.blue);
			}
			return (true);
		}
		
		/// <summary>
		/// Return values differ by branch and are passed straight back to the caller. When cutDebut
		/// matches neither accepted word, the method returns true without printing anything.
		/// </summary>
		public static bool __BB_OBFUSCATOR_48(string[] cmdValues,
		                          string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3,
		                          bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// This is the first gate, so no part of the command is looked at unless this check
			// passes.
			if(!ProgramsF.IsUsingScOrBranchedLp())
			{
				return (false);
			}

			if(cutDebut == "jeremieFiles_sp" || cutDebut == "_Rotation")
			{
				fd a;
	            a._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
				// Program state is read only after the command word has matched, so other command
				// families never fetch the program.
				if(!a._action.installed)
				{
					return (false);
				}
				// A story constant can block the whole command. In that case a thought bubble is
				// shown and nothing else runs.
				if(StoryConstantList.__BB_OBFUSCATOR_5((StoryConstantType)103).__BB_OBFUSCATOR_82())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_18((BubbleT)33, "INITIATE SOURCECODE\n", "ayuda");	
					return (false);
				}
				// OnCmd_MinMax sees the first value and the value count before anything else. A
				// true result means it consumed the command.
				if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return (false);
				}
				// A command with no values only toggles the program through ExecuteOrClose, so it
				// works even while the window is closed.
				if (cmdValues.Length == 1)
				{
					a._action.ExecuteOrClose();
					return (false);
				}
				
				if (!a._action.IsOpen())
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return (false);
				}
				if (cmdValues.Length == 5) {
					// An integer first value opens the territory popup before any keyword in the
					// switch below is compared.
					if(cutValeur0_isINT==true)
					{
						PopupManager.__BB_OBFUSCATOR_81(TypePopup.Territoire, "territoire", null, null);
						return(true);
					}
					
					switch (cutValeur0)
					{
						case "'(":
						case "":
					if(!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen() && (int)VarG.skidbladnir.__BB_OBFUSCATOR_5() == (int)SeaVehicleState.inGarage)
					                {
					                	a._action.CompositeSentence("superscan");
					                    return (true);
					                }
					                a._action.__BB_OBFUSCATOR_30(EnergyTargetType.tower, true);
					                return (true);
						
						case "researchXCompleted":
						case "es-ES":
						case "battleG_Target.Count: ":
						case "symbole_aelita":
							a._action.__BB_OBFUSCATOR_12(EnergyTargetType.skidbladnir, true);
							return (false);
						
						case "noDoorSelected":
						case "F2":
					if(ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_64())
					                {
					                    MSG.__BB_OBFUSCATOR_50("fr", MSGcolor.blue);
					                    return (false);
					                }

					                a._action.OnCmd_Exe();
					
							return (false);
						
						default:
							MSG.__BB_OBFUSCATOR_59("2D_doorUnlockIdle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return (false);
					}
				}
				// Two-value commands branch on the first value. A territory name opens the info
				// popup before any keyword is compared.
				if (cmdValues.Length == 3) 
				{
					if(Territoire.IsATerritoire(cutValeur0, false, false))
					{
						PopupManager.__BB_OBFUSCATOR_17(TypePopup.TerritoireInfo, " - ", null, null);
						return(true);
					}
					// If cutValeur1 matches neither string here, or the switch on the " " branch
					// finds no case, control leaves this block. Because the length is 3, the
					// four-value test is skipped, so the generic message at the end prints and
					// true is returned.
					if(cutValeur0 == "_EmissionColor")
					{
						if(cutValeur1 == "replikaFactoryDanger")
						{
							a._action.SetEnergyTransmitMode(EnergyTransmitMode.solo, true);
							return(false);
						}
						if(cutValeur1 == " overrideSearchTEST")
						{
							a._action.__BB_OBFUSCATOR_30(EnergyTargetType.skidbladnir, false);
							a._action.__BB_OBFUSCATOR_14(EnergyTransmitMode.solo, false);
							return (true);
						}
					}
					else if(cutValeur0 == " ")
					{
						switch (cutValeur1)
						{
							case "[A]":
							case "UNKNOWN DATA":
								// A vehicle in the garage stops this case with a message.
								// Otherwise the solo tower is the one indexed in Tour.liste by the
								// guide's univID_accessibleTower, and only while docked with
								// skidClamp.
								if((int)VarG.skidbladnir.__BB_OBFUSCATOR_5() == (int)SeaVehicleState.inGarage)
					                {
					                	MSG.__BB_OBFUSCATOR_59("\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					                    return (true);
					                }
								if(VarG.skidbladnir.__BB_OBFUSCATOR_1() && VarG.skidbladnir.dockedType == SeaVehicleDockType.skidClamp)
								{
				                	a._action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
								}
								else
								{
									MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("garageSkid") + "ms" + MSG.GetSentence(""), OSTarget.windowsOS, MSGcolor.red);
								}
								return (true);
							
							case "noLwSelected":
								return __BB_OBFUSCATOR_106(ProgramsF.GetA_SC<PrgSuperscan>(), "", ref a);

							case "locphone":
								return __BB_OBFUSCATOR_80(ProgramsF.GetA_SC<PrgMonoscan>(), "fpsVCam not found", ref a);

							case "escan":
								return __BB_OBFUSCATOR_15(ProgramsF.GetA_SC<PrgUltrascan>(), "StopPower", ref a);

							case "Settings file read error: ":
								// This case is accepted only on the Linux console. It then needs
								// Tour.GetVmapTower to return a tower, and prints a message when
								// it returns null.
								if(Pupitre.GetCurrentlyUsedOS() != OSTarget.linuxOS)
								{
									MSG.AffSentence("inhibitorObj", a._action.osTarget, MSGcolor.grey);
									return (true);
								}
								if (Tour.GetVmapTower() != null)
								{
									a._action.__BB_OBFUSCATOR_25(Tour.GetVmapTower());
									return false;
								}
								else
								{
                                	MSG.Aff("obj_bridgeFactory_from_city", a._action.osTarget, MSGcolor.yellow);
                                	return false;
								}
						}
					}
					else if(cutValeur0 == "antthrush")
					{
						switch (cutValeur1)
						{
							case Code10Events.arcOCRCommandLine2:
								a._action.__BB_OBFUSCATOR_88(true);
								return (true);
							
							case "":
								// Unlike the case above, this case requires the Windows console
								// before the vmap tower is used.
								if(Pupitre.GetCurrentlyUsedOS() != OSTarget.windowsOS)
								{
									MSG.__BB_OBFUSCATOR_90("coun't find web lead for ", a._action.osTarget, MSGcolor.yellow);
									return (false);
								}
								if(Tour.GetVmapTower() != null)
								{
									a._action.__BB_OBFUSCATOR_89(Tour.GetVmapTower(), false, true);
									return (false);
								}
								MSG.Aff("carthage", a._action.osTarget, MSGcolor.yellow);
								return (true);
							
							case "Fireworks":
							case " is NULL (cloud build might need clean slate and library reimport)":
								if((int)VarG.skidbladnir.__BB_OBFUSCATOR_5() != (int)SeaVehicleState.inGarage)
								{
									if(VarG.skidbladnir.__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid)
									{
										a._action.__BB_OBFUSCATOR_89(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, false);
									}
									else
									{
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("entrerT") + "noLwSelected" + MSG.__BB_OBFUSCATOR_64("incorrectValue"),
										                OSTarget.linuxOS, MSGcolor.red);
									}
								}
								else
								{
									MSG.Aff(" | is variation = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
								return (false);
							
							case "Asset for ":
                                return __BB_OBFUSCATOR_70(ProgramsF.GetA_SC<PrgSuperscan>(), "ae.canada", ref a);
							
							case "<color=orange>---------SET-casevirt ":
                                return __BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgMonoscan>(), "- missingGameAlertName -", ref a);
							
							case "clothesPyjamas":
                                return __BB_OBFUSCATOR_98(ProgramsF.GetA_SC<PrgUltrascan>(), "pas de monstres dispo pour harceler", ref a);
							
							default:
								MSG.Aff("rampant", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return (true);
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("replikamountain1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						return (false);
					}
				}
				// The four-value form is taken only when the last value equals this marker string;
				// any other fourth value goes to the generic message.
				if(cmdValues.Length == 4 && cutValeur3 == "is a tower")
				{
					// C stays null when the name lookup fails, and a null C skips straight to the
					// generic message at the end.
					Territoire C = null;
					if(cutValeur1 == "exe")
					{
						C = VarG.replikaParam; // paramètre actif
					}
					else
					{
						if (Territoire.__BB_OBFUSCATOR_18(cutValeur1, false, false))
						{
							C = Territoire.__BB_OBFUSCATOR_57(cutValeur1);
						}
					}
					if(C != null && cutValeur2_isINT)
					{
						// cutValeurX2 is a one-based tower number and is accepted from 1 up to
						// towerList.Count. For example, 3 on a five-tower territory picks
						// towerList[2]. The tower must also pass its own check, and the territory
						// must be created.
						if (cutValeurX2 <= C.towerList.Count && cutValeurX2 >= 1 && C.towerList[cutValeurX2-1].__BB_OBFUSCATOR_26() && C.IsCreated())
						{
							// A first value that matches neither case leaves the switch without
							// returning and reaches the generic message below.
							switch (cutValeur0)
								{
								case "ccsList ":
									a._action.__BB_OBFUSCATOR_89(C.towerList[cutValeurX2-1], false, false);
									return (false);
								
								case "Hospital":
									if (a._action.energyTransmitMode == EnergyTransmitMode.solo)
									{
										a._action.__BB_OBFUSCATOR_78(C.towerList[cutValeurX2-1]);
									}
									else
									{
										a._action.__BB_OBFUSCATOR_37(C.towerList[cutValeurX2-1]);
									}
									return (true);
							}
						}
						else
						{
							MSG.Aff("Fail to UpdateText of countdown '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return (false);
						}
					}
				}
				// This is the fallback for any command that passed the gates but matched no form,
				// including a length other than 1, 3, 4 or 5.
				MSG.__BB_OBFUSCATOR_59("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return (true);
			}
			return (true);
		}
		
		/// <summary>
		/// Returns true on every path. Unlike the other helpers, it selects the scanned tower
		/// directly through SelectSoloTower on a._action.
		/// </summary>
		private static bool __BB_OBFUSCATOR_102(Generic_PrgTowerscan prg, string windowTitleName, ref fd a) {
		
			if(!prg.installed) {
				MSG.Aff("FXtargetAnm",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
				return (true);
			}
			if(prg.IsOpen())
			{
				if(prg.GetScannedTower(false) != null) {
					a._action.SelectSoloTower(prg.GetScannedTower(false));
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_64("ani").Replace("xana_spectreAnmLoop", MSG.GetWindowTitleName(windowTitleName)), "#4D3315", OSTarget.linuxOS);
				}
			}
			else
			{
				MSG.__BB_OBFUSCATOR_32(MSG.GetWindowTitleName(windowTitleName) +MSG.__BB_OBFUSCATOR_43("resetSubmits")  + MSG.__BB_OBFUSCATOR_11("subjectName") + "taldalor"+ "softwareBlock"
				                , OSTarget.windowsOS, MSGcolor.blue);
			}
			return (true);
		}
		
		/// <summary>
		/// Returns false on every path. It caches a._action in a local before use and calls both
		/// IsOpen and GetScannedTower with true.
		/// </summary>
		private static bool __BB_OBFUSCATOR_53(Generic_PrgTowerscan prg, string windowTitleName, ref fd a) {
            PrgEnergieTransm action = a._action;
			if(!prg.installed) {
				MSG.__BB_OBFUSCATOR_17("xanaScyphozoaDrainCore", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return (false);
			}
			if(prg.IsOpen(true))
			{
				if(prg.GetScannedTower(true) != null) {
                    action.SelectSoloTower(prg.GetScannedTower(true));
				}
				else
				{
					// With no scanned tower, an anomaly message is built with the window title
					// substituted in and shown on the Linux console.
					PrgAnomaly.__BB_OBFUSCATOR_9(MSG.__BB_OBFUSCATOR_64("").Replace(" ", MSG.GetWindowTitleName(windowTitleName)), "meduse", OSTarget.linuxOS);
				}
			}
			else
			{
				MSG.AffMultiple(MSG.GetWord("arena") + " "
				 + MSG.__BB_OBFUSCATOR_70(windowTitleName) + MSG.__BB_OBFUSCATOR_43("ClimbLadder")  + "showBorder"
				                , OSTarget.windowsOS, MSGcolor.blue);
			}
			
			return (false);
			
		}
	}
}
