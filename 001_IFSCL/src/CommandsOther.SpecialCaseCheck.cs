/*
 * Checks a typed command against a fixed set of exact strings and, for the ones it knows, shows a
 * reply on the in-game console and sometimes changes game state. SpecialCaseCheck is static, so
 * callers need no CommandsOther instance, and its bool tells them whether the command was dealt
 * with here. Most branches print one message through MSG.AffMultiple_OnCurrent with a colour and
 * an optional OSTarget, then return true. A few branches read shared state first: the game mode in
 * VarG, the lock on a Holovis recap sheet, or the Skidbladnir singleton. Those branches can return
 * false even when the string matched.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using Cinemachine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using DG.Tweening;

using IFSCL.Skid;
using Pathfinding;
using IFSCL.AbstractWorld;
using Beebyte;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IFSCL
{
public partial class CommandsOther : MonoBehaviour 
    {
		/// <summary>
		/// Returns true when cmd matched a case and its work was done. Returns false when no case
		/// matched, or when a matched case declined in the current state, so a caller that gets
		/// false can treat the command as not handled by this method.
		/// </summary>
		public static bool SpecialCaseCheck(string cmd)
		{
			// The switch compares strings by exact, case-sensitive equality, so spaces and line
			// breaks in each label count. For example, a cmd of "Red" or "red " reaches default
			// and returns false, while "red" takes the Holovis branch.
			switch (cmd)
			{
				// These labels stack with no statements between them, so any of the seven strings
				// runs the same body below.
				case "":
				case "OnOpeningWorldGrips":
				case "set closest pupitre: ":
				case ": ":
				case "Monitor":
				case "transfptc":
				case "autosaveStory":

					// This group only acts in Custom game mode. In every other mode the strings
					// still match, yet the method returns false exactly as if they had no case.
					if (VarG.gameMode == GameMode.Custom)
					{
						// VarG.cipher is shared static state. It is set to false before the
						// presenter refresh and the red message, and it stays false after this
						// call returns.
						VarG.cipher = false;
						Television3D.Instance.UpdatePresentateur(); 
						MSG.AffMultiple_OnCurrent("Cannot remove a random item from an empty list", MSGcolor.red);
						
						return true;
					}
					else
					{
						// Returning false leaves the command unhandled outside Custom mode, and
						// nothing in VarG or on screen is touched on this path.
						return false;
					}
				// The reply depends on whether the RecapsSheet Holovis file is locked. Both paths
				// return true, so the command counts as handled either way.
				case "red":
				case " in ":
				case "classified":
					if (HolovisFile.GetFile(HolovisType.RecapsSheet).locked)
					{
						// When the sheet is locked, one blue diary line goes to OSTarget.autre and
						// no state changes, so repeating the command while locked just prints the
						// same line again.
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("\n"), MSGcolor.blue, OSTarget.autre);
					}
					else
					{
						// When the sheet is unlocked, three diary lines are printed in order
						// (blue, red, blue), and only the last is sent to OSTarget.autre; all
						// three come before the unlock steps below.
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(","), MSGcolor.blue);
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("ebq command recognized"), MSGcolor.red);
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("territoireVmap"), MSGcolor.blue, OSTarget.autre);

						// After the messages, the HSPEC101 entity starts its Lyoko simulation,
						// HOLOVIS102 refreshes its appearance and the diary Holovis is unlocked.
						// These steps run on every call while the recap sheet stays unlocked, so a
						// repeated command repeats all three.
						LocDisplayableREF.GetEntity(LocDisplayable.HSPEC101).ActivateSimulationLyoko();
						LocDisplayableREF.GetHolovis(LocDisplayable.HOLOVIS102).UpdateAppearance();
						LocDisplayableREF.GetHolovis(LocDisplayable.HOLOVIS_DIARY).Unlock();
					}

					return true;
				// From here on most cases follow one pattern: one message, a colour, sometimes an
				// OSTarget, then return true. Calls that pass no target leave the destination to
				// whatever AffMultiple_OnCurrent does when no target is given.
				case "0":
					MSG.AffMultiple_OnCurrent("heron", MSGcolor.blue, OSTarget.v2);
					return true;
				case "cartescann - OnOpenFinished for LW:":
					MSG.AffMultiple_OnCurrent("thanksHereSoon", MSGcolor.red, OSTarget.autre);
					return true;
				case "gardien":
					MSG.AffMultiple_OnCurrent("{0:00}", MSGcolor.red, OSTarget.v2);
					return true;
				case "localPosFixed=":
					MSG.AffMultiple_OnCurrent("red", MSGcolor.red, OSTarget.v2);
					return true;
				// Separate cases with identical bodies behave like stacked labels, but keeping
				// them apart lets one reply change without touching the other.
				case "AP superior to 8":
					MSG.AffMultiple_OnCurrent("thanksLiberation", MSGcolor.red);
					return true;
				case "FADE OUT QUICK KILL by another":
					MSG.AffMultiple_OnCurrent("thanksLiberation", MSGcolor.red);
					return true;
				case "tarentule":
					MSG.AffMultiple_OnCurrent("moveToTunnel_", MSGcolor.red);
					return true;
				// Seven stacked labels share this single blue reply to OSTarget.autre.
				case "obj_testmap_y":
				case "STOP MOVE":
				case "incorrectValue":
				case " being destroyed but with scrambled signal":
				case "infiniteWaitBar RAZ()":
				case "onOutsideLocation ! ":
				case "width":
					MSG.AffMultiple_OnCurrent("signal", MSGcolor.blue, OSTarget.autre);
					return true;
				case " ":
					MSG.AffMultiple_OnCurrent("rmap", MSGcolor.red, OSTarget.autre);
					return true;
				case "'":
					MSG.AffMultiple_OnCurrent("holdBy", MSGcolor.red, OSTarget.autre);
					return true;

				case "transSelectMemory":
					MSG.AffMultiple_OnCurrent("mainCamera", MSGcolor.red, OSTarget.autre);
					return true;
				// Two labels share this reply, and one of them is the same string as the message
				// it prints.
				case "lyokog":
				case "scannerUnavailable":
					MSG.AffMultiple_OnCurrent("scannerUnavailable", MSGcolor.red);
					return true;
				case "current PowerLevel is ":
					MSG.AffMultiple_OnCurrent("this.transform.localPosition après disable/enables", MSGcolor.blue, OSTarget.autre);
					return true;
				case "</color> | ":
					MSG.AffMultiple_OnCurrent(" TURN FACE VISIBLE (déjà visible)", MSGcolor.red, OSTarget.autre);
					return true;
				case "taldalor":
					MSG.AffMultiple_OnCurrent(":", MSGcolor.red);
					return true;
				case "resultats":
					MSG.AffMultiple_OnCurrent("cg couldn't spawn", MSGcolor.blue);
					return true;
				case "couldn't find puzzleSequence in the scene":
					MSG.AffMultiple_OnCurrent("cg couldn't spawn", MSGcolor.blue);
					return true;
				case "SetTpsUserControl forced false":
					MSG.AffMultiple_OnCurrent("balletsystem", MSGcolor.red);
					return true;
				case "friarbird":
					MSG.AffMultiple_OnCurrent("ARMCHAIR", MSGcolor.blue, OSTarget.autre);
					return true;
				case "\n\n\n______\n______":
					MSG.AffMultiple_OnCurrent("FinishMater Skidbladnir COMPLETE", MSGcolor.blue);
					return true;
				case " beforeCheck":
					MSG.AffMultiple_OnCurrent("noAnswerAelita", MSGcolor.red, OSTarget.autre);
					return true;
				case "hopperStateAppear":
					MSG.AffMultiple_OnCurrent("animTerreBleuReverse", MSGcolor.red);
					return true;
				case "<color=red>sheet '":
					MSG.AffMultiple_OnCurrent("_DissolveAmount", MSGcolor.red, OSTarget.autre);
					return true;
				case "a":
					MSG.AffMultiple_OnCurrent("login", MSGcolor.red);
					return true;
				case "virtToLwUnavailable":
					MSG.AffMultiple_OnCurrent("toulon", MSGcolor.blue);
					return true;
				case "\n":
					MSG.AffMultiple_OnCurrent("reset paragraphs without additional ones", MSGcolor.red, OSTarget.autre);
					return true;
				case "navskid":
					MSG.AffMultiple_OnCurrent("PP", MSGcolor.red);
					return true;
				case "_BaseMap":
					// The message argument here is an empty literal, yet the case still returns
					// true, so the command is treated as handled.
					MSG.AffMultiple_OnCurrent("", MSGcolor.red);
					return true;
				case "piecesModel.transform.position_1 ":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red);
					return true;
				case "hubs":
					MSG.AffMultiple_OnCurrent("cloneDoCreate", MSGcolor.blue, OSTarget.autre);
					return true;
				case "- wait for confirm -":
					MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.autre);
					return true;
				case "recomp":
					MSG.AffMultiple_OnCurrent("indispoCond", MSGcolor.blue, OSTarget.autre);
					return true;
				case "graphNodeCheck: ":
					MSG.AffMultiple_OnCurrent("loon", MSGcolor.red, OSTarget.autre);
					return true;
				case "Hide":
					MSG.AffMultiple_OnCurrent("ResetCountdown not yet supported for this type of item", MSGcolor.red, OSTarget.autre);
					return true;
				case "LeftShift":
					MSG.AffMultiple_OnCurrent("itemsbeingspawned under 0, fixing...", MSGcolor.blue, OSTarget.autre);
					return true;
				case "loopWaitCodeMarker":
					MSG.AffMultiple_OnCurrent("itemsbeingspawned under 0, fixing...", MSGcolor.blue, OSTarget.autre);
					return true;
				case "sequence":
					MSG.AffMultiple_OnCurrent("PRE_LOAD - List CodeGlyphList", MSGcolor.red);
					return true;
				case "this should have been destroyed in last RESTART":
					MSG.AffMultiple_OnCurrent("Cutscene // OnPlayableDirectorEnded: Unknown cutscenePlayer", MSGcolor.red, OSTarget.autre);
					return true;
				case "sps_cryptoNumbers_s0":
					MSG.AffMultiple_OnCurrent("Cutscene // OnPlayableDirectorEnded: Unknown cutscenePlayer", MSGcolor.red, OSTarget.autre);
					return true;
				case "Quaternion.Euler(capRotationTarget) : ":
					MSG.AffMultiple_OnCurrent(" MoveToCenterItself", MSGcolor.red, OSTarget.autre);
					return true;
				case "reseau":
					MSG.AffMultiple_OnCurrent("5eterritoire", MSGcolor.blue, OSTarget.autre);
					return true;
				case "Uninstall ":
					MSG.AffMultiple_OnCurrent("SaveCompleteDelegate has DELEGATE", MSGcolor.blue);
					return true;
				// Both labels share one red reply to OSTarget.autre.
				case "> ":
				case "foreverLost":
					MSG.AffMultiple_OnCurrent("vcam_FPS", MSGcolor.red, OSTarget.autre);
					return true;
				case "{0:00}:{1:00}:{2:00}":
					MSG.AffMultiple_OnCurrent("xana_spectreAnmEnd", MSGcolor.blue, OSTarget.autre);
					return true;
				case "monsterKiller":
					MSG.AffMultiple_OnCurrent("skidEmbarquement_", MSGcolor.red);
					return true;
				case "Unlock Holovis: ":
					MSG.AffMultiple_OnCurrent("settings", MSGcolor.blue);
					return true;
				case "cannot find popCard of type ":
					MSG.AffMultiple_OnCurrent(")", MSGcolor.blue);
					return true;
				// The long first label must match in full, punctuation and spaces included, to
				// reach this shared body.
				case "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)":
				case "), clamp = ":
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
					return true;
				case " | duration = ":
				case "clone_polymorphe":
					MSG.AffMultiple_OnCurrent(")---------</color>", MSGcolor.red, OSTarget.autre);
					return true;
				case "Elevator_boxTrapOpen":
					MSG.AffMultiple_OnCurrent("\n<color=#A7BCC6>", MSGcolor.blue, OSTarget.autre);
					return true;
				case " \nDEBUG NEUTRE":
					MSG.AffMultiple_OnCurrent("\n<color=#A7BCC6>", MSGcolor.blue, OSTarget.autre);
					return true;
				case "failedOperation":
					MSG.AffMultiple_OnCurrent("Forest", MSGcolor.blue, OSTarget.autre);
					return true;
				case " - skid - ":
					MSG.AffMultiple_OnCurrent("Forest", MSGcolor.blue, OSTarget.autre);
					return true;
				case "keyboardInput_Left":
					MSG.AffMultiple_OnCurrent("provide", MSGcolor.blue, OSTarget.autre);
					return true;
				case "source = ":
					MSG.AffMultiple_OnCurrent("provide", MSGcolor.blue, OSTarget.autre);
					return true;
				case "jingleBattleWin":
					MSG.AffMultiple_OnCurrent("replikaFactoryDanger", MSGcolor.red, OSTarget.autre);
					return true;
				case "</size>\n ":
					MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.autre);
					return true;
				case "cannotRevirtYet":
					MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.autre);
					return true;
				case "rail":
					MSG.AffMultiple_OnCurrent("SetupFirstAttack - TimeManager.ABSTRACT_TIME_day: ", MSGcolor.blue, OSTarget.autre);
					return true;
				case "tower that was being entered can't be found anymore (probably destroyed while entering it), we get out":
					MSG.AffMultiple_OnCurrent("pilotNeededForSkidbladnir", MSGcolor.blue);
					return true;
				case "---":
					MSG.AffMultiple_OnCurrent("pilotNeededForSkidbladnir", MSGcolor.blue);
					return true;
				case "NOTFOUND":
					MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue);
					return true;
				// This label is a single non-ASCII character, and since the comparison is by
				// character, only that exact character matches.
				case "Ę":
					MSG.AffMultiple_OnCurrent("whaaaaa", MSGcolor.blue, OSTarget.autre);
					return true;
				case "skidbladnir":
					MSG.AffMultiple_OnCurrent("odd", MSGcolor.blue);
					return true;
				case "PAUSE":
					MSG.AffMultiple_OnCurrent("fixDone one issue", MSGcolor.blue, OSTarget.autre);
					return true;
				// The reply echoes the command string itself, in blue, to OSTarget.autre.
				case "$":
					MSG.AffMultiple_OnCurrent("$", MSGcolor.blue, OSTarget.autre);
					return true;
				case "activation_ISALREADYTURNING":
					MSG.AffMultiple_OnCurrent("(", MSGcolor.blue);
					return true;
				// The same text is also the reply for a different command above. Here it goes to
				// OSTarget.autre, whereas that case passes no target.
				case "odd":
					MSG.AffMultiple_OnCurrent("odd", MSGcolor.blue, OSTarget.autre);
					return true;
				case "_Interpolation":
					MSG.AffMultiple_OnCurrent("blue", MSGcolor.red);
					return true;
				case "infront":
					MSG.AffMultiple_OnCurrent("TeleportOutCable part 3", MSGcolor.blue);
					return true;
				case "obj_scannersortie_x":
					MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue, OSTarget.autre);
					return true;
				case "setCurrentTarget: ":
					MSG.AffMultiple_OnCurrent("#", MSGcolor.red, OSTarget.autre);
					return true;
				case "d":
					MSG.AffMultiple_OnCurrent("scanPasses", MSGcolor.blue, OSTarget.autre);
					return true;
				case "tmap":
					MSG.AffMultiple_OnCurrent("book_studentManual", MSGcolor.blue, OSTarget.autre);
					return true;
				case "cd_":
					MSG.AffMultiple_OnCurrent("_0", MSGcolor.blue);
					return true;
				case "recoverPeriod":
					MSG.AffMultiple_OnCurrent("userReportDescriptionWarning", MSGcolor.red, OSTarget.autre);
					return true;
				case "Network.UpdateInMilliseconds":
					MSG.AffMultiple_OnCurrent("BlockType Has been issued ", MSGcolor.blue);
					return true;
				case "Sequences/KnockOutSequence":
					MSG.AffMultiple_OnCurrent("BlockType Has been issued ", MSGcolor.blue);
					return true;
				case "</b>] ":
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
					return true;
				case " | fade = ":
					MSG.AffMultiple_OnCurrent("[W1]", MSGcolor.red, OSTarget.autre);
					return true;
				case ">>>>>>>TargetItself":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.autre);
					return true;
				case "rec_":
					MSG.AffMultiple_OnCurrent("auto", MSGcolor.red, OSTarget.autre);
					return true;
				// Here the handled flag comes from Skidbladnir.instance.GoToNextAddendum(). If the
				// call reports true the command is consumed; if it reports false, the method
				// returns false and the command counts as unhandled. The call runs before its
				// result is known, so any effect it has happens on both outcomes.
				case "overflow":
					if (!Skidbladnir.instance.GoToNextAddendum()) { return false; }
					return true;
				// This case behaves the same as the previous one, through the same Skidbladnir
				// singleton.
				case "comboUltimeDESCR":
					if (!Skidbladnir.instance.GoToNextAddendum()) { return false; }
					return true;
				// Any string not listed above ends here with false and no message, including a
				// listed text written with other casing or spacing.
				default:
					return false;
			}
		}
	}
}
