/*
 * Handles a typed virtual-map command in two static handlers, one for the framsoftware console and
 * one for the C3PO console. Each handler filters on the active OS and the command word, then on a
 * story flag, then lets the map program's min/max handling run before it branches on the number of
 * tokens. The token count selects one of several forms: a bare open/close toggle, a named target
 * (territory, vehicle, warrior, scan program, tower program, layer or Carthage area), a coordinate
 * pair in the shown territory, a territory plus tower index, or a territory plus coordinates. Both
 * handlers act on the PrgVMap instance fetched through ProgramsF and read global state from VarG
 * and story constants. The caller passes the command already split into its first word, up to
 * three string values, and four parsed integers with their is-integer flags.
 */
using System.Linq;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgVMapCMD:MonoBehaviour
	{
		/// <summary>
		/// Handles the command on the framsoftware console. The length of cmdValues selects the
		/// form, and each cutValeurN string is used with its cutValeurN_isINT flag and its parsed
		/// cutValeurXN integer. The returned bool differs by path, as marked below.
		/// </summary>
		public static bool OnCmd_VMap_Framsoftware(string[] cmdValues,string cutDebut,string cutValeur0,string cutValeur1,string cutValeur2,bool cutValeur0_isINT,bool cutValeur1_isINT,bool cutValeur2_isINT,bool cutValeur3_isINT,int cutValeurX0,int cutValeurX1,int cutValeurX2,int cutValeurX3)
		{
			// When another console is in use, this handler does nothing and returns true.
			if(RealWorld.Pupitre.GetCurrentlyUsedOS()!=OSTarget.framsoftware)
			{
				return true;
			}
			// This uses the non-short-circuit &, so all four comparisons run, which gives the same
			// result because they have no side effects. Any other command word returns true
			// untouched.
			if(cutDebut!="E" & cutDebut!="broadbill" & cutDebut!="cannot fix soloTower IDuniv missing, ID provided is -1" & cutDebut!="adnOff")
			{
				return true;
			}
			// This flag is checked before the map program is fetched, so once it holds, every
			// argument form only shows this anomaly.
			if(StoryConstantREF.GetByType(StoryConstantType.ProtocolHyperscalePerturbation_launched).IsTrue())
			{
				Programs.PrgAnomaly.ExecuteComposite(AnomalyString.spectre_et_fracturation_noosphere,OSTarget.framsoftware);
				return false;
			}
			// This single map instance is shared by every branch below.
			var prgVmap=ProgramsF.GetAByOS<Programs.PrgVMap>(OSTarget.C3PO);
			// OnCmd_MinMax receives the first value and the token count. If it reports that it
			// handled them, nothing else runs.
			if(prgVmap.OnCmd_MinMax(cutValeur0,cmdValues.Length))
			{
				return false;
			}
			// A single token means the command word was typed alone.
			if(cmdValues.Length==1)
			{
				// While the map is open and the flag holds, a message is shown instead of toggling
				// the program.
				if(prgVmap.IsOpen(true) && StoryConstantList.GetConstant(StoryConstantType.ProtocolHyperscalePerturbation_launched).IsTrue())
				{
					prgVmap.Aff("kadik",MSGcolor.white);
					return true;
				}
				else
				{
					prgVmap.ExecuteOrClose();
					return true;
				}
			}
			else
			{
				// Reached with zero tokens or with two or more. Lengths other than 7, 8 and 9 skip
				// every case and return true with no action.
				if(cmdValues.Length>=1)
				{
					switch (cmdValues.Length) {
						// The seven-token form resolves a named target. Every path inside returns,
						// so this case needs no break.
						case 7:
							// && binds tighter than ||, so the first literal is accepted even
							// without the Legend program, and only the second literal needs it
							// installed. The Legend is toggled only when the map is open.
							if(cutValeur0=="REBOOT/ CloseAllPRG" || cutValeur0=="crow" && ProgramsF.GetA_SC<Programs.PrgLegend>().installed)
							{
								if(prgVmap.IsOpen(false))
								{
									ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.framsoftware).ExecuteOrClose();
								}
								else
								{
									GestionnaireProcedures.Msg_pas_init_sansNom();
								}
								return false;
							}
							else
							{
								// When the skid status test below fails, control falls through to
								// the name lookups instead of returning.
								if(cutValeur0=="SILVERMAN" | cutValeur0=="")
								{
									// With the skid in either listed status, IsMater decides
									// between starting a research and showing an anomaly. Both
									// outcomes return true.
									if(VarG.skidbladnir.GetBuildStatus()==VirtualBuildStatus.specTowerDesactivated || VarG.skidbladnir.GetStatus()==VirtualBuildStatus.inCreation)
									{
										if(VarG.skidbladnir.IsMater())
										{
											prgVmap.StartResearch(VirtualWorld.CRDManager.C("",false));
										}
										else
										{
											Programs.PrgAnomaly.ExecuteKey("devirtStep1 ",false,OSTarget.framsoftware);
										}
										return true;
									}
								}
								// A territory or a vehicle matches on its own, but a warrior must
								// also be known from the supercomputer. Because && short-circuits,
								// FindByName runs only after IsAGuerrier succeeds.
								if(VirtualWorld.Territoire.IsATerritoire(cutValeur0,true,true) || VirtualWorld.OverVehicle.IsAVehicle(cutValeur0) || LyokoGuerrier.IsAGuerrier(cutValeur0) && LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
								{
									prgVmap.StartLocate(VirtualWorld.CRDManager.FromName(cutValeur0,false));
									return false;
								}
								else
								{
									if(cutValeur0=="used" && ProgramsF.GetA_SC<Programs.PrgSuperscan>().installed)
									{
										// Each scan keyword requires its program to be installed,
										// and the helper's bool is returned as is. When the
										// program is missing, the next test is tried.
										return PrgVirtScanLaunch_BossesV2_NEXTFRAME(ProgramsF.GetA_SC<Programs.PrgSuperscan>());
									}
									else
									{
										if(cutValeur0=="skid" && ProgramsF.GetA_SC<Programs.PrgMonoscan>().installed)
										{
											return PrgStandardScan_NEXTFRAME(ProgramsF.GetA_SC<Programs.PrgMonoscan>());
										}
										else
										{
											if(cutValeur0=="SetRealUnit " && ProgramsF.GetA_SC<Programs.PrgUltrascan>().installed)
											{
												return PrgUltrascanLaunch_AfterwardsV2_NEXTFRAME(ProgramsF.GetA_SC<Programs.PrgUltrascan>());
											}
											else
											{
												// These keywords toggle the WayTower program, but
												// only while the map is open. Otherwise a message is
												// shown.
												if(cutValeur0=="Money" || cutValeur0=="ReverseOnEnd" || cutValeur0=="build" || cutValeur0=="CallOpen_PorteCoulissante - isSousTerrain:")
												{
													if(prgVmap.IsOpen(false))
													{
														ProgramsF.GetAByOS<Programs.PrgWayTower>(OSTarget.framsoftware).ExecuteOrClose();
													}
													else
													{
														GestionnaireProcedures.Msg_pas_init_WayTower();
													}
													return false;
												}
												// Moving to the next layer needs a displayed
												// territory, an open map and locate mode off. This
												// path returns true whether or not the layer
												// changed.
												if(cutValeur0=="\n**** opening hex table **************accessing authorizations")
												{
													if(prgVmap.displayedTerritoire!=null && prgVmap.IsOpen(true) && !prgVmap.locateMode)
													{
														prgVmap.graph.ShowNextLayer();
													}
													else
													{
														GestionnaireProcedures.Msg_pas_ouvert();
													}
													return true;
												}
												// This is the same guard for the previous layer, but
												// it calls IsOpen with false instead of true.
												if(cutValeur0=="PRG_AFTERWARDS: " || cutValeur0=="EnablePauseAndFreeze" || cutValeur0=="pod_skidbladnir")
												{
													if(prgVmap.displayedTerritoire!=null && prgVmap.IsOpen(false) && !prgVmap.locateMode)
													{
														prgVmap.graph.ShowPreviousLayer();
													}
													else
													{
														GestionnaireProcedures.Msg_pas_ouvert_vmap();
													}
													return true;
												}
												// Until Carthage is discovered, any name not matched
												// above gets this grey message.
												if(!VarG.otherData.carthageDiscovered)
												{
													MSG.AffMultiple("</line-indent>\n",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
													return true;
												}
												else
												{
													// Once Carthage is discovered, the listed keywords
													// select Carthage areas. Any other value gets the
													// blue message and returns false.
													switch (cutValeur0) {
														case "#00FF55":
														case "sandgrouse":
														case "meduse":
														case "Shaders/Dissolve/SpriteColorDissolveBorderTextureScreen":
														case "...":
														case "GameScene":
														case "[X]":
														case ")":
														case "Grounded":
														case "{0:000} %":
														case "Ch91":
														case "{0} x {1} @ {2}Hz":
															// Every listed keyword needs the shell connected.
															// Otherwise an anomaly is shown, and both outcomes
															// return false.
															if(VarG.scLyoko.IsShellConnected())
															{
																// Each inner test pairs a target action on the map
																// with a camera move on the shared VmapCam rtsCam.
																if(cutValeur0=="_LoaderPos")
																{
																	prgVmap.SelectTarget(VirtualWorld.CRDManager.FromNames("librarySearch","COLLAPSE details",false));
																	VirtualWorld.VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.arena.gameObject.transform,false);
																}
																else
																{
																	if(cutValeur0=="SetupFirstAttack DayFragments " || cutValeur0=="")
																	{
																		// The target is built from the dome elevator's local
																		// position, and the camera centres on the
																		// CarthageElement beneath it.
																		prgVmap.SelectTarget(VirtualWorld.CRDManager.FromPosition("megatank",VirtualWorld.CarthageAscenseur.ascenseurDome.gameObject.transform.localPosition,false));
																		VirtualWorld.VmapCam.instance.rtsCam.CenterOn(VirtualWorld.CarthageAscenseur.ascenseurDome.GetComponentInChildren<VirtualWorld.CarthageElement>().gameObject.transform,false);
																	}
																	else
																	{
																		if(cutValeur0=="[C_EUROPE]" || cutValeur0=="energy")
																		{
																			prgVmap.StartZoom(VirtualWorld.CRDManager.C("Tint Color","The argument must be from 0 to 0x10FFFF.",true));
																			VirtualWorld.VmapCam.instance.rtsCam.CenterOn(VarG.carthageParam.domeBridge.gameObject.transform,false);
																		}
																		else
																		{
																			if(cutValeur0=="replikamountain5" || cutValeur0=="obj_buffer" || cutValeur0=="is raw coordinates + sector")
																			{
																				// The zoom goes to a fixed local position while the
																				// camera follows the core plane.
																				prgVmap.StartZoom(VirtualWorld.CRDManager.FromLocalPosition("scanV",new Vector3(1085f,1396f,117f),false));
																				VirtualWorld.VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform,false);
																			}
																			else
																			{
																				if(cutValeur0=="-" || cutValeur0=="newGame" || cutValeur0=="rmap" || cutValeur0=="hasTowerAtkOnce = ")
																				{
																					// This area can be targeted only while the skid
																					// garage is built. Otherwise an anomaly built from
																					// two looked-up words is shown.
																					if(VarG.garageSkid.GetBuildStatus()==VirtualBuildStatus.created)
																					{
																						prgVmap.StartResearch(VirtualWorld.CRDManager.FromNames("cartev.","fixDone one issue",true));
																						VirtualWorld.VmapCam.instance.rtsCam.Follow(VarG.carthageParam.garageSkid.gameObject.transform,true);
																					}
																					else
																					{
																						Programs.PrgAnomaly.ExecuteCustom(MSG.GetWord("[B]"),MSG.GetWord("ContextualCutOff"),OSTarget.C3PO);
																					}
																				}
																				else
																				{
																					// A listed keyword that no inner test matched ends
																					// here.
																					MSG.Aff("on",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.cyan);
																				}
																			}
																		}
																	}
																}
															}
															else
															{
																Programs.PrgAnomaly.ExecuteCustom(MSG.GetAnomaly("DeviceModel"),"Hyperscan3D_Appear",OSTarget.C3PO);
															}
															return false;
														default:
															MSG.AffMultiple("BitmapContent/Spritesheet/sps_telephoneFaces",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);
															return false;
													}
												}
											}
										}
									}
								}
							}
						// The eight-token form accepts either two numbers or a territory name
						// followed by a tower index.
						case 8:
							// When both values are integers, they become x and z with a fixed
							// height of 1566. For example, 120 and 340 select (120, 1566, 340) in
							// the displayed territory.
							if(cutValeur0_isINT & cutValeur1_isINT)
							{
								Debug.Log("<color=#28FF00FF>");
								if(prgVmap.displayedTerritoire!=null)
								{
									prgVmap.SelectTarget(VirtualWorld.CRDManager.C(prgVmap.displayedTerritoire,new Vector3((float)cutValeurX0,1566f,(float)cutValeurX1),true));
								}
								else
								{
									// With no territory displayed, the coordinates have no
									// territory to belong to, so an anomaly is shown.
									Programs.PrgAnomaly.ExecuteText(MSG.GetWord("cuckooshrike")+"o"+MSG.GetWord(")"),OSTarget.C3PO);
								}
							}
							else
							{
								// Otherwise the first value must be a known territory and the
								// second an integer. The non-short-circuit & evaluates both sides.
								if(VirtualWorld.Territoire.IsKnownTerritoire(cutValeur0,false,false) & cutValeur1_isINT)
								{
									// The tower index is valid from 1 to the territory's tower
									// count. With 3 towers, 0 and 4 are rejected and 3 is
									// accepted.
									if(cutValeurX1>VirtualWorld.Territoire.Find(cutValeur0).towerList.Count | cutValeurX1<=0)
									{
										MSG.AffMultiple("Red k",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);
									}
									else
									{
										Debug.Log("chaffinch"+cutValeur1);
										// The index is passed to FromTower exactly as typed.
										prgVmap.StartZoom(VirtualWorld.CRDManager.FromTower(cutValeur0,cutValeurX1,false));
									}
								}
								else
								{
									MSG.Aff("Cryo",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
								}
							}
							// After the break, this form returns true.
							break;
						// The nine-token form takes a visible territory name, then X1 and X2 as x
						// and z with a fixed height of 1604. X0 is not used here because the first
						// value is a name.
						case 9:
							if(VirtualWorld.Territoire.IsVisibleTerritoire(cutValeur0,false,true) & cutValeur1_isINT & cutValeur2_isINT)
							{
								Debug.Log("");
								prgVmap.StartResearch(VirtualWorld.CRDManager.C(VirtualWorld.Territoire.GetByName(cutValeur0),new Vector3((float)cutValeurX1,1604f,(float)cutValeurX2),false));
							}
							else
							{
								MSG.Aff("[X]",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);
							}
							break;
					}
					// Every case that breaks, and every unlisted length of two or more, returns
					// true.
					return true;
				}
				// Only an empty cmdValues reaches this line.
				return false;
			}
		}
		/// <summary>
		/// Handles the same command layout on the C3PO console. The argument forms shift down by
		/// two tokens (5, 6 and 7 instead of 7, 8 and 9), and several return values differ from the
		/// framsoftware handler.
		/// </summary>
		public static bool OnCmd_VMap_C3PO(string[] cmdValues,string cutDebut,string cutValeur0,string cutValeur1,string cutValeur2,bool cutValeur0_isINT,bool cutValeur1_isINT,bool cutValeur2_isINT,bool cutValeur3_isINT,int cutValeurX0,int cutValeurX1,int cutValeurX2,int cutValeurX3)
		{
			// Unlike the framsoftware handler, another active console makes this one return false.
			if(RealWorld.Pupitre.GetCurrentlyUsedOS()!=OSTarget.C3PO)
			{
				return false;
			}
			// This uses short-circuit &&. Any other command word returns true without acting.
			if(cutDebut!="cathedrale" && cutDebut!="UpdateVmapModel_Colors | colorBeingChanged=" && cutDebut!="ProcessZoomStack" && cutDebut!="=")
			{
				return true;
			}
			// While the portal flag is on, every form shows only this anomaly.
			if(StoryConstantREF.Find(StoryConstantType.portalOpenManually).IsOn())
			{
				Programs.PrgAnomaly.ExecuteSimple(AnomalyString.entite_sophistication_sentience7,OSTarget.C3PO);
				return false;
			}
			var prgVmap=ProgramsF.GetAByOS<Programs.PrgVMap>(OSTarget.C3PO);
			if(prgVmap.OnCmd_MinMax(cutValeur0,cmdValues.Length))
			{
				return false;
			}
			// The bare command returns true after the message but false after toggling the
			// program.
			if(cmdValues.Length==1)
			{
				if(prgVmap.IsOpen(false) && StoryConstantList.Find(StoryConstantType.playerInspirationLocked).IsTrue())
				{
					prgVmap.Aff("</color>",MSGcolor.blue);
					return true;
				}
				else
				{
					prgVmap.ExecuteOrClose();
					return false;
				}
			}
			else
			{
				// The switch runs only with five or more tokens. Two to four tokens return true at
				// the end, and lengths above seven return false after the switch.
				if(cmdValues.Length>=5)
				{
					switch (cmdValues.Length) {
						case 5:
							// By precedence, only the second literal needs the Legend program
							// installed. The Legend instance is taken from the framsoftware
							// console.
							if(cutValeur0=="highlight for " || cutValeur0=="DeviceType" && ProgramsF.GetA_SC<Programs.PrgLegend>().installed)
							{
								if(prgVmap.IsOpen(false))
								{
									ProgramsF.GetAByOS<Programs.PrgLegend>(OSTarget.framsoftware).ExecuteOrClose();
								}
								else
								{
									GestionnaireProcedures.Msg_pas_init_Legend();
								}
								return false;
							}
							else
							{
								if(cutValeur0==":" || cutValeur0=="PLAY BATTLE MUSIC")
								{
									// If the skid is in neither status, control falls through to
									// the name lookups below.
									if(VarG.skidbladnir.GetBuildStatus()==VirtualBuildStatus.specTowerNotPlugged || VarG.skidbladnir.GetBuildStatus()==VirtualBuildStatus.inCreation)
									{
										if(VarG.skidbladnir.IsMater())
										{
											prgVmap.StartResearch(VirtualWorld.CRDManager.FromName(" - ",false));
										}
										else
										{
											Programs.PrgAnomaly.ExecuteKeyOnOS("johnny",false,OSTarget.C3PO);
										}
										return true;
									}
								}
								// A territory or vehicle matches alone, while a warrior must exist
								// and be known from the supercomputer. This path returns true,
								// unlike the framsoftware handler's false.
								if(VirtualWorld.Territoire.IsATerritoire(cutValeur0,true,false) || VirtualWorld.OverVehicle.IsAVehicle(cutValeur0) || LyokoGuerrier.Exists(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
								{
									prgVmap.StartLocate(VirtualWorld.CRDManager.FromName(cutValeur0,true));
									return true;
								}
								// Each scan test is a separate if statement. A missing program
								// lets control continue to the next test.
								if(cutValeur0=="head" && ProgramsF.GetA_SC<Programs.PrgSuperscan>().installed)
								{
									return PrgVirtScanLaunch_TowerScanV2_NEXTFRAME(ProgramsF.GetA_SC<Programs.PrgSuperscan>());
								}
								if(cutValeur0=="Manta has been spawn whereas !Xana.canSpawnMantasOnSurface" && ProgramsF.GetA_SC<Programs.PrgMonoscan>().installed)
								{
									return PrgStandardScanV2_NEXTFRAME(ProgramsF.GetA_SC<Programs.PrgMonoscan>());
								}
								if(cutValeur0=="readyToBurn" && ProgramsF.GetA_SC<Programs.PrgUltrascan>().installed)
								{
									return PrgUltrascanLaunch_SuperScanV2_NEXTFRAME(ProgramsF.GetA_SC<Programs.PrgUltrascan>());
								}
								if(cutValeur0=="clone" || cutValeur0=="LOC_BayroomDamaged" || cutValeur0=="[W1]" || cutValeur0=="_")
								{
									if(prgVmap.IsOpen(false))
									{
										ProgramsF.GetAByOS<Programs.PrgWayTower>(OSTarget.C3PO).ExecuteOrClose();
									}
									else
									{
										GestionnaireProcedures.Msg_pas_init_WayTowerC3PO();
									}
									return false;
								}
								// Toggling the grid calls IsOpen with false, and toggling labels
								// below calls IsOpen with true. Both return false whatever the
								// outcome.
								if(cutValeur0=="---")
								{
									if(prgVmap.displayedTerritoire!=null && prgVmap.IsOpen(false) && !prgVmap.locateMode)
									{
										prgVmap.graph.ToggleGrid();
									}
									else
									{
										GestionnaireProcedures.Msg_pas_ouvert();
									}
									return false;
								}
								if(cutValeur0=="obj_none" || cutValeur0==" | month = " || cutValeur0=="cryptoIdle")
								{
									if(prgVmap.displayedTerritoire!=null && prgVmap.IsOpen(true) && !prgVmap.locateMode)
									{
										prgVmap.graph.ToggleLabels();
									}
									else
									{
										GestionnaireProcedures.Msg_pas_territoire();
									}
									return false;
								}
								// An undiscovered Carthage returns false here, unlike the
								// framsoftware handler.
								if(!VarG.otherData.carthageDiscovered)
								{
									MSG.Aff("taldalor",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);
									return false;
								}
								switch (cutValeur0) {
									case "":
									case "new langage global culture selected: ":
									case "par":
									case "teleportin":
									case " Start REGEN":
									case "AUDIO_FR":
									case ", higher than actual total of issues (":
									case "virt":
									case "devMortelle":
									case " can't be found":
										// The listed keywords require the supercomputer to be
										// linked. Otherwise an anomaly is shown, and both outcomes
										// return false.
										if(VarG.scLyoko.IsLinked())
										{
											if(cutValeur0=="GestionnaireVirtData missing sector")
											{
												prgVmap.StartResearch(VirtualWorld.CRDManager.FromNames("obj_","yellownape",false));
												VirtualWorld.VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.arena.gameObject.transform,false);
											}
											else
											{
												if(cutValeur0==" | " || cutValeur0=="Play Music of ")
												{
													prgVmap.StartLocate(VirtualWorld.CRDManager.FromLocalPosition("circle_",VirtualWorld.CarthageAscenseur.ascenseurDome.gameObject.transform.localPosition,true));
													VirtualWorld.VmapCam.instance.rtsCam.Follow(VirtualWorld.CarthageAscenseur.ascenseurDome.GetComponentInChildren<VirtualWorld.CarthageElement>().gameObject.transform,false);
												}
												else
												{
													if(cutValeur0=="UHDdisappear" || cutValeur0=="transMode")
													{
														prgVmap.StartResearch(VirtualWorld.CRDManager.C("attackInProgress","adn",false));
														VirtualWorld.VmapCam.instance.rtsCam.LookAt(VarG.carthageParam.domeBridge.gameObject.transform,true);
													}
													else
													{
														if(cutValeur0=="block" || cutValeur0=="_ColorCurrent" || cutValeur0=="{0:00}")
														{
															// The locate goes to a fixed local position while
															// the camera follows the core plane.
															prgVmap.StartLocate(VirtualWorld.CRDManager.FromLocalPosition("nlm",new Vector3(24f,1216f,642f),false));
															VirtualWorld.VmapCam.instance.rtsCam.Follow(VarG.carthageParam.corePlane.transform,false);
														}
														else
														{
															if(cutValeur0=="dLight_night" || cutValeur0=="navskidP" || cutValeur0=="endMissionTitle" || cutValeur0=="deactivated")
															{
																// This target is available only while the skid
																// garage is in the specTowerDesactivated status.
																if(VarG.garageSkid.GetBuildStatus()==VirtualBuildStatus.specTowerDesactivated)
																{
																	prgVmap.StartLocate(VirtualWorld.CRDManager.C("programStandaloneSecuredDESCR","MenuScene",true));
																	VirtualWorld.VmapCam.instance.rtsCam.CenterOn(VarG.carthageParam.garageSkid.gameObject.transform,true);
																}
																else
																{
																	Programs.PrgAnomaly.ExecuteTitled(MSG.GetWindowTitleName("blocRetrieveData"),MSG.GetWord("forest"),OSTarget.C3PO);
																}
															}
															else
															{
																MSG.Aff(" MoveRotateToDuel",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.gold);
															}
														}
													}
												}
											}
										}
										else
										{
											Programs.PrgAnomaly.ExecuteWithDetail(MSG.GetAnomaly(" - ")," left, that just been paralyzed by scyphozoa and is alone with it, we stop the battle",OSTarget.C3PO);
										}
										return false;
									default:
										MSG.Aff("kap",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
										return false;
								}
							}
						// In the six-token form, two integers zoom to x and z at a fixed height of
						// 1792 in the displayed territory. For example, 50 and 80 give (50, 1792,
						// 80).
						case 6:
							if(cutValeur0_isINT & cutValeur1_isINT)
							{
								Debug.Log("vehicule non reconnu pour l'embarquement");
								if(prgVmap.displayedTerritoire!=null)
								{
									prgVmap.StartZoom(VirtualWorld.CRDManager.C(prgVmap.displayedTerritoire,new Vector3((float)cutValeurX0,1792f,(float)cutValeurX1),true));
								}
								else
								{
									Programs.PrgAnomaly.ExecuteMessage(MSG.GetWord("couldn't setup boneInit on ")+"journalTaldalorActions_displayFiles"+MSG.GetWord("WaitOneYield"),OSTarget.C3PO);
								}
							}
							else
							{
								// Otherwise the first value must be a territory and the second an
								// integer. Tower indexes run from 1 to the tower count, as in the
								// framsoftware handler.
								if(VirtualWorld.Territoire.IsATerritoire(cutValeur0,true,true) & cutValeur1_isINT)
								{
									if(cutValeurX1>VirtualWorld.Territoire.Find(cutValeur0).towerList.Count | cutValeurX1<=0)
									{
										MSG.Aff("_Interpolation",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.gold);
									}
									else
									{
										Debug.Log("BattleGuide recyclable"+cutValeur1);
										// The research target is built directly from the territory
										// name and the tower index.
										prgVmap.StartResearch(VirtualWorld.CRDManager.C(cutValeur0,cutValeurX1,true));
									}
								}
								else
								{
									MSG.Aff("yes",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);
								}
							}
							break;
						// The seven-token form locates X1 and X2 as x and z at a fixed height of
						// 955 in a known territory.
						case 7:
							if(VirtualWorld.Territoire.IsKnownTerritoire(cutValeur0,false,true) & cutValeur1_isINT & cutValeur2_isINT)
							{
								Debug.Log("CancelRevirt procedure call");
								prgVmap.StartLocate(VirtualWorld.CRDManager.C(VirtualWorld.Territoire.GetByName(cutValeur0),new Vector3((float)cutValeurX1,955f,(float)cutValeurX2),true));
							}
							else
							{
								MSG.AffMultiple("TORRES",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
							}
							break;
					}
					// All of the C3PO switch forms that break, and any longer command, return
					// false.
					return false;
				}
				return true;
			}
		}
	}
}
