/*
 * Maps one exact command string to a fixed console reaction and reports whether the string was
 * recognised. Most case labels print one literal message through MSG.AffMultiple_OnCurrent, with a
 * colour and an OSTarget that picks the Hook or Lyoko console. Three groups read game state first:
 * the custom game mode, the lock flag on the lounge Holovis file, and whether the Skidbladnir is
 * launched. Several labels share one body by stacking cases, and every label matches with ordinal,
 * case-sensitive equality, so a label is reached only by exactly that text.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FullSerializer;
using IFSCL.Skid;

namespace IFSCL
{
	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Matches the typed command exactly, so case and surrounding spaces must agree with a
		/// label. Returns true for every listed command and false for text no case lists, so the
		/// caller can try another command group.
		/// </summary>
		public static bool TryCommand(string cmd)
		{
			// Starts true and every path that touches it but the default sets true again.
			bool a = true;
			// A C# string switch throws on no input here; a null cmd falls to default and returns
			// false.
			switch (cmd)
			{
			// The empty string is a listed label, so blank input counts as handled and returns
			// true, unlike an unknown word. For example, "" lands here, while a single space " "
			// goes to the group further down that prints "modifvoix".
			case "":
			case "_Exposure":
			case "AddCountdownUnit":
			case "[HIDENAME]":
			case " | OnCloseCompleted":
			case "config. ":
			case "jeremie":
				// Only the Custom game mode changes anything here. In any other mode this group
				// prints nothing but is still reported as handled.
				if (GameMode.Custom == VarG.gameMode)
				{
					// The cipher flag is cleared before the presenter refresh and the blue message
					// to the Hook console.
					VarG.cipher = false;
					IFSCL.AbstractWorld.Television3D.Instance.UpdatePresentateur();
					MSG.AffMultiple_OnCurrent("{0} x {1} @ {2}Hz", MSGcolor.blue, OSTarget.Hook);
				}
				else
				{
					// Reassigns the value the result already holds, so in non-custom modes the
					// method returns true with no visible effect.
					a = true;
				}
				break;
			// These labels branch on the lock flag of the lounge Holovis file, so the output
			// depends on that file's state at the time of the call.
			case "UserReportingClient.CreateUserReport.Task":
			case "purpleBarAnim":
			case "Grounded":
				// GetFile's result is dereferenced directly, so this relies on a lounge entry
				// existing.
				if (HolovisFile.GetFile(HolovisType.lounge).locked)
				{
					// Locked: a single blue diary line goes to the Hook console and no UI changes.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("1"), MSGcolor.blue, OSTarget.Hook);
				}
				else
				{
					// Unlocked: three red diary lines go to the Lyoko console in this order,
					// followed by the UI changes below.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("decryptage"), MSGcolor.red, OSTarget.Lyoko);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("bloqueEntreMonde"), MSGcolor.red, OSTarget.Lyoko);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("UserReportIdentifier"), MSGcolor.red, OSTarget.Lyoko);
					// Three displayables are toggled in sequence: one is enabled, a group is
					// removed, and a root is disabled.
					LocDisplayableREF.GetDisplayable(LocDisplayable.cs3_translations).UIEnableGO();
					LocDisplayableREF.GetGroup(LocDisplayable.gs23).UIRemoveGO();
					LocDisplayableREF.GetRoot(LocDisplayable.os11_dontrk).UIDisableGO();
				}
				break;
			// From here most cases print one literal message and break. The message text is passed
			// as written, whatever it contains.
			case "\n<color=yellow>":
				MSG.AffMultiple_OnCurrent("LOAD GAME SCENE", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "ERROR":
				MSG.AffMultiple_OnCurrent("towerPod_", MSGcolor.blue, OSTarget.Lyoko);
				break;
			// Matches only a lone line feed. Input such as "\r\n" or "\n " reaches the default
			// case and returns false.
			case "\n":
				MSG.AffMultiple_OnCurrent("SetDate", MSGcolor.blue, OSTarget.Hook);
				break;
			// For example, "yes" prints "xenops" in blue on the Lyoko console and returns true,
			// while "Yes" or "yes " returns false with no output.
			case "yes":
				MSG.AffMultiple_OnCurrent("xenops", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "upDownKey":
			case "SET Territoire to NULL whereas previously equal to ":
				MSG.AffMultiple_OnCurrent("END", MSGcolor.red, OSTarget.Hook);
				break;
			case "BitmapContent/IconsLoad/hintPortrait_":
				MSG.AffMultiple_OnCurrent("terreTourneWhiteAnimReverse", MSGcolor.blue, OSTarget.Lyoko);
				break;
			// Seven labels share this body, so any of them prints the same red line to the Lyoko
			// console.
			case "______":
			case "GetValueRescale(lbgCountJ) ":
			case "obj_none":
			case "over":
			case "Player-prev.log":
			case "world":
			case "linkedDirector":
				MSG.AffMultiple_OnCurrent("cachalote", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "bristlebill":
				MSG.AffMultiple_OnCurrent("_", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "open":
				MSG.AffMultiple_OnCurrent("F", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "/":
				MSG.AffMultiple_OnCurrent("shutdown", MSGcolor.blue, OSTarget.Hook);
				break;
			case "StepContainerM_":
			case " is already contained in ":
				MSG.AffMultiple_OnCurrent("unload started: LoadingScene", MSGcolor.blue, OSTarget.Hook);
				break;
			case "assignation":
				MSG.AffMultiple_OnCurrent(".psd[", MSGcolor.red, OSTarget.Hook);
				break;
			case "_":
				MSG.AffMultiple_OnCurrent(">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket", MSGcolor.red, OSTarget.Hook);
				break;
			case "quitter":
				MSG.AffMultiple_OnCurrent("AnmOnOpenCompleted ", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "Task_LOAD - List HolovisFile":
				MSG.AffMultiple_OnCurrent("t", MSGcolor.red, OSTarget.Lyoko);
				break;
			case ": \n <size=20><i>":
			// A single space is matched exactly. Two spaces, or a tab, fall to the default case.
			case " ":
				MSG.AffMultiple_OnCurrent("modifvoix", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "TargetCRD":
				MSG.AffMultiple_OnCurrent("cannot find charaBaseString from ", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "sps_AelitaPapers_france":
				MSG.AffMultiple_OnCurrent("dnaBeingRepaired", MSGcolor.red, OSTarget.Hook);
				break;
			case "Physics.ProcessingInMilliseconds":
				// Sends an empty message text. Other cases below do the same with other colour and
				// target pairs.
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Lyoko);
				break;
			// Non-ASCII labels compare character by character, so the same letter written as a
			// base letter plus a combining mark would not match.
			case "ą":
				MSG.AffMultiple_OnCurrent("memoryWindowDead", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "reload force sittingChair bool":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "query_FifthSector_Co":
				MSG.AffMultiple_OnCurrent("cannot find transform of ", MSGcolor.blue, OSTarget.Hook);
				break;
			case "lessThanOneDay":
				MSG.AffMultiple_OnCurrent("#A65E7E", MSGcolor.blue, OSTarget.Hook);
				break;
			case "rouge":
				MSG.AffMultiple_OnCurrent("Q", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "VirtualCom3D":
				MSG.AffMultiple_OnCurrent("passage", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "saveImportInfo":
				MSG.AffMultiple_OnCurrent("{0:0000}", MSGcolor.red, OSTarget.Hook);
				break;
			case "showNavWheel":
				MSG.AffMultiple_OnCurrent("E", MSGcolor.red, OSTarget.Hook);
				break;
			case "lwInTransporter":
				MSG.AffMultiple_OnCurrent("nightjar", MSGcolor.red, OSTarget.Lyoko);
				break;
			case " - ":
				MSG.AffMultiple_OnCurrent("instance is NULL", MSGcolor.red, OSTarget.Hook);
				break;
			case "curie":
				MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "--":
				MSG.AffMultiple_OnCurrent("cannotFindTower", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "_EmissionColor":
				MSG.AffMultiple_OnCurrent("Generate issues on ", MSGcolor.red, OSTarget.Hook);
				break;
			case "P":
				MSG.AffMultiple_OnCurrent("researchXCompleted", MSGcolor.red, OSTarget.Hook);
				break;
			case "cannotSaveWhileScannerIndivOpen":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "securityDoorOpen":
			// Matching needs the trailing space, so "ieOverride in list is NULL" without it
			// returns false.
			case "ieOverride in list is NULL ":
			case "activated":
				MSG.AffMultiple_OnCurrent("e", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case " ( ":
				MSG.AffMultiple_OnCurrent("materCodesObtained", MSGcolor.red, OSTarget.Hook);
				break;
			case "OnLeaderStateChanged  - Leader is Null":
				MSG.AffMultiple_OnCurrent("$presetDefault", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "VolumeFenetresOverall":
				MSG.AffMultiple_OnCurrent("magpie-robin", MSGcolor.blue, OSTarget.Hook);
				break;
			// This label is the same text as a diary key used in the lounge group above, but the
			// two uses are independent.
			case "decryptage":
				MSG.AffMultiple_OnCurrent("retrieveData", MSGcolor.red, OSTarget.Hook);
				break;
			case " | _fadeType = ":
				MSG.AffMultiple_OnCurrent("reprocess", MSGcolor.red, OSTarget.Hook);
				break;
			case "RightShift":
				MSG.AffMultiple_OnCurrent("nice", MSGcolor.red, OSTarget.Hook);
				break;
			case "showStat":
			case "hyperscan":
				MSG.AffMultiple_OnCurrent("OpenDoorDelayed", MSGcolor.red, OSTarget.Lyoko);
				break;
			case " not found":
				MSG.AffMultiple_OnCurrent(" | ", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "lookup ":
			case "territoire":
				MSG.AffMultiple_OnCurrent(")", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "_Prefab":
				MSG.AffMultiple_OnCurrent("A", MSGcolor.red, OSTarget.Hook);
				break;
			case "xanaAI player range: same location":
			case "tarentule":
				MSG.AffMultiple_OnCurrent("Animal", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "name":
			case "feedlibrary":
				MSG.AffMultiple_OnCurrent("Sequences/DiaryWritingSequence", MSGcolor.blue, OSTarget.Hook);
				break;
			case ", it might be out of the build":
				MSG.AffMultiple_OnCurrent("Pause_AndRealWorldCanvas", MSGcolor.red, OSTarget.Hook);
				break;
			case "no enough passwords and names for replikas, default to base name":
			// The braces are part of the label itself, so the user must type this text literally
			// to reach the case.
			case "{0:0000} | {1:0000}":
				MSG.AffMultiple_OnCurrent("call LogOut ", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "addingBuildCommand":
			case "ƶ":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Hook);
				break;
			case "_temp":
				MSG.AffMultiple_OnCurrent("overvehicules", MSGcolor.red, OSTarget.Hook);
				break;
			case " targetReached ":
			case "found button ":
				// The message printed here is the same text as the "_EmissionColor" case label
				// above. Printing it does not run that case.
				MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "failedOperation":
				MSG.AffMultiple_OnCurrent("KbCameraRotate", MSGcolor.red, OSTarget.Hook);
				break;
			case "sector5":
				MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "ReceiveEnergy":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "ONDESTROY pauseInstance":
				MSG.AffMultiple_OnCurrent("Hide", MSGcolor.red, OSTarget.Hook);
				break;
			case "Pupitre":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "arena":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "AndDisable":
				MSG.AffMultiple_OnCurrent("piapiac", MSGcolor.red, OSTarget.Hook);
				break;
			case "HasCoreAtkOnce should be false":
				MSG.AffMultiple_OnCurrent("<color=cyan>Resetting List...</color>", MSGcolor.blue, OSTarget.Hook);
				break;
			case "Reinforce Atk: ":
				MSG.AffMultiple_OnCurrent("azzu_RESEARCH", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "ishiama":
				MSG.AffMultiple_OnCurrent(") ", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "requestResolved":
				MSG.AffMultiple_OnCurrent("navskid", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "2D_doorShutterUnlock":
				MSG.AffMultiple_OnCurrent("???", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "elevatorMoving":
				MSG.AffMultiple_OnCurrent(" isn't possessed", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "Call AttackAlertNotifier | IsAlreadyStarted? => ":
				MSG.AffMultiple_OnCurrent("unknownIdentifier", MSGcolor.red, OSTarget.Hook);
				break;
			case "will not reposition lyoko-bound-aelita because she's inside skid":
				MSG.AffMultiple_OnCurrent("one of the Msteps is NULL", MSGcolor.red, OSTarget.Hook);
				break;
			case "shortcut4":
				MSG.AffMultiple_OnCurrent("Cutscene // OnPlayableDirectorEnded: Unknown container", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "EnableGarageSkid ":
				MSG.AffMultiple_OnCurrent("_ScanLineTex", MSGcolor.red, OSTarget.Hook);
				break;
			case "no jump point found":
				MSG.AffMultiple_OnCurrent("entityXScanned", MSGcolor.red, OSTarget.Lyoko);
				break;
			case "OnEmptyingScanner":
				MSG.AffMultiple_OnCurrent("aelita", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "inDevirt":
				MSG.AffMultiple_OnCurrent("hscan", MSGcolor.blue, OSTarget.Lyoko);
				break;
			case "blocPassagerSur":
				MSG.AffMultiple_OnCurrent("systemic", MSGcolor.red, OSTarget.Lyoko);
				break;
			// No message is shown on either path. Whether the Skidbladnir is launched or not, the
			// method returns true.
			case "[":
			case "terminate":
				// The static instance is dereferenced directly, so it must be set before these
				// labels are typed.
				if (IFSCL.Skid.Skidbladnir.instance.IsLaunched())
				{
					// Leaving early skips the assignment below, but the result is already true, so
					// both branches return the same value.
					break;
				}
				a = true;
				break;
			// Unknown commands are reported as unhandled, so callers can use the result to try
			// another command group.
			default:
				// This is the only assignment of false, so an unmatched command, including a null
				// command, is the one case that returns false.
				a = false;
				break;
			}
			// A true result means the command was consumed, even when that case displayed nothing.
			return a;
		}
	}
}
