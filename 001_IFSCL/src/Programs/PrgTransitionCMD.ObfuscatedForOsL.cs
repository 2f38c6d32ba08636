/*
 * Parses one console command that has already been split into tokens, and dispatches it on the
 * first token, cutDebut. The first three values arrive as text (cutValeur0..2) and, when they
 * parsed as integers, also as ints (cutValeurX0..X3) with matching isINT flags. The single static
 * method first checks the operating system in use and a fixed list of accepted command words. It
 * then checks transfer bar movement and a story lock, and only after that fetches the
 * PrgTransition instance into a local context. Each branch checks the PrgTransition progress flags
 * or GestionnaireProcedures activation before choosing, by cmdValues.Length and the value tokens,
 * to open the program on an upper tab, forward to a PrgTransition method, or print a message
 * through MSG. Shared state is read and written through static holders such as VarG lists and
 * flags, not through fields of this class.
 */
using UnityEngine;
using System;
using System.Linq;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
	{
		/// <summary>
		/// The code reads a cutValeurXn integer only after checking the matching cutValeurn_isINT
		/// flag. cmdValues itself is only used for its Length, which each branch compares with
		/// fixed counts. Every path ends in a literal true or false, and which one is chosen
		/// differs from branch to branch and case to case, even for similar outcomes such as a
		/// shown message.
		/// </summary>
		public static bool __BB_OBFUSCATOR_37(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Only the OS reported as OSTarget.L handles these commands. On any other OS the
			// method returns false before any of the checks below run.
			if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.L)
            {
				return false;
            }
            // Command-word whitelist. Any cutDebut that equals none of these literals ends the
            // method with false. C# string != compares ordinally, so case and surrounding spaces
            // must match exactly.
            if(cutDebut != "cryptoStarted" && cutDebut != "sfxVolume" && cutDebut != ", fallback to Default Values" && cutDebut != "]" && 
				cutDebut != "incorrectValue" && cutDebut != "Asset for " && cutDebut != "" && cutDebut != "obj_superc_shaft" 
				&& cutDebut != "recoverPeriod" && cutDebut != "\n" && cutDebut != "quetzal" && cutDebut != "pt" && cutDebut != "- " 
				&& cutDebut != "SUPERC/ closedAndLocked" && cutDebut != "sungrebe" && cutDebut != " " && cutDebut != "_optim" 
				&& cutDebut != "CameraBrain of scene (" && cutDebut != "memoryWindowDead")
            {
				return false;
			}
			
			// While the transfer bar is moving up, every accepted command is handed to
			// GestionnaireProcedures.transf and true is returned, so none of the branches below
			// run in that state.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.__BB_OBFUSCATOR_21();
				return true;
			}
			
			// A story lock on the transfer stops every command below. The anomaly is raised on
			// OSTarget.S even though this handler serves OS L, and false is returned.
			if (StoryConstantREF.__BB_OBFUSCATOR_22(StoryConstantType.Station_SC_transfer_locked).__BB_OBFUSCATOR_11())
            {
				PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString.SDATA_40, OSTarget.S);
				return false;
            }
			
			// context is filled once with the PrgTransition instance, and most branches act
			// through context._action. The scan helpers further down receive context by ref, so
			// they can change what the caller holds.
			xi context;
			context._action = ProgramsF.GetA_SC<PrgTransition>();
			
			// The else-if chain is first-match-wins on cutDebut. The DiffVirtManager test placed
			// between branches ends every later branch whenever it holds.
			if(cutDebut == " (" || cutDebut == "no GetScanographeAndCheck")
			{
				// OnCmd_MinMax gets the first value and the value count. When it returns true the
				// command counts as handled and nothing else in this branch runs; the same guard
				// opens most branches below, with differing return values.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				
				if (cmdValues.Length == 0)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else if (cmdValues.Length == 6)
				{
					if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0))
					{
						if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
						{
							ProgramsF.GetA_SC<PrgTransition>().__BB_OBFUSCATOR_70(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
						}
						else
						{
							GestionnaireProcedures.__BB_OBFUSCATOR_1();
						}
					}
					else if (cutValeur0 == "" && !StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.Station_NE_virtualization_tab).__BB_OBFUSCATOR_18())
					{
						if (DiffVirtManager.__BB_OBFUSCATOR_49())
						{
							MSG.__BB_OBFUSCATOR_90("dusk", OSTarget.L, MSGcolor.blue);
							return false;
						}
						if(cmdValues.Length == 0)
                        {
							DiffVirtManager.__BB_OBFUSCATOR_11();
							return true;
						}
						if(cmdValues.Length == 0)
                        {
							if (cutValeur1 == "{0:0000}")
							{
								DiffVirtManager.__BB_OBFUSCATOR_45();
								return true;
							}
							else if (cutValeur1 == "<line-indent=29>fragmentstart</line-indent>\n")
							{
								DiffVirtManager.__BB_OBFUSCATOR_5();
								return false;
							}
							else if(cutValeur1_isINT)
                            {
								DiffVirtManager.__BB_OBFUSCATOR_54(cutValeurX1);
								return false;
							}
							else if(LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur1))
							{
								if(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                                {
									DiffVirtManager.__BB_OBFUSCATOR_50(LyokoGuerrier.GetByName(cutValeur1));
									return true;
								}
							}
						}
						// Any case above that did not return ends here with the red message on the
						// current OS.
						MSG.Aff("netcontrol", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return true;
					}
				}
				return true;
			}
			else if (cutDebut == "sbCharge_devirt" && !StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.Station_SE_devirtualization_tab).__BB_OBFUSCATOR_12())
            {
                if (cmdValues.Length == 1)
                {
                    DiffVirtManager.__BB_OBFUSCATOR_29();
                    return false;
                }
                else if (cmdValues.Length == 5)
                {
                    if (cutValeur0 == "skid")
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_3();
                        return false;
                    }
					else if(cutValeur0 == "GlitchRoomPP")
                    {
                        DiffVirtManager.__BB_OBFUSCATOR_5();
						return true;
					}
					else if (cutValeur0_isINT)
                    {
						DiffVirtManager.__BB_OBFUSCATOR_21(cutValeurX0);
						return false;
                    }
					else if(LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0))
                    {
						if(LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {
							DiffVirtManager.__BB_OBFUSCATOR_62(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0));
                            return false;
                        }
                    }
				}
				MSG.Aff("DisplayQuickAlert ",IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
				return false;
			}
			else if(DiffVirtManager.__BB_OBFUSCATOR_49())
            {
				MSG.__BB_OBFUSCATOR_18("_Contrast", OSTarget.S, MSGcolor.grey);
				return true;
			}
			else if (cutDebut == "\\n")
			{
				// Progress flags are checked before the value count. A running scan or a running
				// revirtualization each block this command with their own message and return true.
				if(PrgTransition.scanInProgress)
                {
					MSG.AffSentence("analysis_melange_repair", OSTarget.L, MSGcolor.orange);
					return true;
                }
				if(PrgTransition.revirtInProgress)
                {
					MSG.__BB_OBFUSCATOR_18("carthageTunnel_Open", OSTarget.L, MSGcolor.grey);
					return true;
                }

				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(true))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_115(UpperTabType.devirt, "procedure", false), false);
                    }
					else
					{
						context._action.__BB_OBFUSCATOR_40(UpperTabType.virt, "usemtl ");
						context._action.Execution(false, true);
					}
					return true;
				}
				else
				{
					if (!context._action.IsOpen(true))
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
						return true;
					}
					else if (cmdValues.Length == 7)
					{
						// With seven values, two keywords map to OnCmd_Stop and OnCmd_Exe. Any
						// other first value falls through to the keyword checks below.
						if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return true;
						}

						switch (cutValeur0)
						{
							case "config shouldn't be null on equal test":
								context._action.OnCmd_Stop();
								return true;

							case "obj_cathedral_from_bridgeFactory":
								context._action.OnCmd_Exe();
								return false;
						}
					}
					
					// This form needs a non-empty second value. It resolves the virtualization
					// target from the second value, trying in order: a carthage sector, a fixed
					// point tied to VarG.skidbladnir, a warrior, a group of skidbladnir keywords,
					// and finally the yellow message.
					if (cutValeur0 == "sapphire" && cutValeur1 != "")
					{
						if(cmdValues.Length == 1)
                        {
							if (VarG.carthage.__BB_OBFUSCATOR_15(cutValeur1) && VarG.otherData.carthageDiscovered)
							{
								context._action.SetVirtCRD_secteurXYZ(cutValeur1, 976f, 553f, 1836f, true);
								return true;
							}
							else if (cutValeur1 == "cartev" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_92())
							{
								context._action.SetVirtCRD_secteurXYZ(cutValeur1, 1283f, 1214f, 1838f, false);
								return false;
							}
							else if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
							{
								if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1))
                                {
									PrgAnomaly.__BB_OBFUSCATOR_58(MSG.__BB_OBFUSCATOR_11("EndCountdown not yet supported for this type of item") + "listcommands" + MSG.__BB_OBFUSCATOR_43("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>"), "no supercomputer recognized as close to skid while trying to enter", OSTarget.L);
								}
								else
								{
									context._action.__BB_OBFUSCATOR_13(cutValeur1);
								}
							}
							else if (cutValeur1 == "" || cutValeur1 == "width" || cutValeur1 == "combine" || cutValeur1 == ", copies number ")
							{
								// Every keyword in this group first needs
								// VarG.skidbladnir.IsMater(). When that fails, the blue message
								// gets the translated name put into its placeholder and true is
								// returned.
								if (!VarG.skidbladnir.IsMater())
								{
									MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("aucun point disponible proche de ") + ". " + MSG.__BB_OBFUSCATOR_64("miniPopCard_ScrollItemIn")
										.Replace(" / OnEnterMazeTileReached ", VarG.skidbladnir.GetTranslatedName()), OSTarget.S, MSGcolor.blue);
									return true;
								}
								else if(cutValeur1 == "indispo" || cutValeur1 == "$")
                                {
									context._action.__BB_OBFUSCATOR_7();
									return false;
								}
								else if(cutValeur1 == "SCIPIO" || cutValeur1 == "frolion")
                                {
									if(VarG.skidbladnir.__BB_OBFUSCATOR_21())
                                    {
										Tour originalZonetour_OnLevel = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
										context._action.SetVirtCRD_secteurTour(originalZonetour_OnLevel.GetTerritoire().GetNom(), originalZonetour_OnLevel.GetDisplayableID_perSector(), true);
                                    }
									else
                                    {
										MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("rplans") + "Scenes/" + MSG.__BB_OBFUSCATOR_64(")").Replace(": ",VarG.skidbladnir.GetTranslatedName()), OSTarget.S, MSGcolor.blue);
                                    }
            							return false;
                                }
							}
							else
							{
								if (cutValeur1 == "cannot play cutscene with null timeline asset")
								{
									if(cmdValues.Length == 7)
                                    {
										if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.L)
										{
											MSG.__BB_OBFUSCATOR_90("navskidS", context._action.osTarget, MSGcolor.green);
										}
										else if (Tour.GetVmapTower() != null)
										{
											context._action.SetVirtCRD_secteurTour(((LyokoElement)Tour.GetVmapTower()).__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
										}
										else
										{
											MSG.__BB_OBFUSCATOR_17(", now set to be: ", context._action.osTarget, MSGcolor.cyan);
										}
										return true;
									}
								}
								else if (cutValeur1 == "" && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
								{
									return __BB_OBFUSCATOR_6(ProgramsF.GetA_SC<PrgSuperscan>(), "activTableauBleu", ref context);
								}
								else if (cutValeur1 == "Shaders/Dissolve/SpriteColorDissolveBorderTextureLighten" && cmdValues.Length == 2 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
								{
									return __BB_OBFUSCATOR_24(ProgramsF.GetA_SC<PrgMonoscan>(), "lecteur, callOpen, currentItem = ", ref context);
								}
								else if (cutValeur1 == "" && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
								{
									return __BB_OBFUSCATOR_34(ProgramsF.GetA_SC<PrgUltrascan>(), "diaryjeremy", ref context);
								}

								// Any second value not matched above ends with the yellow message
								// and true.
								MSG.Aff("openInv", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}

							return true;
						}
						else if (cutValeur2 != "FULL SCREEN TO FALSE" && IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_18(cutValeur1, true, false) && cmdValues.Length <= 0)
						{
							if (cmdValues.Length == 6)
							{
								MSG.__BB_OBFUSCATOR_59("stabilize", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
								return false;
							}
							// The sector named by the second value must pass CanBeTargetedForVirt.
							// Otherwise a red message is shown on OS L and true is returned.
							if(!IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur1).CanBeTargetedForVirt())
                            {
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("elevatorMoving") + "matrix" + MSG.__BB_OBFUSCATOR_11("SET FALSE | enm="), OSTarget.L, MSGcolor.red);
								return true;
							}

							// The tower number must be an integer from 0 to 69 inclusive, and it
							// is passed on as its text cutValeur2. For example, 69 is accepted,
							// while 70 or -1 fails this test and, with no other form matching,
							// reaches the yellow message at the end.
							if (cmdValues.Length == 0 && cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 69)
							{
								Debug.Log("uppercase");
								context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
							}
							else if (cmdValues.Length == 7 && cutValeur2_isINT && cutValeur3_isINT)
							{
								Debug.Log("TowerInterface_Error");
								// The X and Z coordinates must pass this range check before
								// SetVirtCRD_secteurXYZ is called with a fixed Y; otherwise the
								// red message is shown.
								if (cutValeurX2 > 15 && cutValeurX2 < 185 && cutValeurX3 < 82 && cutValeurX3 > -16)
                                {
									context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 794f, cutValeurX3, true);
                                }
								else
                                {
									MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("obj_") + " at Y " + MSG.GetWord("notAvailableViaRemote"), OSTarget.S, MSGcolor.red);
								}
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("END", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							}
						}
					}
					else if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, false, false))
					{
						// When the keyword test above fails, including the keyword with an empty
						// second value, a first value that names a territory gets the impossible
						// popup. Anything else gets the grey message.
						PopupManager.DisplayImpossible(TypePopup.afterKnock);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17(" (", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					}
				}
				return true;
			}
			else if (cutDebut == "with r & n removal, line => " || cutDebut == "\nbuildCode: " || cutDebut == "clonesForbidCarthage" || cutDebut == " - ")
			{
				// Unlike the branch above, a command handled by OnCmd_MinMax returns false here.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Revirtualization and virtualization in progress each block the command. Their
				// messages go to different OS targets, and their return values differ.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("ferroviaire", OSTarget.S, MSGcolor.grey);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("Raz OverScenes list", OSTarget.L, MSGcolor.magenta);
					return false;
				}

				// One value switches to or opens the virt upper tab. Four values select a
				// territory. Any other count ends with the green message and false.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(true))
					{
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_84(UpperTabType.virt, ""), true);
					}
					else
					{
						context._action.__BB_OBFUSCATOR_113(UpperTabType.none, "Setcam_ClippingDistance ");
						context._action.Execution(true, true);
					}
				}
				else
				{
					if (cmdValues.Length == 4)
					{
						if (context._action.graph.upperTabManager.__BB_OBFUSCATOR_18() != UpperTabType.sectors)
						{
							GestionnaireProcedures.__BB_OBFUSCATOR_20();
							return true;
						}
						else if (IFSCL.VirtualWorld.Territoire.IsATerritoire(cutValeur0, true, true))
						{
							// VarG.carthage is refused until otherData.carthageDiscovered is set,
							// even though IsATerritoire accepted the name.
							if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
							{
								MSG.__BB_OBFUSCATOR_17("1", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return false;
							}
							if(context._action.IsOpen(true))
                            {
								if(IFSCL.VirtualWorld.Territoire.__BB_OBFUSCATOR_46(cutValeur0).__BB_OBFUSCATOR_71())
                                {
									context._action.__BB_OBFUSCATOR_127(Territoire.__BB_OBFUSCATOR_46(cutValeur0));
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord(" ") + " | openCloseStatus=" + MSG.GetWord("ch03"), OSTarget.S, MSGcolor.red);
								}
							}
							else
                            {
								GestionnaireProcedures.transition.__BB_OBFUSCATOR_22();
							}
						}
						else
						{
							MSG.Aff("_template", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("detection", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
				}
				return false;
			}

			else if (cutDebut == "tapaculo" || cutDebut == "SURFACE HIT POINT from BELOW FAILED")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}

				if (cutDebut == "StringValue '" && VarG.gameMode != GameMode.Story)
				{
					PopupManager.__BB_OBFUSCATOR_18(TypePopup.nodeMove, null, null);
					return false;
				}
				// The blocking checks run in this order: virtual transfer mode, an active virt
				// procedure, revirtualization in progress, an active front revirt procedure, then
				// any warrior in devirtualization. The first one that holds decides the outcome
				// and the return value.
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.SDATA_40);
					return true;
				}
				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_25();
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("[C_SPACE]", OSTarget.L, MSGcolor.blue);
					return false;
				}
				if (GestionnaireProcedures.frontrevirt.IsActivated())
				{
					GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_25();
					return false;
				}
				if (LyokoGuerrierUtils.IsThereInDevirt())
				{
					MSG.Aff_OnCurrent("retourGENERAL_energieNeeder", MSGcolor.red);
					return true;
				}

				// With no values the tabs are addressed by index: tabs[1] when the program is
				// open, and tabs[0] forced before Execution when it is closed. Both indices must
				// exist in upperTabManager.tabs.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(false))
					{
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.tabs[1], true);
					}
					else
					{
						context._action.graph.SetForceTransTabOpen(context._action.graph.upperTabManager.tabs[0]);
						context._action.Execution(true, false);
					}
				}
				else
				{
					if (cmdValues.Length == 4)
					{
						if (!context._action.IsOpen(true))
						{
							GestionnaireProcedures.transition.__BB_OBFUSCATOR_32();
						}
						else if (cutDebut == "OnYield " && cutValeur0 == "undefined xanafiedLyokoWarrior")
						{
							foreach (CharacterBase cb in VarG.scanliste)
							{
								if (IFSCL.VirtualWorld.LyokoGuerrier.GetByCharacter(cb).IsHealthScan())
								{
									context._action.__BB_OBFUSCATOR_117(IFSCL.VirtualWorld.LyokoGuerrier.GetByCharacter(cb), false);
								}
							}
						}
						else if (LyokoGuerrier.__BB_OBFUSCATOR_44(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
						{
							if (cutDebut == "resultats")
							{
								if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).storyLock_scan)
								{
									BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.SDATA_173, "activeLoop", "isEnRoute");
								}
								else
								{
									context._action.__BB_OBFUSCATOR_124(LyokoGuerrier.GetByName(cutValeur0), true, false);
								}
							}
							else if (cutDebut == "cloneErreur2")
							{
								if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
								{
									BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.Station_SE_transferPointStationUsage, "CANNOT find anybody to bring next to player", "");
								}
								else
								{
									context._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), false, false);
								}
							}
						}
						else
						{
							// A first value that is not a known warrior name gets the blue
							// message.
							MSG.__BB_OBFUSCATOR_59("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
					}
					else
					{
						MSG.Aff("[W1]", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					}
				}
				return true;
			}

			else if (cutDebut == "carthage")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}

				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_11();
					return false;
				}
				if (VarG.otherData.transferPtcModeVirtual)
				{
					context._action.CompositeAnomaly(AnomalyString.SDATA_23);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("localisateurCRD", OSTarget.S, MSGcolor.cyan);
					return true;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("readyToVirt", OSTarget.L, MSGcolor.blue);
					return true;
				}

				// With no values, an open program switches to the sectors tab. A closed one gets
				// the virt tab forced through SetForceTransTab_OnOpening before Execution runs.
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(true))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_127(UpperTabType.sectors, "TryFollow ", false), true);
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.virt, "hopperStateAppear");
						context._action.Execution(true, false);
					}
				}
				else if(cmdValues.Length == 5)
                {
					// With five values and the program open, the empty first value switches to the
					// monitor tab and calls Terminer_devirt(false). Any other value is treated as
					// a warrior to put into devirtualization.
					if (context._action.IsOpen(false))
					{
						if (cutValeur0 == "")
						{
							context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_104(UpperTabType.monitor, "combo", true), true);
							context._action.Terminer_devirt(false);
						}
						else
						{
							LyokoGuerrier originalLyokoGuerrier2_AfterIf_FromSC_Israited = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
							// The lookup result is checked for null before isKnownFromSC and
							// IsGameAvailable are read. An unknown or unavailable warrior gets the
							// red message.
							if (originalLyokoGuerrier2_AfterIf_FromSC_Israited != null && originalLyokoGuerrier2_AfterIf_FromSC_Israited.isKnownFromSC && originalLyokoGuerrier2_AfterIf_FromSC_Israited.IsGameAvailable())
							{

								// These checks run in priority order. A warrior in
								// VarG.revirtliste raises the transfer-disabled anomaly and
								// returns. For aelita, when the earth code is needed without DNA
								// and the L CD reader is not on remoteSc, a composite anomaly is
								// raised and the CD tutorial may be shown. A front warrior with
								// any DNA progress raises another anomaly. Only after that is a
								// warrior not already in VarG.devirtliste marked with
								// SetInDevirt(true); one already in the list gets no message.
								if (VarG.revirtliste.Contains(originalLyokoGuerrier2_AfterIf_FromSC_Israited.character))
								{
									PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.Station_SE_anomaly_transferDisabled, IFSCL.RealWorld.Pupitre.GetClosestOs());
									return false;
								}
								else if ((originalLyokoGuerrier2_AfterIf_FromSC_Israited.character == CharacterBase.aelita)
									&& LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.L).graph.selectedType != CdContentType.remoteSc)
								{
									PrgAnomaly.ExecuteComposite(AnomalyString.Station_NE_anomaly_multiBanc, IFSCL.RealWorld.Pupitre.GetClosestOs());
									if (VarG.aelita.IsFront())
									{
										ReadmeOverlay.TryShowTuto(ReadmeCat.CD, null);
									}
								}
								else if (originalLyokoGuerrier2_AfterIf_FromSC_Israited.dnaProtocols.adnState != ADNprogress.None && originalLyokoGuerrier2_AfterIf_FromSC_Israited.IsFront())
								{
									PrgAnomaly.__BB_OBFUSCATOR_9(VarG.twoPointsIndispo + originalLyokoGuerrier2_AfterIf_FromSC_Israited.nomTraduit + "to " + MSG.__BB_OBFUSCATOR_11("NOTFOUND country"), "DO FOLLOW", OSTarget.L);
								}
								else if (VarG.devirtliste.Contains(originalLyokoGuerrier2_AfterIf_FromSC_Israited.character) == false)
								{
									originalLyokoGuerrier2_AfterIf_FromSC_Israited.SetInDevirt(true);
								}
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("using virtual ActiverTour function", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							}
						}
					}
					else
					{
						GestionnaireProcedures.transition.__BB_OBFUSCATOR_23();
					}
					return false;
				}
				else
				{
					MSG.__BB_OBFUSCATOR_59("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				}

				return true;
			}

			else if (cutDebut == "kadikeon_btn3" || cutDebut == "#FFFFFF")
			{
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}

				if (GestionnaireProcedures.virt.IsActivated())
				{
					GestionnaireProcedures.virt.__BB_OBFUSCATOR_21();
					return false;
				}
				// More than one entry in VarG.scanliste blocks this command as well as a running
				// scan. For example, with two characters in scanliste the orange message shows
				// even when scanInProgress is false.
				if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_90("\n", OSTarget.S, MSGcolor.orange);
					return false;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("", OSTarget.S, MSGcolor.orange);
					return true;
				}
				if (cmdValues.Length == 0)
				{
					if (context._action.IsOpen(true))
					{
						context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_85(UpperTabType.sectors, "ça devrait être appellé uniquement par le fictionalTime que l'on change", true), false);
						context._action.__BB_OBFUSCATOR_94();
					}
					else
					{
						context._action.__BB_OBFUSCATOR_40(UpperTabType.revirt, "TOUR_etape4 - battleNotFinished");
						context._action.Execution(true, false);
					}
					return false;
				}
				else
				{
					if (cmdValues.Length == 6)
					{
						// With six values, the front revirt procedure must already be active and
						// the program must be open, checked in that order. Each missing condition
						// runs its own procedure hook and returns.
						if (!GestionnaireProcedures.frontrevirt.IsActivated())
						{
							GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_32();
							return true;
						}

						if (!context._action.IsOpen(false))
						{
							GestionnaireProcedures.transition.__BB_OBFUSCATOR_5();
							return false;
						}

						if (cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderColorMultiply")
						{
							// The revirtualize keyword acts only when VarG.revirtliste has
							// entries. It switches to the front revirt tab before calling
							// ReVirtualiser.
							if (VarG.revirtliste.Count > 0)
							{
								context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_79(UpperTabType.frontrevirt, "", false), false);
								context._action.ReVirtualiser();
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59("openCloseX", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
						}
						else if (cutValeur0 == "error loading file, fallback to Default Values")
						{
							context._action.__BB_OBFUSCATOR_64();
						}
						else
						{
							// The warrior tab is switched before the name is looked up, so it
							// changes even when the name turns out to be unknown.
							context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.lyokowarrior, "{0:00}", false), true);
							LyokoGuerrier LG_Temp = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
							if (LG_Temp != null && LG_Temp.isKnownFromSC && LG_Temp.IsGameAvailable())
							{
								if (!LG_Temp.IsFront())
								{
									PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString.SDATA_22, IFSCL.RealWorld.Pupitre.__BB_OBFUSCATOR_22());
									return false;
								}
								else if (VarG.devirtliste.Contains(LG_Temp.character))
								{
									PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString.SDATA_43, IFSCL.RealWorld.Pupitre.__BB_OBFUSCATOR_15());
									return true;
								}
								else if (LG_Temp.frontiereProfil.__BB_OBFUSCATOR_21())
								{
									// A character already in VarG.revirtliste is skipped. The
									// sound, the scan card update and the camera refresh therefore
									// run once per added character, not once per command.
									if (VarG.revirtliste.Contains(LG_Temp.character) == false)
									{
										VarG.revirtliste.Add(LG_Temp.character);
										context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
										PrgCarteScann.__BB_OBFUSCATOR_45(CarteScannType.none, 0).ChargeVirt(LyokoGuerrier.__BB_OBFUSCATOR_79(LG_Temp.character.ToString()));
										PrgCarteScann.__BB_OBFUSCATOR_38(CarteScannType.none, 0).__BB_OBFUSCATOR_70();
										ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
									}
								}
								else
								{
									PrgAnomaly.__BB_OBFUSCATOR_30(AnomalyString.SDATA_51, OSTarget.S);
								}
							}
							else
							{
								MSG.Aff("N", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							}
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("[X]", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}
				}
				return false;
			}

			else if (cutDebut == "--" || cutDebut == "replika")
			{
				// Revirtualization, virtualization and scan in progress are checked in that order,
				// and each blocks the command and returns true.
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("white_1", OSTarget.L, MSGcolor.yellow);
					return true;
				}
				if (PrgTransition.virtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", OSTarget.L, MSGcolor.red);
					return true;
				}
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("incorrectValue", OSTarget.S, MSGcolor.blue);
					return true;
				}
				if (cmdValues.Length == 3)
				{
					if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
					{
						LyokoGuerrier originalLWobj_AfterIf = LyokoGuerrier.GetByName(cutValeur0);
						if (originalLWobj_AfterIf.IsVirt() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).controle != XanaControlStatus.None)
						{
							LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).dnaProtocols.DoAnalyze();
						}
						else
						{
							// Otherwise the message has the warrior's translated name, first
							// letter upper-cased, put in place of the given text.
							context._action.AffMultiple(MSG.GetWord("pl").Replace("\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)", LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.white);
						}
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("phone", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
					}
					return false;
				}
				else
				{
					// Any value count other than three shows the white message and returns true.
					MSG.Aff("gotoOverride", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				}
				return true;
			}

			else if (cutDebut == "textDiaryFile of UUID " || cutDebut == "porte")
			{
				// The progress flags block this command in the order revirt, virt, scan. The scan
				// case returns false while the other two return true.
				if (PrgTransition.revirtInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("energieCase2AnmReverse", OSTarget.L, MSGcolor.red);
					return true;
				}
				else if (PrgTransition.virtInProgress)
				{
					MSG.AffSentence("CLEAR HISTORY TERMINAL ", OSTarget.S, MSGcolor.grey);
					return true;
				}
				else if (PrgTransition.scanInProgress)
				{
					MSG.__BB_OBFUSCATOR_18("_RimColor", OSTarget.S, MSGcolor.white);
					return false;
				}
				else
				{
					if (cmdValues.Length == 2)
					{
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC)
						{
							ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.S).__BB_OBFUSCATOR_5(LyokoGuerrier.GetByName(cutValeur0), false);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("% <<", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
						}
						return true;
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("day", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
				}
			}
			
			return false;
		}
    }
}
