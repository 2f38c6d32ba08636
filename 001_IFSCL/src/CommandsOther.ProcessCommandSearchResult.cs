/*
 * Maps a command string to a fixed response and reports whether the command was recognised. Most
 * commands print one literal message through MSG.AffMultiple_OnCurrent, with a colour and a Desk
 * or Game target. A few do more. One group switches on a television and sets a shared flag when no
 * game mode is active. Another checks whether the CODE holovis file is locked and either prints
 * one message or prints three and reveals interface elements. One command only checks the
 * Skidbladnir instance. The method keeps no state of its own; its only side effects go through the
 * static MSG, VarG, HolovisFile, LocDisplayableREF and singleton instances.
 */
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL{
public partial class CommandsOther : MonoBehaviour{
			
	/// <summary>
	/// Returns true for a listed command, and false for unknown or null input and when the
	/// Skidbladnir is not available for its command. A null cmd matches no case
	/// label: "null" is a literal four-character string, and the when-guards compare against
	/// non-null text, so null falls through to default.
	/// </summary>
	public static bool ProcessCommand(string cmd){
	// Starts true, so the return value is true unless a branch below lowers it.
	bool result=true;
		// A string switch compares exact, case-sensitive content, so spaces and newlines inside a
		// label are part of the match. Sections are tried from top to bottom, and a guarded "case
		// var _ when" label is tested only if no earlier label matched.
		switch(cmd)
		{
			// Stacked labels share one body, so any of these seven strings, including the empty
			// string, runs the same block.
			case "Tourner360":
			case "AutoRepairDirectMelange_OnCounterpartLost for ":
			case "SetSpeed at 1":
			case "":
			case "null":
			case ".json":
			case "scStatus_Off":
			{
				// With no game mode, the group switches the television on and prints to the
				// desktop, and leaves result true.
				if(VarG.gameMode == GameMode.None)
				{
					// VarG.cipher is a shared static flag that this method sets but never clears.
					// Television3D.Instance is dereferenced directly, so the singleton has to
					// exist before this command arrives.
					VarG.cipher = true;
					IFSCL.AbstractWorld.Television3D.Instance.Activate();
					MSG.AffMultiple_OnCurrent("metaltail", MSGcolor.blue, OSTarget.Desk);
				}
				else
					result = true;
				break;
			}

			case "tv":
			case "-1":
			case "textUpdate error: btnArray undefined ":
			{
				// The lookup result is dereferenced directly, so a CODE holovis file has to be
				// registered. Its locked flag decides between the single game-target message and
				// the fuller desk path.
				if(HolovisFile.GetByType(HolovisType.CODE).locked)
				{
					// When the file is locked, only this one message goes to the Game target and
					// no element is revealed or highlighted.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" "), MSGcolor.blue, OSTarget.Game);
				}
				else
				{
					// The three diary lines go to the desk in this order (red, blue, blue) before
					// any interface element is changed.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("odd"), MSGcolor.red, OSTarget.Desk);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("terrainSurvol"), MSGcolor.blue, OSTarget.Desk);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("noResult"), MSGcolor.blue, OSTarget.Desk);
					// Three different lookups (GetREFByName, GetREF, FindREF) fetch the entries,
					// and each result is used at once, so all three entries have to exist. Two
					// entries are revealed and the scroll entry is only highlighted.
					LocDisplayableREF.GetREFByName(LocDisplayable.Internet_SearchResult_Into_continueTransfer).Reveal();
					LocDisplayableREF.GetREF(LocDisplayable.PlaceHolder_Alotos).Reveal();
					LocDisplayableREF.FindREF(LocDisplayable.Internet_SearchResult_Scroll).Highlight();
				}
				break;
			}

			// The cases from here on only print one message each and leave result true. Whether
			// the command was recognised can therefore be told from the return value.
			case "???":
				// In every single-message case, the first argument is passed to MSG as literal
				// text, followed by the colour and the target. For example, "???" prints its text
				// in blue on the Desk target.
				MSG.AffMultiple_OnCurrent("_Strength", MSGcolor.blue, OSTarget.Desk);
				break;
			case "hermitage":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Desk);
				break;
			case ": SIMONE - ":
				MSG.AffMultiple_OnCurrent("e", MSGcolor.blue, OSTarget.Desk);
				break;
			case "knot":
				MSG.AffMultiple_OnCurrent("VolumeMusicGroup_NoContextual", MSGcolor.red, OSTarget.Desk);
				break;
			case "currentChapter not found whereas story is enabled":
				MSG.AffMultiple_OnCurrent("boatbill", MSGcolor.blue, OSTarget.Desk);
				break;
			// This command prints the same text as the previous case but has its own section, so
			// editing one of them leaves the other unchanged.
			case "BitmapContent/Spritesheet/challengesIcon":
				MSG.AffMultiple_OnCurrent("boatbill", MSGcolor.blue, OSTarget.Desk);
				break;
			case "corveesmaison":
				MSG.AffMultiple_OnCurrent("save", MSGcolor.blue, OSTarget.Game);
				break;
			case "AffNotFilledBlue_AndSet":
				MSG.AffMultiple_OnCurrent("save", MSGcolor.blue, OSTarget.Game);
				break;
			// The next seven commands each print the same blue desk message from separate
			// sections. Changing that response means editing every section.
			case "razRG":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case "Elevator_redTrapClose":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case "cartevirtuelle":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case " // ":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case "GameSceneData_DB":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case "accestours":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case "incorrectValue":
				MSG.AffMultiple_OnCurrent("blocNeedsMission", MSGcolor.blue, OSTarget.Desk);
				break;
			case "white":
				MSG.AffMultiple_OnCurrent(" while MoveDampening is at ", MSGcolor.blue, OSTarget.Game);
				break;
			case "StickToGround - missed":
				MSG.AffMultiple_OnCurrent("memorySelected", MSGcolor.blue, OSTarget.Desk);
				break;
			case "(":
				MSG.AffMultiple_OnCurrent("set forceTransTabOpen to ", MSGcolor.blue, OSTarget.Game);
				break;
			case "file":
				MSG.AffMultiple_OnCurrent("accentor", MSGcolor.red, OSTarget.Game);
				break;
			case "LineDoColorFromLG":
				MSG.AffMultiple_OnCurrent("accentor", MSGcolor.red, OSTarget.Game);
				break;
			case "needsStudySessionDESCR":
				MSG.AffMultiple_OnCurrent("_BaseTex", MSGcolor.red, OSTarget.Desk);
				break;
			case "LOW":
				MSG.AffMultiple_OnCurrent(" _playable.playableAsset in linkedPlayables not assigned", MSGcolor.blue, OSTarget.Game);
				break;
			case ")":
				MSG.AffMultiple_OnCurrent("cancel autoPlay after loading of music that was loading", MSGcolor.red, OSTarget.Desk);
				break;
			case "scStatus3D_Above":
				MSG.AffMultiple_OnCurrent("undock", MSGcolor.blue, OSTarget.Desk);
				break;
			case "Animal":
				// The message text holds a newline and rich-text colour tags, which are passed
				// through to MSG unchanged.
				MSG.AffMultiple_OnCurrent("\n <color=grey>Uninitialized</color>", MSGcolor.red, OSTarget.Desk);
				break;
			case "_Interpolation":
				MSG.AffMultiple_OnCurrent("\n <color=grey>Uninitialized</color>", MSGcolor.red, OSTarget.Desk);
				break;
			case ":":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Game);
				break;
			case "BattleGuide recyclable":
				MSG.AffMultiple_OnCurrent(" !)", MSGcolor.red, OSTarget.Game);
				break;
			case "krabe":
				MSG.AffMultiple_OnCurrent("target", MSGcolor.blue, OSTarget.Desk);
				break;
			case "deja":
				MSG.AffMultiple_OnCurrent("OnCloseDoorEnded // isShutter:", MSGcolor.red, OSTarget.Desk);
				break;
			case "trying to load AmbianceSavedData but AmbianceInstance not yet loaded":
				MSG.AffMultiple_OnCurrent("rampant", MSGcolor.red, OSTarget.Desk);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.blue, OSTarget.Game);
				break;
			case "chapterToBeCompleted":
				MSG.AffMultiple_OnCurrent(" is loc - on désactive les RT cam des éléments toujours actifs du sc", MSGcolor.blue, OSTarget.Desk);
				break;
			case "CodeBlockPreviewChange":
				MSG.AffMultiple_OnCurrent("actionAlreadyPerformed", MSGcolor.red, OSTarget.Game);
				break;
			case "ZoomedMode":
				MSG.AffMultiple_OnCurrent("obj", MSGcolor.blue, OSTarget.Game);
				break;
			case "FutureBuilding":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Game);
				break;
			case "call Incorrect value":
				MSG.AffMultiple_OnCurrent("moveToTunnel_", MSGcolor.blue, OSTarget.Game);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("SET TEXT ", MSGcolor.red, OSTarget.Game);
				break;
			case "s":
				MSG.AffMultiple_OnCurrent("megaOrb2D", MSGcolor.blue, OSTarget.Desk);
				break;
			case "Display questionList":
				MSG.AffMultiple_OnCurrent(": <color=#799AB0>999+</color>\n", MSGcolor.red, OSTarget.Game);
				break;
			case "firecrown":
				MSG.AffMultiple_OnCurrent("NOTFOUND", MSGcolor.red, OSTarget.Game);
				break;
			case "isMoving":
				MSG.AffMultiple_OnCurrent("Pause_AndRealWorldCanvas", MSGcolor.red, OSTarget.Game);
				break;
			case "impoVirtInProgress":
				MSG.AffMultiple_OnCurrent(" was transitioning ", MSGcolor.blue, OSTarget.Desk);
				break;
			case "   vbv: ":
				MSG.AffMultiple_OnCurrent("quality", MSGcolor.red, OSTarget.Desk);
				break;
			// The label "Set " ends with a space, so the command "Set" without it falls through to
			// default and returns false.
			case "Set ":
			case "solitaire":
				MSG.AffMultiple_OnCurrent("superscan", MSGcolor.red, OSTarget.Game);
				break;
			case "notConnected":
				MSG.AffMultiple_OnCurrent("<color=grey>[", MSGcolor.red, OSTarget.Game);
				break;
			// Four labels share this body, including one that is a single newline character and
			// one that begins with a newline.
			case "clone":
			case "\n#[W1]TESTING DATA*****************":
			case "\n":
			case "visuelAelita":
				MSG.AffMultiple_OnCurrent("cannot translate nested monster", MSGcolor.blue, OSTarget.Desk);
				break;
			case "temp software generated":
				MSG.AffMultiple_OnCurrent("heart", MSGcolor.blue, OSTarget.Desk);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("\n infinite wait", MSGcolor.red, OSTarget.Desk);
				break;
			case "TALDALOR DO REGAIN PV":
				MSG.AffMultiple_OnCurrent("enterSecurityDisk", MSGcolor.blue, OSTarget.Game);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("SetToOn= ", MSGcolor.red, OSTarget.Game);
				break;
			case "</color><line-indent=10>":
				MSG.AffMultiple_OnCurrent("Icon", MSGcolor.red, OSTarget.Game);
				break;
			case "poitiers":
				MSG.AffMultiple_OnCurrent("playedUnit not yet set", MSGcolor.red, OSTarget.Desk);
				break;
			case "LockHoloscanPanel":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Game);
				break;
			case "AudioManager.FixedUpdateInMilliseconds":
				MSG.AffMultiple_OnCurrent("Interact", MSGcolor.red, OSTarget.Game);
				break;
			case "prevMethod":
			case "PostProcessLayers":
				MSG.AffMultiple_OnCurrent("DoFadeOut from cutsceneContainer ", MSGcolor.red, OSTarget.Desk);
				break;
			case " set TiredStatus from missionEnd":
				MSG.AffMultiple_OnCurrent("forwardsx", MSGcolor.red, OSTarget.Game);
				break;
			case "Show":
				MSG.AffMultiple_OnCurrent("syncing", MSGcolor.red, OSTarget.Game);
				break;
			case "nunlet":
				MSG.AffMultiple_OnCurrent("syncing", MSGcolor.red, OSTarget.Game);
				break;
			case "emu":
				MSG.AffMultiple_OnCurrent("0", MSGcolor.red, OSTarget.Desk);
				break;
			// The label is compared as plain text, so only the exact characters "{0:00}" match. No
			// formatting is applied to the command.
			case "{0:00}":
				MSG.AffMultiple_OnCurrent("0", MSGcolor.red, OSTarget.Desk);
				break;
			case "gamesaves/":
				MSG.AffMultiple_OnCurrent("TowerInterface_Disappear", MSGcolor.red, OSTarget.Game);
				break;
			case "cEX_fqGoToScanners":
				MSG.AffMultiple_OnCurrent("TowerInterface_Disappear", MSGcolor.red, OSTarget.Game);
				break;
			case "_mini":
				MSG.AffMultiple_OnCurrent("</line-indent>\n", MSGcolor.red, OSTarget.Desk);
				break;
			case "overbike":
				MSG.AffMultiple_OnCurrent("</line-indent>\n", MSGcolor.red, OSTarget.Desk);
				break;
			case "aelita":
				MSG.AffMultiple_OnCurrent("fermetureIndispo", MSGcolor.red, OSTarget.Desk);
				break;
			case "</color>":
				MSG.AffMultiple_OnCurrent("fermetureIndispo", MSGcolor.red, OSTarget.Desk);
				break;
			case ".":
				MSG.AffMultiple_OnCurrent("SkidFenleren_10", MSGcolor.red, OSTarget.Desk);
				break;
			case "no path to draw: origin not found":
				MSG.AffMultiple_OnCurrent("SkidFenleren_10", MSGcolor.red, OSTarget.Desk);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("navskidY", MSGcolor.red, OSTarget.Game);
				break;
			case "xanaScyphozoaDrainSkid":
				MSG.AffMultiple_OnCurrent("navskidY", MSGcolor.red, OSTarget.Game);
				break;
			case "load started: IntroVideoScene":
				MSG.AffMultiple_OnCurrent("couldn't find puzzleSequence in the scene", MSGcolor.red, OSTarget.Desk);
				break;
			case "Ch91":
				MSG.AffMultiple_OnCurrent(") cancelled, cutscene is playing", MSGcolor.red, OSTarget.Game);
				break;
			case "</mark>":
				MSG.AffMultiple_OnCurrent(") cancelled, cutscene is playing", MSGcolor.red, OSTarget.Game);
				break;
			case "activation ":
				MSG.AffMultiple_OnCurrent(") cancelled, cutscene is playing", MSGcolor.red, OSTarget.Game);
				break;
			case "GetTerritoireDesert":
				MSG.AffMultiple_OnCurrent("pas de monstres dispo pour harceler", MSGcolor.blue, OSTarget.Desk);
				break;
			case "pasteur":
				MSG.AffMultiple_OnCurrent("RT_navskidControlGrey", MSGcolor.red, OSTarget.Desk);
				break;
			case "- ":
				MSG.AffMultiple_OnCurrent("activated", MSGcolor.red, OSTarget.Game);
				break;
			case "00:00:00":
				MSG.AffMultiple_OnCurrent("marabounta", MSGcolor.red, OSTarget.Desk);
				break;
			case "ShinySSR":
				MSG.AffMultiple_OnCurrent("marabounta", MSGcolor.red, OSTarget.Desk);
				break;
			case "shortcut10":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Desk);
				break;
			// Although this label looks like a regular expression, the switch treats it as a plain
			// string. Only input with exactly this text matches, and a command such as ".txt"
			// falls through to default.
			case "\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)":
				MSG.AffMultiple_OnCurrent("CameraTarget", MSGcolor.red, OSTarget.Desk);
				break;
			case "KneelingToOpenHatch":
				MSG.AffMultiple_OnCurrent("OnPupitreEvent ", MSGcolor.red, OSTarget.Desk);
				break;
			case "DockingFieldFail":
				MSG.AffMultiple_OnCurrent("SwitchProgram ", MSGcolor.blue, OSTarget.Desk);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("crow", MSGcolor.blue, OSTarget.Desk);
				break;
			case "XLaunched":
				MSG.AffMultiple_OnCurrent("' NOT already loaded, loading...", MSGcolor.blue, OSTarget.Desk);
				break;
			case "dLight_redRain":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Game);
				break;
			case "SPAWN character: ":
				MSG.AffMultiple_OnCurrent("orange", MSGcolor.red, OSTarget.Desk);
				break;
			// "Desactiver 2 " has a trailing space, so it must be typed with that space to match.
			case "Desactiver 2 ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Desk);
				break;
			case "classified":
				MSG.AffMultiple_OnCurrent("xanafied", MSGcolor.blue, OSTarget.Game);
				break;
			case var _ when cmd == "\n":
				MSG.AffMultiple_OnCurrent("cette option ne devrait être dispo que lorsque le SC est éteint", MSGcolor.blue, OSTarget.Game);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("X", MSGcolor.red, OSTarget.Game);
				break;
			// Printing goes to the Game target here, unlike most of the neighbouring cases, which
			// print to the Desk.
			case "transferprotocols":
				MSG.AffMultiple_OnCurrent(" | ", MSGcolor.red, OSTarget.Game);
				break;
			// The second label begins with a space and includes the parentheses and exclamation
			// mark, so it matches only that exact text.
			case "frontrevirt":
			case " (inSkidbladnirCockpit!)":
				MSG.AffMultiple_OnCurrent("index", MSGcolor.blue, OSTarget.Desk);
				break;
			case "couldn't find item that was in cdReader ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Desk);
				break;
			case var _ when cmd == "":
				MSG.AffMultiple_OnCurrent("obj_", MSGcolor.red, OSTarget.Game);
				break;
			case "ATCCGC":
				MSG.AffMultiple_OnCurrent("Fx_MantaBirth_Prefab", MSGcolor.red, OSTarget.Game);
				break;
			case "OnOpeningWorldGrips":
				MSG.AffMultiple_OnCurrent("fileJeremie_appear", MSGcolor.red, OSTarget.Game);
				break;
			// "uploadingStructuredFd" is the only command that prints nothing and whose return
			// value depends on runtime state.
			case "uploadingStructuredFd":
			case var _ when cmd == "":
				{
					// This command returns false only when the vehicle is not available.
					if(!IFSCL.Skid.Skidbladnir.instance.IsAvailable())
						result = false;
					break;
				}

			// Any unlisted text lands here with no message. This includes null and case variants
			// such as "TV" for "tv".
			default:
				result = false;
				break;
		}
		// This is the single exit point: every section breaks out of the switch to here, so result
		// holds whatever the chosen section left in it.
		return result;
	}
}
}
