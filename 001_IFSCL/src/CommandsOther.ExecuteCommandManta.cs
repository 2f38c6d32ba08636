/*
 * Maps a typed command string to a fixed on-screen response and reports whether the command was
 * recognized. A single switch matches cmd against exact string labels. Most cases pass one fixed
 * text, a colour and a display target (central view or console) to MSG.AffMultiple_OnCurrent. A
 * few cases first check game state: the game mode, the lock on the manta Holovis file, or the
 * result of Skidbladnir.TryExecute. The returned bool is true when nothing matched or a
 * precondition failed, so callers treat false as handled.
 */
using System.Linq;
using UnityEngine;

namespace IFSCL
{
    public class CommandsOther : MonoBehaviour
    {
		/// <summary>
		/// Static, so callers need no component instance. The result is inverted from a "success"
		/// flag: true means unknown, and false means a response was shown.
		/// </summary>
		public static bool ExecuteCommand(string cmd)
		{
			// Starts false, so every case that reaches its break without setting this counts as
			// handled, including cases that only print a message.
			bool unknown = false;
			// C# string switches compare ordinally and are case-sensitive. For example, "F" goes
			// to the shutter group and "f" to the long time-speed message, so the two are
			// different commands. A null cmd matches no label and falls to default.
			switch (cmd)
			{
			case "":
			case "common":
			case "_DissolveAmount":
			case "Fx_BlipLife":
			case " | charCount=":
			case "DoUnLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>":
			case ": <color=#799AB0>999+</color>\n":
				// These seven labels share one body that only runs in GameMode.Custom. In any
				// other mode they are reported as unknown, just like an unmatched command.
				if (VarG.gameMode == GameMode.Custom)
				{
					// The cipher flag is cleared before RefreshDisplay is called, so the
					// television refresh runs with the flag already off. Swapping the two calls
					// would refresh with the old value.
					VarG.cipher = false;
					AbstractWorld.Television3D.Instance.RefreshDisplay();
					MSG.AffMultiple_OnCurrent("LOC_Scanners", MSGcolor.blue, OSTarget.VisualCentralOnly);
				}
				else
				{
					// Reporting unknown here makes the command look nonexistent outside custom
					// mode, rather than giving a mode-specific error.
					unknown = true;
				}
				break;
			case "</color>":
			case " as manual (or rttp) | isStorySkip = ":
			case "succeded":
				// While the manta Holovis file is locked, a single red line goes to the console
				// and the case breaks early. unknown stays false, so a locked attempt still counts
				// as handled, and the refreshes below are skipped.
				if (HolovisFile.Get(HolovisType.manta).locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" couldn't be found for  "), MSGcolor.red, OSTarget.VisualConsoleOnly);
					break;
				}
				// The three diary lines go to the console in this order, alternating blue, red,
				// blue. Each text first passes through MSG.GetDalrenorDiary before display.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("{0:0000} | {1:0000}"), MSGcolor.blue, OSTarget.VisualConsoleOnly);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("limpkin"), MSGcolor.red, OSTarget.VisualConsoleOnly);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("#9DF89B"), MSGcolor.blue, OSTarget.VisualConsoleOnly);
				// These three refreshes run only on the unlocked path, after the messages are
				// queued. They affect the game manager, the TTA text and the central pulse
				// displayables.
				LocDisplayableREF.GetGameManager(LocDisplayable.GameManager).Refresh();
				LocDisplayableREF.GetText(LocDisplayable.TTA_Text).Refresh();
				LocDisplayableREF.GetPulse(LocDisplayable.CentralPulse).Refresh();
				break;
			// From here on, each case ignores game state and always returns false. Only the text,
			// the colour and the choice of VisualCentralOnly or VisualConsoleOnly differ.
			case "SetInDevirt ":
				MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "<color=red>Error loading info</red>":
				MSG.AffMultiple_OnCurrent("menu", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "operationAlreadyStarted":
				MSG.AffMultiple_OnCurrent("flameback", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "#8ADDE3":
				// An empty text is still sent, so the command is recognized even though nothing
				// readable is printed.
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case " FADE TYPE = ":
			case "(<img>[\\s\\S]+?<\\/img>)":
				MSG.AffMultiple_OnCurrent("scrubbird", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			// Six labels share one response. Adding a label to a shared group changes the output
			// for that label only if the group's single call is edited.
			case "spatuletail":
			case "SkidMergedArmsUnlocked":
			case "obj_bridgeFactory_from_city":
			case "pasVirt":
			case "diarykawa":
			case "close":
				MSG.AffMultiple_OnCurrent("bleu_", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "shortcut12":
				MSG.AffMultiple_OnCurrent("kankrelat", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "loadSave":
				MSG.AffMultiple_OnCurrent("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case " )":
			case "PP":
				// Two labels lead here; like the other fixed cases, the text sent does not depend
				// on which label matched.
				MSG.AffMultiple_OnCurrent("VarG.fkeys still NULL, majnames called too soon", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case " ":
				MSG.AffMultiple_OnCurrent("mountain", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "dnaBeingRepaired":
				MSG.AffMultiple_OnCurrent("mixamorig:Hips", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "meduse":
				MSG.AffMultiple_OnCurrent("RTS CAMERA FOLLOW HELPER ISSUE", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case " not found":
				MSG.AffMultiple_OnCurrent("carthage", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "_Origin":
				MSG.AffMultiple_OnCurrent("_ColorNew", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case " in ":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "FXtargetAnm":
				MSG.AffMultiple_OnCurrent("no more debug step after that", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "set year = ":
				MSG.AffMultiple_OnCurrent("NOTFOUND tv", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "xanaAI player range: way too far : ":
				MSG.AffMultiple_OnCurrent("starling", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "SittingTalking":
				MSG.AffMultiple_OnCurrent("autosaveStory", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "cryptoStarted":
				MSG.AffMultiple_OnCurrent("aide", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "_DissolveDistance":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "callAnimPriseControleON":
				MSG.AffMultiple_OnCurrent("- ", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			// A string can appear both as a label and as a displayed text elsewhere (compare the "
			// not found" case). Typing the displayed text runs its own case, not the one that
			// printed it.
			case "carthage":
				MSG.AffMultiple_OnCurrent("S", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "login":
				MSG.AffMultiple_OnCurrent("AP_PV_AnimBitmap_", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "stop":
				MSG.AffMultiple_OnCurrent("Shrink", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "elevator":
				MSG.AffMultiple_OnCurrent("none</color> | ", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "Try Awake CameraBrain of scene (":
				MSG.AffMultiple_OnCurrent("cannot find REF ", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "Filtre End Transition called - withResults: ":
				MSG.AffMultiple_OnCurrent("legende", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "J":
			case "seedeater":
				MSG.AffMultiple_OnCurrent("Asset for ", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "pod not found":
				MSG.AffMultiple_OnCurrent("crd", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "SetTpsUserControl ":
			case "START MISSION":
			case "digitalcostume":
				MSG.AffMultiple_OnCurrent("\n<size=13>[", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "ulrich":
				MSG.AffMultiple_OnCurrent("- ", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case " | ":
				MSG.AffMultiple_OnCurrent("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "[QUEST]":
				MSG.AffMultiple_OnCurrent("CancelBurning", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "camPosStart":
				MSG.AffMultiple_OnCurrent("cartescann - OnOpenFinished for NULL LW", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case ".json":
				MSG.AffMultiple_OnCurrent("AffNotFilledBlue_AndSet", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "generate code issues of ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "skidEmbarquement_":
				MSG.AffMultiple_OnCurrent("comGaugeAnm", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "takahē":
				MSG.AffMultiple_OnCurrent("{0:000}", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "rev ":
				MSG.AffMultiple_OnCurrent(" (inNavskid!)", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "query_SkidReplika_Pos":
			case "TryAdd GameObjective ":
				MSG.AffMultiple_OnCurrent(">>>>>>>TargetSkid", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			// Single-letter labels are matched exactly. "J" and "F" in upper case land in their
			// groups, while "f" lands in the group at the end of the switch.
			case "F":
			case "shutter":
				MSG.AffMultiple_OnCurrent("william", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "URL_planCodeSession":
			case "line withoutIssue: '":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "pupitreScBootNeeded":
			case "crbTXT_idle":
				MSG.AffMultiple_OnCurrent("researchXInProgress", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "#DC3C46":
			case "uploadingFd":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "transm":
			case "manta":
				MSG.AffMultiple_OnCurrent("territoire", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "langage ":
				MSG.AffMultiple_OnCurrent("textUpdate error: btnArray undefined ", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "Physics.UpdateBodies":
				MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "noScann":
			case "AP_PV_AnimBitmap_33":
				MSG.AffMultiple_OnCurrent(" / is fakeDepart: ", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "bushtit":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "goldcrest":
				MSG.AffMultiple_OnCurrent("connexionLyoko", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "on teleport player : nearest node not not found":
				MSG.AffMultiple_OnCurrent("skid", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "exe":
			// "0%" shares its response with "exe", sending the red text to the console only.
			case "0%":
				MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "it":
				MSG.AffMultiple_OnCurrent("_", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "IsEditor":
				MSG.AffMultiple_OnCurrent("Task_LOAD - ScCircuitConfig COMPLETE: ", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "NOTFOUND":
				MSG.AffMultiple_OnCurrent("ProcessFrame ", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "osToolbarScaleUp":
				MSG.AffMultiple_OnCurrent("SetXanaColor", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "NO SECTOR FOUND (even destroyed one) TO EMERGE from":
				MSG.AffMultiple_OnCurrent(" is outside the bounds of block CodeContent - total lines (", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "blocFutureFlash":
				MSG.AffMultiple_OnCurrent("programInstalableDESCR", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "refLyokolife for ":
				MSG.AffMultiple_OnCurrent("<color=grey>> ", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "-":
				MSG.AffMultiple_OnCurrent("_Interpolation", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "procedure":
				MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "white-eye":
				MSG.AffMultiple_OnCurrent("SetSpeed at 1", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			case "dnaAnalysisIdle":
				MSG.AffMultiple_OnCurrent("UNKNOWN", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			// This pair sends one long blue console message. Neither label changes time speed
			// here; only the text is shown.
			case "lwWillBeLostOnLeavingReplika":
			case "f":
				MSG.AffMultiple_OnCurrent("fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)", MSGcolor.blue, OSTarget.VisualConsoleOnly);
				break;
			case "Stick2_Y":
				MSG.AffMultiple_OnCurrent("TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active", MSGcolor.red, OSTarget.VisualConsoleOnly);
				break;
			case "vmap.":
				MSG.AffMultiple_OnCurrent("*", MSGcolor.red, OSTarget.VisualCentralOnly);
				break;
			case "aucune ordre de déplacement dans la direction actuelle de l'élévateur, on l'envoie dans la direction inverse":
				MSG.AffMultiple_OnCurrent(" being destroyed", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			// "[X]" is a label here and also the text printed by the "procedure" case. Entering
			// that printed text therefore triggers a different response.
			case "[X]":
				MSG.AffMultiple_OnCurrent("hopperStateDisappear", MSGcolor.blue, OSTarget.VisualCentralOnly);
				break;
			// These labels defer to the Skidbladnir singleton. Its TryExecute result alone decides
			// the return value, and no message is sent from this method either way.
			case "repop on ":
			case "_IgnoreTimescale":
				// A false result from TryExecute is folded into unknown. Callers cannot tell a
				// failed execution from an unrecognized command.
				if (!Skid.Skidbladnir.instance.TryExecute())
				{
					unknown = true;
				}
				break;
			// Any command not listed, including null, ends here with no message and returns true.
			default:
				unknown = true;
				break;
			}
			// A single return point: every path sets or leaves unknown and then breaks to here.
			// The early break in the manta case also passes through this line.
			return unknown;
		}
    }
}
