/*
 * Interprets the transition console commands on the SC console: link, diffvirt, virt, sector, scan
 * and hscan, devirt, frontrevirt, dna and memory, plus their aliases. CheckCMD gets the command
 * already split: cutDebut is the first word, and by the word-count checks cutValeur0 to cutValeur2
 * are the words after it, with the _isINT flags and cutValeurX fields holding their integer
 * readings. It returns false when the console is not SC or the first word is not one of these, and
 * for a locked diffvirt that is not running; every other path returns true once some answer has
 * been given. Shared guards run first in a fixed order. Each command family then checks its own
 * busy flags and dispatches on cmdValues.Length to the PrgTransition held in a CommandContext, to
 * DiffVirtManager, or to warrior objects. VirtToScannedTower lets virt reuse the tower chosen in
 * an installed tower-scan program.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Commands typed on any other console are reported as not handled here, before any
			// message is shown.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
			{
				return false;
			}
			// Whitelist of first words this method owns. Any other word returns false without side
			// effects.
			if (cutDebut != "link" && cutDebut != "liaison" && cutDebut != "virt" && cutDebut != "diffvirt" && cutDebut != "transf" && cutDebut != "transfert" && cutDebut != "transfer" && cutDebut != "sector" && cutDebut != "territoire" && cutDebut != "territoires" && cutDebut != "sectors" && cutDebut != "scan" && cutDebut != "hscan" && cutDebut != "devirt" && cutDebut != "frontrevirt" && cutDebut != "revirtfront" && cutDebut != "adn" && cutDebut != "dna" && cutDebut != "memory" && cutDebut != "memoire")
			{
				return false;
			}
			// While the transfer bar is moving up, every accepted command only gets the transfer
			// in-progress message, whatever its arguments.
			if (BarreTransfert.isMovingUp)
			{
				GestionnaireProcedures.transf.Msg_en_cours();
				return true;
			}
			// Next, while the systemLaunchIsRecent story constant is on, every accepted command is
			// refused with an anomaly. This check comes after the transfer-bar check, so the
			// transfer message wins when both apply.
			if (StoryConstantREF.GetByEnum(StoryConstantType.systemLaunchIsRecent).IsOn())
			{
				PrgAnomaly.ExecuteComposite(AnomalyString.systemLaunchRecent, OSTarget.SC);
				return true;
			}
			// The context carries the transition program so that VirtToScannedTower can reach it
			// through a ref parameter.
			PrgTransitionCMD.CommandContext context = new PrgTransitionCMD.CommandContext();
			context._action = ProgramsF.GetA_SC<PrgTransition>();
			if (cutDebut == "link" || cutDebut == "liaison")
			{
				// OnCmd_MinMax gets the first look at the argument. When it reports true, the
				// command ends there. The same pattern opens the sector, scan, devirt and
				// frontrevirt branches.
				if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// A bare link runs ExecuteOrClose on the transition program.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
				}
				else
				{
					if (cmdValues.Length == 2 || cmdValues.Length == 3)
					{
						// With two words, a warrior name selects that warrior, but only when the
						// program is already open. Otherwise the unnamed not-initialised message
						// is shown.
						if (cmdValues.Length == 2 && LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
						{
							if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false))
							{
								ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.GetByName(cutValeur0));
							}
							else
							{
								GestionnaireProcedures.Msg_pas_init_sansNom();
							}
						}
						else
						{
							// link diffvirt takes the same forms as the diffvirt command with
							// every argument shifted one place. For example, link diffvirt 30 has
							// 3 words, so cutValeur1 is 30 and SetTimer(30) runs, just as diffvirt
							// 30 uses cutValeurX0.
							if (cutValeur0 == "diffvirt" && !StoryConstantList.GetREF(StoryConstantType.diffVirtLocked).IsOn())
							{
								// A running diffvirt refuses every further diffvirt form,
								// including stop and exe, through this path.
								if (DiffVirtManager.IsRunning())
								{
									MSG.AffSentence("impoDiffvirtInProgress", OSTarget.SC, MSGcolor.grey);
									return true;
								}
								if (cmdValues.Length == 2)
								{
									DiffVirtManager.Call();
									return true;
								}
								if (cmdValues.Length == 3)
								{
									if (cutValeur1 == "stop")
									{
										DiffVirtManager.OnCmd_Stop();
										return true;
									}
									if (cutValeur1 == "exe")
									{
										DiffVirtManager.OnCmd_Exe();
										return true;
									}
									// Any integer argument goes to SetTimer. The code sets no
									// range limit here.
									if (cutValeur1_isINT)
									{
										DiffVirtManager.SetTimer(cutValeurX1);
										return true;
									}
									// Only warriors flagged isKnownFromSC can be added. An unknown
									// warrior falls through to incorrectValue.
									if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1))
									{
										if (LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
										{
											DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur1));
											return true;
										}
									}
								}
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return true;
							}
						}
					}
				}
				// Every other link form ends here with no further output, including forms with
				// more than three words.
				return true;
			}
			// When diffvirt is locked this branch is skipped. The command then reaches the final
			// return false, unless diffvirt is running, in which case the check just below answers
			// it.
			if (cutDebut == "diffvirt" && !StoryConstantList.GetREF(StoryConstantType.diffVirtLocked).IsOn())
			{
				if (cmdValues.Length == 1)
				{
					DiffVirtManager.Call();
					return true;
				}
				if (cmdValues.Length == 2)
				{
					if (cutValeur0 == "stop")
					{
						DiffVirtManager.OnCmd_Stop();
						return true;
					}
					if (cutValeur0 == "exe")
					{
						DiffVirtManager.OnCmd_Exe();
						return true;
					}
					// An integer argument sets the timer, for example diffvirt 45 calls
					// SetTimer(45).
					if (cutValeur0_isINT)
					{
						DiffVirtManager.SetTimer(cutValeurX0);
						return true;
					}
					// A known warrior name is added to the diffvirt. Names not flagged
					// isKnownFromSC drop to incorrectValue.
					if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
					{
						if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
						{
							DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur0));
							return true;
						}
					}
				}
				// Reached by any word count above 2 and by any unmatched second word.
				MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return true;
			}
			// From here on, every command is refused while a diffvirt runs. link and diffvirt sit
			// above this check, so they still work during one.
			if (DiffVirtManager.IsRunning())
			{
				MSG.AffSentence("impoDiffvirtInProgress", OSTarget.SC, MSGcolor.grey);
				return true;
			}
			if (cutDebut == "virt")
			{
				if (PrgTransition.scanInProgress)
				{
					MSG.AffSentence("impoScanInProgress", OSTarget.SC, MSGcolor.grey);
					return true;
				}
				if (PrgTransition.revirtInProgress)
				{
					MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
					return true;
				}
				// A bare virt switches an open program to the virt tab. A closed program is opened
				// with the virt tab forced.
				if (cmdValues.Length == 1)
				{
					if (context._action.IsOpen(true))
					{
						context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.virt, "", false), false);
					}
					else
					{
						context._action.SetForceTransTab_OnOpening(UpperTabType.virt, "");
						context._action.Execution(false, false);
					}
					return true;
				}
				// Every virt form with arguments needs the program already open.
				if (!context._action.IsOpen(true))
				{
					GestionnaireProcedures.transition.Msg_pas_init();
					return true;
				}
				// Two-word forms try MinMax, stop and exe. Any other second word continues to the
				// "to" and sector checks below.
				if (cmdValues.Length == 2)
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					if (cutValeur0 == "stop")
					{
						context._action.OnCmd_Stop();
						return true;
					}
					if (cutValeur0 == "exe")
					{
						context._action.OnCmd_Exe();
						return true;
					}
				}
				// virt to followed by a single target word (3 words) names a special target.
				// Longer forms give a sector and then a tower number or coordinates.
				if (cutValeur0 == "to" && cutValeur1 != "")
				{
					if (cmdValues.Length == 3)
					{
						// Carthage can only be targeted once otherData.carthageDiscovered is set.
						// It is targeted at coordinates 0, 0, 0.
						if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 0f, 0f, 0f, true);
							return true;
						}
						// replika needs the skidbladnir both to be materialised and to be in a
						// connected Replika.
						if (cutValeur1 == "replika" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika())
						{
							context._action.SetVirtCRD_secteurXYZ(cutValeur1, 0f, 0f, 0f, false);
							return true;
						}
						if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
						{
							// A virtualised warrior currently held by gardienFonction as
							// capturedLw cannot be used as a target. An anomaly about scrambled
							// coordinates is shown instead.
							if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
							{
								PrgAnomaly.ExecuteComposite(MSG.GetWord("erreurCoord") + " " + MSG.GetWord("targetCoordScrambled"), "", OSTarget.SC);
								return true;
							}
							context._action.SetVirtCRD_lyokoguerrier(cutValeur1);
							return true;
						}
						// All four skid names first need a materialised skidbladnir. The
						// t-prefixed pair targets the ship's tower rather than the ship itself.
						if (cutValeur1 == "skid" || cutValeur1 == "skidbladnir" || cutValeur1 == "tskid" || cutValeur1 == "tskidbladnir")
						{
							if (!VarG.skidbladnir.IsMater())
							{
								MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("cannotFoundTargetX").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
								return true;
							}
							if (cutValeur1 == "skid" || cutValeur1 == "skidbladnir")
							{
								context._action.SetVirtCRD_skid();
								return true;
							}
							if (cutValeur1 == "tskid" || cutValeur1 == "tskidbladnir")
							{
								// The tower comes from linkedLGuide.univID_accessibleTower and is
								// turned into a sector name and per-sector id. When the ship is
								// not docked, a not-docked message is shown instead.
								if (VarG.skidbladnir.IsDockedToTower())
								{
									Tour byUnivID = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
									context._action.SetVirtCRD_secteurTour(byUnivID.GetTerritoire().GetNom(), byUnivID.GetDisplayableID_perSector(), false);
									return true;
								}
								MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("targetXisntDockedTower").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), OSTarget.SC, MSGcolor.blue);
								return true;
							}
							return true;
						}
						if (cutValeur1 == "tmap" && cmdValues.Length == 3)
						{
							if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
							{
								MSG.AffSentence("notAvailableViaRemote", context._action.osTarget, MSGcolor.grey);
								return true;
							}
							// tmap targets the tower returned by Tour.GetVmapTower, through its
							// sector name and per-sector id. If there is none, noTowerSelected is
							// shown.
							if (Tour.GetVmapTower() != null)
							{
								context._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
								return true;
							}
							MSG.Aff("noTowerSelected", context._action.osTarget, MSGcolor.grey);
							return true;
						}
						// Each tower-scan target needs its program installed. A non-installed one
						// drops to incorrectValue.
						if (cutValeur1 == "tsuperscan" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
						{
							return PrgTransitionCMD.VirtToScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(), "superscan", ref context);
						}
						if (cutValeur1 == "tmonoscan" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
						{
							return PrgTransitionCMD.VirtToScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(), "monoscan", ref context);
						}
						if (cutValeur1 == "tultrascan" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
						{
							return PrgTransitionCMD.VirtToScannedTower(ProgramsF.GetA_SC<PrgUltrascan>(), "ultrascan", ref context);
						}
						// Catches any 3-word target that none of the cases above matched.
						MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
					else if (cutValeur2 != "" && Territoire.IsATerritoire(cutValeur1, true, true) && cmdValues.Length <= 5)
					{
						if (cmdValues.Length == 3)
						{
							MSG.Aff("missingDetailCoord", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						// Sectors for which CanBeTargetedForVirt is false are refused before the
						// numbers are read.
						if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt())
						{
							MSG.AffMultiple(MSG.GetWord("territoire") + " " + MSG.GetWord("indispo"), OSTarget.SC, MSGcolor.blue);
							return true;
						}
						// A 4-word form takes a tower number from 1 to 10 inclusive. For example,
						// virt to followed by a sector name and 3 targets tower 3 of that sector.
						if (cmdValues.Length == 4 && cutValeur2_isINT && (cutValeurX2 >= 1 && cutValeurX2 <= 10))
						{
							Debug.Log("is a tower");
							context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);
						}
						else if (cmdValues.Length == 5 && cutValeur2_isINT && cutValeur3_isINT)
						{
							Debug.Log("is raw coordinates");
							// A 5-word form takes x and z. Each must lie strictly between -1000
							// and 1000, so 999 is accepted and 1000 is not. For example, 250 and
							// -40 become SetVirtCRD_secteurXYZ(sector, 250, 0, -40) with height
							// fixed at 0.
							if (cutValeurX2 < 1000 && cutValeurX2 > -1000 && cutValeurX3 < 1000 && cutValeurX3 > -1000)
							{
								context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 0f, cutValeurX3, true);
							}
							else
							{
								// The out-of-range message has no early return, so it ends at the
								// shared return true below.
								MSG.AffMultiple(MSG.GetWord("erreurCoord") + " " + MSG.GetWord("valuesError"), OSTarget.SC, MSGcolor.grey);
							}
						}
						else
						{
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
					}
				}
				else if (Territoire.IsATerritoire(cutValeur0, false, false))
				{
					PopupManager.DisplayImpossible(TypePopup.oldCommandsInfo, "", null, null);
				}
				else
				{
					MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				}
				return true;
			}
			else
			{
				if (cutDebut == "sector" || cutDebut == "territoire" || cutDebut == "territoires" || cutDebut == "sectors")
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					// Sector browsing is refused while a revirt or a virt is in progress. These
					// checks run after MinMax, so MinMax forms still pass.
					if (PrgTransition.revirtInProgress)
					{
						MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
						return true;
					}
					if (PrgTransition.virtInProgress)
					{
						MSG.AffSentence("impoVirtInProgress", OSTarget.SC, MSGcolor.grey);
						return true;
					}
					if (cmdValues.Length == 1)
					{
						if (context._action.IsOpen(false))
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.sectors, "", false), false);
						}
						else
						{
							context._action.SetForceTransTab_OnOpening(UpperTabType.sectors, "");
							context._action.Execution(false, false);
						}
						return true;
					}
					if (cmdValues.Length == 2)
					{
						// A sector argument only works while the sectors tab is the selected tab.
						// Otherwise the unnamed not-initialised message is shown.
						if (context._action.graph.upperTabManager.GetSelectedTabType() != UpperTabType.sectors)
						{
							GestionnaireProcedures.Msg_pas_init_sansNom();
							return true;
						}
						if (Territoire.IsATerritoire(cutValeur0, true, true))
						{
							// Until Carthage is discovered, naming it gives the same
							// incorrectValue as an unknown name.
							if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
							{
								MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								return true;
							}
							if (context._action.IsOpen(true))
							{
								if (Territoire.GetByName(cutValeur0).IsCreated())
								{
									context._action.DisplaySector(Territoire.GetByName(cutValeur0));
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("territoire") + " " + MSG.GetWord("indispo"), OSTarget.SC, MSGcolor.blue);
								}
							}
							else
							{
								GestionnaireProcedures.transition.Msg_pas_init();
							}
						}
						else
						{
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return true;
					}
					MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
				else if (cutDebut == "scan" || cutDebut == "hscan")
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					// hscan is limited to Story game mode. scan has no such check.
					if (cutDebut == "hscan" && VarG.gameMode != GameMode.Story)
					{
						PopupManager.DisplayFutureOnlyPopup(TypePopup.indispoOutsideStoryTemp, null, null);
						return true;
					}
					// Both scan commands need the transfer point in terrestrial mode. In virtual
					// mode they end at the anomaly after this block.
					if (!VarG.otherData.transferPtcModeVirtual)
					{
						if (GestionnaireProcedures.virt.IsActivated())
						{
							GestionnaireProcedures.virt.Msg_en_cours();
							return true;
						}
						if (PrgTransition.revirtInProgress)
						{
							MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
							return true;
						}
						if (GestionnaireProcedures.frontrevirt.IsActivated())
						{
							GestionnaireProcedures.frontrevirt.Msg_en_cours();
							return true;
						}
						if (LyokoGuerrierUtils.IsThereInDevirt())
						{
							MSG.Aff_OnCurrent("procDevirtEnCours", MSGcolor.grey);
							return true;
						}
						// A bare scan or hscan opens the first tab, tabs[0], rather than looking a
						// tab up by type.
						if (cmdValues.Length == 1)
						{
							if (context._action.IsOpen(false))
							{
								context._action.SetUpperTabType(context._action.graph.upperTabManager.tabs[0], false);
							}
							else
							{
								context._action.graph.SetForceTransTabOpen(context._action.graph.upperTabManager.tabs[0]);
								context._action.Execution(false, false);
							}
							return true;
						}
						if (cmdValues.Length == 2)
						{
							if (context._action.IsOpen(true))
							{
								// hscan stop goes through scanliste and calls HScanToScan only for
								// warriors whose IsHealthScan is true.
								if (cutDebut == "hscan" && cutValeur0 == "stop")
								{
									foreach (CharacterBase current in VarG.scanliste)
									{
										if (LyokoGuerrier.GetByCharacter(current).IsHealthScan())
										{
											context._action.HScanToScan(LyokoGuerrier.GetByCharacter(current), false);
										}
									}
									return true;
								}
								if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
								{
									if (cutDebut == "scan")
									{
										// scan and hscan each have their own story lock. A locked
										// warrior shows a thought bubble instead of scanning.
										if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
										{
											BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "", "");
											return true;
										}
										context._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), false, false);
									}
									else
									{
										if (cutDebut == "hscan")
										{
											if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
											{
												BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "", "");
												return true;
											}
											context._action.ScanExecut(LyokoGuerrier.GetByName(cutValeur0), false, true);
										}
									}
								}
								else
								{
									MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
							}
							else
							{
								GestionnaireProcedures.transition.Msg_pas_init();
							}
							return true;
						}
						MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
					// Reached only when transferPtcModeVirtual is set.
					context._action.CompositeAnomaly(AnomalyString.transferPtcMustBeTerrestrial);
					return true;
				}
				else if (cutDebut == "devirt")
				{
					if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						return true;
					}
					if (GestionnaireProcedures.virt.IsActivated())
					{
						GestionnaireProcedures.virt.Msg_en_cours();
						return true;
					}
					// devirt is refused in virtual transfer mode, during an active virt procedure,
					// a revirt or a scan. The virt procedure is checked first.
					if (VarG.otherData.transferPtcModeVirtual)
					{
						context._action.CompositeAnomaly(AnomalyString.transferPtcMustBeTerrestrial);
						return true;
					}
					if (PrgTransition.revirtInProgress)
					{
						MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
						return true;
					}
					if (PrgTransition.scanInProgress)
					{
						MSG.AffSentence("impoScanInProgress", OSTarget.SC, MSGcolor.grey);
						return true;
					}
					if (cmdValues.Length == 1)
					{
						if (context._action.IsOpen(false))
						{
							context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.devirt, "", false), false);
						}
						else
						{
							context._action.SetForceTransTab_OnOpening(UpperTabType.devirt, "");
							context._action.Execution(false, false);
						}
						return true;
					}
					if (cmdValues.Length == 2)
					{
						if (context._action.IsOpen(true))
						{
							// devirt exe switches to the devirt tab before calling
							// Terminer_devirt.
							if (cutValeur0 == "exe")
							{
								context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.devirt, "", false), false);
								context._action.Terminer_devirt(false);
							}
							else
							{
								LyokoGuerrier byName = LyokoGuerrier.GetByName(cutValeur0);
								// The name must resolve to a warrior that is non-null, known from
								// SC and game-available. Anything else gives incorrectValue.
								if (byName != null && byName.isKnownFromSC && byName.IsGameAvailable())
								{
									// A warrior already in revirtliste cannot also be
									// devirtualised. The frontrevirt branch makes the reverse
									// check against devirtliste.
									if (VarG.revirtliste.Contains(byName.character))
									{
										PrgAnomaly.ExecuteComposite(AnomalyString.alreadyBoundToRevirt, Pupitre.GetClosestOs());
										return true;
									}
									// Aelita is refused while aelitaEarthCodeNeeded_hasNoDNA is
									// set, unless the SC CD reader currently has materAelita
									// content selected.
									if (byName.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.selectedType != CdContentType.materAelita)
									{
										PrgAnomaly.ExecuteComposite(AnomalyString.earthCodeMissing, Pupitre.GetClosestOs());
										// Both paths return true. The dnaEarthCode tutorial is
										// tried only when Aelita is in front.
										if (VarG.aelita.IsFront())
										{
											ReadmeOverlay.TryShowTuto(ReadmeCat.dnaEarthCode, null);
											return true;
										}
										return true;
									}
									else
									{
										// A warrior in front whose adnState is anything other than
										// nothing must be handled by a front revirt instead.
										if (byName.dnaProtocols.adnState != DnaModes.nothing && byName.IsFront())
										{
											PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + byName.nomTraduit + " " + MSG.GetWord("dnaIssueRevirtFrontNeeded"), "", OSTarget.SC);
											return true;
										}
										// Only a warrior not yet in devirtliste is set into manual
										// devirt. A duplicate request ends at the return below
										// with no message.
										if (!VarG.devirtliste.Contains(byName.character))
										{
											byName.SetInDevirt(false, DevirtOriginType.MANUAL, DevirtForceType.NONE);
											return true;
										}
									}
								}
								else
								{
									MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
							}
						}
						else
						{
							GestionnaireProcedures.transition.Msg_pas_init();
						}
						return true;
					}
					else
					{
						MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						return true;
					}
				}
				else
				{
					if (cutDebut == "frontrevirt" || cutDebut == "revirtfront")
					{
						if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
						{
							return true;
						}
						if (GestionnaireProcedures.virt.IsActivated())
						{
							GestionnaireProcedures.virt.Msg_en_cours();
							return true;
						}
						// Besides a running scan, any warrior still in scanliste blocks
						// frontrevirt.
						if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress)
						{
							MSG.AffSentence("impoScanInProgress", OSTarget.SC, MSGcolor.grey);
							return true;
						}
						if (PrgTransition.revirtInProgress)
						{
							MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
							return true;
						}
						if (cmdValues.Length == 1)
						{
							if (context._action.IsOpen(false))
							{
								// A bare frontrevirt with the program open switches to the
								// frontrevirt tab and starts the revirt. Closed, the program is
								// opened with that tab forced.
								context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.frontrevirt, "", false), true);
								context._action.StartRevirt();
							}
							else
							{
								context._action.SetForceTransTab_OnOpening(UpperTabType.frontrevirt, "");
								context._action.Execution(false, false);
							}
							return true;
						}
						if (cmdValues.Length == 2)
						{
							// Two-word forms need the frontrevirt procedure already activated, for
							// example by a bare frontrevirt, and then the program to be open.
							if (!GestionnaireProcedures.frontrevirt.IsActivated())
							{
								GestionnaireProcedures.frontrevirt.Msg_pas_init();
								return true;
							}
							if (!context._action.IsOpen(false))
							{
								GestionnaireProcedures.transition.Msg_pas_init();
								return true;
							}
							// exe needs at least one warrior in revirtliste. Otherwise
							// noLwSelected is shown.
							if (cutValeur0 == "exe")
							{
								if (VarG.revirtliste.Count > 0)
								{
									context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.frontrevirt, "", false), false);
									context._action.ReVirtualiser();
								}
								else
								{
									MSG.Aff("noLwSelected", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
								}
							}
							else
							{
								if (cutValeur0 == "stop")
								{
									context._action.CancelRevirt();
								}
								else
								{
									// The tab is switched before the name is validated, so an
									// incorrect name still leaves the frontrevirt tab selected.
									context._action.SetUpperTabType(context._action.graph.upperTabManager.GetTabByType(UpperTabType.frontrevirt, "", false), false);
									LyokoGuerrier byName = LyokoGuerrier.GetByName(cutValeur0);
									if (byName != null && byName.isKnownFromSC && byName.IsGameAvailable())
									{
										if (!byName.IsFront())
										{
											PrgAnomaly.ExecuteComposite(AnomalyString.userNotInFront, Pupitre.GetClosestOs());
											return true;
										}
										if (VarG.devirtliste.Contains(byName.character))
										{
											PrgAnomaly.ExecuteComposite(AnomalyString.alreadyBoundToDevirt, Pupitre.GetClosestOs());
											return true;
										}
										// A warrior is added only when
										// frontiereProfil.IsReadyToSave() is true. Adding plays a
										// sound, loads the warrior on trans scan card 0 and
										// refreshes the camera cells.
										if (byName.frontiereProfil.IsReadyToSave())
										{
											if (!VarG.revirtliste.Contains(byName.character))
											{
												VarG.revirtliste.Add(byName.character);
												context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
												// The warrior is looked up again by the character's
												// ToString() name to load it on the card.
												PrgCarteScann.GetSpecific(CarteScannType.trans, 0).ChargeVirt(LyokoGuerrier.GetByName(byName.character.ToString()));
												PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffAlreadyScanned();
												ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG();
												return true;
											}
										}
										else
										{
											PrgAnomaly.ExecuteComposite(AnomalyString.devirtNoScannerGoFront, OSTarget.SC);
											return true;
										}
									}
									else
									{
										MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
										return true;
									}
								}
							}
							return true;
						}
						else
						{
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
					}
					else
					{
						if (cutDebut == "adn" || cutDebut == "dna")
						{
							// dna analysis is refused during a revirt, a virt or a scan, checked
							// in that order. The memory branch below uses the same guards.
							if (PrgTransition.revirtInProgress)
							{
								MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
								return true;
							}
							if (PrgTransition.virtInProgress)
							{
								MSG.AffSentence("impoVirtInProgress", OSTarget.SC, MSGcolor.grey);
								return true;
							}
							if (PrgTransition.scanInProgress)
							{
								MSG.AffSentence("impoScanInProgress", OSTarget.SC, MSGcolor.grey);
								return true;
							}
							if (cmdValues.Length == 2)
							{
								if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
								{
									// Analysis needs a virtualised, game-available warrior whose
									// control status is not Definitive.
									if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.Definitive)
									{
										LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze();
										return true;
									}
									// A known warrior that fails those conditions gets
									// cannotBeAnalyzed, with its translated name capitalised into
									// [X].
									context._action.AffMultiple(MSG.GetWord("cannotBeAnalyzed").Replace("[X]", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.grey);
									return true;
								}
								else
								{
									MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
							}
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						else
						{
							if (cutDebut == "memory" || cutDebut == "memoire")
							{
								if (PrgTransition.revirtInProgress)
								{
									MSG.AffSentence("impoRevirtInProgress", OSTarget.SC, MSGcolor.grey);
									return true;
								}
								if (PrgTransition.virtInProgress)
								{
									MSG.AffSentence("impoVirtInProgress", OSTarget.SC, MSGcolor.grey);
									return true;
								}
								if (PrgTransition.scanInProgress)
								{
									MSG.AffSentence("impoScanInProgress", OSTarget.SC, MSGcolor.grey);
									return true;
								}
								if (cmdValues.Length == 2)
								{
									// Opens PrgMemoireLG on the SC console for any warrior known
									// from SC. No virtualisation state is checked.
									if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
									{
										ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.SC).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), true);
										return true;
									}
									MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
								else
								{
									MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
									return true;
								}
							}
							// Reached by diffvirt while it is locked and not running, so that
							// command is reported as not handled.
							return false;
						}
					}
				}
			}
		}

		/// <summary>The transition program shared by the branches of CheckCMD (passed by ref to the helpers).</summary>
		private class CommandContext
		{
			public PrgTransition _action;
		}

		/// <summary>
		/// Takes the sector and tower of the tower that the open scan program shows; tells why not when the
		/// program is closed or has no scanned tower. Always counts as handled.
		/// </summary>
		private static bool VirtToScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref CommandContext context)
		{
			// A closed scan program gives a deactivated message naming its window title.
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null)
				{
					context._action.SetVirtCRD_secteurTour(prg.GetScannedTower(false).GetTerritoire().GetNom(), prg.GetScannedTower(false).GetDisplayableID_perSector(), false);
				}
				else
				{
					// An open program with no scanned tower gives an anomaly, with [PROGRAM]
					// replaced by the program's window title.
					PrgAnomaly.ExecuteComposite(MSG.GetSentence("indispoTourX").Replace("[PROGRAM]", MSG.GetWindowTitleName(windowTitleName)), "", context._action.osTarget);
				}
			}
			else
			{
				MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("deactivated"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			}
			return true;
		}
	}
}
