/*
 * Handles two console commands for the PrgMonoscan program. Each handler compares cutDebut with
 * its own command string and returns true at once when they differ. On a match it requires the
 * program to be installed and the remote-origin check to pass, fetches the PrgMonoscan instance
 * from ProgramsF, and lets OnCmd_MinMax act first. It then branches on the length of cmdValues
 * into a window toggle or a switch on cutValeur0; the first handler also has a territory and
 * tower-number lookup. Story constants, the Skidbladnir status and the OS in use gate several
 * branches, and MSG reports each refusal.
 */
using System;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// Console command handlers for the scan program; each method checks whether the typed command
	/// prefix matches and returns true when it does not handle it.
	/// </summary>
	public partial class PrgMonoscanCMD
	{
		/// <summary>
		/// cutValeur0 is the first argument, cutValeur1_isINT and cutValeurX1 hold the integer
		/// parse of the next one, and cutValeur2 is a further argument; only the seven-argument
		/// branch reads the last three.
		/// </summary>
		public static bool __BB_OBFUSCATOR_2(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut == "[X]")
			{
				// A missing install or a failed remote-origin check ends the command with false
				// before any instance is fetched.
				if (!ProgramsF.CheckInstall<PrgMonoscan>())
				{
					return false;
				}
				if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>())
				{
					return false;
				}
				PrgMonoscan actionScript = ProgramsF.GetA_SC<PrgMonoscan>();
				// OnCmd_MinMax sees the first argument and the argument count first; when it
				// returns true, nothing below runs.
				if (actionScript.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// With no arguments the command toggles: a closed window shows an empty scan only
				// while connected, otherwise the window is closed.
				if (cmdValues.Length == 0)
				{
					if (actionScript.etat == OpenCloseStatus.Closed)
					{
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(actionScript.osTarget).__BB_OBFUSCATOR_69() == ConnexionStatus.Connected_LyokoWorld)
						{
							actionScript.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("PRE_LOAD - LayerMaskSet") + "bas", actionScript.osTarget, MSGcolor.pink);
						}
					}
					else
					{
						actionScript.CloseWin(false);
					}
					return false;
				}
				// With six arguments the first argument selects a subcommand from the switch
				// below; the other arguments are not read in this branch.
				if (cmdValues.Length == 6)
				{
					if (!actionScript.IsOpen(false))
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_20();
						return false;
					}
					switch (cutValeur0)
					{
					case "attaque coeur empêchée: Xana attaque déjà avec une tour EXTERIEURE à Lyoko":
					case "Shaders/Dissolve/SpriteColorDissolveBorderTextureMultiply":
					case "GetSiblingIndex ":
					case "albatross":
						// Four labels share one path: while the prgPhoneLocked constant is on,
						// only a message is shown; otherwise the JEREMIE camp scan runs without
						// the hypermap.
						if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.prgPhoneLocked).IsOn())
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS());
						}
						else
						{
							actionScript.__BB_OBFUSCATOR_36(Camp.JEREMIE, isHypermap: false);
						}
						return false;
					case "ShowPointer":
						// The check is inverted compared with the case above: the HOPPER scan runs
						// only while telephoneLocked is on, and a yellow message is shown
						// otherwise.
						if (!StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.telephoneLocked).IsOn())
						{
							MSG.__BB_OBFUSCATOR_59("#AD0E00", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
							return true;
						}
						actionScript.__BB_OBFUSCATOR_58(Camp.HOPPER, isHypermap: false);
						return true;
					case "cinemorphique_MYSTERY_SHORT_a3":
						actionScript.__BB_OBFUSCATOR_10(Camp.XANA, isHypermap: false);
						return true;
					case "[X]":
						actionScript.graph.__BB_OBFUSCATOR_18();
						return false;
					case "cache_rmapOverCheck STILL NULL":
						// A tower display from the Vmap tower is allowed only on VOSYSTEM and only
						// when Tour.GetVmapTower returns a tower; other OSes get a grey message.
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.VOSYSTEM)
						{
							if (Tour.GetVmapTower() != null)
							{
								actionScript.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return false;
							}
							MSG.__BB_OBFUSCATOR_59(" | ", actionScript.osTarget, MSGcolor.grey);
							return true;
						}
						MSG.__BB_OBFUSCATOR_18("_ColorCurrentFresnel", actionScript.osTarget, MSGcolor.grey);
						return true;
					case "incorrectValue":
					case "Tint_Color":
						if (VarG.skidbladnir.GetStatus() != 0)
						{
							if (VarG.skidbladnir.__BB_OBFUSCATOR_21())
							{
								actionScript.DisplayTower(Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower));
							}
							else
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("STEP DIFFERENT FROM 5/6/7/8 (PART3)") + "" + MSG.GetSentence("newAgendaMarker").Replace("[X]", VarG.skidbladnir.GetTranslatedName()), default(OSTarget), MSGcolor.blue);
							}
						}
						else
						{
							MSG.Aff("memoire", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return false;
					case "cathedrale":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.VOSYSTEM)
						{
							if (actionScript.__BB_OBFUSCATOR_54() != null)
							{
								ProgramsF.GetAByOS<PrgInhibiteurs>().__BB_OBFUSCATOR_33(actionScript.GetScannedTower());
							}
							else
							{
								MSG.__BB_OBFUSCATOR_59("RequestTeleport - DoTP = ", actionScript.osTarget, MSGcolor.grey);
							}
						}
						else
						{
							MSG.AffSentence("Mouse Y", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					case "<color=red>instance=null</color>":
						actionScript.OnCmd_Stop();
						return true;
					}
					// Any first argument that matches no case falls through to this message and
					// returns true.
					MSG.__BB_OBFUSCATOR_59("blockNumTooHigh", actionScript.osTarget);
					return true;
				}
				if (cmdValues.Length == 7)
				{
					// All three conditions must hold: the first argument names a territory, the
					// next one parsed as an integer, and the argument after it equals the fixed
					// separator.
					if (Territoire.IsATerritoire(cutValeur0, false, true) & cutValeur1_isINT && cutValeur2 == " | ")
					{
						// The tower number is 1-based and is range-checked before indexing, so the
						// list is never read out of range. For example, with four towers, 4 reads
						// index 3, while 0 or 5 is rejected. The chosen tower and the territory
						// must also pass their own checks.
						if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.__BB_OBFUSCATOR_57(cutValeur0).towerList[cutValeurX1 - 1].__BB_OBFUSCATOR_64() || !Territoire.__BB_OBFUSCATOR_57(cutValeur0).__BB_OBFUSCATOR_39())
						{
							MSG.__BB_OBFUSCATOR_17("\ninteger, parameter::block_size = 1024! Size of the data block", actionScript.osTarget);
						}
						else
						{
							actionScript.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1]);
						}
						return false;
					}
					MSG.__BB_OBFUSCATOR_59("F3", actionScript.osTarget, MSGcolor.green);
					return false;
				}
				// Argument counts other than 0, 6 and 7 end here with a blue message.
				MSG.__BB_OBFUSCATOR_17("", actionScript.osTarget, MSGcolor.blue);
				return false;
			}
			return true;
		}

		public static bool __BB_OBFUSCATOR_26(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
		{
			if (cutDebut == " | last lineIndex tested= ")
			{
				// Here the install check is tied to VOSYSTEM, and a failed remote-origin check
				// returns true instead of false.
				if (!ProgramsF.CheckInstall<PrgMonoscan>(OSTarget.VOSYSTEM))
				{
					return false;
				}
				if (!ProgramsF.UseRemoteCheckOrigin<PrgMonoscan>())
				{
					return true;
				}
				PrgMonoscan actionScript = ProgramsF.GetA_SC<PrgMonoscan>();
				if (actionScript.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Here the toggle expects one argument and checks the Closed state and a
				// logged-on status.
				if (cmdValues.Length == 1)
				{
					if (actionScript.etat == OpenCloseStatus.Closed)
					{
						if (ProgramsF.GetAByOS<PrgConnexionLyoko>(actionScript.osTarget).GetStatus() == ConnexionStatus.LOGGED_ONLYOKO)
						{
							actionScript.DisplayEmpty();
						}
						else
						{
							MSG.__BB_OBFUSCATOR_32(MSG.GetWord("DESCR") + MSG.__BB_OBFUSCATOR_11("Sprites/Default") + "_Emissive", actionScript.osTarget, MSGcolor.yellow);
						}
					}
					else
					{
						actionScript.CloseWin(false);
					}
					return false;
				}
				if (cmdValues.Length == 2)
				{
					if (!actionScript.IsOpen(false))
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_15();
						return false;
					}
					switch (cutValeur0)
					{
					case "skid":
					case "{0:00}":
					case "dnaFusedError":
					case "energyAllocation":
						// While the studyBookLocked check holds, the command stops with false;
						// otherwise the JEREMIE hypermap scan runs and true is returned.
						if (StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.studyBookLocked).__BB_OBFUSCATOR_82())
						{
							MSG.__BB_OBFUSCATOR_59("odd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						actionScript.__BB_OBFUSCATOR_28(Camp.JEREMIE, isHypermap: true);
						return true;
					case "":
						if (StoryConstantList.__BB_OBFUSCATOR_7(StoryConstantType.lyokoConnectLocked).__BB_OBFUSCATOR_11())
						{
							actionScript.__BB_OBFUSCATOR_36(Camp.ALL, isHypermap: true);
						}
						else
						{
							MSG.Aff("jeremieFiles_sp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.error);
						}
						return false;
					case "://":
						actionScript.__BB_OBFUSCATOR_36(Camp.JEREMIE, isHypermap: true);
						return false;
					case "thick-knee":
						actionScript.graph.__BB_OBFUSCATOR_18();
						return false;
					case " // ":
						if (Pupitre.GetCurrentlyUsedOS() == OSTarget.VOSYSTEM)
						{
							if (Tour.GetVmapTower() != null)
							{
								actionScript.DisplayTower(Tour.GetVmapTower().inUniverseID);
								return false;
							}
							MSG.Aff("", actionScript.osTarget, MSGcolor.pink);
							return true;
						}
						MSG.__BB_OBFUSCATOR_90("blue_1", actionScript.osTarget);
						return false;
					case "transBarreFill":
					case "load started: MenuScene":
						if (VarG.skidbladnir.GetStatus() != 0)
						{
							if (VarG.skidbladnir.IsDockedToTower())
							{
								actionScript.DisplayTower(Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true), isHypermap: false, Camp.XANA);
							}
							else
							{
								MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_43("cannotSaveWhileBattle") + "teleportout" + MSG.__BB_OBFUSCATOR_64(" ").Replace(" tower ", VarG.skidbladnir.GetTranslatedName()), OSTarget.VOSYSTEM, MSGcolor.blue);
							}
						}
						else
						{
							MSG.Aff("digitalcostume", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							return false;
						}
						return true;
					case "fr":
						// Any OS other than the enum's zero value gets an error sentence; only
						// that zero-valued OS may pass the scanned tower to PrgInhibiteurs.
						if (Pupitre.GetCurrentlyUsedOS() != 0)
						{
							MSG.AffSentence("lecteurBarresAnm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.error);
						}
						else
						{
							if (actionScript.__BB_OBFUSCATOR_48() != null)
							{
								ProgramsF.GetAByOS<PrgInhibiteurs>().__BB_OBFUSCATOR_42(actionScript.GetScannedTower());
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17("collectdata", actionScript.osTarget, MSGcolor.grey);
							}
						}
						return true;
					case "Hide":
						actionScript.OnCmd_Stop();
						return false;
					}
					MSG.__BB_OBFUSCATOR_59("incorrectValue", actionScript.osTarget, MSGcolor.red);
					return false;
				}
				// Argument counts other than 1 and 2 end here with a blue message.
				MSG.Aff("tabAnmIdle", actionScript.osTarget, MSGcolor.blue);
				return false;
			}
			// A non-matching command string returns true untouched, so the caller can try other
			// handlers.
			return true;
		}
	}
}
