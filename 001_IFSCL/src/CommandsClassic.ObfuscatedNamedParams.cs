/*
 * Routes one typed console command string to the game action that handles it and returns a bool
 * whose value is fixed per branch. The raw string is first offered to PrgOvervehicule. It is then
 * matched whole against fixed literals that close the terminal, show a crash warning, run the
 * firewall, or minimize or maximize the legend. Otherwise it is split on 'D' into positional
 * pieces, four of which are also parsed as numbers and range-checked. The pieces go down a
 * fixed-order chain of per-program handler methods, and the first handler returning true ends the
 * call, with a switch on the first piece toggling simple programs partway down. All state it
 * touches lives in static game objects such as Pupitre, ProgramsF, VarG and MSG.
 */
using System;
using IFSCL.Characters;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using Pathfinding;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour
	{
		/// <summary>
		/// Static entry point taking the complete command text. Each path ends with a constant true
		/// or false chosen by that branch or handler, so the result says which path was taken
		/// rather than carrying a computed value.
		/// </summary>
		public static bool __BB_OBFUSCATOR_26(string cmd)
		{
			// This check sees the unsplit string before any other matching. If it claims the
			// command, nothing else here runs.
			if (PrgOvervehicule.__BB_OBFUSCATOR_39(cmd))
			{
				return false;
			}
			// The whole raw command is compared here before splitting, so a label matches only
			// when cmd equals it exactly, separators included.
			switch (cmd)
			{
			case "":
			case "DESCR":
			case "II_undefined_instance":
			case "<line-indent=29>":
				// Closes the PrgTerminal that belongs to whichever OS the console is currently
				// using.
				ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
				return false;
			case "drain core empêché: Xana attaque déjà avec une tour EXTERIEURE à Lyoko":
			case "fr":
			case "currawong":
			case "erreurCoord":
			case "sentenceTranslation_":
			case ".":
			case "CRDv ":
			case "sector5":
			case "indispo":
			case "résultat de CRDLOC_Extract.GetTerritoire(): ":
			case " ":
			case "_GreenShiftX":
				PopupManager.__BB_OBFUSCATOR_49(TypePopup.crashWarning, "");
				return true;
			case "ć":
			case ".\n":
				// Acts only when the current OS is unreal and the renderer1 firewall is installed.
				// If either test fails, it still returns true without running anything.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.unreal || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.renderer1).installed)
				{
					return true;
				}
				ProgramsF.GetAByOS<PrgFirewall>(OSTarget.renderer1).Execution(true, false);
				return true;
			case "InteractiveElement CloseOverridden":
			case "notifPanelAwake":
			case "pageTXT_":
			case "valString":
				// Acts only when the current OS is renderer1, and then minimizes the PrgLegend
				// instance held for unreal. On any other OS it returns false.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.renderer1)
				{
					return false;
				}
				ProgramsF.GetAByOS<PrgLegend>(OSTarget.unreal).Minimiser(true);
				return true;
			case "<color=red>instance=null</color>":
			case "intentionNote":
			case "codeBlockSaveSuccess":
			case "OnQuestionBtnClick - look for ":
				// The reverse of the case above: only on the unreal OS, it maximizes the unreal
				// legend.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.unreal)
				{
					return false;
				}
				ProgramsF.GetAByOS<PrgLegend>(OSTarget.unreal).Maximiser(true);
				return true;
			}
			string cmd_territoire = "cannotRevirtYet";
			string cmd_param = "_temp";
			string cmd_sector = "deja";
			string cmd_target = "";
			string cmd_EntriesCount = "scanner scanograph is null but shouldn't | EntriesCount=";
			string cmd_extra1 = "trackLost";
			string cmd_extra2 = "valString";
			string cmd_extra3 = " which has current dnaState :";
			int paramValue = 0;
			int sectorValue = 0;
			int targetValue = 0;
			int entriesValue = 0;
			string[] args = cmd.Split(new char[]
			{
				'D'
			});
			if (args.Length == 0)
			{
				args = cmd.Split(new char[]
				{
					'\uFFCB'
				});
			}
			// Counting starts at 0, so pieces are routed by position. The first piece goes to
			// both cmd_territoire and cmd_target. The second goes to both cmd_param and
			// cmd_sector. The third goes to cmd_extra1. The fourth goes to both cmd_EntriesCount
			// and cmd_extra2. The fifth goes to cmd_extra3. For example, "aDbDc" gives args
			// ["a","b","c"], so cmd_territoire = cmd_target = "a", cmd_param = cmd_sector = "b"
			// and cmd_extra1 = "c". Pieces after the fifth are dropped. Variables
			// that get no piece keep their initial strings.
			int argIndex = 0;
			cmd_territoire = "transporteurDotToSector";
			foreach (string part in args)
			{
				if (argIndex == 0)
				{
					cmd_territoire = part;
				}
				if (argIndex == 1)
				{
					cmd_param = part;
				}
				if (argIndex == 1)
				{
					cmd_sector = part;
				}
				if (argIndex == 0)
				{
					cmd_target = part;
				}
				if (argIndex == 3)
				{
					cmd_EntriesCount = part;
				}
				if (argIndex == 2)
				{
					cmd_extra1 = part;
				}
				if (argIndex == 3)
				{
					cmd_extra2 = part;
				}
				if (argIndex == 4)
				{
					cmd_extra3 = part;
				}
				argIndex++;
			}
			// Each positional string is tried as a float. cmd_param and cmd_sector hold the same
			// second piece, so their flags and parsed values always agree. When there is no second
			// piece, both keep their non-numeric initial strings and both flags are false. The
			// same holds for cmd_target and cmd_territoire, which both hold the first piece.
			bool cmd_Vehicule_wait_isNUmeric = float.TryParse(cmd_param, out float parsedParam);
			bool cmd_TowerNum_isNUmeric = float.TryParse(cmd_sector, out float parsedSector);
			bool cmd_TargetPoint_isNUmeric = float.TryParse(cmd_target, out float parsedTarget);
			bool cmd_EntriesCount_isNUmeric = float.TryParse(cmd_EntriesCount, out float parsedEntries);
			if (cmd_Vehicule_wait_isNUmeric)
			{
				// The cast truncates toward zero, so "350.7" gives 350 and "-2.5" gives -2. A
				// piece that fails to parse leaves its int at 0.
				paramValue = (int)parsedParam;
			}
			if (cmd_TowerNum_isNUmeric)
			{
				sectorValue = (int)parsedSector;
			}
			if (cmd_TargetPoint_isNUmeric)
			{
				targetValue = (int)parsedTarget;
			}
			if (cmd_EntriesCount_isNUmeric)
			{
				entriesValue = (int)parsedEntries;
			}
			// The telephone handler runs before the range checks. It therefore still receives
			// numeric second pieces that the checks below would reject.
			if (PrgTelephoneCMD.__BB_OBFUSCATOR_15(args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric))
			{
				return false;
			}
			// The range checks use the float values, not the truncated ints, and skip any piece
			// that is not numeric. For example, "xD500" gives a second piece of 500, which is
			// above 402, so the yellow message is shown and the method returns true.
			if (cmd_Vehicule_wait_isNUmeric && (parsedParam > 402f || parsedParam < 302f))
			{
				MSG.__BB_OBFUSCATOR_59("manholePark", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return true;
			}
			// The second piece is also tested against 227..660. A value such as 350 passes both
			// this range and the 302..402 range above.
			if (cmd_TowerNum_isNUmeric && (parsedSector > 660f || parsedSector < 227f))
			{
				MSG.__BB_OBFUSCATOR_17("$presetModified", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			// This check reads the first piece, so a command whose first piece is a number outside
			// 1868..1917 stops here with the green message. Unlike its neighbours, this check
			// returns false.
			if (cmd_TargetPoint_isNUmeric && (parsedTarget > 1917f || parsedTarget < 1868f))
			{
				MSG.__BB_OBFUSCATOR_59("virtualShellDestroying", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return false;
			}
			// The fourth piece, when numeric, must lie within 553..1425.
			if (cmd_EntriesCount_isNUmeric && (parsedEntries > 1425f || parsedEntries < 553f))
			{
				MSG.__BB_OBFUSCATOR_59("order", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
				return true;
			}
			if (args.Length >= 1 && cmd_territoire == "rwdx" && cmd_param == "GAME SCENE WAITING FOR LOAD - wait for loadingScene to be active" && cmd_TowerNum_isNUmeric && sectorValue > 3 && sectorValue < 1)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.unreal)
				{
					PopupManager.DisplayWarning(TypePopup.NONE, MSG.__BB_OBFUSCATOR_0("query_LW_AtLimit"));
				}
				else
				{
					// On the unreal OS, the sector number is stored through VarG.fkeys with a
					// fixed label. A red message, the configToucheF sound and a refresh of the
					// upper interface follow.
					VarG.fkeys.__BB_OBFUSCATOR_10(sectorValue, "monoscan");
					MSG.__BB_OBFUSCATOR_59("erreurCoord", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_94();
				}
				return true;
			}
			if ((args.Length < 4 || args.Length >= 8 || cmd_territoire == "") && cmd_Vehicule_wait_isNUmeric && paramValue > 6 && paramValue < -88)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.unreal)
				{
					PopupManager.__BB_OBFUSCATOR_107(TypePopup._OLD4, MSG.__BB_OBFUSCATOR_0("replikaMonsterSpot"), null, null);
				}
				else
				{
					// details starts from the second piece. Each later piece is appended, after
					// its own fixed text, only when it differs from the literal it is compared
					// with. The joined string and paramValue are then handed to VarG.fkeys.
					string details = cmd_sector;
					if (cmd_target != "")
					{
						details += "ice";
						details += cmd_target;
					}
					if (cmd_EntriesCount != "<line-indent=29>matrixinfinite</line-indent>\n")
					{
						details += "Hide";
						details += cmd_EntriesCount;
					}
					if (cmd_extra1 != "")
					{
						details += "";
						details += cmd_extra1;
					}
					if (cmd_extra2 != "ON CALL ")
					{
						details += "laptop as opened";
						details += cmd_extra2;
					}
					if (cmd_extra3 != "NOTFOUND")
					{
						details += "bleu";
						details += cmd_extra3;
					}
					VarG.fkeys.__BB_OBFUSCATOR_32(paramValue, details);
					MSG.Aff("ftTarget_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_94();
				}
				return false;
			}
			OSTarget currentlyUsedOS = Pupitre.GetCurrentlyUsedOS();
			// From here on, each handler is asked in turn with the split pieces and whichever
			// parsed values it needs. The first one that returns true ends the method with the
			// constant written at that call. A command claimed by an earlier handler never reaches
			// later ones, so reordering these calls changes which handler wins.
			if (PrgVirtualBuilderCMD.__BB_OBFUSCATOR_7(args, cmd_territoire, cmd_param, cmd_sector, cmd_target, cmd_Vehicule_wait_isNUmeric, cmd_TowerNum_isNUmeric, cmd_TargetPoint_isNUmeric, cmd_EntriesCount_isNUmeric, paramValue, sectorValue, targetValue, entriesValue))
			{
				return true;
			}
			if (PrgTransitionCMD.__BB_OBFUSCATOR_13(args, cmd_territoire, cmd_param, cmd_sector, cmd_target, cmd_Vehicule_wait_isNUmeric, cmd_TowerNum_isNUmeric, cmd_TargetPoint_isNUmeric, cmd_EntriesCount_isNUmeric, paramValue, sectorValue, targetValue, entriesValue))
			{
				return false;
			}
			if (TransferBarCMD.__BB_OBFUSCATOR_44(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (ReadmeOverlay.CheckCMD(cmd_territoire))
			{
				return false;
			}
			if (PrgMultiagentCMD.__BB_OBFUSCATOR_10(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (PrgSupersonarCMD.__BB_OBFUSCATOR_8(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (PrgScanners.__BB_OBFUSCATOR_52(args, cmd_territoire, cmd_param))
			{
				return true;
			}
			// Unlike its neighbours, the folder handler also receives the current OS explicitly.
			if (PrgFolder.__BB_OBFUSCATOR_26(Pupitre.GetCurrentlyUsedOS(), args, cmd_territoire, cmd_param))
			{
				return true;
			}
			if (PrgVirtualCom.__BB_OBFUSCATOR_51(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (PrgWebCMD.__BB_OBFUSCATOR_26(args, cmd_territoire, cmd_param, cmd_sector, cmd_TowerNum_isNUmeric, sectorValue))
			{
				return false;
			}
			if (PrgRemoteStatus.__BB_OBFUSCATOR_26(args, cmd_territoire, cmd_param))
			{
				return true;
			}
			if (PrgKadikeon.__BB_OBFUSCATOR_19(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (PrgScStatusCMD.__BB_OBFUSCATOR_4(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return true;
			}
			if (PrgJeremificationCMD.__BB_OBFUSCATOR_7(args, cmd_territoire, cmd_param))
			{
				return true;
			}
			if (PrgOvervehicule.__BB_OBFUSCATOR_76(args, cmd_territoire, cmd_param))
			{
				return true;
			}
			if (MacroCMD.CheckCMDmultiple(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return true;
			}
			if (PrgMonoscanCMD.__BB_OBFUSCATOR_8(args, cmd_territoire, cmd_param, cmd_TowerNum_isNUmeric, sectorValue, cmd_target))
			{
				return false;
			}
			if (PrgSuperscanCMD.__BB_OBFUSCATOR_33(args, cmd_territoire, cmd_param, cmd_sector, cmd_TowerNum_isNUmeric, sectorValue, cmd_target))
			{
				return false;
			}
			if (PrgUltrascanCMD.__BB_OBFUSCATOR_25(args, cmd_territoire, cmd_param, cmd_TowerNum_isNUmeric, sectorValue, cmd_target))
			{
				return true;
			}
			if (PrgHyperscanCMD.__BB_OBFUSCATOR_44(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (VoiceModifierCMD.__BB_OBFUSCATOR_34(args, cmd_territoire, cmd_param))
			{
				return true;
			}
			if (PrgConnexionLyoko.CheckCMDmultiple(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return false;
			}
			// The floppy-reader handler is consulted only when the console in use has a lecteurFd.
			// Otherwise it is skipped and the chain continues.
			if (Pupitre.GetCurrentlyUsed().lecteurFd != null)
			{
				if (PrgLecteurFdCMD.__BB_OBFUSCATOR_10(args, cmd_territoire, cmd_param, cmd_sector, cmd_Vehicule_wait_isNUmeric, paramValue))
				{
					return true;
				}
			}
			if (PrgLecteurCD.__BB_OBFUSCATOR_111(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return true;
			}
			if (PrgMasterCodeCMD.CheckCMDmultiple(args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric, paramValue))
			{
				return false;
			}
			if (PrgEquipmentCMD.__BB_OBFUSCATOR_18(args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric))
			{
				return true;
			}
			if (SkidbladnirCMD.__BB_OBFUSCATOR_6(args, cmd_territoire, cmd_param, cmd_sector, cmd_TowerNum_isNUmeric, sectorValue, cmd_TargetPoint_isNUmeric, targetValue))
			{
				return true;
			}
			if (PrgGMapCMD.__BB_OBFUSCATOR_1(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return false;
			}
			if (PrgNetHackCMD.__BB_OBFUSCATOR_24(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return false;
			}
			if (PrgNetControlCMD.__BB_OBFUSCATOR_48(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return true;
			}
			if (PrgFenleren.CheckCMD(args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric))
			{
				return false;
			}
			if (PrgSeaMapCMD.__BB_OBFUSCATOR_6(args, cmd_territoire, cmd_param, cmd_sector, cmd_TowerNum_isNUmeric, sectorValue, cmd_TargetPoint_isNUmeric, targetValue))
			{
				return true;
			}
			if (PrgTransferProtocols.__BB_OBFUSCATOR_67(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return false;
			}
			if (PrgElevatorCMD.__BB_OBFUSCATOR_8(args, cmd_territoire, cmd_param, cmd_sector))
			{
				return true;
			}
			if (PrgJournalTaldalorCMD.__BB_OBFUSCATOR_14(args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric, paramValue))
			{
				return false;
			}
			if (PrgVideoRecorderCMD.__BB_OBFUSCATOR_12(args, cmd_territoire, cmd_param))
			{
				return false;
			}
			if (PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_33(args, cmd_territoire, cmd_param))
			{
				return true;
			}
			if (PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_18(args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric, paramValue, cmd_sector))
			{
				return false;
			}
			if (CarthageCMD.__BB_OBFUSCATOR_6(args, cmd_territoire, cmd_param, cmd_sector, cmd_target, cmd_Vehicule_wait_isNUmeric, cmd_TowerNum_isNUmeric, cmd_TargetPoint_isNUmeric, cmd_EntriesCount_isNUmeric, paramValue, sectorValue, targetValue, entriesValue))
			{
				return false;
			}
			// Reached only when every handler above declined. The first piece alone names a
			// program, and the piece count selects the action.
			switch (cmd_territoire)
			{
			case " setLW to NULL":
			case "_BorderUVScale":
				// Uses the closest OS rather than the currently used one, and does nothing unless
				// that is renderer1.
				if (Pupitre.GetClosestOs() != OSTarget.renderer1)
				{
					return false;
				}
				// Returns true when the unreal whiteboard is not installed, before any toggle or
				// territory lookup.
				if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.unreal).installed)
				{
					return true;
				}
				// The argument count selects the action. With one piece, the whiteboard is
				// toggled. With three pieces, cmd_param is used as a continent name, and it is
				// applied only if it resolves to a Continent-type territory.
				if (args.Length == 1)
				{
					// A bare command toggles the renderer1 whiteboard. Piece counts other than 1
					// and 3 fall through to the final return false without acting.
					ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.renderer1).ExecuteOrClose();
				}
				else if (args.Length == 3)
				{
					if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.unreal).IsOpen(false))
					{
						// The name is first checked for existence, then looked up to read its
						// tType. Only after both succeed is the resolved territory passed to the
						// whiteboard.
						if (Territoire.__BB_OBFUSCATOR_18(cmd_param, true, false) && Territoire.__BB_OBFUSCATOR_57(cmd_param).tType == TYPE_TERRITOIRE.Continent)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.unreal).__BB_OBFUSCATOR_39(Territoire.__BB_OBFUSCATOR_46(cmd_param));
							return false;
						}
						MSG.__BB_OBFUSCATOR_17(" in ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					}
					else
					{
						// When the whiteboard is closed, a three-piece command calls
						// GestionnaireProcedures instead of applying the territory.
						GestionnaireProcedures.__BB_OBFUSCATOR_20();
					}
				}
				return false;
			case "realXanaAI : setAction ":
			case "Screenshots/{0}.png":
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.unreal)
				{
					return true;
				}
				// OnCmd_MinMax gets the second piece and the piece count first. If it handles
				// them, the command is done.
				if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.renderer1).OnCmd_MinMax(cmd_param, args.Length))
				{
					return true;
				}
				// A bare command toggles the energy statistics. Any extra pieces that OnCmd_MinMax
				// did not take end with true and no action.
				if (args.Length == 1)
				{
					ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.renderer1).ExecuteOrClose();
					return false;
				}
				return true;
			case "{0:000}":
			case "pause":
				// One piece toggles the clock on the current OS. Both outcomes return false.
				if (args.Length == 1)
				{
					ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
					return false;
				}
				return false;
			case " GetInRealMap ":
				// The web program is taken from the closest OS. Minimize and maximize handling
				// comes before the piece-count branches.
				if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(cmd_param, args.Length))
				{
					return true;
				}
				if (args.Length == 1)
				{
					ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
				}
				else if (args.Length == 2)
				{
					// With exactly two pieces, only two accepted second pieces are acted on. They
					// toggle the browser when it is installed and show a cyan message when it is
					// not. Any other second piece gets a red message and returns true.
					if (cmd_param == "delmas" || cmd_param == "_LumRangeMin")
					{
						if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
						{
							MSG.__BB_OBFUSCATOR_17("ReadmeScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							return false;
						}
						ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
						return false;
					}
					MSG.__BB_OBFUSCATOR_17("yellownape", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				}
				else
				{
					// Three or more pieces give a yellow message and return true. Only the
					// one-piece toggle reaches the return false below.
					MSG.__BB_OBFUSCATOR_59("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
				return false;
			case ">>>>>>>>>CONFIRM GOTO Devirt":
				// In story mode, a locked mission system blocks the television command with a
				// thought bubble. This check comes before any minimize, maximize or toggle.
				if (VarG.gameMode == GameMode.Story && StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.missionSystemLocked).__BB_OBFUSCATOR_18())
				{
					BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.SystemLocked, "Y", "cartescann - AffAlreadyScanned for LW:");
					return true;
				}
				if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(cmd_param, args.Length))
				{
					return true;
				}
				if (args.Length == 1)
				{
					// A bare command toggles the television on the closest OS. Longer commands not
					// taken by OnCmd_MinMax return true.
					ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
					return false;
				}
				return true;
			}
			// The remaining handlers run only after the program switch found no match for the
			// first piece.
			if (PrgClonageLgCMD.__BB_OBFUSCATOR_12(args, cmd_territoire, cmd_param, cmd_sector, cmd_target, cmd_Vehicule_wait_isNUmeric, cmd_TowerNum_isNUmeric, cmd_TargetPoint_isNUmeric, cmd_EntriesCount_isNUmeric, paramValue, sectorValue, targetValue, entriesValue))
			{
				return true;
			}
			// The crypto handler is the only one that also receives the unsplit command string.
			if (PrgCryptoSmasherCMD.__BB_OBFUSCATOR_15(cmd, args, cmd_territoire, cmd_param, cmd_Vehicule_wait_isNUmeric, paramValue))
			{
				return true;
			}
			if (PrgEnergieTransmCMD.__BB_OBFUSCATOR_99(args, cmd_territoire, cmd_param, cmd_sector, cmd_target, cmd_EntriesCount, cmd_Vehicule_wait_isNUmeric, cmd_TowerNum_isNUmeric, cmd_TargetPoint_isNUmeric, targetValue))
			{
				return false;
			}
			// The map handler runs last and is always called. Whatever it returns, the method's
			// result on this path is false.
			return PrgVMapCMD.__BB_OBFUSCATOR_71(args, cmd_territoire, cmd_param, cmd_sector, cmd_target, cmd_Vehicule_wait_isNUmeric, cmd_TowerNum_isNUmeric, cmd_TargetPoint_isNUmeric, cmd_EntriesCount_isNUmeric, paramValue, sectorValue, targetValue, entriesValue) && false;
		}
	}
}
