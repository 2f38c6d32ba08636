/*
 * Routes one parsed console command to the virtual builder program, but only while the current OS
 * is VIRTUAL_OFF and that program is installed. A first section runs when cutDebut names a known
 * build and the command has values; it switches on cutValeur0 to close the window, submit or apply
 * a value to the named build, or print a message. Anything it does not handle falls through to a
 * general section, keyed on two cutDebut values, that runs builder actions such as execute, quit,
 * minimize, stop or value edits. Every path returns a bool, and unmatched input ends in true.
 */
using System;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{

		public static bool OnReceiveCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any OS other than VIRTUAL_OFF ends the call here with true, so no builder lookup or
			// action happens.
			if(Pupitre.GetCurrentlyUsedOS() != OSTarget.VIRTUAL_OFF){return true;}
			PrgVirtualBuilder mainP = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// An uninstalled builder also returns true before either section, so later steps can
			// assume mainP exists as installed.
			if(!(mainP.installed)){return true;}		
			// Both conditions must hold to enter the switch, so every case below runs with
			// cmdValues holding at least one element; a default match breaks out to the general
			// section.
			if(VirtualBuild.FindByName(cutDebut) != null && cmdValues.Length >= 1){ switch (cutValeur0)
			{
				// When open, this group closes the window; when not, it prints the not-initialised
				// message; both paths return true.
				case "II_newItem_runtime":
				case "sps_AelitaPapers_canada":
				case "fillToile":
					{
						if(mainP.IsOpen(false))
						{
							mainP.CloseWin(false);
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_fermeture();
						}	
						return true;
					}                    
				case ChatCMD.obj_iconUsedByPlayer:
				case "journalfranz":
				case "nothingToDo_":
				case "saveFKeys":
					{
						if(mainP.IsOpen(true))
						{
							// The exact element count picks the path: eight values submit
							// cutValeur1 as the build code, and any other count only prints a
							// message.
							if(cmdValues.Length == 8)
							{
								mainP.TrySubmitValue(cutDebut,VirtualBuildValue.buildCode,cutValeur1,"è");
							}
							else
							{
								MSG.Aff("classified",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
							}							
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_buildCode();
							// The not-open path returns false here, unlike the open path, which
							// returns true whichever inner branch ran.
							return false;
						}
						return true;			 
					}
				case "yes":
				case "HoldingCase":
				case "<color=magenta>ON DISABLE ":
				case "------------------RAZ 020-------------------":
				case "\n":
					{
						if(mainP.IsOpen(false))
						{
							if(cmdValues.Length == 6)
							{
								mainP.SubmitValue(cutDebut,VirtualBuildValue.seaVehicle,cutValeur1," </color> | ");
							}
							else
							{
								MSG.AffMultiple("supersonar",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orangeL);
							}							
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_seaVehicle();
						}
						return true;			 
					}
				case "</mark>":
				case "CreateMonsters_GARAGE":
				case "cancel assign LG, it is NULL":
				case "query_DataTunnel_Open":
				case "{0:000}":
					{
						if(mainP.IsOpen(true))
						{
							if(cmdValues.Length == 1)
							{
								mainP.SubmitValueChecked(cutDebut,VirtualBuildValue.wayTowerRoad,cutValeur1,"Working position couldn't be found");
							}
							else
							{
								MSG.AffMultiple("_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
							}							
							// Returns false whenever the window is open, whether the value was
							// submitted or only a message was shown.
							return false;
						}	
						else
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
						}
						return true;			 
					}
				case "{0:00}":
				case "Platform":
				case "Ó":
				case "Open":
				case "sphereHopper_Disappear":
				case "<size=120%>- ":
					{
						if(mainP.IsOpen(false))
						{
							if(cmdValues.Length == 3)
							{
								mainP.ApplyValue(cutDebut,VirtualBuildValue.energy,cutValeur1,"$");
							}
							else
							{
								MSG.AffMultiple("Animal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}							
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_energy();
							// As in the build-code group, only the not-open path returns false.
							return false;
						}
						return true;			 
					}
				case "isTurning":
				case "SetupFromPreferenceValue ":
				case "Scenes/":
				case "multiagent_onVirt":
				case "_BaseColor":
				case "terrainSurvol":
				case "TestAddNewCommand for Skidbladnir (SkidModulesLength = ":
				case "cannotSaveWhileReboot":
					{
						if(mainP.IsOpen(false))
						{
							// Logs the value count and cutValeur1 before the count check, so the
							// log appears even when the count is wrong.
							Debug.Log("reportLimitDate is now OUTDATED : " + cmdValues.Length + "redimensionneIndispo" + cutValeur1);
							if(cmdValues.Length == 6)
							{
								mainP.SubmitValueChecked(cutDebut,VirtualBuildValue.bipolarCrd,cutValeur1,"totalEdits"); 
							}
							else
							{
								MSG.AffMultiple("#00ABFF",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
							}							
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_bipolarCrd();
							return false;
						}
						return true;			 
					}
				case "_splitBuildCode_part1":
				case "StepContainerM_":
				case "cannot fix soloTower IDuniv missing, ID provided is -1":
				case "_TintColor":
				case "EnableBridges: ":
				case "URL_planCodeSession":
				case "codesADNrecupere":
				case " - ":
				case "voicem":
				case " hasn't cultureInfo setup":
					{
						if(mainP.IsOpen(true))
						{
							if(cmdValues.Length == 0)
							{
								Debug.Log("none" + cutValeur1 + "" + cutValeur2);
								mainP.SubmitValue(cutDebut,VirtualBuildValue.buildCode,cutValeur1,cutValeur2);
							}
							else
							{
								MSG.AffMultiple("shutMusicDown, as it was in save",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
							}							
						}
						else
						{
							GestionnaireProcedures.Msg_pas_init_split();
						}
						return true;			 
					}
				default: break;
			}}
			//outside of specific section, for general builder commands
			if(cutDebut == "</color>" || cutDebut == "fx_BlipCarthageEnemy" )
			{
				// This story check runs before any count or open-window test, so while it holds,
				// every command in this section only sends the bubble message and returns false.
				if(StoryConstantList.GetC_SC(StoryConstantType.correspondedErrorMultiplayerExcep_caps).IsPlanetDeadOrFront())
				{
					BubbleThoughtManager.SendPseudoMessage(BubbleT.Guide_VirtualBuilder,"\n"," ");
					return false;
				}

				// A lone value triggers ExecuteOrClose before the open-window check, so it works
				// whether or not the window is open.
				if(cmdValues.Length == 1)
				{
					mainP.ExecuteOrClose();
					return true;
				}
				
				if(!mainP.IsOpen(false))
				{
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return true;
				}	
				// OnCmd_MinMax gets first claim on cutValeur0 and the count; when it reports
				// handling the command, the call returns false and the switch below is skipped.
				if(mainP.OnCmd_MinMax(cutValeur0,cmdValues.Length))
				{
					return false;
				}
				// This block needs exactly one argument; any other count only reaches the final
				// return true.
				if(cmdValues.Length == 2)
				{ 
					Debug.Log( "TotalATT_EnemyGuides ");switch (cutValeur0)
					{
						case "HumanoidIdle":
						case "taldalor":
						case "replikaMonsterSpot":
						case "_DissolveTex":
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().Quit();
								return true;			 
							}
						case "[X]":
						case "NOTFOUND":
							{
								// Forces the value "1" as build code on the maze manager's build,
								// then, only if the last modified build is the garage one, also
								// applies the maze manager's build code as bipolarCrd.
								ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValueForced(VarG.scLyoko.mazeManager.GetTranslatedName(),VirtualBuildValue.buildCode,"1","SfxRealworld");
								if(ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
								{
									ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(VarG.scLyoko.mazeManager.GetTranslatedName(),VirtualBuildValue.bipolarCrd,VarG.scLyoko.mazeManager.buildCode,"");
								}
								return false;			 
							}
						case "/":
						case "FxNoVirtanm":
						case "playerExited":
						case LyokoCMDs.minimizeSky:
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().Minimize();
								return false;			 
							}
						case "#00E07E":
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().NextError();
								return false;			 
							}
						case "onEndDisappear":
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
								return false;			 
							}
						case "alreadyCompiled":
							{
								ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
								return false;			 
							}
						default: break;
					}
					// Values that no case matched reach this point; every value except this one
					// literal is treated as a build name in the calls below and returns true.
					if(cutValeur0 != " endTeleport to ")
					{
						// The name goes to SubmitValue as bipolarCrd only when it contains the
						// first text and neither of the two excluded texts; every other name is
						// passed to ApplyValue as seaVehicle.
						if(cutValeur0.Contains("couldn't find monoscaan tower group for sector ") && !cutValeur0.Contains(MSGprecheck.eye_checkAlarm_flash) && !cutValeur0.Contains("player"))	
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(cutValeur0,VirtualBuildValue.bipolarCrd,"burning","beingDestroyed");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyValue(cutValeur0,VirtualBuildValue.seaVehicle,LyokoCMDs.docTextSelectionRed,"exception_matrix"); 
						}
						return true;				 
					}
				}
			}
			// Reached by any command that neither section handled, including the general section
			// when the count is not two.
			return true;
		}
	}
}
