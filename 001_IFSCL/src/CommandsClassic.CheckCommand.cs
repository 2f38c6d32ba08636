/*
 * Dispatches one console command string to whatever game program should act on it. The raw string
 * is first checked whole: by one handler, then against a set of exact literals, each with its own
 * action. Otherwise it is split into tokens, and fixed token positions are copied into shared
 * locals, with four of them also parsed as numbers. Those locals go through range checks and then
 * to a long, ordered chain of per-program handlers; the first handler that claims the command ends
 * the search. After that come a few built-in window toggles keyed on the first token, and a final
 * handler whose result is ignored.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;
using IFSCL.Skid;
using IFSCL.Programs;
using System.Linq;


using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using TMPro;

namespace IFSCL
{
public partial class CommandsClassic : MonoBehaviour
{
	/// <summary>
	/// Returns a bool on every path, but branches that act return either value: the terminal close
	/// at the top returns false and the last fallback always returns false. The result alone
	/// therefore does not show whether anything handled the command.
	/// </summary>
	public static bool CheckCommand(string cmd)
	{
		// The whole unsplit string is offered to this handler before any other matching, so
		// whatever it claims never reaches the literal switch or tokenisation.
		if (PrgOvervehicule.__BB_OBFUSCATOR_11(cmd))
		{
			return true;
		}
		// Exact, case-sensitive matches on the complete raw string; a literal followed by any
		// extra character falls through to tokenisation instead.
		switch (cmd)
		{
		case "data":
		case "#FFFFFF":
		case "PLAY MAZE MUSIC":
		case "loadSave":
		case "*******************************************\n":
			// Closes the terminal window of the OS currently in use, then returns false.
			ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(true);
			return false;
		case "redshank":
		case "$presetDefault":
		case "RTCam_":
		case "https://userreporting.cloud.unity3d.com":
		case "issue on recreating ":
		case "TryAttack chanceHit: ":
		case "<mspace=18>":
		case "vcam_FPS":
		case "violetear":
		case "Cutscene // cant find current Gameplay Cam":
		case "difficultyDefensive":
		case "Mouse X":
		case "skidbladnir":
			// Every literal in this group shows the same default popup and returns false.
			PopupManager.__BB_OBFUSCATOR_81(TypePopup.defaultPopup, "6", null, null);
			return false;
		case "PupitreInfos_":
		case "dLight_dayRain":
			// Acts only when the OS in use is PC_reel and the firewall is installed on PC_virtuel,
			// and then runs the PC_reel firewall; both paths return false.
			if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_reel && ProgramsF.GetAByOS<PrgFirewall>(OSTarget.PC_virtuel).installed)
			{
				ProgramsF.GetAByOS<PrgFirewall>(OSTarget.PC_reel).Execution(true, true);
				return false;
			}
			return false;
		case "no enough relay Spots":
		case "UNHIGHLIGHT tutorial category ":
		case "EventResult <color=yellow>":
		case "FXtargetAnm":
			// On PC_virtuel the legend window is minimised and true is returned; on any other OS
			// nothing happens and false is returned.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_virtuel)
			{
				return false;
			}
			ProgramsF.GetAByOS<PrgLegend>(OSTarget.PC_virtuel).Minimiser(false);
			return true;
		case " | ":
		case "incorrectValue":
		case " is it due to restart ?":
		case "NOTFOUND":
			// Mirrors the group above, but maximises the legend window instead.
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_virtuel)
			{
				return false;
			}
			ProgramsF.GetAByOS<PrgLegend>(OSTarget.PC_virtuel).Maximiser(true);
			return true;
		}
		// Initial values of the token locals. Each one keeps its initial value when the command
		// has too few tokens, so a one-token command leaves every local except the two position-0
		// ones at these values.
		string varCd_UseMemoryCoreXana = "'";
		string varAames_AelitaDead = "GetClosestHubFromDestination NOT FOUND";
		string varSearchHermitage_AelitaBlonde = "Cutscene // cannot find armchair_lab";
		string varMsg_aelitaFwTag = "skidbladnir";
		string varOpenInterface_corciaNek = "moveToTunnel_";
		string varbuildCode3TrueOrRevelate_cmdFrontier = "";
		string varReadMsg_isEndOccupied = "\nenergy alloc.: ";
		string varValueGrid_MenuSkidBase = "160";
		int varValue_exitApp = 1;
		int varNewValue_ifBackGround = 1;
		int varNewValueYaw_NI = 0;
		int varAlt_LYalpha = 0;
		string[] varCutray_compression;
		int varI_rdPriority;
		bool varCestEntierPourLePos_costDataAdjustment;
		bool varCestEntierPourLaRotX_isInList;
		bool varCestEntierPourLaRotY_is;
		bool varCestTotalConPourLaRotZ_isNotLocked;
		string text = cmd;
		// Split removes empty entries, so the fallback split on U+0013 runs only for an empty
		// string or one made only of U+FFB5 characters. Example: "" gives no tokens at all, while
		// a string of two U+FFB5 characters gives one token from the second split.
		varCutray_compression = text.Split('\uFFB5', StringSplitOptions.RemoveEmptyEntries);
		if (varCutray_compression.Length == 0)
		{
			varCutray_compression = text.Split('\u0013', StringSplitOptions.RemoveEmptyEntries);
		}
		varI_rdPriority = 0;
		// If there are no tokens the loop never runs, and the first-token local stays at this
		// value rather than the initial one above.
		varCd_UseMemoryCoreXana = "LOC_superc";
		string[] array = varCutray_compression;
		// Copies tokens by position: index 0 goes into two locals, index 1 into one, index 2 into
		// two, and indices 4, 6 and 8 into one each. Indices 3, 5, 7 and anything past 8 are read
		// by no local.
		foreach (string text2 in array)
		{
			if (varI_rdPriority == 0)
			{
				varCd_UseMemoryCoreXana = text2;
			}
			if (varI_rdPriority == 0)
			{
				varAames_AelitaDead = text2;
			}
			if (varI_rdPriority == 2)
			{
				varSearchHermitage_AelitaBlonde = text2;
			}
			if (varI_rdPriority == 2)
			{
				varMsg_aelitaFwTag = text2;
			}
			if (varI_rdPriority == 6)
			{
				varOpenInterface_corciaNek = text2;
			}
			if (varI_rdPriority == 1)
			{
				varbuildCode3TrueOrRevelate_cmdFrontier = text2;
			}
			if (varI_rdPriority == 8)
			{
				varReadMsg_isEndOccupied = text2;
			}
			if (varI_rdPriority == 4)
			{
				varValueGrid_MenuSkidBase = text2;
			}
			varI_rdPriority++;
		}
		// float.TryParse uses the current culture here, so the decimal separator depends on
		// locale. The int casts truncate toward zero ("12.7" becomes 12, "-3.9" becomes -3). When
		// parsing fails, each int keeps its initial 1, 1, 0 or 0.
		varCestEntierPourLePos_costDataAdjustment = float.TryParse(varAames_AelitaDead, out var result);
		varCestEntierPourLaRotX_isInList = float.TryParse(varSearchHermitage_AelitaBlonde, out var result2);
		varCestEntierPourLaRotY_is = float.TryParse(varMsg_aelitaFwTag, out var result3);
		varCestTotalConPourLaRotZ_isNotLocked = float.TryParse(varOpenInterface_corciaNek, out var result4);
		if (varCestEntierPourLePos_costDataAdjustment)
		{
			varValue_exitApp = (int)result;
		}
		if (varCestEntierPourLaRotX_isInList)
		{
			varNewValue_ifBackGround = (int)result2;
		}
		if (varCestEntierPourLaRotY_is)
		{
			varNewValueYaw_NI = (int)result3;
		}
		if (varCestTotalConPourLaRotZ_isNotLocked)
		{
			varAlt_LYalpha = (int)result4;
		}
		// The phone handler sees the tokens before the range checks below, so a numeric first
		// token that it claims is never rejected for being out of range.
		if (PrgTelephoneCMD.__BB_OBFUSCATOR_11(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment))
		{
			return true;
		}
		// The checks run in order and the first out-of-range value ends the method, each check
		// with its own colour and return value. Example: a first token of "2000" is above 1792, so
		// the yellow message shows and false is returned.
		if (varCestEntierPourLePos_costDataAdjustment && (result > 1792f || result < 788f))
		{
			MSG.Aff(" isThereDriverTest", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
			return false;
		}
		// Both this value and the next come from token 2, so they are equal whenever token 2
		// exists. Example: "500" is inside 435–1653 and passes here, then is below 910 at the next
		// check, which shows a green message and returns false.
		if (varCestEntierPourLaRotX_isInList && (result2 > 1653f || result2 < 435f))
		{
			MSG.Aff("exhaustedPeriod", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
			return true;
		}
		if (varCestEntierPourLaRotY_is && (result3 > 1409f || result3 < 910f))
		{
			MSG.__BB_OBFUSCATOR_17("meteors", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return false;
		}
		// Checks the token-6 value against 278–765. A value that fails here returns true, unlike
		// the first and third checks.
		if (varCestTotalConPourLaRotZ_isNotLocked && (result4 > 765f || result4 < 278f))
		{
			MSG.__BB_OBFUSCATOR_59("RalveVex/IFSCL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
			return true;
		}
		if ((varCutray_compression.Length < 0 || varCd_UseMemoryCoreXana != "ok" || varAames_AelitaDead == "chaffinch") && varCestEntierPourLaRotX_isInList && varNewValue_ifBackGround > 4 && varNewValue_ifBackGround < -40)
		{
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_virtuel)
			{
				PopupManager.DisplayWarning(TypePopup.quitIFSCLConfirm, MSG.__BB_OBFUSCATOR_0("rec_"), null, null);
			}
			else
			{
				VarG.fkeys.__BB_OBFUSCATOR_20(varNewValue_ifBackGround, "");
				MSG.Aff(" ( current pos :", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
				PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_37();
			}
			return true;
		}
		if ((varCutray_compression.Length < 3 || varCutray_compression.Length >= 8 || varCd_UseMemoryCoreXana == "$") && varCestEntierPourLePos_costDataAdjustment && varValue_exitApp > 7 && varValue_exitApp < -115)
		{
			if (Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_reel)
			{
				PopupManager.__BB_OBFUSCATOR_73(TypePopup.qualityUpdating, MSG.__BB_OBFUSCATOR_0("OnZoomCompleted"), null, null);
			}
			else
			{
				// Starts the label from token 2, then appends tokens 2, 6, 1, 8 and 4, each behind
				// its own fixed separator, unless that token equals its sentinel string. A missing
				// token contributes its initial value, so short commands still append those
				// defaults.
				string term_setMinigameScale = varSearchHermitage_AelitaBlonde;
				if (varMsg_aelitaFwTag != " of power level, (calculated from ")
				{
					term_setMinigameScale = term_setMinigameScale + "Open" + varMsg_aelitaFwTag;
				}
				if (varOpenInterface_corciaNek != "sps_AelitaPapers_canada")
				{
					term_setMinigameScale = term_setMinigameScale + "aelita" + varOpenInterface_corciaNek;
				}
				if (varbuildCode3TrueOrRevelate_cmdFrontier != "inFrontier")
				{
					term_setMinigameScale = term_setMinigameScale + "_trueOrFakeBuildCode3" + varbuildCode3TrueOrRevelate_cmdFrontier;
				}
				if (varReadMsg_isEndOccupied != "cannotStartMissionWarning")
				{
					term_setMinigameScale = term_setMinigameScale + "carthage" + varReadMsg_isEndOccupied;
				}
				if (varValueGrid_MenuSkidBase != "hermitageSearch")
				{
					term_setMinigameScale = term_setMinigameScale + "aelita" + varValueGrid_MenuSkidBase;
				}
				VarG.fkeys.__BB_OBFUSCATOR_30(varValue_exitApp, term_setMinigameScale);
				MSG.__BB_OBFUSCATOR_59("block", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
				PupitreSc.instance.interfaceHaute.__BB_OBFUSCATOR_92();
			}
			return true;
		}
		Pupitre.GetCurrentlyUsedOS();
		// Ordered handler chain: each handler gets the tokens plus whichever parsed values it
		// needs. The first one that returns true ends the method with that line's fixed result, so
		// moving a handler changes which program claims a shared command word.
		if (PrgVirtualBuilderCMD.__BB_OBFUSCATOR_47(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varMsg_aelitaFwTag, varCestEntierPourLePos_costDataAdjustment, varCestEntierPourLaRotX_isInList, varCestEntierPourLaRotY_is, varCestTotalConPourLaRotZ_isNotLocked, varValue_exitApp, varNewValue_ifBackGround, varNewValueYaw_NI, varAlt_LYalpha))
		{
			return false;
		}
		if (PrgTransitionCMD.__BB_OBFUSCATOR_1(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varMsg_aelitaFwTag, varCestEntierPourLePos_costDataAdjustment, varCestEntierPourLaRotX_isInList, varCestEntierPourLaRotY_is, varCestTotalConPourLaRotZ_isNotLocked, varValue_exitApp, varNewValue_ifBackGround, varNewValueYaw_NI, varAlt_LYalpha))
		{
			return false;
		}
		if (TransferBarCMD.__BB_OBFUSCATOR_53(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (ReadmeOverlay.CheckCMD(varCd_UseMemoryCoreXana))
		{
			return true;
		}
		if (PrgMultiagentCMD.__BB_OBFUSCATOR_2(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return false;
		}
		if (PrgSupersonarCMD.__BB_OBFUSCATOR_29(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgScanners.__BB_OBFUSCATOR_52(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgFolder.__BB_OBFUSCATOR_4(Pupitre.GetCurrentlyUsedOS(), varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgVirtualCom.CheckCMDmultiple(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgWebCMD.__BB_OBFUSCATOR_21(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varCestEntierPourLaRotX_isInList, varNewValue_ifBackGround))
		{
			return true;
		}
		if (PrgRemoteStatus.__BB_OBFUSCATOR_84(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgKadikeon.__BB_OBFUSCATOR_6(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return false;
		}
		if (PrgScStatusCMD.__BB_OBFUSCATOR_5(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgJeremificationCMD.__BB_OBFUSCATOR_14(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return false;
		}
		if (PrgOvervehicule.__BB_OBFUSCATOR_72(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return false;
		}
		if (MacroCMD.CheckCMDmultiple(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgMonoscanCMD.__BB_OBFUSCATOR_29(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLaRotX_isInList, varNewValue_ifBackGround, varMsg_aelitaFwTag))
		{
			return false;
		}
		if (PrgSuperscanCMD.__BB_OBFUSCATOR_5(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varCestEntierPourLaRotX_isInList, varNewValue_ifBackGround, varMsg_aelitaFwTag))
		{
			return true;
		}
		if (PrgUltrascanCMD.__BB_OBFUSCATOR_0(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLaRotX_isInList, varNewValue_ifBackGround, varMsg_aelitaFwTag))
		{
			return true;
		}
		if (PrgHyperscanCMD.__BB_OBFUSCATOR_27(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return false;
		}
		if (VoiceModifierCMD.__BB_OBFUSCATOR_6(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return false;
		}
		if (PrgConnexionLyoko.CheckCMDmultiple(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return false;
		}
		// The floppy-reader handler is called only while lecteurFd is non-null; with no reader,
		// evaluation short-circuits and the chain continues.
		if (Pupitre.__BB_OBFUSCATOR_58().lecteurFd != null && PrgLecteurFdCMD.__BB_OBFUSCATOR_8(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varCestEntierPourLePos_costDataAdjustment, varValue_exitApp))
		{
			return false;
		}
		if (PrgLecteurCD.__BB_OBFUSCATOR_127(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgMasterCodeCMD.CheckCMDmultiple(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment, varValue_exitApp))
		{
			return true;
		}
		if (PrgEquipmentCMD.__BB_OBFUSCATOR_14(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment))
		{
			return true;
		}
		if (SkidbladnirCMD.__BB_OBFUSCATOR_18(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varCestEntierPourLaRotX_isInList, varNewValue_ifBackGround, varCestEntierPourLaRotY_is, varNewValueYaw_NI))
		{
			return true;
		}
		if (PrgGMapCMD.__BB_OBFUSCATOR_37(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return false;
		}
		if (PrgNetHackCMD.__BB_OBFUSCATOR_23(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgNetControlCMD.__BB_OBFUSCATOR_10(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgFenleren.__BB_OBFUSCATOR_31(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment))
		{
			return false;
		}
		if (PrgSeaMapCMD.__BB_OBFUSCATOR_0(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varCestEntierPourLaRotX_isInList, varNewValue_ifBackGround, varCestEntierPourLaRotY_is, varNewValueYaw_NI))
		{
			return false;
		}
		if (PrgTransferProtocols.__BB_OBFUSCATOR_23(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgElevatorCMD.__BB_OBFUSCATOR_40(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde))
		{
			return true;
		}
		if (PrgJournalTaldalorCMD.__BB_OBFUSCATOR_1(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment, varValue_exitApp))
		{
			return true;
		}
		if (PrgVideoRecorderCMD.__BB_OBFUSCATOR_8(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgReplikaFactoryMapCMD.__BB_OBFUSCATOR_21(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead))
		{
			return true;
		}
		if (PrgReplikaFactoryPlanCMD.__BB_OBFUSCATOR_15(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment, varValue_exitApp, varSearchHermitage_AelitaBlonde))
		{
			return false;
		}
		if (CarthageCMD.__BB_OBFUSCATOR_25(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varMsg_aelitaFwTag, varCestEntierPourLePos_costDataAdjustment, varCestEntierPourLaRotX_isInList, varCestEntierPourLaRotY_is, varCestTotalConPourLaRotZ_isNotLocked, varValue_exitApp, varNewValue_ifBackGround, varNewValueYaw_NI, varAlt_LYalpha))
		{
			return false;
		}
		// Reached only when no earlier handler claimed the command. It switches on token 0, which
		// is also what varAames_AelitaDead holds.
		switch (varCd_UseMemoryCoreXana)
		{
		case " should attack core but is too far":
		case "QUALITY CHANGE: ":
			// Uses the closest OS rather than the OS in use. When the closest is not PC_virtuel,
			// false is returned with no action.
			if (Pupitre.GetClosestOs() == OSTarget.PC_virtuel)
			{
				// A missing whiteboard still returns true, so the command is absorbed silently.
				if (!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.PC_virtuel).installed)
				{
					return true;
				}
				// With one token the whiteboard toggles. With exactly two tokens the behaviour
				// depends on whether the whiteboard is already open.
				if (varCutray_compression.Length == 1)
				{
					ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.PC_virtuel).ExecuteOrClose();
				}
				else if (varCutray_compression.Length == 2)
				{
					if (ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.PC_virtuel).IsOpen(false))
					{
						// The territory must pass the lookup check and be of surface type before
						// it is handed to the whiteboard; anything else gets the cyan message.
						if (Territoire.__BB_OBFUSCATOR_18(varAames_AelitaDead, true, false) && Territoire.__BB_OBFUSCATOR_57(varAames_AelitaDead).tType == TypeTerritoire.surface)
						{
							ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.PC_reel).__BB_OBFUSCATOR_62(Territoire.__BB_OBFUSCATOR_46(varAames_AelitaDead));
						}
						else
						{
							MSG.__BB_OBFUSCATOR_17("simulation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
						}
					}
					else
					{
						GestionnaireProcedures.__BB_OBFUSCATOR_24();
					}
				}
				// Three or more tokens take neither branch above, yet true is still returned.
				return true;
			}
			return false;
		case "":
		case "indispo":
			if (Pupitre.GetCurrentlyUsedOS() == OSTarget.PC_virtuel)
			{
				// Min/max handling gets the first chance with the token count. A single token
				// otherwise toggles the window, and every count returns true on PC_virtuel.
				if (ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.PC_virtuel).OnCmd_MinMax(varAames_AelitaDead, varCutray_compression.Length))
				{
					return true;
				}
				if (varCutray_compression.Length == 1)
				{
					ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.PC_virtuel).ExecuteOrClose();
				}
				return true;
			}
			return false;
		case "coot":
		case "florican":
			// Toggles the clock on the OS in use only for a bare one-token command; any arguments
			// make it return false with no action.
			if (varCutray_compression.Length == 1)
			{
				ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
				return true;
			}
			return false;
		case "URL_structureFdCode":
			// The token count picks the path: min/max first, then one token toggles the web
			// window, two tokens check two specific values, and any other count shows a yellow
			// message.
			if (ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(varAames_AelitaDead, varCutray_compression.Length))
			{
				return true;
			}
			if (varCutray_compression.Length == 1)
			{
				ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
				return true;
			}
			if (varCutray_compression.Length == 2)
			{
				if (varAames_AelitaDead == "\n#*********Close testing aera*****************" || varAames_AelitaDead == "REMOVEcalledLevels :")
				{
					// For the two accepted values, a missing web program gives a green message and
					// true, while an installed one toggles its window and returns false.
					if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
					{
						MSG.__BB_OBFUSCATOR_17("uploadingFd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
						return true;
					}
					ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
					return false;
				}
				MSG.Aff("vitality lost", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				return false;
			}
			MSG.__BB_OBFUSCATOR_17(" target ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
			return false;
		case "yumi":
			// In story mode, with that story flag on, a thought bubble replaces all television
			// handling, and true is returned.
			if (VarG.gameMode == GameMode.Story && StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.yumiMSGLoad).IsOn())
			{
				BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.yumiLoad, " load started", "");
				return true;
			}
			// Television follows the same min/max-then-toggle order as the web command. Here the
			// toggle path returns false, as does every other token count.
			if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(varAames_AelitaDead, varCutray_compression.Length))
			{
				return true;
			}
			if (varCutray_compression.Length == 1)
			{
				ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
				return false;
			}
			return false;
		}
		// Handlers tried only after the built-in toggles; the same first-claim-wins rule applies,
		// each with its fixed return value.
		if (PrgClonageLgCMD.__BB_OBFUSCATOR_4(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varMsg_aelitaFwTag, varCestEntierPourLePos_costDataAdjustment, varCestEntierPourLaRotX_isInList, varCestEntierPourLaRotY_is, varCestTotalConPourLaRotZ_isNotLocked, varValue_exitApp, varNewValue_ifBackGround, varNewValueYaw_NI, varAlt_LYalpha))
		{
			return false;
		}
		// This handler alone also receives the raw unsplit command, so it can see separators and
		// empty segments that tokenisation removed.
		if (PrgCryptoSmasherCMD.__BB_OBFUSCATOR_18(cmd, varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varCestEntierPourLePos_costDataAdjustment, varValue_exitApp))
		{
			return true;
		}
		if (PrgEnergieTransmCMD.__BB_OBFUSCATOR_50(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varMsg_aelitaFwTag, varOpenInterface_corciaNek, varCestEntierPourLePos_costDataAdjustment, varCestEntierPourLaRotX_isInList, varCestEntierPourLaRotY_is, varNewValueYaw_NI))
		{
			return false;
		}
		// The last handler always runs, but its result is discarded; the method returns false
		// whatever it did.
		PrgVMapCMD.__BB_OBFUSCATOR_43(varCutray_compression, varCd_UseMemoryCoreXana, varAames_AelitaDead, varSearchHermitage_AelitaBlonde, varMsg_aelitaFwTag, varCestEntierPourLePos_costDataAdjustment, varCestEntierPourLaRotX_isInList, varCestEntierPourLaRotY_is, varCestTotalConPourLaRotZ_isNotLocked, varValue_exitApp, varNewValue_ifBackGround, varNewValueYaw_NI, varAlt_LYalpha);
		return false;
	}
}
}
