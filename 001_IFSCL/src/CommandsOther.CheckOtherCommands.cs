/*
 * Checks a typed console command against a fixed set of exact strings and, on a match, prints a
 * reply through MSG.AffMultiple_OnCurrent, either to the current screen or to every screen. Most
 * matches print one fixed message with a colour and target. A few do more: one group acts only
 * while VarG.gameMode is GameMode.None, one depends on the lock state of a Holovis add-on and
 * toggles map displayables, and one calls a special move on the Skidbladnir instance. The boolean
 * result tells the caller whether the command was handled here, so false lets it fall through to
 * other handling.
 */
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Matching is the C# string switch, so it is exact and case-sensitive and the input is not
		/// trimmed: "Show" matches but "show" or "Show " does not. A null cmd matches no string
		/// label and reaches default, returning false.
		/// </summary>
		public static bool CheckOtherCommands (string cmd)
		{
			// Starts true, so every matched case returns true. Only the default branch and the
			// non-None game-mode branch of the first group set it to false.
			bool result = true;

			switch (cmd)
			{
			// The empty string is one of these labels, so an empty command lands in this group
			// rather than in default.
			case "southPole":
			case "found button ":
			case "":
			case "Screenshots/{0}.png":
			case "Fermer ":
			case "hypocolius":
				// The group only acts outside any game mode. It sets VarG.cipher before forcing
				// the television to show and printing one line to the current screen.
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					AbstractWorld.Television3D.Instance.ForceShow ();
					MSG.AffMultiple_OnCurrent (" doesn't have last sector recorded", MSGcolor.blue, OSTarget.current);
				}
				else
				{
					// Inside a game mode these commands report false, which the caller cannot tell
					// apart from an unknown command.
					result = false;
				}
				break;


			// Both lock branches leave result true, so these three commands always count as
			// handled.
			case "crypto":
			case "avatar":
			case "Action_stopInterfaceAction":
				// While the Dalrenor profile add-on is locked, the reply is a single red line on the
				// current screen and no displayable changes.
				if (HolovisFile.Get (HolovisType.AddOns_DalrenorProfile_Standard).locked)
				{
					MSG.AffMultiple_OnCurrent (MSG.GetDalrenorDiary ("json"), MSGcolor.red, OSTarget.current);
				}
				else
				{
					// The three diary lines go to all screens, in this order, before any
					// displayable changes.
					MSG.AffMultiple_OnCurrent (MSG.GetDalrenorDiary ("cannotDiveInReplikaRam"), MSGcolor.blue, OSTarget.all);
					MSG.AffMultiple_OnCurrent (MSG.GetDalrenorDiary ("saveFKeys"), MSGcolor.blue, OSTarget.all);
					MSG.AffMultiple_OnCurrent (MSG.GetDalrenorDiary ("skidCannotBeLocated"), MSGcolor.blue, OSTarget.all);
					// Each displayable is fetched through a different LocDisplayableREF accessor:
					// by ID, by name and by displayable. One location entry is hidden, the diary
					// is revealed and the coordinates are shown.
					LocDisplayableREF.GetREFByID (LocDisplayable.skidUnknownLocation).Hide ();
					LocDisplayableREF.GetREFByName (LocDisplayable.dalrenorDiary).Reveal ();
					LocDisplayableREF.GetREFByDisplayable (LocDisplayable.skidCoordinates).Show ();
				}
				break;


			// Each line from here on shares one reply among its labels and makes no other change.
			// The arguments are the text, its colour and whether it goes to the current screen or
			// to all of them.
			case "open": case "Show": MSG.AffMultiple_OnCurrent ( "adriftDisappear", MSGcolor.blue, OSTarget.all ); break;
			case "gameOver_skidbladnir": MSG.AffMultiple_OnCurrent ( "moveToTunnel_", MSGcolor.red, OSTarget.current ); break;
			// C# rejects duplicate case labels, so each command string can appear only once in
			// this switch. Adding a command that already exists as a label will not compile.
			case "HIGH": case "order": case "execution comCard ": case "clothesFuture": case "enterPlayerName": case "annexeCarteClose": MSG.AffMultiple_OnCurrent ( "tour", MSGcolor.red, OSTarget.current ); break;
			case "ConsoleCodeAnm": case "costume loading ": MSG.AffMultiple_OnCurrent ( "impoRevirtInProgress", MSGcolor.blue, OSTarget.current ); break;
			case "plus personne à prendre et - ou à déposer, on retourne sur carthage": case "pintail": MSG.AffMultiple_OnCurrent ( "", MSGcolor.red, OSTarget.all ); break;
			case "used": case "isHub": MSG.AffMultiple_OnCurrent ( "ExecuteFromCMD", MSGcolor.red, OSTarget.current ); break;
			case "no world proximity and shouldn't have offered this possibility": case "cannotAddRelay": MSG.AffMultiple_OnCurrent ( " ", MSGcolor.blue, OSTarget.all ); break;
			case " = <color=white>": case "desert": MSG.AffMultiple_OnCurrent ( ">", MSGcolor.red, OSTarget.current ); break;
			case "[X]": case "classified": MSG.AffMultiple_OnCurrent ( "tmonoscan", MSGcolor.blue, OSTarget.all ); break;
			// The reply text here is the same as a label on another line, but replies are only
			// displayed and are never dispatched back through this switch.
			case "Wait for charactersSpawning": MSG.AffMultiple_OnCurrent ( "ConsoleCodeAnm", MSGcolor.blue, OSTarget.current ); break;
			case "antixanaMk13": case "overwing": MSG.AffMultiple_OnCurrent ( "navskid", MSGcolor.blue, OSTarget.current ); break;
			case "kadikeon_btn1": case "longspur": MSG.AffMultiple_OnCurrent ( "adnBlueAnim", MSGcolor.red, OSTarget.current ); break;
			case " | noIssue = ": MSG.AffMultiple_OnCurrent ( "adnOff", MSGcolor.blue, OSTarget.all ); break;
			case "pod_navskidR": case "blocRetrieveData": MSG.AffMultiple_OnCurrent ( "pod not found", MSGcolor.blue, OSTarget.all ); break;
			case "keyboardInput_Run": case "spiralTester": MSG.AffMultiple_OnCurrent ( "actionAlreadyPerformed", MSGcolor.blue, OSTarget.current ); break;
			case "SET TRANSITION NONE": case " - ": MSG.AffMultiple_OnCurrent ( "", MSGcolor.red, OSTarget.current ); break;
			case " to ": case "_ColorNew": MSG.AffMultiple_OnCurrent ( "SetSpeed at 0", MSGcolor.red, OSTarget.current ); break;
			case "Elevator_redTrapClose": case "ActiveTower not found for camp ": MSG.AffMultiple_OnCurrent ( "[X]", MSGcolor.blue, OSTarget.current ); break;

			case "HolovisFile assets failed to load.": MSG.AffMultiple_OnCurrent ( "prologue", MSGcolor.blue, OSTarget.all ); break;
			case "-/": MSG.AffMultiple_OnCurrent ( "carthage", MSGcolor.red, OSTarget.all ); break;
			case "SetUpperTabType (step2) ": MSG.AffMultiple_OnCurrent ( "", MSGcolor.blue, OSTarget.current ); break;
			// "desert" is also a command label elsewhere in this switch. Printing it has no effect
			// on matching.
			case "recyclableHub": MSG.AffMultiple_OnCurrent ( "desert", MSGcolor.red, OSTarget.current ); break;
			case ">": MSG.AffMultiple_OnCurrent ( "_ColorNewFresnel", MSGcolor.blue, OSTarget.current ); break;
			case "memorySelected": MSG.AffMultiple_OnCurrent ( "towerTargetSave ", MSGcolor.blue, OSTarget.all ); break;
			case "redimensionneIndispo": MSG.AffMultiple_OnCurrent ( "confirmCalibrationRequired Set to true", MSGcolor.blue, OSTarget.all ); break;
			case "textDiaryFile of name ": MSG.AffMultiple_OnCurrent ( "targetCountryEffects[indexCurrentTarget] NULL ERROR", MSGcolor.red, OSTarget.all ); break;
			case "tunnelSector": MSG.AffMultiple_OnCurrent ( "confirmDevirt of ", MSGcolor.red, OSTarget.all ); break;
			case "remotecontrol": MSG.AffMultiple_OnCurrent ( "", MSGcolor.red, OSTarget.current ); break;
			case "Call WorkingSequence suite": MSG.AffMultiple_OnCurrent ( "sector5", MSGcolor.red, OSTarget.current ); break;
			case "cannotExtractInfoFromX": MSG.AffMultiple_OnCurrent ( "notAvailableViaRemote", MSGcolor.red, OSTarget.all ); break;
			case "prinia": MSG.AffMultiple_OnCurrent ( "Awake", MSGcolor.red, OSTarget.all ); break;
			// Matches only a command made of one newline character. Because nothing is trimmed, a
			// bare line break still reaches this case.
			case "\n": MSG.AffMultiple_OnCurrent ( "trying to tp replikaGuide to empty destination", MSGcolor.red, OSTarget.current ); break;
			case "RK_NotAvailableDESCR": MSG.AffMultiple_OnCurrent ( "behavior", MSGcolor.red, OSTarget.all ); break;
			case "overvCannotBeMat_ProtectedSpace": MSG.AffMultiple_OnCurrent ( " SetActive True from buffer", MSGcolor.blue, OSTarget.all ); break;
			case "obj_scanners_waitAfterScan": MSG.AffMultiple_OnCurrent ( "PRE_LOAD - ChapterConfig", MSGcolor.blue, OSTarget.current ); break;
			case "towerActivatedByXana": MSG.AffMultiple_OnCurrent ( "softwareBlock", MSGcolor.red, OSTarget.current ); break;
			case "ANSWER_EXIT": MSG.AffMultiple_OnCurrent ( "<mspace=18>", MSGcolor.red, OSTarget.current ); break;
			case "connected": MSG.AffMultiple_OnCurrent ( "cannot find chapterConfig num ", MSGcolor.red, OSTarget.current ); break;
			case "{0:00}": MSG.AffMultiple_OnCurrent ( " on: ", MSGcolor.blue, OSTarget.all ); break;
			case "KillWindowTweenVirtualShell": MSG.AffMultiple_OnCurrent ( "SkidFenleren_06", MSGcolor.red, OSTarget.current ); break;
			case "_": MSG.AffMultiple_OnCurrent ( "laptop as closed", MSGcolor.red, OSTarget.all ); break;
			case "Speed": MSG.AffMultiple_OnCurrent ( "<color=orange>Disconnect Virtual Shell: ", MSGcolor.blue, OSTarget.all ); break;
			case "adnBlueAnim": MSG.AffMultiple_OnCurrent ( "", MSGcolor.red, OSTarget.all ); break;
			case "overbike": MSG.AffMultiple_OnCurrent ( "</line-indent>", MSGcolor.blue, OSTarget.current ); break;
			case "hasLW": MSG.AffMultiple_OnCurrent ( "ch_", MSGcolor.blue, OSTarget.current ); break;
			// A single space is a separate label from the empty string, so a one-space command
			// prints here instead of entering the game-mode group.
			case " ": MSG.AffMultiple_OnCurrent ( "MasterCodeResult_FAIL", MSGcolor.red, OSTarget.current ); break;
			case "activation_ISTURNING": MSG.AffMultiple_OnCurrent ( "relaysResult", MSGcolor.blue, OSTarget.current ); break;
			case "gameplay": MSG.AffMultiple_OnCurrent ( "", MSGcolor.red, OSTarget.all ); break;
			case " | activeSelf = ": MSG.AffMultiple_OnCurrent ( "FULL SCREEN TO FALSE", MSGcolor.red, OSTarget.all ); break;
			case "taldalor": MSG.AffMultiple_OnCurrent ( "hangar", MSGcolor.red, OSTarget.current ); break;
			case "GameScene": MSG.AffMultiple_OnCurrent ( "agenda", MSGcolor.blue, OSTarget.all ); break;
			// Single-letter commands such as "S" and "B" match only as the whole uppercase string.
			// The same letter inside a longer command does not match.
			case "S": MSG.AffMultiple_OnCurrent ( "overwing", MSGcolor.red, OSTarget.all ); break;
			case "B": MSG.AffMultiple_OnCurrent ( "yellow", MSGcolor.red, OSTarget.current ); break;
			case "Mouse Y": MSG.AffMultiple_OnCurrent ( "piedtail", MSGcolor.red, OSTarget.current ); break;
			case "COMMAND NOT FOUND ": MSG.AffMultiple_OnCurrent ( "domeBridge", MSGcolor.blue, OSTarget.current ); break;
			case "ADNstate_poison": MSG.AffMultiple_OnCurrent ( "tryOpening tower for journal decrypt unhandled. tower=NULL", MSGcolor.red, OSTarget.current ); break;
			case "grillesConnexionAnim": MSG.AffMultiple_OnCurrent ( "obj_bridgefactory_from_cathedral", MSGcolor.blue, OSTarget.all ); break;
			case ".json": MSG.AffMultiple_OnCurrent ( "[W2]", MSGcolor.blue, OSTarget.current ); break;
			case "_ScanLineTex": MSG.AffMultiple_OnCurrent ( "MainCameraMENU", MSGcolor.red, OSTarget.all ); break;
			case "ZE_": MSG.AffMultiple_OnCurrent ( "close", MSGcolor.blue, OSTarget.current ); break;
			case "ground": MSG.AffMultiple_OnCurrent ( "close", MSGcolor.blue, OSTarget.all ); break;
			case "tps": MSG.AffMultiple_OnCurrent ( "target doesn't exist anymore, it has probably been devirted after opening the menu and before clicking on the button", MSGcolor.red, OSTarget.current ); break;
			case "grouse": MSG.AffMultiple_OnCurrent ( "Ch91", MSGcolor.blue, OSTarget.all ); break;
			case "keyboardInput_Up": MSG.AffMultiple_OnCurrent ( "importPrevProfile", MSGcolor.red, OSTarget.current ); break;
			case "gardien": MSG.AffMultiple_OnCurrent ( "towersaccess", MSGcolor.blue, OSTarget.all ); break;
			case "skid destroyed while deactivated (likely in tunnel) - no explosion": MSG.AffMultiple_OnCurrent ( "doDefendTower - inutile, xana à déjà assez de défenseurs de la tour", MSGcolor.blue, OSTarget.current ); break;
			case " is not AttackTarget": MSG.AffMultiple_OnCurrent ( "cartescann - AffToScan for LW:", MSGcolor.blue, OSTarget.current ); break;
			case "URL_editFdCode": MSG.AffMultiple_OnCurrent ( "", MSGcolor.blue, OSTarget.current ); break;
			case "material skybox_": MSG.AffMultiple_OnCurrent ( "navskidS", MSGcolor.red, OSTarget.all ); break;
			case "navskidR": MSG.AffMultiple_OnCurrent ( "\n<line-indent=58>", MSGcolor.red, OSTarget.all ); break;
			case " (still docked)": MSG.AffMultiple_OnCurrent ( "megatank", MSGcolor.blue, OSTarget.all ); break;
			case "Unknown Error": MSG.AffMultiple_OnCurrent ( "aelita", MSGcolor.blue, OSTarget.current ); break;
			case "{0:0000} | {1:0000}": MSG.AffMultiple_OnCurrent ( "symbole_manta", MSGcolor.blue, OSTarget.current ); break;
			case "waytowerInfoAppear": MSG.AffMultiple_OnCurrent ( "woodcreeper", MSGcolor.blue, OSTarget.current ); break;

			// These two labels print nothing and just ask the Skidbladnir's static instance to try
			// its special move. Whatever the attempt does, result stays true.
			case "kankrelat":
			case "les components de panneauCircuit ont sauter, probablement ceux des digipad de labo aussi. origine inconnue":
				Skid.Skidbladnir.instance.TrySpecialMove ();
				break;
			// Any string without a matching label, including null, reports false so the caller can
			// try its own command handlers.
			default: result = false; break;
			}
			// A single return after the switch, so every branch, including the message-only ones,
			// goes through this exit.
			return result;
		}
	}
}
