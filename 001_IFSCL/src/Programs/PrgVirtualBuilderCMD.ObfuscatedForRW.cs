/*
 * Routes a typed console command aimed at the virtual builder program, acting only while the RW
 * operating system is in use. A first stage applies when the command head names a buildable: the
 * first argument selects a group of keywords, and each group either submits a build value of a
 * fixed kind through the PrgVirtualBuilder instance, prints a message when the argument count is
 * wrong, or calls a GestionnaireProcedures routine when the window is closed. Commands matching no
 * keyword there fall through to a second stage reserved for two fixed head strings, which handles
 * the story lock, toggling the window, min/max commands and two-value subcommands.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		public static bool __BB_OBFUSCATOR_34(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any OS other than RW leaves the command unhandled with false, before the builder is
			// looked up.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.RW)
			{
				return false;
			}
			// The builder is fetched once for the first stage; the second stage fetches it again
			// through ProgramsF.GetA_SC on each use.
			PrgVirtualBuilder virtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// An uninstalled builder ends processing with true, so neither stage runs.
			if (!virtualBuilder.installed)
			{
				return true;
			}
			// Only a head that VirtualBuild.GetBuildableByName resolves enters the keyword switch;
			// a keyword listed in no group leaves the switch and continues at the second stage.
			if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
			{
				switch (cutValeur0)
				{
				case "\n\n":
				case "should have found a hub or a world close to skid":
				case "shutter":
					// This group takes no value: an open window is closed, a closed one triggers
					// the GestionnaireProcedures routine, and both paths return false.
					if (virtualBuilder.IsOpen(false))
					{
						virtualBuilder.CloseWin(false);
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_66();
					return false;
				case "clear DNA STATE FUSION":
				case " to help":
				case "_ColorNewFresnel":
				case " | wordToTranslate ":
					if (virtualBuilder.IsOpen(false))
					{
						// Each group requires an exact argument count: 1 here, then 2, 3, 4, 8 and
						// 7 in the later groups; for example, three values in this group print the
						// green message instead of submitting.
						if (cmdValues.Length == 1)
						{
							virtualBuilder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "BitmapContent/Spritesheet/superscan");
						}
						else
						{
							MSG.Aff("frontiere", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_57();
					return true;
				case "error on ":
				case "":
				case "]":
				case "cannot find specific scannerIndiv window":
					// Across the groups the value kind and trailing string passed to the builder
					// change, while cutValeur1 is the value submitted in each.
					if (virtualBuilder.IsOpen(false))
					{
						if (cmdValues.Length == 2)
						{
							virtualBuilder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "OperateSHIELD_ANDOR_HULL ");
						}
						else
						{
							MSG.Aff("_Color", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_9();
					return true;
				case "SkidMergedUnlocked":
				case "dLight_corridorRain":
				case "yumi":
				case "b":
					if (virtualBuilder.IsOpen(false))
					{
						if (cmdValues.Length == 3)
						{
							virtualBuilder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>");
						}
						else
						{
							MSG.Aff("ę", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return false;
					}
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return true;
				case "SetSpeed 0":
				case "SetupFirstAttack DayFragments ":
				case "voice":
				case "link":
				case "destination":
				case "2":
					if (virtualBuilder.IsOpen(false))
					{
						if (cmdValues.Length == 4)
						{
							virtualBuilder.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.structure, cutValeur1, "knocked out in open elevator, teleporting to inside structure to avoid ally LW being stuck inside");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("pt-BR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_26();
					return false;
				case "T-réactivité (harcèlement/défense de tour)":
				case "factory":
				case "flicker":
				case "xanaEndKnockedOut":
				case "Period":
				case "xanaFirstAwakening.currentValue: ":
				case ".json":
				case "_":
					if (virtualBuilder.IsOpen(false))
					{
						Debug.Log("allocate" + cmdValues.Length.ToString() + "0000.00" + cutValeur1);
						if (cmdValues.Length == 8)
						{
							virtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "stop");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59(" - parameter: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_74();
					return true;
				case " = <color=white>":
				case "credits":
				case "dnaBeingExchanged":
				case "skidCannotEmbarkLW":
				case "continentID":
				case "_EmissionColor":
				case "ms":
					// Unlike the other groups, this one calls IsOpen(true) and forwards cutValeur2
					// as the last argument, logging both values first.
					if (virtualBuilder.IsOpen(true))
					{
						if (cmdValues.Length == 7)
						{
							Debug.Log("mater" + cutValeur1 + "AfterSpawn set HandleSpawn" + cutValeur2);
							virtualBuilder.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("totalXanaMonstersOccupied = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_74();
					return true;
				}
			}
			// Reached both by heads that are not buildables and by buildable heads whose keyword
			// matched no group; only the two heads listed continue.
			if (cutDebut != "LookingAtGameObjectPosition" && cutDebut != "devirt on closeTunnel STARTED: ")
			{
				return false;
			}
			// When the builder-lock story constant reports set, a thought bubble is shown and true
			// is returned before any argument is read.
			if (StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.virtualBuilderLocked).__BB_OBFUSCATOR_28())
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.virtualBuilderUnavailable, "Fx_DestructionCarthage_Prefab", ")");
				return true;
			}
			// With no arguments the builder toggles through ExecuteOrClose; this precedes the open
			// check so it also works on a closed window.
			if (cmdValues.Length == 0)
			{
				ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
				return false;
			}
			if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
			{
				GestionnaireProcedures.__BB_OBFUSCATOR_26();
				return true;
			}
			// OnCmd_MinMax gets first chance at the keyword and argument count; a true result
			// stops processing.
			if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
			{
				return true;
			}
			// The remaining subcommands run only with exactly two values in cmdValues; any other
			// count returns false.
			if (cmdValues.Length != 2)
			{
				return false;
			}
			Debug.Log("listeAttaquants: ");
			switch (cutValeur0)
			{
			case "{0:00}:{1:00}:{2:00}:{3:00}":
			case "Ć":
			case "ShowNavWheel false":
			case "separatedTowerModeEngaged":
			case "TestScene_General":
				ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
				return true;
			case "TRYRemove itemRef":
			case "RTSCAM follow: ":
				ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.skidbladnirCommand, "...", "enterSecurityDisk");
				// A second bipolarCrd submission with the maze build code follows only when the
				// last modified build is the one held in VarG.garageSkid.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "open");
				}
				return false;
			case "detectedReplikas":
			case "transfptc":
			case " ":
			case "cloneCreate":
				ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_58();
				return false;
			case "":
				ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_8();
				return false;
			case "accentor":
				ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
				return false;
			}
			// Any keyword left after the switch, except this one excluded string, is itself
			// submitted as the value, as energy or bipolarCrd depending on the substring tests,
			// and returns true.
			if (cutValeur0 != "VolumeMusicGroup_NoContextual")
			{
				if (cutValeur0.Contains("#9DF89B") && !cutValeur0.Contains("") && !cutValeur0.Contains("| HasReceivedClickToStart: "))
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.energy, "query_ReplikaShell_Co", "cbVertanim");
				}
				else
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.bipolarCrd, "RANDOMNESS", "XYZvirt: ");
				}
				return true;
			}
			return false;
		}
	}
}
