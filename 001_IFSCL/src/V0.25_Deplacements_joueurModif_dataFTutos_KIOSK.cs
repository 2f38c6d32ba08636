/*
 * Runs the typed commands of the energy-transmission program, then offers helpers that act on a
 * tower picked by a scan program. ExecuteWithStandardizedArgs passes several gates in turn: the
 * console check, two accepted command starts, the install flag, a story override and the open
 * window. It then branches on the number of arguments and their values, and calls the program's
 * selection, prompt or transmit methods. The helpers all take a CmdContext by ref, whose _action
 * field holds the transmission program fetched by the dispatcher. Each helper checks that its scan
 * program is installed and open, and that a tower has been scanned, before calling a prompt on
 * context._action.
 */
using System;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		/// <summary>
		/// The cutValeur strings are the split arguments, and the _isINT flags tell whether each
		/// one parsed as an integer. cutValeurX2 is read only in the three-argument branch, where
		/// it is a 1-based tower index.
		/// </summary>
		public static bool ExecuteWithStandardizedArgs(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// This exit returns true, which is the opposite of the final return false used when
			// cutDebut does not match.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// Only these two command starts reach the body; any other start goes straight to the
			// last line and returns false.
			if (cutDebut == "blocInconscient" || cutDebut == "TransferAdriftToReconZone")
			{
				// The context is a struct that carries the transmission program by ref into the
				// helpers, so their prompts act on the same instance.
				PrgEnergieTransmCMD.CmdContext context = default(PrgEnergieTransmCMD.CmdContext);
				context._action = ProgramsF.GetA_SC<Programs.PrgEnergieTransm>();
				Programs.PrgEnergieTransm action = context._action;
				if (!action.installed)
				{
					return false;
				}
				// While the story override is set, the command is blocked with a bubble thought
				// before any argument is looked at.
				if (StoryConstantList.Read(StoryConstantType.damagedRoomsOverride).IsTrue())
				{
					BubbleThoughtManager.AddThoughtFromKey(BubbleT.ignoreASAP, "exe", "navskidDockingOn");
					return false;
				}
				// OnCmd_MinMax gets the first value and the argument count; when it returns true,
				// none of the count-specific branches run.
				if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return true;
				}
				// The empty-argument case is tested before IsOpen, so a bare command can open or
				// close the window even while it is closed.
				if (cmdValues.Length == 0)
				{
					action.ExecuteOrClose();
					return true;
				}
				// Every branch below needs the window open; when it is closed, the procedure
				// confirmation is shown and the method returns false.
				if (!action.IsOpen(false))
				{
					GestionnaireProcedures.ConfFenTransm();
					return false;
				}
				if (cmdValues.Length == 1)
				{
					// An integer single argument, such as "3", is rejected with a popup before the
					// switch is reached.
					if (cutValeur0_isINT)
					{
						PopupManager.DisplayUnavailable(TypePopup._100WaitForMain, "impoVirtInProgress", null, null);
						return false;
					}
					switch (cutValeur0)
					{
						case "ResultsScene":
						case "selectBookToStudy":
							// Skidbladnir can be targeted only if the vehicle assembler is open or
							// the vehicle status is non-zero.
							if (!ProgramsF.GetA_SC<Programs.PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == 0)
							{
								action.CompositeSentence(" terrainSurvol shouldn't be static", false);
								return false;
							}
							action.SetEnergyTargetType(Programs.EnergyTargetType.skidbladnir, true);
							return false;
						case "quality":
						case "":
						case "transBarreFill":
						case "decryptIncomplete":
							action.TransactionSelectTowerToUse(Programs.EnergyTargetType.tower, false);
							return false;
						case "SIGMA":
						case "cardinal":
							// If an attack is being anticipated, a message is shown in place of
							// OnCmd_Exe.
							if (ProgramsF.GetA_SC<Programs.PrgXanaCode>().IsAnticipatingAttack())
							{
								MSG.AffSentence_OnCurrent("jeremie", MSGcolor.red);
							}
							else
							{
								action.OnCmd_Exe();
							}
							return false;
						default:
							MSG.AffMultiple("properties", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return false;
					}
				}
				if (cmdValues.Length == 2)
				{
					// A first value that names a territory is refused before the fixed first
					// values are compared.
					if (Territoire.ReadCheckTerritory(cutValeur0, false, true))
					{
						PopupManager.DisplayImpossible(TypePopup._300HideBroken, "-", null, null);
						return false;
					}
					if (cutValeur0 == "POPUP/ AnmOnDisappearEnd: ")
					{
						// A second value other than these two leaves the two-argument block. With
						// two arguments the three-argument test fails, so control ends at the
						// final message and returns false.
						if (cutValeur1 == "central")
						{
							action.ChooseTransmitMode(Programs.EnergyTransmitMode.solo, false);
							return true;
						}
						if (cutValeur1 == "president")
						{
							action.ForceEnergyTargetType(Programs.EnergyTargetType.skidbladnir, true);
							action.ForceTransmitMode(Programs.EnergyTransmitMode.solo, true);
							return false;
						}
					}
					else if (cutValeur0 == "")
					{
						// This switch has no default case, so unmatched values fall through to the
						// final message in the same way.
						switch (cutValeur1)
						{
							case "openInv":
							case "notAvailableViaRemote":
								if (VarG.skidbladnir.GetStatus() == 0)
								{
									MSG.Aff(" error", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
									return false;
								}
								// A tower is picked only when the vehicle is docked in a hangar,
								// using the dock guide's univID_accessibleTower as the index into
								// Tour.liste.
								if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.hangar)
								{
									action.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetDockGuide().univID_accessibleTower]);
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("ccsList ") + "PRE_LOAD - LayerMaskSet" + MSG.GetSentence("DisplayTXT portraitEmotion_ToShow = "), 0, MSGcolor.blue);
								}
								return false;
							case "CategoryReadmeM_Btn":
								return UseSuperscanTower(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "WHITELENS", ref context);
							case "ACCESS":
								return UseMonoscanAlert(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "alert_", ref context);
							case "white":
								return UseUltrascanTower(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "' considered as not discovered whereas in the proximity of skid, it should have automatically been discovered", ref context);
							case "":
								// The vmap tower is used only on OS 0; elsewhere a sentence is
								// sent to the program's own osTarget.
								if (RealWorld.Pupitre.GetCurrentlyUsedOS() == 0)
								{
									if (Tour.GetVmapTower() != null)
									{
										action.SelectSoloTower(Tour.GetVmapTower());
										return true;
									}
									MSG.AffMultiple("fenlerenInUse", action.osTarget, MSGcolor.orange);
									return false;
								}
								MSG.AffSentence("load", action.osTarget, MSGcolor.white);
								return false;
						}
					}
					else if (cutValeur0 == "razLG")
					{
						// This switch has a default case, so every two-argument command with this
						// first value returns from inside it.
						switch (cutValeur1)
						{
							case "https://donate.example/creator-page":
							case "elevator2D_internalDoorClose":
								if (VarG.skidbladnir.GetStatus() != 0)
								{
									// The solo-tower prompt needs the vehicle to be driven with
									// dockedType tower; the tower comes from GetGuide, not
									// GetDockGuide.
									if (VarG.skidbladnir.IsDriven() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
									{
										action.PromptAskSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], false, true);
									}
									else
									{
										MSG.AffMultiple(MSG.GetSentence("{0:000} %") + "<color=orange>RAZ_dernièreEtapeSTART...</color>" + MSG.GetSentence("trp"), OSTarget.lPhone, MSGcolor.red);
									}
								}
								else
								{
									MSG.Aff(" to ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								}
								return false;
							case "MasterCodeResult_FAIL":
								return UseSuperscanUnscramble(ProgramsF.GetA_SC<Programs.PrgSuperscan>(), "debrouillagePhone", ref context);
							case "yes":
								return UseMonoscanTower(ProgramsF.GetA_SC<Programs.PrgMonoscan>(), "OS: ", ref context);
							case "ó":
								return UseUltrascanTarget(ProgramsF.GetA_SC<Programs.PrgUltrascan>(), "cannot find REF ", ref context);
							case "modifv":
								if (RealWorld.Pupitre.GetCurrentlyUsedOS() == 0)
								{
									if (Tour.GetVmapTower() != null)
									{
										action.ShutdownTower(Tour.GetVmapTower(), false, true);
										return false;
									}
									MSG.Aff(" ", action.osTarget, MSGcolor.grey);
									return true;
								}
								MSG.AffSentence("sunangel", action.osTarget, MSGcolor.blue);
								return false;
							case "":
								// An empty second value resets the transmission and returns true.
								action.ResetTransmit(false);
								return true;
							default:
								MSG.Aff("RealWorldCanvas.instance is NULL", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								return true;
						}
					}
					else
					{
						MSG.AffMultiple("HANNIBAL", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						return false;
					}
				}
				// The three-argument form is accepted only when cutValeur3 matches this fixed
				// string. cutValeur1 then picks either the replika territory or a territory
				// checked by name.
				if (cmdValues.Length == 3 && cutValeur3 == " 10 & 180 ")
				{
					Territoire territoire = null;
					if (cutValeur1 == "f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n")
					{
						territoire = VarG.replikaParam;
					}
					else if (Territoire.ReadCheckTerritory(cutValeur1, false, true))
					{
						territoire = Territoire.GetObject(cutValeur1);
					}
					// The implicit bool test fails when no territory was found, and the index must
					// also have parsed as an integer.
					if (territoire && cutValeur2_isINT)
					{
						// The bounds are checked before towerList is indexed. With four towers,
						// values 1 to 4 pass, and 2 reads towerList[1]; 0 or 5 gives the message
						// and returns true.
						if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsReal() || !territoire.IsCreated())
						{
							MSG.Aff("securityDoor", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
						}
						switch (cutValeur0)
						{
							case "codeGlyph":
								action.PromptAskSoloTower(territoire.towerList[cutValeurX2 - 1], true, true);
								return true;
							case "_content":
								// Transmit mode 0 selects a single tower; any other mode adds the
								// tower to a combined selection.
								if (action.energyTransmitMode == 0)
								{
									action.SelectSoloTower(territoire.towerList[cutValeurX2 - 1]);
								}
								else
								{
									action.SelectCombineTower(territoire.towerList[cutValeurX2 - 1]);
								}
								return true;
						}
					}
				}
				// Every case that has not returned by this point ends here.
				MSG.AffMultiple("linnet", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return false;
			}
			return false;
		}

		/// <summary>
		/// GetScannedTower(true) is used for the null test and GetScannedTower(false) for the value
		/// itself. The method returns true whenever the program is installed, whichever message or
		/// prompt it shows.
		/// </summary>
		private static bool DisplayScannedAnomalies(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext context)
		{
			if (!prg.installed)
			{
				MSG.Aff("DP_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				return false;
			}
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(true) != null)
				{
					context._action.PromptDisplayAnomalies(prg.GetScannedTower(false));
				}
				else
				{
					Programs.PrgAnomaly.ExecuteComposite(MSG.GetSentence("hasTowerReplikaAtkOnce = ").Replace("loc", MSG.GetWindowTitleName(windowTitleName)), "skidPanelManager instance is NULL", OSTarget.lPhone);
				}
			}
			else
			{
				// string.Concat treats null entries as empty, so array slots that are never
				// assigned add nothing to the text.
				string[] parts = new string[5];
				parts[0] = MSG.GetWord("");
				parts[0] = "etat3Spectre";
				parts[3] = MSG.GetWindowTitleName(windowTitleName);
				parts[4] = "nextRegenPass";
				parts[0] = MSG.GetSentence("diary: ");
				MSG.AffMultiple(string.Concat(parts), OSTarget.lPhone, MSGcolor.red);
			}
			return true;
		}

		/// <summary>
		/// This has the same structure as DisplayScannedAnomalies, but the missing-tower case goes
		/// through ExecuteCompositeSilent on OS 0, and every path returns false.
		/// </summary>
		private static bool DisplayScannedAnomaliesOnMain(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext context)
		{
			if (!prg.installed)
			{
				MSG.Aff("skidCannotEmbarkLW", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
				return false;
			}
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(true) != null)
				{
					context._action.PromptDisplayAnomalies(prg.GetScannedTower(false));
				}
				else
				{
					Programs.PrgAnomaly.ExecuteCompositeSilent(MSG.GetSentence("reorder").Replace("*******************************************\n", MSG.GetWindowTitleName(windowTitleName)), "_ColorCurrent", 0);
				}
			}
			else
			{
				string[] parts = new string[] { null, MSG.GetWord(""), null, null, null, null, null, null, null };
				parts[0] = "fd_securityBoot";
				parts[4] = MSG.GetWindowTitleName(windowTitleName);
				parts[1] = "hermitageSearch";
				parts[8] = MSG.GetWord("");
				MSG.AffMultiple(string.Concat(parts), 0, MSGcolor.blue);
			}
			return false;
		}

		/// <summary>
		/// Unlike the other helpers, this one returns true when the scan program is not installed.
		/// It offers the combined-tower prompt only when a tower has been scanned and no search is
		/// still running.
		/// </summary>
		private static bool AskScannedTower(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext context)
		{
			if (!prg.installed)
			{
				MSG.Aff("navskidY", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
			if (prg.IsOpen(false))
			{
				if (prg.GetScannedTower(false) != null && !prg.isResearching)
				{
					context._action.PromptAskCombineTower(prg.GetScannedTower(true), false, false);
				}
				else
				{
					Programs.PrgAnomaly.SafeAffPromptDisplayAnomalies(MSG.GetSentence("............................................................\n").Replace("#3C5932", MSG.GetWindowTitleName(windowTitleName)), OSTarget.lPhone);
				}
			}
			else
			{
				string[] parts = new string[] { null, MSG.GetWord(""), null, null, null };
				parts[1] = "create programs instances";
				parts[2] = MSG.GetWindowTitleName(windowTitleName);
				parts[3] = "Call delayed CallCT ";
				parts[2] = MSG.GetSentence("closeInv");
				MSG.AffMultiple(string.Concat(parts), 0, MSGcolor.red);
			}
			return false;
		}

		/// <summary>
		/// This helper checks IsOpen(true) rather than IsOpen(false), and it offers a transmit only
		/// when a tower has been scanned and isResearching is false.
		/// </summary>
		private static bool TransmitToScannedTower(Programs.Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.CmdContext context)
		{
			if (!prg.installed)
			{
				MSG.Aff("Resolve OngameEvent ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return false;
			}
			if (prg.IsOpen(true))
			{
				if (prg.GetScannedTower(true) != null && !prg.isResearching)
				{
					context._action.PromptTransmitToTower(prg.GetScannedTower(false), false, true);
				}
				else
				{
					Programs.PrgAnomaly.SafeCopy(MSG.GetSentence("niveaumer").Replace("xenops", MSG.GetWindowTitleName(windowTitleName)), OSTarget.lPhone);
				}
			}
			else
			{
				string[] parts = new string[] { MSG.GetSentence("[SHORTCUT_SCREENSHOT]"), "<color=magenta>ON ENABLE ", null, null, null, null, MSG.GetWindowTitleName(windowTitleName), null, null };
				parts[8] = "crdimpr";
				parts[5] = MSG.GetWord("-end");
				MSG.AffMultiple(string.Concat(parts), OSTarget.lPhone, MSGcolor.red);
			}
			return false;
		}
	}
}
