/*
 * Routes one console command through a fixed order of checks and returns a bool chosen per branch.
 * First a single-string predicate is tried, then whole-command matches that act on programs of the
 * current OS. Otherwise the command is split into positional tokens, and up to four of them are
 * parsed as numbers and range-checked. The tokens then go to a long chain of per-program handlers,
 * where the first handler that claims the command ends the search. A switch on the first token and
 * a few last handlers follow, and the final handler runs unconditionally.
 */
using System;
using System.Collections.Generic;
using IFSCL.Characters;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour
	{
		/// <summary>
		/// The return value is fixed per branch, not computed: each matching case or claiming
		/// handler returns a hard-coded true or false.
		/// </summary>
		public static bool retryVoidCheckMulticommand(string cmd)
		{
			if (PrgOvervehicule.__BB_OBFUSCATOR_65(cmd))
			{
				return true;
			}
			// Exact matches on the whole, unsplit command; these run before any tokenizing.
			switch (cmd)
			{
				case "<color=#B93E41FF>":
				case "\n":
				case "controlDown":
				case " - ":
				case "DIODORE":
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
					return false;
				case "shortcut7":
				case "":
				case "\n*****************************************\n":
				case "UNKNOWN.gpbs":
				case "Task_LOAD - List ResearchSubject":
				case "pulsation level: ":
				case "hardhead":
				case "SittingChair":
				case "_TintColor":
				case " attempts":
				case "/":
				case "tour":
					PopupManager.__BB_OBFUSCATOR_81(TypePopup.info, "Editor Mode >> no any attack selected >> fallback on xanaHumanXanatif", null, null);
					return true;
				case "gametime":
				case "refLyokoLife is NULL":
					// This acts only when the current OS is xanas and the xanog firewall is
					// installed; in that case the xanog firewall is executed.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.xanas || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.xanog).installed)
					{
						return false;
					}
					ProgramsF.GetAByOS<PrgFirewall>(OSTarget.xanog).Execution(false, false);
					return true;
				case "memoryCameraLoop":
				case "currentChapter not found whereas story is enabled":
				case "inventoryItemName":
				case "symbole_manta":
					// Only on the xanas OS is the xanog legend window minimised; every path
					// through this case returns false.
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.xanas)
					{
						return false;
					}
					ProgramsF.GetAByOS<PrgLegend>(OSTarget.xanog).Minimiser(true);
					return false;
				case "Scenes/":
				case "story mode is disabled but currentChapter isn't equal to NULL in the same time":
				case "----":
				case "codeEarth":
					if (Pupitre.GetCurrentlyUsedOS() != OSTarget.xanog)
					{
						return true;
					}
					ProgramsF.GetAByOS<PrgLegend>(OSTarget.xanog).Maximiser(false);
					return false;
			}
			// Defaults for the positional tokens, kept when the command has too few tokens to
			// overwrite them.
			string text = "GenerateStepAndCTList";
			string text2 = "HHIDE TPS FEEDBACK (camera not TPS)";
			string text3 = "sup";
			string text5 = "GUI.Repaint";
			string text6 = ".gpbs";
			string text7 = "cg of ";
			string text8 = "HideHoloscan called";
			string text9 = "instance is NULL - SystemWorldCanvas non instancié?";
			// The numeric fallbacks (0, 0, 1, 0) stay in place when the matching token is missing
			// or fails to parse.
			int dcHeight = 0;
			int dcWidth = 0;
			int dc_optSize = 1;
			int num = 0;
			string[] array = cmd.Split(new char[]
			{
				'\u0014'
			}, StringSplitOptions.RemoveEmptyEntries);
			if (array.Length == 0)
			{
				array = cmd.Split(new char[]
				{
					'\uFFDA'
				}, StringSplitOptions.None);
			}
			int num2 = 0;
			// Token positions map as follows: 0 to text, 1 to both text2 and text5, 2 to text3, 4
			// to text6, 5 to text9, 6 to text7 and 7 to text8.
			foreach (string text10 in array)
			{
				if (num2 == 0)
				{
					text = text10;
				}
				if (num2 == 1)
				{
					text2 = text10;
				}
				if (num2 == 2)
				{
					text3 = text10;
				}
				if (num2 == 1)
				{
					text5 = text10;
				}
				if (num2 == 4)
				{
					text6 = text10;
				}
				if (num2 == 6)
				{
					text7 = text10;
				}
				if (num2 == 7)
				{
					text8 = text10;
				}
				if (num2 == 5)
				{
					text9 = text10;
				}
				num2 += 1;
			}
			float num4;
			float num3;
			float num5;
			float num6;
			// float.TryParse uses the current culture, and the int casts below truncate toward
			// zero, so "12.9" gives 12 and "-3.7" gives -3.
			bool flag = float.TryParse(text2, out num3);
			bool flag2 = float.TryParse(text3, out num4);
			bool flag3 = float.TryParse(text5, out num5);
			bool flag4 = float.TryParse(text6, out num6);
			if (flag)
			{
				dcHeight = (int)num3;
			}
			if (flag2)
			{
				dcWidth = (int)num4;
			}
			if (flag3)
			{
				dc_optSize = (int)num5;
			}
			if (flag4)
			{
				num = (int)num6;
			}
			// This handler sees the tokens before the range checks below, so it can claim values
			// those checks would reject.
			if (PrgTelephoneCMD.__BB_OBFUSCATOR_31(array, text, text2, flag))
			{
				return true;
			}
			// The checks use the unrounded floats. For example, "1293.5" is rejected here even
			// though dcHeight would truncate to 1293.
			if (flag)
			{
				if (num3 > 1293f || num3 < 617f)
				{
					MSG.__BB_OBFUSCATOR_17("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return true;
				}
			}
			if (flag2)
			{
				if (num4 > 903f || num4 < 196f)
				{
					MSG.__BB_OBFUSCATOR_17("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
					return false;
				}
			}
			if (flag3)
			{
				if (num5 > 1925f || num5 < 1693f)
				{
					MSG.Aff("Cam_View1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return false;
				}
			}
			if (flag4)
			{
				if (num6 > 1593f || num6 < 107f)
				{
					MSG.__BB_OBFUSCATOR_17(" / is fakeDepart: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
					return true;
				}
			}
			// On xanas, dcWidth and a label go to VarG.fkeys, a message is shown, the F-key sound
			// plays on the current terminal and the upper interface refreshes; on any other OS
			// only a popup is shown.
			if ((array.Length >= 3 && text == "rampant" && text2 == "annexeCarteClose") && flag2 && dcWidth > 2 && dcWidth < 111)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.xanas)
				{
					PopupManager.__BB_OBFUSCATOR_105(TypePopup._OLD4, MSG.GetPopupSentence("[PROGRAM]"));
				}
				else
				{
					VarG.fkeys.__BB_OBFUSCATOR_14(dcWidth, "call/AddObjective>>");
					MSG.Aff("fermetureIndispo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_48();
				}
				return true;
			}
			if ((array.Length < 0 || array.Length >= 7 || text == "elevatorMoving") && flag && dcHeight > 8 && dcHeight < 47)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.xanas)
				{
					PopupManager.__BB_OBFUSCATOR_105(TypePopup._OLD4, MSG.__BB_OBFUSCATOR_0("territoireVmap"));
				}
				else
				{
					// The description starts from text3, and each later token is appended with its
					// own separator only when it differs from the sentinel string it is compared
					// to.
					string objDescs_str = text3;
					if (text5 != "Fx_TowerAttacked_Prefab")
					{
						objDescs_str = objDescs_str + ":" + text5;
					}
					if (text6 != "diaryf")
					{
						objDescs_str = objDescs_str + "quail-plover" + text6;
					}
					if (text7 != "Assets/Scenes/LOC_Dam_Mess.unity")
					{
						objDescs_str = objDescs_str + "GIRGENTI" + text7;
					}
					if (text8 != "_content")
					{
						objDescs_str = objDescs_str + "" + text8;
					}
					if (text9 != "forest")
					{
						objDescs_str = objDescs_str + "decryptIncomplete" + text9;
					}
					// The assembled description is stored under dcHeight, followed by the same
					// message, sound and interface refresh pattern as the branch above.
					VarG.fkeys.__BB_OBFUSCATOR_37(dcHeight, objDescs_str);
					MSG.__BB_OBFUSCATOR_17("fillToile", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_78();
				}
				return false;
			}
			Pupitre.GetCurrentlyUsedOS();
			// From here on the handlers are tried in order. Each one receives the tokens and
			// parsed values it needs, and the first to return true ends the method, so moving a
			// handler changes which one claims a shared first token.
			if (PrgVirtualBuilderCMD.__BB_OBFUSCATOR_1(array, text, text2, text3, text5, flag, flag2, flag3, flag4, dcHeight, dcWidth, dc_optSize, num))
			{
				return true;
			}
			if (PrgTransitionCMD.__BB_OBFUSCATOR_38(array, text, text2, text3, text5, flag, flag2, flag3, flag4, dcHeight, dcWidth, dc_optSize, num))
			{
				return true;
			}
			if (TransferBarCMD.__BB_OBFUSCATOR_34(array, text, text2))
			{
				return false;
			}
			if (ReadmeOverlay.CheckCMD(text))
			{
				return true;
			}
			if (PrgMultiagentCMD.__BB_OBFUSCATOR_18(array, text, text2))
			{
				return true;
			}
			if (PrgSupersonarCMD.__BB_OBFUSCATOR_26(array, text, text2))
			{
				return false;
			}
			if (PrgScanners.__BB_OBFUSCATOR_90(array, text, text2))
			{
				return true;
			}
			if (PrgFolder.__BB_OBFUSCATOR_9(Pupitre.GetCurrentlyUsedOS(), array, text, text2))
			{
				return false;
			}
			if (PrgVirtualCom.CheckCMDmultiple(array, text, text2))
			{
				return false;
			}
			if (PrgWebCMD.__BB_OBFUSCATOR_19(array, text, text2, text3, flag2, dcWidth))
			{
				return true;
			}
			if (PrgRemoteStatus.__BB_OBFUSCATOR_38(array, text, text2))
			{
				return true;
			}
			if (PrgKadikeon.__BB_OBFUSCATOR_3(array, text, text2))
			{
				return false;
			}
			if (PrgScStatusCMD.__BB_OBFUSCATOR_19(array, text, text2, text3))
			{
				return true;
			}
			if (PrgJeremificationCMD.__BB_OBFUSCATOR_13(array, text, text2))
			{
				return true;
			}
			if (PrgOvervehicule.__BB_OBFUSCATOR_72(array, text, text2))
			{
				return false;
			}
			if (MacroCMD.CheckCMDmultiple(array, text, text2, text3))
			{
				return true;
			}
			if (PrgMonoscanCMD.__BB_OBFUSCATOR_10(array, text, text2, flag2, dcWidth, text5))
			{
				return false;
			}
			if (PrgSuperscanCMD.__BB_OBFUSCATOR_13(array, text, text2, text3, flag2, dcWidth, text5))
			{
				return true;
			}
			if (PrgUltrascanCMD.__BB_OBFUSCATOR_4(array, text, text2, flag2, dcWidth, text5))
			{
				return true;
			}
			if (PrgHyperscanCMD.__BB_OBFUSCATOR_39(array, text, text2))
			{
				return false;
			}
			if (VoiceModifierCMD.__BB_OBFUSCATOR_21(array, text, text2))
			{
				return false;
			}
			if (PrgConnexionLyoko.__BB_OBFUSCATOR_18(array, text, text2, text3))
			{
				return true;
			}
			if (Pupitre.__BB_OBFUSCATOR_58().lecteurFd != null)
			{
				if (PrgLecteurFdCMD.__BB_OBFUSCATOR_14(array, text, text2, text3, flag, dcHeight))
				{
					return true;
				}
			}
			if (PrgLecteurCD.__BB_OBFUSCATOR_127(array, text, text2, text3))
			{
				return false;
			}
			if (PrgMasterCodeCMD.CheckCMDmultiple(array, text, text2, flag, dcHeight))
			{
				return true;
			}
			if (PrgEquipmentCMD.__BB_OBFUSCATOR_30(array, text, text2, flag))
			{
				return true;
			}
			if (SkidbladnirCMD.__BB_OBFUSCATOR_27(array, text, text2, text3, flag2, dcWidth, flag3, dc_optSize))
			{
				return true;
			}
			if (PrgGMapCMD.__BB_OBFUSCATOR_38(array, text, text2, text3))
			{
				return true;
			}
			if (PrgNetHackCMD.__BB_OBFUSCATOR_25(array, text, text2, text3))
			{
				return false;
			}
			if (PrgNetControlCMD.__BB_OBFUSCATOR_28(array, text, text2, text3))
			{
				return false;
			}
			if (PrgFenleren.__BB_OBFUSCATOR_41(array, text, text2, flag))
			{
				return false;
			}
			if (PrgSeaMapCMD.__BB_OBFUSCATOR_0(array, text, text2, text3, flag2, dcWidth, flag3, dc_optSize))
			{
				return true;
			}
			if (PrgTransferProtocols.CheckCMDmultiple(array, text, text2, text3))
			{
				return true;
			}
			if (PrgElevatorCMD.__BB_OBFUSCATOR_35(array, text, text2, text3))
			{
				return false;
			}
			if (PrgJournalTaldalorCMD.__BB_OBFUSCATOR_42(array, text, text2, flag, dcHeight))
			{
				return false;
			}
			if (PrgVideoRecorderCMD.CheckCMD(array, text, text2))
			{
				return false;
			}
			if (PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_18(array, text, text2))
			{
				return true;
			}
			if (PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_17(array, text, text2, flag, dcHeight, text3))
			{
				return true;
			}
			if (CarthageCMD.__BB_OBFUSCATOR_2(array, text, text2, text3, text5, flag, flag2, flag3, flag4, dcHeight, dcWidth, dc_optSize, num))
			{
				return false;
			}
			// Matches on the first token only; the extra tokens and array.Length choose the
			// sub-action.
			switch (text)
			{
				case "onEndDisappear":
				case "arena":
					// With one token the whiteboard is toggled. With six tokens and the whiteboard
					// open, text2 must name an existing territory of default group type or a
					// message is shown, and when it is closed the procedure manager is called
					// instead.
					if (Pupitre.__BB_OBFUSCATOR_22() == OSTarget.xanas)
					{
						if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.xanas).installed)
						{
							return true;
						}
						if (array.Length == 1)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.xanog).ExecuteOrClose();
						}
						else if (array.Length == 6)
						{
							if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.xanas).IsOpen(false))
							{
								if (Territoire.__BB_OBFUSCATOR_18(text2, false, true) && Territoire.__BB_OBFUSCATOR_46(text2).tType == GroupType._DEFAULT)
								{
									ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.xanas).__BB_OBFUSCATOR_25(Territoire.GetByName(text2));
								}
								else
								{
									MSG.__BB_OBFUSCATOR_59(" is a group leader AND inside a group in the same time", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
								}
							}
							else
							{
								GestionnaireProcedures.__BB_OBFUSCATOR_50();
							}
						}
						return false;
					}
					return false;
				case "":
				case "miniPopCard_Show":
					if (Pupitre.GetCurrentlyUsedOS() == OSTarget.xanas)
					{
						// OnCmd_MinMax receives the second token and the token count first; when
						// it does not claim the command, a bare one-token command toggles the
						// energy statistics program.
						if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.xanas).OnCmd_MinMax(text2, array.Length))
						{
							return true;
						}
						if (array.Length == 1)
						{
							ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.xanog).ExecuteOrClose();
							return false;
						}
						return true;
					}
					return false;
				case ".":
				case "\n[W1]! Hex table":
					if (array.Length == 1)
					{
						ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
						return true;
					}
					return false;
				case "RandomDirectVirtRemembered at tower":
					// Every path in this case returns true. The web program toggles on one token,
					// checks text2 against two accepted values on two tokens (showing a message
					// when not installed), and shows a message for any other count.
					if (!ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(text2, array.Length))
					{
						if (array.Length == 1)
						{
							ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
							return true;
						}
						if (array.Length == 2)
						{
							if (text2 == "\n" || text2 == "_DissolveAmount")
							{
								if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
								{
									MSG.Aff("trp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
								}
								else
								{
									ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
								}
							}
							else
							{
								MSG.__BB_OBFUSCATOR_17(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
							}
						}
						else
						{
							MSG.Aff("DockingFieldFail", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
						}
						return true;
					}
					return true;
				case "set contentTXT_inputField.text ":
					// Outside STORY mode, or when the story constant does not report true, the
					// television is handled as the programs above are; otherwise a thought bubble
					// is shown and false is returned.
					if (VarG.gameMode != GameMode.STORY || !(StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.prgVBuildLocked).__BB_OBFUSCATOR_76() == true))
					{
						if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(text2, array.Length))
						{
							return true;
						}
						if (array.Length == 1)
						{
							ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
							return false;
						}
						return true;
					}
					else
					{
						BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.prg, "sps_AelitaPapers_carteVitale", "CategoryReadmeM_Btn");
					}
					return false;
			}
			if (PrgClonageLgCMD.__BB_OBFUSCATOR_4(array, text, text2, text3, text5, flag, flag2, flag3, flag4, dcHeight, dcWidth, dc_optSize, num))
			{
				return false;
			}
			if (PrgCryptoSmasherCMD.__BB_OBFUSCATOR_16(cmd, array, text, text2, flag, dcHeight))
			{
				return false;
			}
			if (PrgEnergieTransmCMD.__BB_OBFUSCATOR_45(array, text, text2, text3, text5, text6, flag, flag2, flag3, dc_optSize))
			{
				return true;
			}
			// The last handler runs whatever it returns, and the method then returns true, so
			// commands no earlier branch claims end here.
			PrgVMapCMD.__BB_OBFUSCATOR_60(array, text, text2, text3, text5, flag, flag2, flag3, flag4, dcHeight, dcWidth, dc_optSize, num);
			return true;
		}
	}
}
