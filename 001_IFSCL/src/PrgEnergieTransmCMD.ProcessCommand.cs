/*
 * Parses console commands for the energy-transmission program in two variants, ProcessCommand and
 * ProcessCommandAlt, which share one flow but use different prefixes, keywords, argument counts
 * and return values. Each passes the IsUsingScOrBranchedLp check and a prefix match, stores the
 * PrgEnergieTransm instance in a CmdContext, and checks installation and a story flag.
 * OnCmd_MinMax then gets first claim on the command, a bare command toggles the window, and any
 * longer command needs the window open. Dispatch then goes by argument count: a single keyword
 * sets the energy target or executes, a keyword pair sets the transmit mode or selects or shuts
 * down a tower found from vehicle docking, the virtual map or a scanner program, and a territory
 * plus a tower number addresses one tower directly. SelectScannedTower and SelectScannedTowerSolo
 * select the tower a scanner program reports, and unmatched input mostly ends in a console
 * message.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using UnityEngine.UI; 
using UnityEngine.Rendering;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using TMPro;
using IFSCL.RealWorld;
 

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		 /// <summary>
		 /// Every exit returns a bool set branch by branch, true in some cases and false in others.
		 /// The cutValeur strings are the pre-split arguments, the _isINT flags say whether each
		 /// parsed as a number, and cutValeurX2 holds the number parsed from the third argument.
		 /// </summary>
		 public static bool ProcessCommand( string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
			{
		bool result = false;
				// This check runs before the prefix test, so when it fails, no branch below runs
				// and no message is shown.
				if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }
				
				// Only these two prefixes are handled; any other prefix skips the whole block and
				// reaches the final return false.
				if(cutDebut=="puzzleHook_"||cutDebut=="RepositionAndTryEnableAI ") {
					CmdContext ctx;
					ctx._action=ProgramsF.GetA_SC<PrgEnergieTransm>();
					// An uninstalled program consumes the command with no message, so nothing
					// below ever touches an uninstalled instance.
					if (!ctx._action.installed) { return true; }
					
					// While the story constant is true, every form of the command is blocked with
					// a thought bubble, including the bare window toggle.
					if (StoryConstantList.Get(StoryConstantType.energyTransmDisabled).IsTrue()) {
						
						BubbleThoughtManager.Call(BubbleT.energyTransmDisabled,"expose","SIM/ trying to find line ");
						return true;
					}	

					
					// OnCmd_MinMax gets the first argument and the argument count; when it returns
					// true the command counts as handled and parsing stops here.
					if(ctx._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

					// A lone prefix opens or closes the window, so it is the only form allowed
					// while the window is closed.
					if (cmdValues.Length==1) { ctx._action.ExecuteOrClose(); return false; }
					
					// Every form from here down needs the window open; a closed window gives the
					// standard not-open procedure instead of a syntax message.
					if (!ctx._action.IsOpen(false))  {GestionnaireProcedures.ProgramNotOpen(); return true;}


					   // Two tokens means one keyword; a numeric keyword is rejected with a popup
					   // before the switch.
					   if(cmdValues.Length==2) {
						   
						   if (cutValeur0_isINT) { PopupManager.Show(IFSCL.UI.TypePopup.invalidParameter, "Physics2D.DynamicUpdate", null, null); return true; }
						   
						    switch (cutValeur0) {

						        case "cannot find valueCineExchange of ID ":  case "skidPanelManager instance is NULL":

									  // The tower target is refused only when the vehicle
									  // assembler window is closed and the vehicle is inactive;
									  // either one open assembler or an active vehicle lets the
									  // target change.
									  if(!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true)&&VarG.skidbladnir.GetStatus()==VirtualBuild.EtatFonctionnement.inactif) {

											ctx._action.CompositeSentence("pas assez d'énergie pour renforcer l'activation de la tour",false);
											return false;
									}
									
									
						            ctx._action.SetEnergyTargetType(IFSCL.Programs.EnergyTargetType.tower,true);
									return false;

						        case "basicAttack_" : case "00:00:00": case "_Color": case ".":

						             // These four keywords are aliases; each one switches the
						             // target to the vehicle.
						             ctx._action.SetEnergyTargetType(IFSCL.Programs.EnergyTargetType.skidbladnir,true);
									return true;

						        // While the code program is active, the execute keyword shows a
						        // message instead of running OnCmd_Exe.
						        case "description": case "navskidR":  if (ProgramsF.GetA_SC<PrgXanaCode>().IsActive()) { MSG.Aff_OnCurrent("entityScanRequired",MSGcolor.metal);} else { ctx._action.OnCmd_Exe();}return true;

						        // Every length-2 path returns inside this switch, so a one-keyword
						        // command never reaches the fallback message at the end.
						        default: MSG.Aff("osToolbarScaleUp",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return false;

						    }

					   }
					
					
					
			    // Five tokens are read as a group keyword in cutValeur0 followed by a subcommand
			    // in cutValeur1; each path in this block returns.
			    if(cmdValues.Length==5) {
				    
					// A territory name given where the group keyword belongs gets its own popup
					// rather than the generic unknown-keyword message.
					if (Territoire.IsATerritoire(cutValeur0, true, false)) { PopupManager.Show(IFSCL.UI.TypePopup.invalidTerritoryParameter, "journalTaldalorActions_displayFiles", null, null); return true; }
					 
					if (cutValeur0==": ") {
				        
				    // This group sets the transmit mode; the combine case also switches the target
				    // to the vehicle first, so both settings change together.
				    switch (cutValeur1) {
				        
				        case "doDefendTower - inutile, xana à déjà assez de défenseurs de la tour": ctx._action.SetEnergyTransmitMode(IFSCL.Programs.EnergyTransmitMode.solo,true); return true;
                        
                        case "saveIsNewer": ctx._action.SetEnergyTargetType(EnergyTargetType.skidbladnir,true); ctx._action.SetEnergyTransmitMode(IFSCL.Programs.EnergyTransmitMode.combine,true); return false;
				    
				    }
				    MSG.Aff("OnMouseOverRaycast card ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return true;
				    }
					if (cutValeur0=="common") {
				        
				    switch (cutValeur1) {
				        
				        // This case does not return when the vehicle is active: break leaves the
				        // switch and goes on to the docking check below, the only way to reach
				        // that code.
				        case "": case "LOC_superc":  if(VarG.skidbladnir.GetStatus()==VirtualBuild.EtatFonctionnement.inactif) { MSG.Aff("SystemLanguage",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return true;} break;
				        
						// Each of these three cases sends a different scanner program and
						// window-title key to TargetScannedTower, and its result becomes this
						// method's return value.
						case "book_julesVernes": return TargetScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(), "query_VehicleX_Wo", ref ctx);
						
				        case "TransferAdriftToReconZone": return TargetScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"CallVideo",ref ctx);
				        
						case "loadWithPreLoadedStep set to -1": return TargetScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(), "StrikeBus", ref ctx);

				        
				        case "call Demater ": 
							  
							  // On ordinateurRoute the tower from the virtual map is selected when
							  // one exists; any other OS shows a message, breaks out of this inner
							  // switch and returns true.
							  switch(Pupitre.GetCurrentlyUsedOS()) {
				                case IFSCL.RealWorld.OSTarget.ordinateurRoute : 

											if (Tour.GetVmapTower()!=null) {
														   
															ctx._action.SelectSoloTower(Tour.GetVmapTower()); return true;
														   
											}
											
														   MSG.Aff("loadWithPreLoadedStep ON -> Call ",ctx._action.osTarget,MSGcolor.red); return true;


				                default : 
				                
				                                    MSG.Aff("START MISSION SILENT",ctx._action.osTarget,MSGcolor.metal);
				                                    break;
				                
				            }
				            return true;
				        
				        default: MSG.Aff("OnMouseOverRaycast card ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return true;
				        
				    }
					// The vehicle must be docked by its clamp; the guide's univID_accessibleTower
					// is then used as an index into Tour.liste to choose the solo tower.
					if(VarG.skidbladnir.IsDocked()&&VarG.skidbladnir.dockedType==SeaVehicleDockType.skidClamp) {
				    
				        ctx._action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
				        
				    }
				    else {
				    MSG.AffMultiple(MSG.GetWord(" from collider ")+""+MSG.GetSentence("Player"), OSTarget.ordinateurRoute,MSGcolor.blue);
				    }
				    return false;
					}
					
					// Empty group keyword: subcommands that shut towers down.
					if (cutValeur0=="") {
				        
				    switch (cutValeur1) {
				        
				        // Shutdown of the tower the vehicle can reach. It needs the vehicle active
				        // and docked at a tower.
				        case "pulsationLoop": case "Q": if (VarG.skidbladnir.GetStatus()==VirtualBuild.EtatFonctionnement.inactif) { MSG.Aff("glyphcodesInfo",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);} else {if (VarG.skidbladnir.IsDocked()&&VarG.skidbladnir.dockedType==SeaVehicleDockType.tower) { ctx._action.ShutdownTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower],true,true);} else {
				        MSG.AffMultiple(MSG.GetWord("addDestroyOption")+"LookingAtGameObjectPosition"+MSG.GetSentence("sector5anomaly"), OSTarget.ordinateurRoute,MSGcolor.blue);}} return false;
				        
						// Same pattern as the scanner targeting cases above, but
						// ShutdownScannedTower is called for each scanner program.
						case "indispo":  return ShutdownScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(),"TeleportOutCable part 2",ref ctx);
				        
                        case "readme": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(),"chiffchaff",ref ctx);

                        case "_Color": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(), "F_", ref ctx);

						// The map-tower shutdown works only on superCalculateur; with no map
						// tower, or on another OS, a message is shown, and this case returns true
						// either way.
						case "delmas": if(Pupitre.GetCurrentlyUsedOS()==OSTarget.superCalculateur) { if (Tour.GetVmapTower()!=null) {ctx._action.ShutdownTower(Tour.GetVmapTower(),false,false);return true;}
				        MSG.Aff("autopilot",ctx._action.osTarget,MSGcolor.red); } else {
				        MSG.Aff("[W1]", ctx._action.osTarget,MSGcolor.yellow); } return true;
				        
                        // Shuts down every tower in one call.
                        case "RANDOMvirt": { ctx._action.ShutdownAll((false));return true;}
				        
				    }
						// Any unknown shutdown subcommand lands here.
						MSG.Aff("Assets/Scenes/LOC_ScannersDamaged.unity",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return true;
					}
					
					// Reached when the five-token group keyword matches none of the three groups.
					MSG.Aff("completed",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green); return false;
					
			    }
				
				// Six tokens are a direct address only when the fourth value matches; the other
				// values are first the action, then the territory name, then the tower number.
				if(cmdValues.Length==6&&cutValeur3=="Lancer detranslation ") {
					
							Territoire cT=null;
					// One special name maps to VarG.replikaParam; any other name must pass the
					// territory check, and otherwise cT stays null and the command falls to the
					// message below.
					if (cutValeur1=="jeremy") { cT=VarG.replikaParam;} else if (Territoire.IsATerritoire(cutValeur1, true, true)) { cT=Territoire.GetTerritoire(cutValeur1);}
					
					if (cT!=null&cutValeur2_isINT) {
						
						TowerScript hereTs;
						// The number is 1-based and short-circuit order protects the index: with 3
						// towers, 3 reads towerList[2], while 4 or 0 fails before the list is
						// read. The tower must also be available and the territory created.
						if (cutValeurX2>cT.towerList.Count||cutValeurX2<=0||!(hereTs=cT.towerList[cutValeurX2-1]).IsAvailable()||!cT.IsCreated()) {
							
							MSG.Aff("robin",Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey); return true;
						}
						
						switch (cutValeur0) {
						
								case "fullscreen set to false":ctx._action.ShutdownTower(hereTs,false,true); return true;
                            // Whether the tower is added as a solo or a combine selection depends
                            // on the transmit mode currently set.
                            case "red": if (ctx._action.energyTransmitMode==EnergyTransmitMode.solo) {ctx._action.SelectSoloTower(hereTs);}  else {ctx._action.SelectCombineTower(hereTs);} result=false;return result;
							
							
							}
					}
					
				}
					
					// Catches every remaining input in this prefix block: token counts other than
					// 1, 2, 5 and 6, a six-token command without the matching fourth value, an
					// unresolved territory, a non-numeric tower number or an unknown action.
					MSG.Aff("OnMouseOverRaycast card ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return true;
				}
				
				 return false;
			}
		
		/// <summary>
		/// Scanner targeting: the scanner must be installed and its window open, then the tower it
		/// reports becomes the solo selection. Every path returns false, and the messages depend on
		/// which check fails.
		/// </summary>
		private static bool SelectScannedTower(IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName,ref CmdContext ctx)
		{
		
			if (!prg.installed) { MSG.Aff("continentSelected",Pupitre.GetCurrentlyUsedOS(),MSGcolor.metal); return false; }
			
			if (prg.IsOpen(true)) 
			{
			    
				        // GetScannedTower(false) is only used to test for a tower; the selection
				        // itself uses GetScannedTower(true).
				        if(prg.GetScannedTower(false)!=null) {
				           
				           ctx._action.SelectSoloTower(prg.GetScannedTower(true));
				           
				        }
				        else {
				        // With no scanned tower, the anomaly composite is shown with the
				        // placeholder token replaced by the localized scanner window title.
				        PrgAnomaly.ExecuteComposite(MSG.GetSentence("Fx_LeftOverExplosion_Prefab").Replace("{0:000}", MSG.GetWord(windowTitleName)),"Physics.Interpolation",OSTarget.superCalculateur);
				        }
						return false;
				    
			}
			
			// Reached when the scanner window is closed; the message is assembled from localized
			// words and the window title.
			MSG.AffMultiple(MSG.GetWord(" - ") + "List LocDisplayableList" + MSG.GetWord("") + "butcherbird" + MSG.GetWord(windowTitleName), OSTarget.ordinateurRoute,MSGcolor.blue);
			return false;
		}
		
		/// <summary>
		/// Same flow as SelectScannedTower, but the window check calls IsOpen(false) and the tower
		/// check calls GetScannedTower(true).
		/// </summary>
		private static bool SelectScannedTowerSolo(IFSCL.Programs.Generic_PrgTowerscan prg, string windowTitleName,ref CmdContext ctx)
		{
		
			if (!prg.installed) { MSG.Aff("",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange); return false; }
			
			if (prg.IsOpen(false)) 
			{
			    
				        if(prg.GetScannedTower(true)!=null) {
				           
				           {ctx._action.SelectSoloTower(prg.GetScannedTower(true));}
				           
				        }
				        else {
				        PrgAnomaly.ExecuteComposite(MSG.GetSentence(")").Replace("", MSG.GetWord(windowTitleName)),"chemicplant",OSTarget.superCalculateur);
				        }
						return false;
				    
			}
			
			MSG.AffMultiple(MSG.GetWord("obj_none")+ MSG.GetWord("_BaseColor")+MSG.GetWord(windowTitleName)+"", OSTarget.ordinateurRoute,MSGcolor.blue);
			return false;
		}
		
		 /// <summary>
		 /// Alternate command set with the same shape as ProcessCommand, but with different
		 /// argument counts and return values per branch. A bare command toggles the window at
		 /// length 1, as in ProcessCommand.
		 /// </summary>
		 public static bool ProcessCommandAlt( string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
			{
		// Same guard order as ProcessCommand, but the prefixes, the story flag and several return
		// values differ.
		bool result = false;
				if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }
				
				if(cutDebut=="phoneGuide "||cutDebut=="gameOver_hopper") {
					CmdContext ctx;
					ctx._action=ProgramsF.GetA_SC<PrgEnergieTransm>();
					if (!ctx._action.installed) { return true; }
					
					
					
					// Unlike ProcessCommand, a locked program returns false here.
					if (StoryConstantList.Get(StoryConstantType.energyTransmLocked).IsTrue()) {
						
						BubbleThoughtManager.Call(BubbleT.energyTransmLocked,"' NOT FOUND","couldn't find programCode of type ");
						return false;
						}	
						
					
						
		    	    if(ctx._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;


                     // The bare toggle returns true here, and the not-open check on the next line
                     // returns false.
                     if(cmdValues.Length==1) {ctx._action.ExecuteOrClose(); return true;}
					if (!ctx._action.IsOpen(false))  {GestionnaireProcedures.ProgramNotOpen(); return false;}


					    // Five tokens carry the single-keyword commands in this variant, checked
					    // in the same way as the two-token form in ProcessCommand.
					    if(cmdValues.Length==5) {
						    
							if (cutValeur0_isINT) { PopupManager.Show(IFSCL.UI.TypePopup.invalidNumberParameter, "LOOSE MATER CODES", null, null); return true; }
							
						    switch (cutValeur0) {
						            
						        case "tour": case "france": 
									
									// Same gating as the tower target in ProcessCommand: the
									// change is refused only when the assembler window is closed
									// and the vehicle is inactive.
									if(!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(true)&&VarG.skidbladnir.GetStatus()==VirtualBuild.EtatFonctionnement.inactif) {
										
												ctx._action.CompositeSentence("sps_telephoneFaces_",false); return true;
												
									}
						            
    						             // This call passes false as its second argument, while
    						             // the vehicle target cases below pass true.
    						             ctx._action.SetEnergyTargetType(IFSCL.Programs.EnergyTargetType.tower,false);
    						            
    						             return true;
						            
						        case "InteractiveElement InteractionBlocked": case "elecLoopLinesRed":case "locateMode = ": case "supersonar":
						            
						            ctx._action.SetEnergyTargetType(IFSCL.Programs.EnergyTargetType.skidbladnir,true); return false;
						        
						        case "LOC_bayroom" : case "<color=white>display confirm | hasClickedToStart:</color> ": 
						       
								if (ProgramsF.GetA_SC<PrgXanaCode>().IsActive()) { MSG.Aff_OnCurrent("restore submits seaVehicle",MSGcolor.blue);} else { ctx._action.OnCmd_Exe();}return false;
						        
						        default: MSG.Aff("adnPurpleAnim",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green); return false;
						        
						    }
						    
					    }
						
						
			    // Four tokens carry the group keyword and subcommand forms; every path in this
			    // block returns.
			    if(cmdValues.Length==4) {
						
				    if (Territoire.IsATerritoire(cutValeur0, true, false)) { PopupManager.Show(IFSCL.UI.TypePopup.unexpectedTerritory, "voix", null, null); return true; }





                 // The combine case sets the target to tower before switching mode, unlike the
                 // five-token combine case in ProcessCommand.
                 if(cutValeur0=="DoMorph replikaSectorRef: ") {
                     
                     switch (cutValeur1) {
                         
                         case "red" : ctx._action.SetEnergyTransmitMode(IFSCL.Programs.EnergyTransmitMode.solo,false);  return true; 
                         
                         case "vehicle LOC has conductor that isn't LyokoWarrior: ":
                         
                           ctx._action.SetEnergyTargetType(IFSCL.Programs.EnergyTargetType.tower,false);
                            
                           ctx._action.SetEnergyTransmitMode(IFSCL.Programs.EnergyTransmitMode.combine,true); return false;
               
                         
                         default : MSG.Aff("ok",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue); return true;
                     }
					
                 }
                  if(cutValeur0=="ProcessZoomStack_Newstep | zoomStack.Count:") {
                     
                     switch (cutValeur1) {
                     
                         // With the vehicle active, break leads to the clamp-docking check after
                         // the switch, the same as in ProcessCommand.
                         case "block" : case "computerBoot":  if (VarG.skidbladnir.GetStatus()==VirtualBuild.EtatFonctionnement.inactif) { MSG.Aff("multiagent_onVirt",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return false;} break;

                         
						case "NOTFOUND": return TargetScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(), "_trueOrFakeBuildCodeNum", ref ctx);

						case "": return TargetScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(),"", ref ctx);
						
						case "kankrelat": return TargetScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(), "Mk4", ref ctx);


						case "adjutant": 
                         
								  // Only superCalculateur can select the map tower here; other
								  // OSes show a sentence and return true.
								  if(Pupitre.GetCurrentlyUsedOS()==OSTarget.superCalculateur) {
								  
								  if (Tour.GetVmapTower()!=null) {
														   
														   ctx._action.SelectSoloTower(Tour.GetVmapTower()); return false;
														   
								  }
								  
								  MSG.Aff("moorhen",ctx._action.osTarget,MSGcolor.blue);
								  return false;
								  }
								  else
                                  {
                                   MSG.AffSentence("",ctx._action.osTarget,MSGcolor.blue);
                                  }
                                  
                                  
                                  return true;
						
						default: 
						
						MSG.Aff("ok",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue); return true;
						
						}
						
						// Selects the tower the guide reports as reachable, when the vehicle is
						// clamp-docked.
						if(VarG.skidbladnir.IsDocked()&&VarG.skidbladnir.dockedType==SeaVehicleDockType.skidClamp) {
				    
				        ctx._action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
				        
				    }
				    else {
				    MSG.AffMultiple(MSG.GetWord("dbq") + "shoveler" + MSG.GetSentence("PupitreInfos_"), OSTarget.superCalculateur,MSGcolor.blue);
				    }
				    return false;
                     }
                     
                     if(cutValeur0=="espace") {
                     
                     switch (cutValeur1) {
                     
                        // Shuts down the tower the vehicle can reach; the vehicle must be active
                        // and docked at a tower.
                        case "" : case "vcam_TempleMain": if (VarG.skidbladnir.GetStatus()==VirtualBuild.EtatFonctionnement.inactif) { MSG.Aff("couldn't find multiAgentSource data ",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);} else {
                            if (VarG.skidbladnir.IsDocked()&&VarG.skidbladnir.dockedType==SeaVehicleDockType.tower) { ctx._action.ShutdownTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower],false,true);} else {
				        MSG.AffMultiple(MSG.GetWord("_EmissionColor")+"FinishMater Skidbladnir COMPLETE" + MSG.GetSentence("transmit"), OSTarget.ordinateurRoute,MSGcolor.blue);
				    }} return true;
                         
                         case "fairy": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(), " targetAlternatifReached ", ref ctx);
                         case "Ę": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(), "A", ref ctx);
						
						case "potdecolle": return ShutdownScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(), "il y a déjà un monstre ou plus attaquant/défendant des tours -> on ne créer pas de monstres pour harceler en prime. if LG close to tower, monster will attack or splitUp", ref ctx);
						
						// Only ordinateurRoute can shut down the map tower here, which is the
						// reverse of the OS check in ProcessCommand's shutdown group.
						case "blocInElevator": 
                            if (Pupitre.GetCurrentlyUsedOS()==OSTarget.ordinateurRoute) {

							if (Tour.GetVmapTower()!=null) {
														   
															ctx._action.ShutdownTower(Tour.GetVmapTower(),true,false);
															return true;
														   
							}

                                MSG.Aff("{0:0000}",ctx._action.osTarget,MSGcolor.red);
                            return false;

						} else {
                        MSG.Aff("battleState ", ctx._action.osTarget,MSGcolor.yellow);
                        }
                        return false;
                        
                        
                        
						// Shuts down every tower in one call.
						case "ExecuteCall ": { ctx._action.ShutdownAll((false));return true;}
						
						
						}
						
						MSG.Aff("mazeClosed",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
						return true;
						
						
						}
						
						// Reached when the four-token group keyword matches neither keyword group.
						MSG.Aff("demater",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red); return true;
			    }
				
				// The direct tower address in this variant runs only for three tokens and when
				// cutValeur3 matches this value.
				if(cmdValues.Length==3&&cutValeur3=="_vmap") {
					
							Territoire cT=null;
					if (cutValeur1=="fairy-bluebird") { cT=VarG.replikaParam;}	else if (Territoire.IsATerritoire(cutValeur1, true, true)) { cT=Territoire.GetTerritoire(cutValeur1);}
					
					if (cT!=null&cutValeur2_isINT) {
						
						TowerScript hereTs;
						// The same 1-based bounds check as in ProcessCommand: with 3 towers, the
						// number 2 reads towerList[1], and an invalid number gives an orange
						// message and returns false.
						if (cutValeurX2>cT.towerList.Count||cutValeurX2<=0||!(hereTs=cT.towerList[cutValeurX2-1]).IsAvailable()||!cT.IsCreated()) {
							
							MSG.Aff("memoryBrainGaugeIdle",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange); return false;
						}
						
						switch (cutValeur0) {
						
						    case "cannot find REF ": ctx._action.ShutdownTower(hereTs,false,true); return false;
							
                            case "Player": if (ctx._action.energyTransmitMode==EnergyTransmitMode.solo) {ctx._action.SelectSoloTower(hereTs);}  else {ctx._action.SelectCombineTower(hereTs);} result=true; return result;
							
						}
					}
					
				}
					
					// Catches every remaining input in this prefix block, including a direct
					// address whose action matches no case.
					MSG.Aff("ok",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue); return true;
				}
				
				 return false;
			}
	}
}
