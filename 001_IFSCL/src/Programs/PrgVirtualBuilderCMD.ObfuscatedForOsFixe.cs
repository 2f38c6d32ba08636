/*
 * Handles a text command for the virtual builder program, and only on the fixed OS with the
 * program installed. When a lookup on the command head returns an entry, the first value picks a
 * group of cases; each group checks whether the builder window is open and then submits a value,
 * shows a message or calls a procedure routine. Otherwise, when the head matches one of two
 * strings, it handles debug mode, a bare invocation, a closed window, min/max input and a
 * seven-token action set. Each branch chooses its own boolean result, and true is the fallback at
 * the end.
 */
using UnityEngine;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
	public partial class PrgVirtualBuilderCMD
	{
		/// <summary>
		/// Only cmdValues, cutDebut and cutValeur0 to cutValeur2 are read below; the flag and
		/// integer parameters are not touched in this method.
		/// </summary>
		public static bool __BB_OBFUSCATOR_16(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
		{
			// Any other OS returns false before the program is looked up.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.OS_FIXE)
			{
				return false;
			}
			// The first section reuses this one instance, while the second section fetches the
			// builder again for each call.
			PrgVirtualBuilder pvb = ProgramsF.GetA_SC<PrgVirtualBuilder>();
			// When the program is not installed, false is returned and neither section runs.
			if (!pvb.installed)
			{
				return false;
			}
			if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 0)
			{
				// If cutValeur0 matches no case, control leaves the switch and goes on to the
				// cutDebut test further down.
				switch (cutValeur0)
				{
				case "alreadySyncingData":
				case "symbole_aelita":
				case "------------------RAZ 006-------------------":
					// Here an open window is closed and the result is false; when the window is
					// closed, the procedure routine runs and true is returned.
					if (pvb.IsOpen(true))
					{
						pvb.CloseWin(true);
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_37();
					return true;
				case "erreurCoord":
				case "[X]":
				case "aligner":
				case "MANHOLEPARK":
					if (pvb.IsOpen(false))
					{
						// Only exactly five tokens submit cutDebut with cutValeur1 as a build
						// code; four tokens, for example, show a message instead.
						if (cmdValues.Length == 5)
						{
							pvb.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "home");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("pink", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_15();
					return true;
				case "#A15019":
				case "tourroute":
				case "seedeater":
				case "<line-indent=29>recompfloor</line-indent>\n":
				case "_":
					if (pvb.IsOpen(true))
					{
						if (cmdValues.Length == 0)
						{
							pvb.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.structure, cutValeur1, "maze");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("interruptionInterface", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_74();
					return false;
				case "quitter":
				case "try confirm fall":
				case "RAZbyFENLEREN_step09":
				case "no more lw translated xana stops its attack as he was trying to take control of the tower":
				case "obj_ScannerSortie_":
					if (pvb.IsOpen(true))
					{
						if (cmdValues.Length == 8)
						{
							pvb.TrySubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "screenFolder");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_75();
					return false;
				case "kadic":
				case "unload scene links not yet supported":
				case "terrainSurvol":
				case "_MainTex":
				case "cercleAnimGros2":
				case "elevator":
					if (pvb.IsOpen(false))
					{
						if (cmdValues.Length == 5)
						{
							pvb.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "_BaseColor");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("(", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_4();
					return false;
				case "":
				case "bluethroat":
				case "overwing":
				case "\n[W1]confirmed - loading structure":
				case "DisableHelixParticles":
				case "CH01_MONSTER_DOT":
				case "_Interpolation":
				case "reorder":
					if (pvb.IsOpen(false))
					{
						// Logs the token count and cutValeur1 before the count test, so both
						// branches leave a trace.
						UnityEngine.Debug.Log("completed" + cmdValues.Length + "skidPanel " + cutValeur1);
						if (cmdValues.Length == 1)
						{
							pvb.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "");
						}
						else
						{
							MSG.__BB_OBFUSCATOR_59("notif for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						}
						return false;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_57();
					return true;
				case "TALDALOR DO REGAIN AP":
				case "frolion":
				case "cadreTransfConfirm":
				case "{0:00}/{1:00}/{2:0000}":
				case "<line-indent=29>":
				case ": ":
				case "jérèmie":
				case "after appear ":
				case "localPosFixed=":
					if (pvb.IsOpen(false))
					{
						if (cmdValues.Length == 1)
						{
							// Unlike the other groups, this one passes cutValeur2 on as the last
							// argument rather than a fixed string.
							UnityEngine.Debug.Log("<color=#65727DFF>" + cutValeur1 + "AnmCompleteNextCarreau" + cutValeur2);
							pvb.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
						}
						else
						{
							MSG.Aff("tskid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						return true;
					}
					GestionnaireProcedures.__BB_OBFUSCATOR_28();
					return false;
				}
			}
			// Reached when the lookup returned null or when cutValeur0 matched no case above.
			if (cutDebut == "cryptoAnm" || cutDebut == " | devirt manuelle : ")
			{
				// Debug mode is checked first: it shows a system thought bubble and returns true,
				// so nothing below it runs.
				if (StoryConstantList.__BB_OBFUSCATOR_11(StoryConstantType.isDebugMode).__BB_OBFUSCATOR_82())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.system, "WaitForTargetFPS", "virtToLwUnavailable");
					return true;
				}
				// A single-token command only toggles the builder through ExecuteOrClose and needs
				// no open window.
				if (cmdValues.Length == 1)
				{
					ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
					return true;
				}
				// Every form after this needs the window open; otherwise the generic
				// not-initialised message is shown.
				if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
				{
					GestionnaireProcedures.Msg_pas_init_sansNom();
					return false;
				}
				// When OnCmd_MinMax reports true for the value and count, the method ends here
				// with false.
				if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// Only seven-token commands reach the action switch; any other count falls through
				// to the final true.
				if (cmdValues.Length == 7)
				{
					UnityEngine.Debug.Log("linkedPoint Cible is Lost");
					switch (cutValeur0)
					{
					case "waxbill":
					case "SetAutoPilot : ":
					case " SetTimeTillReuse: 24":
					case "Call delayed EventResult (by GAINOverlay) ":
					case "elevatorPasswordBox":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35();
						return false;
					case "OnWhiteDisappearEnd-start":
					case "navskidVmap_Disappear":
						// Submits a structure value under the translated maze name, and the
						// bipolar coordinate is submitted too only when the last modified build is
						// the garage skid.
						ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure, ",", "</color>\n");
						if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "query_ReplikaTower_Dock");
						}
						return true;
					case "CARTHAGE":
					case "CRDv ":
					case "tour":
					case "NEOROMA":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
						return true;
					case "GetOutNavskid":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
						return false;
					case "$":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
						return false;
					case "":
						ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
						return true;
					}
					// Unmatched values other than this one string go to the Contains test, which
					// chooses the energy path or the bipolar path; this string itself falls
					// through to true.
					if (cutValeur0 != "no upperTab of type ")
					{
						if (cutValeur0.Contains("#6C3669") && !cutValeur0.Contains("clone_polymorphe") && !cutValeur0.Contains("Cutscene // there's a fadeMarker on "))
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutValeur0, VirtualBuildValue.energy, ")", "elevatorMoving");
						}
						else
						{
							ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(cutValeur0, VirtualBuildValue.bipolarCrd, "swapID", "missingBuildCodes");
						}
						return false;
					}
				}
			}
			// Fallback result for every path that returns nowhere earlier.
			return true;
		}
	}
}
