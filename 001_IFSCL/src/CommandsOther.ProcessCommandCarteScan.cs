/*
 * Maps exact command strings to fixed on-screen messages, and for a few commands also changes game
 * state. ProcessCommand compares the input against literals in one if/else chain, and the matching
 * branch sends text through MSG.AffMultiple_OnCurrent with a colour and a target, either the
 * screen in use or every screen. Two branches check shared state before acting: one reads
 * VarG.gameMode before clearing VarG.cipher and refreshing the television, the other reads the
 * lock on the scanner file before updating three map entries. The last branch asks the Skidbladnir
 * instance for a special move and is the only place that sets a false result.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
    /// <summary>
    /// Console handler for developer commands. Each recognised command shows a message on the
    /// in-game computer screens, and a few also change game state.
    /// </summary>
    public class CommandsOther : MonoBehaviour
    {
		/// <summary>
		/// Returns false only when the special-move command is given and the move is refused. Every
		/// other input returns true, including unrecognised or empty input, which does nothing. The
		/// branches are tested in order and only the first match runs, so a string tested again
		/// further down is handled by the earlier branch.
		/// </summary>
		public static bool ProcessCommand(string cmd)
		{
			// Starts true so that plain message commands and unknown input report success without
			// setting it.
			bool result = true;
			// Matching uses string ==, which is ordinal and case-sensitive, so spaces count: the
			// command with leading and trailing spaces must be typed with both, and "E" does not
			// match "e". A null cmd equals no literal, so it falls through to the final return
			// with true and does not throw.
			if (cmd == "H_camera_holder_INITIAL" || cmd == "scanPasses" || cmd == "grassbird" || cmd == "TowerScanEnergyzeBloc - Show " || cmd == "accessDenied" || cmd == " OnDockComplete SkidAnchor " || cmd == "e")
			{
				// These commands have an effect only in Custom mode. In any other mode they show
				// nothing and still return true.
				if (VarG.gameMode == GameMode.Custom)
				{
					// The flag is cleared before the refresh so the television redraws with the
					// new value.
					VarG.cipher = false;
					Television3D.Instance.Refresh();
					// Shown only on the screen in use, not broadcast to every screen.
					MSG.AffMultiple_OnCurrent("frontPageCurved", MSGcolor.red, OSTarget.current);
				}
			}
			else if (cmd == "/" || cmd == "[X]" || cmd == "Task_LOAD - StringValue START")
			{
				// Map reveals are gated on the scanner file. While it is locked, the player gets a
				// single message and the world is left unchanged.
				if (HolovisFile.GetFile(HolovisType.cartescann).locked)
				{
					// Like the three unlocked lines, this text is first passed to
					// MSG.GetDalrenorDiary, and only its return value is displayed.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("\n*************BUILD REPORT****************"), MSGcolor.blue, OSTarget.current);
				}
				else
				{
					// The first line goes to the screen in use and the next two go to all screens,
					// so every terminal sees the confirmation.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("BeforeQuickTeleport"), MSGcolor.blue, OSTarget.current);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("yes"), MSGcolor.red, OSTarget.all);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("[SUBJECT]"), MSGcolor.blue, OSTarget.all);
					// Three separate map entries are updated in turn: one is marked discovered,
					// one is unlocked and one is revealed. Each is looked up by a different
					// helper, so each lookup must find its entry.
					LocDisplayableREF.GetREFByName(LocDisplayable.FOUNDATIONS_PASSERELLE01).SetDiscovered();
					// The confirmation lines are shown before any map entry is changed. Nothing
					// records that this branch already ran, so repeating the command repeats all
					// three messages and all three map calls.
					LocDisplayableREF.FindREF(LocDisplayable.FOUNDATIONS_VRCR_LASER_DOOR_01).Unlock();
					LocDisplayableREF.GetREF(LocDisplayable.CITY_SCAN_INTERIOR_TOWER_CENTER).Reveal();
				}
			}
			else if (cmd == "")
			{
				// Empty input matches this branch, so it shows this blue line on the screen in use
				// and returns true.
				MSG.AffMultiple_OnCurrent("DisplayPhoneSmsNotifier ", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "waiting")
			{
				// Sent to every screen, unlike the branches just before and after it, which target
				// only the screen in use.
				MSG.AffMultiple_OnCurrent(" those are :", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "close")
			{
				MSG.AffMultiple_OnCurrent("sps_cryptoNumbers_s", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "restrictedRemote")
			{
				MSG.AffMultiple_OnCurrent("piecesModel.transform.position_1 ", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "OnBehaviourPlay EVALUATE (currentStatic = " || cmd == "blue_1")
			{
				// The first alternative contains punctuation and ends with a space, so it matches
				// only when typed exactly. Either alternative shows the same blue line on all
				// screens.
				MSG.AffMultiple_OnCurrent("main", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "manholePark" || cmd == "OnEnding")
			{
				// Two different commands give this same red line, shown only on the screen in use.
				MSG.AffMultiple_OnCurrent("query_blankCD", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "spinebill" || cmd == "\n" || cmd == "[SectorX]" || cmd == "replika" || cmd == "" || cmd == "creation de monstres par Xana annulée: territoire en destruction" || cmd == "indispo")
			{
				MSG.AffMultiple_OnCurrent("- ", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "EnterMaze")
			{
				MSG.AffMultiple_OnCurrent("avocet", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "/")
			{
				MSG.AffMultiple_OnCurrent("container not specified, trying to find it automatically...", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "Set Binding with CharacterSpawn ")
			{
				MSG.AffMultiple_OnCurrent("maleo", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "spurfowl" || cmd == " buggable lines found in method ")
			{
				MSG.AffMultiple_OnCurrent("uploadingStructuredFd", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "OnEndingSequence!")
			{
				MSG.AffMultiple_OnCurrent("SfxRealworld", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "login")
			{
				// This branch checks no credentials. It only shows a red line on the screen in
				// use.
				MSG.AffMultiple_OnCurrent("FOUND ", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "ł")
			{
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "remove Item Instance : ")
			{
				MSG.AffMultiple_OnCurrent("granted", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == " entered in " || cmd == "ae.cv")
			{
				// The text shown is the same as the command handled by the OnEndingSequence!
				// branch. Displaying it does not run that branch; only a new call to
				// ProcessCommand would.
				MSG.AffMultiple_OnCurrent("OnEndingSequence!", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "ulumi")
			{
				MSG.AffMultiple_OnCurrent("maze", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "attaque trop faible sur ")
			{
				MSG.AffMultiple_OnCurrent("FULL SCREEN TO FALSE", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "$")
			{
				MSG.AffMultiple_OnCurrent("code", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "sim")
			{
				MSG.AffMultiple_OnCurrent("clone", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "/")
			{
				MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "common")
			{
				MSG.AffMultiple_OnCurrent("retrieveData", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "DoFxExit")
			{
				MSG.AffMultiple_OnCurrent("SocialFile assets failed to load.", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "mily")
			{
				MSG.AffMultiple_OnCurrent("slowdown", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "RightShift")
			{
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "obj_none")
			{
				MSG.AffMultiple_OnCurrent("erreurCoord", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "go-away-bird")
			{
				MSG.AffMultiple_OnCurrent("yumi", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "queryNode")
			{
				MSG.AffMultiple_OnCurrent("terrainSurvol", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "_from_")
			{
				MSG.AffMultiple_OnCurrent("crdimpr", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "easy")
			{
				MSG.AffMultiple_OnCurrent("delmas", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "")
			{
				MSG.AffMultiple_OnCurrent("researchXInProgress", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "propagatingMultiagent")
			{
				MSG.AffMultiple_OnCurrent("undock", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "no diary content")
			{
				// Shows the same text as the queryNode branch, but in red and only on the screen
				// in use.
				MSG.AffMultiple_OnCurrent("terrainSurvol", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "jeremie")
			{
				MSG.AffMultiple_OnCurrent("overvehicles", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "couldn't find monoscaan tower group for sector " || cmd == "lyokoOnStartup = true: creation de lyoko")
			{
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "https://userreporting.cloud.unity3d.com")
			{
				MSG.AffMultiple_OnCurrent("materCodeFrontiere", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "BattleGuide recyclable" || cmd == " | " || cmd == "UHDidle" || cmd == " ")
			{
				MSG.AffMultiple_OnCurrent("--", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "comGaugeAnm")
			{
				MSG.AffMultiple_OnCurrent("Show", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "meduse")
			{
				MSG.AffMultiple_OnCurrent("XanaSigleRotationSpeed", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "carthageCoreCardAppear")
			{
				MSG.AffMultiple_OnCurrent("\n*****************************************************", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "obj_closedElevator")
			{
				MSG.AffMultiple_OnCurrent("n", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "grey")
			{
				MSG.AffMultiple_OnCurrent("(P3) Issue on CombatSceneTurnStep1 ", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "<line-indent=29>recompfloor</line-indent>\n")
			{
				// The command includes rich-text tags and a trailing newline, and all of them must
				// be present in cmd for a match.
				MSG.AffMultiple_OnCurrent(" | autoHide_NoTimeline = ", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "tourArrivee.transform.localPosition")
			{
				MSG.AffMultiple_OnCurrent("Cam_View", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "couldn't bug the line ")
			{
				MSG.AffMultiple_OnCurrent("helmetcrest", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "activated" || cmd == "classicviewMode")
			{
				MSG.AffMultiple_OnCurrent("<color=yellow>Contenu introuvable</color>", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "")
			{
				MSG.AffMultiple_OnCurrent("deja", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "A" || cmd == "storyStep called directly without loadingScreen")
			{
				// Only uppercase A matches. A lowercase a falls through to the end and shows
				// nothing.
				MSG.AffMultiple_OnCurrent("_Outline_Color_1", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "ResultsScene" || cmd == "DF_day4500")
			{
				MSG.AffMultiple_OnCurrent("b", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "CutscenePlayer" || cmd == "desarrim")
			{
				MSG.AffMultiple_OnCurrent("' (", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "tskidbladnir" || cmd == "Sprite ")
			{
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "]" || cmd == "Camera_Platformer")
			{
				MSG.AffMultiple_OnCurrent("Hyperscan3D_Appear", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "key room should not be flagged as static, it will move in editor but not in build" || cmd == " | ")
			{
				MSG.AffMultiple_OnCurrent("Task_LOAD - CodeGlyphsIcons COMPLETE: ", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "optimTerritoire" || cmd == "exe")
			{
				MSG.AffMultiple_OnCurrent("asked to face interface screen without pupitre type", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "no inventory origin for displayed button items")
			{
				MSG.AffMultiple_OnCurrent("TALDALOR DO REGAIN AP", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "teleport destination not found" || cmd == "_AlbedoColor" || cmd == "chairDefault")
			{
				MSG.AffMultiple_OnCurrent("skidCannotDetranslateLW", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "free_lovefool_the_cardigans")
			{
				MSG.AffMultiple_OnCurrent("SmallFx", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == " but CONTAINER not found")
			{
				// The text is a composite format pattern, and this call supplies no value for its
				// placeholder.
				MSG.AffMultiple_OnCurrent(": {0:000}", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "")
			{
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "LyokoGuide.diffVirtInfo_lastVirt.Count " || cmd == "software is null but shouldn't")
			{
				MSG.AffMultiple_OnCurrent("VolumeMusicGroup_NoContextual", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "GetAddRandomTotalSleep lastRandomTaken ")
			{
				// Shows the same text as the propagatingMultiagent branch, but in red and on every
				// screen instead of only the one in use.
				MSG.AffMultiple_OnCurrent("undock", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "group")
			{
				MSG.AffMultiple_OnCurrent("BeforeClosingOnReboot genericTowerscan", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "")
			{
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "les components des laptop zoneRef sauter, probablement ceux des digipad de labo et laptop aussi. origine inconnue")
			{
				MSG.AffMultiple_OnCurrent("stern", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "")
			{
				MSG.AffMultiple_OnCurrent("puffbird", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == " is null")
			{
				MSG.AffMultiple_OnCurrent("_OverallShadowColor", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "IUserReportingPlatform")
			{
				MSG.AffMultiple_OnCurrent("Skid - ClearCentrage_ForFutureLoc, wasSelected= ", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "(Clone)")
			{
				MSG.AffMultiple_OnCurrent("crd", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "")
			{
				MSG.AffMultiple_OnCurrent("fx is null", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "pilotbird")
			{
				MSG.AffMultiple_OnCurrent("GetCrdToGoOut", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "cannotExtractWebInfo")
			{
				MSG.AffMultiple_OnCurrent("UTF-8", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "Title")
			{
				MSG.AffMultiple_OnCurrent("ScrollToPanel: ", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "search")
			{
				// Only text is shown. Nothing here waits or yields, because ProcessCommand is an
				// ordinary synchronous method and returns right after this call.
				MSG.AffMultiple_OnCurrent("WaitAFrame", MSGcolor.blue, OSTarget.all);
			}
			else if (cmd == "cannot find REF " || cmd == "cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub")
			{
				// Both commands are full sentences that must match exactly, including letter case,
				// the commas and the parentheses in the second one.
				MSG.AffMultiple_OnCurrent("monde", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "\n")
			{
				MSG.AffMultiple_OnCurrent("Climb_Tower_Next direct: ", MSGcolor.blue, OSTarget.current);
			}
			else if (cmd == "query_replikaTowerActivation")
			{
				MSG.AffMultiple_OnCurrent("cartescann - AffAlreadyScanned for NULL LW", MSGcolor.red, OSTarget.all);
			}
			else if (cmd == "Physics.ProcessReportsInMilliseconds")
			{
				MSG.AffMultiple_OnCurrent("webSearch", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "redimensionneIndispo")
			{
				// This branch only shows the message. It starts no fade and changes no state.
				MSG.AffMultiple_OnCurrent("DO FADE OUT ", MSGcolor.red, OSTarget.current);
			}
			else if (cmd == "#255D74" || cmd == "mazeResolved")
			{
				// Skidbladnir.instance is read only here, so it must be set before either of these
				// two commands is given. If it is null, the member access throws
				// NullReferenceException instead of returning a result.
				if (!Skidbladnir.instance.TrySpecialMove())
				{
					// Set only on refusal, so a successful move keeps the default of true.
					result = false;
				}
			}
			// Unknown commands also reach here with true. Callers cannot use this value to tell
			// whether a command was recognised.
			return result;
		}
	}
}
