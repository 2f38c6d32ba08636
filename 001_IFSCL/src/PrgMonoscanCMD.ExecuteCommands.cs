/*
 * Handles the PrgMonoscan text command through three static entry points that share one shape.
 * They differ in the command word they answer, the OS checked for installation and remote origin,
 * the argument counts they branch on, and the camp they pass on. Each entry point rejects other
 * command words, requires the program to be installed and usable from the checked origin, fetches
 * the instance with ProgramsF.GetA_SC and lets OnCmd_MinMax claim the command first. After that,
 * only the argument count picks the path: a toggle of the window, a keyword switch, a tower chosen
 * by territory name and 1-based index, or a fallback message. State lives in the PrgMonoscan
 * instance and in globals such as VarG.skidbladnir, Tour, Territoire and StoryConstantList.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using Translations;
using UnityEngine;

namespace IFSCL
{
	public partial class PrgMonoscanCMD
	{
		/// <summary>
		/// The command arrives already split, and the parameters are used this way: cutDebut is
		/// matched against the command word, cmdValues.Length picks the branch, cutValeur0 is the
		/// keyword or territory name, cutValeur1_isINT and cutValeurX1 give the second argument as
		/// an integer, and cutValeur2 must equal a fixed third token. Every path returns a fixed
		/// literal.
		/// </summary>
		public static bool ExecuteMainCommand(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			// A different command word returns false before any program check runs.
			if (cutDebut != "door")
			{
				return false;
			}
			// Installation is checked on MAIN; when it fails, true is returned without touching
			// the program instance.
			if (!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.MAIN))
			{
				return true;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.MAIN))
			{
				return false;
			}
			Programs.PrgMonoscan A_SC = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
			// OnCmd_MinMax sees the keyword and argument count before every other branch; when it
			// returns true, nothing below runs.
			if (A_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}

			// With no arguments the command toggles: a closed window is either emptied or left as
			// is with a message, and any other state closes it.
			if (cmdValues.Length == 0)
			{
				if (A_SC.etat == OpenCloseStatus.Closed)
				{
					if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(A_SC.osTarget).__BB_OBFUSCATOR_54() == Programs.ConnexionStatus.DISCONNECTING)
					{
						A_SC.DisplayEmpty();
					}
					else
					{
						MSG.AffMultiple(
							"." + MSG.__BB_OBFUSCATOR_43(string.Empty) +
							MSG.__BB_OBFUSCATOR_11("STOP MOVE OF OVERV: ") +
							"cannot continue route to tower - it is not accessible anymore" + MSG.GetWord("gardien"),
							A_SC.osTarget, MSGcolor.red);
					}
				}
				else
				{
					A_SC.CloseWin(false);
				}
				return false;
			}

			if (cmdValues.Length == 7)
			{
				if (!A_SC.IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_1();
					return true;
				}
				switch (cutValeur0)
				{
					case "changelog":
					case "meduse":
					case "replikaforest":
					case "LyokoGuide.diffVirtInfo_lastVirt.Count ":
						if (StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_18())
						{
							MSG.__BB_OBFUSCATOR_59("monstres asked to harass LW", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
						A_SC.__BB_OBFUSCATOR_28(Camp.JEREMIE, false);
						return true;
					case "sprite name":
						if (StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.domainLoadInteract).__BB_OBFUSCATOR_12())
						{
							A_SC.__BB_OBFUSCATOR_10(Camp.JEREMIE, true);
							return true;
						}
						MSG.__BB_OBFUSCATOR_59(
							"SKID / fixing DomainClearLikeReload lastRegisteredSector = null",
							Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return false;
					case "<color=#5D687D>":
						A_SC.__BB_OBFUSCATOR_58(Camp.JEREMIE, true);
						return true;
					case "Cam_View2":
						A_SC.graph.__BB_OBFUSCATOR_18();
						return false;
					// Works only from the MAIN console: the tower from Tour.GetVmapTower is shown
					// by its inUniverseID. A null tower gives a red message, and any other OS
					// gives a grey one.
					case "navskidY":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.MAIN)
						{
							if (Tour.GetVmapTower() != null)
							{
								A_SC.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return false;
							}
							MSG.__BB_OBFUSCATOR_59("transfptc_virtual", A_SC.osTarget, MSGcolor.red);
							return true;
						}
						MSG.__BB_OBFUSCATOR_18("no SkinnedMeshRenderer found", A_SC.osTarget, MSGcolor.grey);
						return true;
					case "<color=white>localisateurCRD exists ?</color>":
					case "clonageWindow_idle":
						if (VarG.skidbladnir.GetStatus() == 0)
						{
							MSG.__BB_OBFUSCATOR_59("terrainSurvol", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							return true;
						}
						if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
						{
							A_SC.DisplayTower(
								Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.NEUTRE);
						}
						else
						{
							MSG.AffMultiple(
								MSG.__BB_OBFUSCATOR_11("researchXCompleted") + "stern" +
								MSG.GetSentence("MouseLook set to TRUE").Replace(".", VarG.skidbladnir.GetTranslatedName()),
								OSTarget.BACKUP, MSGcolor.blue);
						}
						return false;
					case "":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.BACKUP)
						{
							if (A_SC.__BB_OBFUSCATOR_50() != null)
							{
								ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.MAIN).__BB_OBFUSCATOR_42(A_SC.__BB_OBFUSCATOR_54());
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("$presetDefault", A_SC.osTarget, MSGcolor.orange);
							}
							return true;
						}
						MSG.__BB_OBFUSCATOR_90(" didn't open as it should have", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
						return true;
					case "tailorbird":
						A_SC.OnCmd_Stop();
						return false;
					// An unknown keyword prints an empty green line and returns true.
					default:
						MSG.Aff(string.Empty, A_SC.osTarget, MSGcolor.green);
						return true;
				}
			}

			if (cmdValues.Length == 1)
			{
				// The tower form needs three parts: a name accepted by Territoire.IsATerritoire,
				// an integer second argument, and the exact third token.
				if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "- missingReadmeName -")
				{
					// The index is 1-based, and the bounds tests come before the list access, so
					// short-circuiting prevents out-of-range reads. With three towers, 3 maps to
					// towerList[2], while 4 or 0 is rejected before indexing. An unavailable tower
					// or a failing territory check also ends with the message.
					if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count
					    || cutValeurX1 <= 0
					    || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable()
					    || !Territoire.GetByName(cutValeur0).__BB_OBFUSCATOR_71())
					{
						MSG.__BB_OBFUSCATOR_17("\n", A_SC.osTarget, MSGcolor.green);
					}
					else
					{
						A_SC.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.XANA);
					}
					return false;
				}
				MSG.__BB_OBFUSCATOR_59(" SetWorld ", A_SC.osTarget, MSGcolor.yellow);
				return false;
			}

			// Any other argument count prints a fixed message and returns true.
			MSG.Aff("mazeResolved", A_SC.osTarget, MSGcolor.blue);
			return true;
		}

		/// <summary>
		/// Same flow as ExecuteMainCommand with a different command word. An unmatched word returns
		/// true here; installation is checked on MAIN and remote origin on BACKUP. The toggle needs
		/// one argument, the keyword switch four, and the tower form two.
		/// </summary>
		public static bool ExecuteBackupCommand(string[] cmdValues, string cutDebut, string cutValeur0,
			bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut != " - ")
			{
				return true;
			}
			if (!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.MAIN))
			{
				return true;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.BACKUP))
			{
				return true;
			}
			Programs.PrgMonoscan A_SC = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
			if (A_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}

			if (cmdValues.Length == 1)
			{
				if (A_SC.etat == OpenCloseStatus.Closed)
				{
					// Here the window is emptied when GetStatus returns DISCONNECTED; other
					// statuses print the cyan message.
					if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(A_SC.osTarget).GetStatus() ==
					    Programs.ConnexionStatus.DISCONNECTED)
					{
						A_SC.DisplayEmpty();
					}
					else
					{
						MSG.__BB_OBFUSCATOR_32(
							MSG.__BB_OBFUSCATOR_11("Sprite/SpriteColorRampMask") + "overview" +
							MSG.__BB_OBFUSCATOR_11("' not found for subtitle: ") + "{0:00}:{1:00}:{2:00}:{3:00}" +
							MSG.GetWord(string.Empty),
							A_SC.osTarget, MSGcolor.cyan);
					}
				}
				else
				{
					A_SC.CloseWin(false);
				}
				return false;
			}

			if (cmdValues.Length == 4)
			{
				if (!A_SC.IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_35();
					return false;
				}
				switch (cutValeur0)
				{
					case "gameOver_pylon":
					case "redpoll":
					case "missing kneel to target":
					case "fenleren":
						if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.terminalsInputLocked).__BB_OBFUSCATOR_18())
						{
							MSG.__BB_OBFUSCATOR_17("junco", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return true;
						}
						A_SC.__BB_OBFUSCATOR_58(Camp.JEREMIE, false);
						return false;
					case " is outside the bounds of block CodeContent - total lines (":
						if (StoryConstantList.__BB_OBFUSCATOR_51(StoryConstantType.towerSearchLocked)
							.__BB_OBFUSCATOR_76())
						{
							A_SC.SearchTowerCamp(Camp.XANA, false);
							return true;
						}
						MSG.__BB_OBFUSCATOR_59("astrapia", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						return true;
					case "jeremie":
						A_SC.__BB_OBFUSCATOR_10(Camp.JEREMIE, true);
						return false;
					case "CORNUT":
						// Starts the graph's Start_ScanTillFindAny and returns false.
						A_SC.graph.Start_ScanTillFindAny();
						return false;
					case "cederom":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.MAIN)
						{
							if (Tour.GetVmapTower() != null)
							{
								A_SC.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return true;
							}
							MSG.__BB_OBFUSCATOR_59(")", A_SC.osTarget, MSGcolor.green);
							return true;
						}
						MSG.AffSentence("_EmissionColor", A_SC.osTarget, MSGcolor.white);
						return false;
					case ":":
					case "symbole_clone":
						if (VarG.skidbladnir.GetStatus() == 0)
						{
							MSG.Aff("PREDEVIRT: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return false;
						}
						// Here docking is tested with IsDockedToTower, and the tower is shown with
						// camp XANA and true as the second argument.
						if (VarG.skidbladnir.IsDockedToTower())
						{
							A_SC.DisplayTower(
								Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), true, Camp.XANA);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(
								MSG.GetWord(" | current = ") + "{0} {1:0000}" +
								MSG.GetSentence(": ").Replace(" ", VarG.skidbladnir.GetTranslatedName()),
								OSTarget.BACKUP, MSGcolor.red);
						}
						return true;
					case "annexeCarteClose":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.BACKUP)
						{
							if (A_SC.__BB_OBFUSCATOR_48() != null)
							{
								ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.BACKUP).__BB_OBFUSCATOR_1(A_SC.__BB_OBFUSCATOR_17());
							}
							else
							{
								MSG.Aff("loc in list is null", A_SC.osTarget, MSGcolor.red);
							}
							return false;
						}
						MSG.__BB_OBFUSCATOR_90("refPrgCarteScan not set", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
						return false;
					case "' as String)":
						A_SC.OnCmd_Stop();
						return true;
					default:
						MSG.__BB_OBFUSCATOR_17(string.Empty, A_SC.osTarget, MSGcolor.green);
						return false;
				}
			}

			if (cmdValues.Length == 2)
			{
				if (Territoire.__BB_OBFUSCATOR_18(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "_")
				{
					if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count
					    || cutValeurX1 <= 0
					    || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26()
					    || !Territoire.GetByName(cutValeur0).IsCreated())
					{
						MSG.__BB_OBFUSCATOR_59(string.Empty, A_SC.osTarget, MSGcolor.orange);
					}
					else
					{
						A_SC.DisplayTower(
							Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.JEREMIE);
					}
					return false;
				}
				MSG.Aff("\n ", A_SC.osTarget, MSGcolor.blue);
				return true;
			}

			// Any other argument count prints a purple message and returns false.
			MSG.Aff("_RampsTex", A_SC.osTarget, MSGcolor.purple);
			return false;
		}

		/// <summary>
		/// Follows the same pattern. Installation is checked on BACKUP and remote origin on MAIN.
		/// The toggle needs one argument, the keyword switch four, and the tower form five.
		/// </summary>
		public static bool ExecuteSecondaryCommand(string[] cmdValues, string cutDebut, string cutValeur0,
			bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut != "le territoire de virt n'a pas été reconnu => (")
			{
				return true;
			}
			if (!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.BACKUP))
			{
				return false;
			}
			if (!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.MAIN))
			{
				return false;
			}
			Programs.PrgMonoscan A_SC = ProgramsF.GetA_SC<Programs.PrgMonoscan>();
			if (A_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return false;
			}

			if (cmdValues.Length == 1)
			{
				if (A_SC.etat == OpenCloseStatus.Closed)
				{
					// The window is emptied only while the connection reports CONNECTED; closing
					// passes true to CloseWin, unlike the other two methods.
					if (ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(A_SC.osTarget).__BB_OBFUSCATOR_54() ==
					    Programs.ConnexionStatus.CONNECTED)
					{
						A_SC.DisplayEmpty();
					}
					else
					{
						MSG.AffMultiple(
							" // " + MSG.__BB_OBFUSCATOR_43("https://docs.example/document/placeholder/") +
							MSG.GetWord("???") + "Shaders/Ramp/SpriteColorRamp" + MSG.GetWord("LOC_"),
							A_SC.osTarget, MSGcolor.yellow);
					}
				}
				else
				{
					A_SC.CloseWin(true);
				}
				return false;
			}

			if (cmdValues.Length == 4)
			{
				if (!A_SC.IsOpen(false))
				{
					GestionnaireProcedures.__BB_OBFUSCATOR_69();
					return true;
				}
				switch (cutValeur0)
				{
					case " 10 & 180 ":
					case "CANVAS GROUP DIRECT-TO 0":
					case "Unconscious":
					case "oystercatcher":
						if (StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_18())
						{
							MSG.__BB_OBFUSCATOR_17("keyboardInput_Up", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							return true;
						}
						A_SC.__BB_OBFUSCATOR_58(Camp.JEREMIE, false);
						return true;
					case "":
						if (!StoryConstantList
							    .__BB_OBFUSCATOR_2(StoryConstantType.tvResearchNotifyLocked)
							    .IsOn())
						{
							MSG.Aff(string.Empty, Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
						A_SC.__BB_OBFUSCATOR_28(Camp.HOPPER, false);
						return true;
					case " ":
						A_SC.SearchTowerCamp(Camp.XANA, true);
						return true;
					case "SceneManager.sceneCountInBuildSettings: ":
						A_SC.graph.Start_ScanTillFindAny();
						return false;
					case "record":
						// Unlike the other two methods, this tower display is allowed from BACKUP
						// rather than MAIN.
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.BACKUP)
						{
							if (Tour.GetVmapTower() != null)
							{
								A_SC.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return false;
							}
							MSG.__BB_OBFUSCATOR_59(string.Empty, A_SC.osTarget, MSGcolor.green);
							return false;
						}
						MSG.__BB_OBFUSCATOR_90(" ", A_SC.osTarget, MSGcolor.white);
						return true;
					case "thanksName":
					case "[X]":
						if (VarG.skidbladnir.__BB_OBFUSCATOR_5() == 0)
						{
							MSG.Aff("decreaseCalculationPower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							return true;
						}
						if (VarG.skidbladnir.IsDockedToTower())
						{
							A_SC.DisplayTower(
								Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false), false, Camp.SYSTEM);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(
								MSG.__BB_OBFUSCATOR_11(" - ") + "#FF4E57" +
								MSG.__BB_OBFUSCATOR_64("DoBlinkCartoucheRed").Replace(string.Empty, VarG.skidbladnir.GetTranslatedName()),
								OSTarget.BACKUP, MSGcolor.red);
						}
						return false;
					case "visual_notThroughSea":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.BACKUP)
						{
							if (A_SC.__BB_OBFUSCATOR_5() != null)
							{
								ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.BACKUP).SetTowerAndExecute(A_SC.__BB_OBFUSCATOR_17());
							}
							else
							{
								MSG.Aff("\n<color=#82AFD9>// ", A_SC.osTarget, MSGcolor.white);
							}
							return true;
						}
						MSG.AffSentence("carthage", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						return true;
					// Stops the program through OnCmd_Stop and returns true.
					case "started":
						A_SC.OnCmd_Stop();
						return true;
					default:
						MSG.__BB_OBFUSCATOR_17("Tile ", A_SC.osTarget, MSGcolor.orange);
						return false;
				}
			}

			if (cmdValues.Length == 5)
			{
				// This five-argument tower form shows the tower with camp INCONNU. It returns true
				// whether the tower is shown, rejected, or the arguments do not match.
				if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "finished")
				{
					if (cutValeurX1 > Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList.Count
					    || cutValeurX1 <= 0
					    || !Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_26()
					    || !Territoire.__BB_OBFUSCATOR_57(cutValeur0).__BB_OBFUSCATOR_71())
					{
						MSG.__BB_OBFUSCATOR_17("meduse", A_SC.osTarget, MSGcolor.blue);
					}
					else
					{
						A_SC.DisplayTower(
							Territoire.__BB_OBFUSCATOR_46(cutValeur0).towerList[cutValeurX1 - 1], false, Camp.INCONNU);
					}
					return true;
				}
				MSG.__BB_OBFUSCATOR_59("grillesConnexionAnimReverse", A_SC.osTarget, MSGcolor.cyan);
				return true;
			}

			// Any other argument count prints a purple message and returns true.
			MSG.Aff("_RampIdx", A_SC.osTarget, MSGcolor.purple);
			return true;
		}
	}
}
