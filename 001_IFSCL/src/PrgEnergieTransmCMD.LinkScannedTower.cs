/*
 * Reads a tokenised console command and, when it applies, acts on the PrgEnergieTransm program or
 * prints a message. ExecuteCommand first runs gate checks: the console in use, the leading token,
 * installation, a story constant and OnCmd_MinMax. It then branches on the token count (1, 2, 3 or
 * 5), comparing arguments against fixed literals. Any path that returns nothing earlier ends at
 * the shared message at the bottom. Some three-token cases hand off to the private helpers with a
 * tower-scanning program and a window title name. Each helper checks that program is installed and
 * open, then passes its scanned tower to the same _action held in the context passed by ref, or
 * prints a message naming that window.
 */
using System;
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	public partial class PrgEnergieTransmCMD
	{
		/// <summary>
		/// cmdValues is the full token list, and its Length drives the branching. cutDebut and
		/// cutValeur0..3 are the tokens compared against literals. cutValeurX2 is only read when
		/// cutValeur2_isINT holds, where it serves as a 1-based tower index.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
		{
			// _action stays unset until the gate checks pass. Every later use, including inside
			// the helpers through ref, relies on that assignment having run.
			PrgEnergieTransmCMD.fd context = default(PrgEnergieTransmCMD.fd);
			// This check comes before anything else, so a failing console state returns true
			// without even looking at the tokens.
			if (!ProgramsF.IsUsingScOrBranchedLp())
			{
				return true;
			}
			// Only these two leading tokens go further; any other returns true without touching
			// the program.
			if (cutDebut != "ulumi" && cutDebut != "RAZbyFENLEREN_step08")
			{
				return true;
			}
			context._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
			// An uninstalled program stops every command with false, before the bare-command
			// toggle is reached.
			if (!context._action.installed)
			{
				return false;
			}
			// When the story constant check holds, a thought bubble is shown and the command ends
			// here.
			if (StoryConstantList.GetREF(StoryConstantType.lastEnergyPerformed).__BB_OBFUSCATOR_76())
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.inTower, "", "subtitle folderName is NULL");
				return false;
			}
			// OnCmd_MinMax sees the first argument and the token count first; if it reports that
			// it handled them, the rest is skipped.
			if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// A bare command with no arguments only opens or closes the window.
			if (cmdValues.Length == 1)
			{
				context._action.ExecuteOrClose();
				return false;
			}
			// Every command with arguments needs the window open; otherwise a procedure call
			// replaces it and false is returned.
			if (!context._action.IsOpen(true))
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_41();
				return false;
			}
			if (cmdValues.Length == 2)
			{
				// A numeric single argument is rejected with a popup instead of being matched as a
				// keyword.
				if (cutValeur0_isINT)
				{
					PopupManager.DisplayImpossible(TypePopup.sendToScanners, "", null, null);
					return true;
				}
				if (cutValeur0 == "GameScene.gVirtData.lg ==> " || cutValeur0 == "[B]")
				{
					// The tower target is only used while the assembler window is open or the
					// skidbladnir value is nonzero; otherwise a composite sentence is shown.
					if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && (int)((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == 0)
					{
						context._action.CompositeSentence("Components", false);
						return false;
					}
					context._action.__BB_OBFUSCATOR_30(EnergyTargetType.tower, false);
					return true;
				}
				if (cutValeur0 == " = (/ size(" || cutValeur0 == "vCamRef IS NULL" || cutValeur0 == "" || cutValeur0 == "[SUBJECT]")
				{
					context._action.__BB_OBFUSCATOR_79(EnergyTargetType.tower, true);
					return false;
				}
				if (cutValeur0 == "" || cutValeur0 == "cartescann - OnOpenFinished for NULL LW")
				{
					// OnCmd_Exe runs only when the PrgXanaCode check fails; when it holds, just a
					// message appears.
					if (ProgramsF.GetA_SC<PrgXanaCode>().__BB_OBFUSCATOR_64())
					{
						MSG.__BB_OBFUSCATOR_50("exe", MSGcolor.white);
					}
					else
					{
						context._action.OnCmd_Exe();
					}
					return false;
				}
				// Any other single argument lands here.
				MSG.__BB_OBFUSCATOR_59("CreateMeduseDrainSkid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return false;
			}
			if (cmdValues.Length == 3)
			{
				// The territory check on the first argument wins over every keyword below it.
				if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, true))
				{
					PopupManager.__BB_OBFUSCATOR_81(TypePopup.buildingPointWithoutCamera, "limpkin", null, null);
					return true;
				}
				// A second argument matching neither literal leaves the three-token block without
				// returning and reaches the final message at the end.
				if (cutValeur0 == "cannot find charaControl target trackbinding is NULL")
				{
					if (cutValeur1 == "diarykawa")
					{
						context._action.SetEnergyTransmitMode(EnergyTransmitMode.combine, true);
						return false;
					}
					if (cutValeur1 == "incorrectValue")
					{
						context._action.__BB_OBFUSCATOR_12(EnergyTargetType.skidbladnir, false);
						context._action.__BB_OBFUSCATOR_14(EnergyTransmitMode.solo, false);
						return true;
					}
				}
				else if (cutValeur0 == "bullfinch")
				{
					// This switch has no default, so an unlisted second argument also falls
					// through to the final message.
					switch (cutValeur1)
					{
					case "Tile ":
					case "insidetrigger of elevator should never be disabled":
						// A zero skidbladnir value is treated as no access. A nonzero one still
						// needs the vehicle docked at a tower, whose entry in Tour.liste is found
						// through the guide's univID_accessibleTower.
						if ((int)((VirtualBuild)VarG.skidbladnir).__BB_OBFUSCATOR_5() == 0)
						{
							MSG.__BB_OBFUSCATOR_59("restrictedAccess", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
							return true;
						}
						if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
						{
							context._action.__BB_OBFUSCATOR_94(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("_") + "waterhen" + MSG.GetSentence("low_fem"), OSTarget.target1, MSGcolor.red);
						}
						return false;
					case "Config has correctly waited for assets to load":
						// These three cases differ only in which scanning program and window title
						// they pass to the helpers.
						return __BB_OBFUSCATOR_80(ProgramsF.GetA_SC<PrgSuperscan>(), "lecture", ref context);
					case "_NoiseSpeed":
						return __BB_OBFUSCATOR_13(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref context);
					case "capteurs":
						return __BB_OBFUSCATOR_46(ProgramsF.GetA_SC<PrgUltrascan>(), "TowerInterface_Disappear", ref context);
					case "navskidY":
						// This case only works on the OSTarget.target1 console and needs
						// Tour.GetVmapTower() to return a tower.
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.target1)
						{
							if (Tour.GetVmapTower() != null)
							{
								context._action.SelectSoloTower(Tour.GetVmapTower());
								return true;
							}
							MSG.Aff(".", context._action.osTarget, MSGcolor.yellow);
							return true;
						}
						MSG.AffSentence("xanaAI player range: close from player", context._action.osTarget, MSGcolor.orange);
						return true;
					}
				}
				else if (cutValeur0 == "SET COSTUME ")
				{
					switch (cutValeur1)
					{
					case "S":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.target1)
						{
							if (Tour.GetVmapTower() != null)
							{
								context._action.__BB_OBFUSCATOR_89(Tour.GetVmapTower(), true, false);
								return true;
							}
							MSG.Aff("Damaged", context._action.osTarget, MSGcolor.white);
							return false;
						}
						MSG.__BB_OBFUSCATOR_18("f", context._action.osTarget, MSGcolor.grey);
						return false;
					case "":
					case "fr":
						// A zero status only prints a message. Otherwise the vehicle's accessible
						// tower is used when the vehicle check passes and it is not docked
						// anywhere.
						if ((int)VarG.skidbladnir.GetStatus() != 0)
						{
							if (((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_34() && VarG.skidbladnir.dockedType == SeaVehicleDockType.none)
							{
								context._action.__BB_OBFUSCATOR_86(Tour.liste[((Vehicle)VarG.skidbladnir).__BB_OBFUSCATOR_32().univID_accessibleTower], true, false);
							}
							else
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43(" not found") + "/" + MSG.GetSentence(" | totalIssues= "), OSTarget.target1, MSGcolor.red);
							}
						}
						else
						{
							MSG.Aff("params_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return false;
					case " (PL = ":
						// TransmitToScannedTower returns true on every path, so this case always
						// reports true.
						return TransmitToScannedTower(ProgramsF.GetA_SC<PrgSuperscan>(), "clone", ref context);
					case "_from_":
						return ConnectScannedTower(ProgramsF.GetA_SC<PrgMonoscan>(), "", ref context);
					case "\nhasDrainSkidAtkOnce = ":
						return __BB_OBFUSCATOR_18(ProgramsF.GetA_SC<PrgUltrascan>(), "install", ref context);
					case "INITIATE SOURCECODE\n":
						context._action.__BB_OBFUSCATOR_84(true);
						return false;
					default:
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return false;
					}
				}
				else
				{
					MSG.Aff("superscan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
					return true;
				}
			}
			// Five-token commands are only considered when the last argument is this literal;
			// four-token commands always reach the final message.
			if (cmdValues.Length == 5 && cutValeur3 == "replika")
			{
				// The territory stays null when the second argument is neither the special literal
				// nor a recognised name, which skips to the final message.
				Territoire territoire = null;
				if (cutValeur1 == "erreur : envoyer des monstres pour attaquer la tour, et qui ne corresponde pas à des megatanks de toute façon...")
				{
					territoire = VarG.replikaParam;
				}
				else if (Territoire.__BB_OBFUSCATOR_113(cutValeur1, true, true))
				{
					territoire = Territoire.GetByName(cutValeur1);
				}
				if (territoire != null && cutValeur2_isINT)
				{
					// cutValeurX2 is 1-based and must lie in 1..Count. For example, with 3 towers,
					// 3 selects towerList[2], while 0 or 4 is rejected. Because the range test is
					// evaluated first, towerList is never indexed out of range.
					if (cutValeurX2 > territoire.towerList.Count || cutValeurX2 <= 0 || !territoire.towerList[cutValeurX2 - 1].IsAvailable() || !territoire.IsCreated())
					{
						MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return true;
					}
					switch (cutValeur0)
					{
					case "found _callType :":
						context._action.__BB_OBFUSCATOR_50(territoire.towerList[cutValeurX2 - 1], false, true);
						return true;
					case "":
						// The current transmit mode decides which call receives the chosen tower.
						if (context._action.energyTransmitMode == EnergyTransmitMode.solo)
						{
							context._action.__BB_OBFUSCATOR_48(territoire.towerList[cutValeurX2 - 1]);
						}
						else
						{
							context._action.__BB_OBFUSCATOR_96(territoire.towerList[cutValeurX2 - 1]);
						}
						return false;
					}
				}
			}
			// The fallback for every combination that did not return earlier.
			MSG.__BB_OBFUSCATOR_59("\n<line-indent=58>do i =, size(", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
			return false;
		}

		/// <summary>
		/// Returns true on every path: when not installed, after acting on an open window, and
		/// after the not-open message.
		/// </summary>
		private static bool TransmitToScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_59("'", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return true;
			}
			if (prg.IsOpen(false))
			{
				// Casting to UnityEngine.Object makes the null test use Unity's equality, which
				// also counts a destroyed object as null. The tower is only passed on while no
				// research is running.
				if ((null != (UnityEngine.Object)prg.GetScannedTower(true)) && (prg.isResearching == false))
				{
					context._action.__BB_OBFUSCATOR_50(prg.GetScannedTower(false), true, false);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_53(MSG.__BB_OBFUSCATOR_64("Elevator_redTrapClose").Replace("Set", MSG.GetWindowTitleName(windowTitleName)), OSTarget.target);
				}
			}
			else
			{
				// string.Concat treats null slots as empty, so only the filled entries make up the
				// message.
				string[] cmdValues = new string[8];
				cmdValues[0] = MSG.__BB_OBFUSCATOR_11("miniCard - relatingElement not found on parent: ");
				cmdValues[0] = "";
				cmdValues[1] = MSG.GetWindowTitleName(windowTitleName);
				cmdValues[4] = "SIMPLE RESET";
				cmdValues[7] = MSG.__BB_OBFUSCATOR_43("TRANSITION WINDOW/ crd locales: ");
				MSG.AffMultiple(string.Concat(cmdValues), OSTarget.target, MSGcolor.red);
			}
			return true;
		}
		/// <summary>
		/// Returns true only when the program is not installed and false on every other path. It
		/// differs from the transmit helper in the IsOpen argument and the flags passed to _action.
		/// </summary>
		private static bool LinkScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_17("bgLoop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			if (prg.IsOpen(true))
			{
				if ((UnityEngine.Object)prg.GetScannedTower(false) != (UnityEngine.Object)null && !prg.isResearching)
				{
					context._action.__BB_OBFUSCATOR_86(prg.GetScannedTower(false), true, true);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_53(MSG.__BB_OBFUSCATOR_64("sharpbill").Replace("supercomputer (replika in sea) or Hub undefined while crypto start working", MSG.GetWindowTitleName(windowTitleName)), OSTarget.target);
				}
			}
			else
			{
				string[] cmdValues = new string[6];
				cmdValues[1] = MSG.__BB_OBFUSCATOR_11("#962D63");
				cmdValues[0] = "Physics.FetchResultsInMilliseconds";
				cmdValues[5] = MSG.GetWindowTitleName(windowTitleName);
				cmdValues[4] = "frontiereChargesComplete";
				cmdValues[1] = MSG.GetWord("NOTFOUND");
				MSG.__BB_OBFUSCATOR_32(string.Concat(cmdValues), OSTarget.target, MSGcolor.red);
			}
			return false;
		}
		/// <summary>
		/// Returns false only when the program is not installed. On the open path, the scanned
		/// tower is passed with both flags false.
		/// </summary>
		private static bool SelectScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_17("setFolderType ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
				return false;
			}
			if (prg.IsOpen(false))
			{
				if (null != (UnityEngine.Object)prg.GetScannedTower(false) && (prg.isResearching == false))
				{
					context._action.__BB_OBFUSCATOR_89(prg.GetScannedTower(false), false, false);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_53(MSG.__BB_OBFUSCATOR_64("rplans").Replace("reflectiveShieldHp couldn't handle (", MSG.GetWindowTitleName(windowTitleName)), OSTarget.target1);
				}
			}
			else
			{
				string[] cmdValues = new string[] { MSG.__BB_OBFUSCATOR_11("Transparent"), "bristlebird", null, null, null, null, null, null };
				cmdValues[0] = MSG.GetWindowTitleName(windowTitleName);
				cmdValues[1] = " - ";
				cmdValues[7] = MSG.GetWord("<mark=#4683BC20></line-indent>");
				MSG.AffMultiple(string.Concat(cmdValues), OSTarget.target, MSGcolor.blue);
			}
			return true;
		}
		/// <summary>
		/// Unlike the other helpers, this one does not check isResearching: any non-null scanned
		/// tower is handed on. When none exists, PrgAnomaly.ExecuteComposite reports the window
		/// name.
		/// </summary>
		private static bool FocusScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_59("UpdateBtnAndWarning", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return false;
			}
			if (prg.IsOpen(false))
			{
				if (null != (UnityEngine.Object)prg.GetScannedTower(true))
				{
					context._action.__BB_OBFUSCATOR_48(prg.GetScannedTower(true));
				}
				else
				{
					PrgAnomaly.ExecuteComposite(MSG.GetSentence("dddd").Replace("isMoving", MSG.__BB_OBFUSCATOR_70(windowTitleName)), "incorrectValue", OSTarget.target);
				}
			}
			else
			{
				string[] cmdValues = new string[7];
				cmdValues[1] = MSG.GetWord("$");
				cmdValues[0] = "display";
				cmdValues[5] = MSG.GetWindowTitleName(windowTitleName);
				cmdValues[2] = "dnaCorrectionAppear";
				cmdValues[2] = MSG.__BB_OBFUSCATOR_43("bool config ");
				MSG.AffMultiple(string.Concat(cmdValues), OSTarget.target1, MSGcolor.blue);
			}
			return true;
		}
		/// <summary>
		/// The presence test calls GetScannedTower(true), while the tower handed on comes from
		/// GetScannedTower(false). Returns false only when the program is not installed.
		/// </summary>
		private static bool ConnectScannedTower(Generic_PrgTowerscan prg, string windowTitleName, ref fd context)
		{
			if (!prg.installed)
			{
				MSG.__BB_OBFUSCATOR_17("researchXStarted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
				return false;
			}
			if (prg.IsOpen(true))
			{
				if (null != (UnityEngine.Object)prg.GetScannedTower(true) && (prg.isResearching == false))
				{
					context._action.__BB_OBFUSCATOR_86(prg.GetScannedTower(false), true, false);
				}
				else
				{
					PrgAnomaly.__BB_OBFUSCATOR_53(MSG.GetSentence("carthage").Replace(" ", MSG.GetWindowTitleName(windowTitleName)), OSTarget.target);
				}
			}
			else
			{
				string[] cmdValues = new string[] { null, MSG.__BB_OBFUSCATOR_43("megaOrb2D"), null, null, null, null, null, null, null };
				cmdValues[0] = "incorrectValue";
				cmdValues[8] = MSG.GetWindowTitleName(windowTitleName);
				cmdValues[2] = "replika";
				cmdValues[5] = MSG.GetWord("thorntail");
				MSG.AffMultiple(string.Concat(cmdValues), OSTarget.target1, MSGcolor.blue);
			}
			return true;
		}
	}
}
