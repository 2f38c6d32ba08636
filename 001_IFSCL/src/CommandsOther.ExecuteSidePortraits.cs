/*
 * Turns a command string into console output and, for a few commands, game-state changes. All the
 * work happens in the static Execute, a single switch on the exact command text. Most cases print
 * one fixed message through MSG.AffMultiple_OnCurrent, each with its own colour and sometimes
 * OSTarget.claude as the target. Three cases also act on global state: one needs VarG.gameMode to
 * be GameMode.None, one branches on whether the side-portraits Holovis file is locked, and one
 * asks the Skidbladnir instance to try a special move. The bool return reports whether the command
 * was recognised and its action went ahead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
	/// <summary>
	/// The class derives from MonoBehaviour, but Execute is static, so callers reach it through the
	/// class name without needing a component instance.
	/// </summary>
	public class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Returns false when a command's action cannot run (the cipher case outside
		/// GameMode.None, or a refused special move) and for an unknown command; every other
		/// input returns true.
		/// </summary>
		public static bool Execute(string cmd)
		{
			// Starts true so that every plain message case reports success without setting it
			// again.
			bool result = true;
			// Labels match the whole string exactly and by case, so a command with extra spaces or
			// different letter case falls to default. A null cmd matches no label and also ends in
			// default, returning false.
			switch (cmd)
			{
				// These seven labels share one body, so any of them has exactly the same effect.
				case "\nbuilding blocks confirmed...OK":
				case "Memory.TotalReservedMemoryInBytes":
				case "IsTransitioningFROM_Raw = ":
				case "":
				case "keyboardInput_Left":
				case "vehicle LOC has CharacterBase, trying to find its guide but guide isn't VIRTUALIZED":
				case " ":
					// The cipher action runs only while no game mode is active. In any other mode
					// nothing is printed or changed and the caller gets false.
					if (VarG.gameMode == GameMode.None)
					{
						// The flag is set before the television is switched on and the message is
						// printed, so it is already true while those two calls run.
						VarG.cipher = true;
						Television3D.Instance.SwitchOn();
						MSG.AffMultiple_OnCurrent(whatToWrite: "", color: MSGcolor.red);
					}
					else
					{
						// This branch changes nothing, so a false result means the cipher flag,
						// the television and the console were all left as they were.
						result = false;
					}
					break;
				case "finished":
				case "sc_punicwars_2_code":
				case "DelayedLaunch CANCEL":
					// The lock state of the side-portraits Holovis file picks the branch, and
					// either branch returns true. For example, "finished" with the file locked
					// prints only the tlsSidePortrait diary entry and touches no location.
					if (HolovisFile.Get(HolovisType.sideportraits).locked)
					{
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("tlsSidePortrait"), MSGcolor.blue, OSTarget.claude);
					}
					else
					{
						// Unlocked path: three diary entries are printed in this order, red then
						// blue then blue. The third call passes no OSTarget, unlike the two before
						// it. After the messages come three location changes.
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("AndKillLocation"), MSGcolor.red, OSTarget.claude);
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("[ICON_LOCPIN] "), MSGcolor.blue, OSTarget.claude);
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("transBarreFillReverse"), MSGcolor.blue);
						// Each location is fetched by a different lookup (by name, by loc, from
						// the list) and then unlocked, revealed or highlighted. This branch does
						// not change the Holovis lock, so running the command again prints the
						// entries again and reapplies all three changes.
						LocDisplayableREF.GetREFByName(LocDisplayable.crescerelle_salmo).Unlock();
						LocDisplayableREF.GetREFByLoc(LocDisplayable.factoryspace).Reveal();
						LocDisplayableREF.GetREFFromList(LocDisplayable.sidePortraits).Highlight();
					}
					break;
				// From this case down, except the Skidbladnir case near the end, each label prints
				// one fixed message and leaves result true. Only the colour, the text and whether
				// OSTarget.claude is passed differ.
				case "reconDataRequired":
					MSG.AffMultiple_OnCurrent("cannot set ", MSGcolor.red);
					break;
				case "cadreTransfConfirm":
					MSG.AffMultiple_OnCurrent("megascan", MSGcolor.red);
					break;
				case "load started: MenuScene":
					MSG.AffMultiple_OnCurrent("Legacy tempFadeOut, do not use anymore in OsEvent markers", MSGcolor.red);
					break;
				case "jimmorales":
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.claude);
					break;
				case "entrerC":
				case "adjutant":
					MSG.AffMultiple_OnCurrent("SittingChair", MSGcolor.red, OSTarget.claude);
					break;
				case "bushtit":
					MSG.AffMultiple_OnCurrent("highlighted", MSGcolor.blue);
					break;
				case "delmas":
				case "sps_dnaPortrait_":
				case "[B]":
				case "telescope interaction not yet available":
				case "isDockedToTower":
					// Five different commands share this single output.
					MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.red);
					break;
				case "doorsPerTerminal of floor ":
					MSG.AffMultiple_OnCurrent("LOADING SOURCECODE\n", MSGcolor.red);
					break;
				case "TRANSITION WINDOW/ EndAnimVirt END":
					MSG.AffMultiple_OnCurrent("WaitForTargetFPS", MSGcolor.red, OSTarget.claude);
					break;
				case "$":
				case "analysis_fusion_repair":
					MSG.AffMultiple_OnCurrent("connexionLyoko", MSGcolor.red);
					break;
				case "erreur tour inconnue idUniv = -1":
					MSG.AffMultiple_OnCurrent(") /)</line-indent>", MSGcolor.red, OSTarget.claude);
					break;
				case ".json":
					MSG.AffMultiple_OnCurrent("projects", MSGcolor.blue, OSTarget.claude);
					break;
				case "SetupReadyTime (hyperscan) - timeReady: ":
					MSG.AffMultiple_OnCurrent("Icon", MSGcolor.red, OSTarget.claude);
					break;
				case "Jérémie":
					MSG.AffMultiple_OnCurrent("recapPanelsVisible", MSGcolor.red);
					break;
				case "telecoms":
				case " locConfig not found":
					MSG.AffMultiple_OnCurrent("pochard", MSGcolor.red, OSTarget.claude);
					break;
				case "notEnoughEnergy":
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.claude);
					break;
				case "tabSelectOFF":
					MSG.AffMultiple_OnCurrent("\n<color=orange> - NoContextMusic DISABLED -</color> ", MSGcolor.blue, OSTarget.claude);
					break;
				case "StopCurrentQuestionBanner":
					MSG.AffMultiple_OnCurrent("loop, nestedLg references its parent in its own nestedLg", MSGcolor.red);
					break;
				case "X":
					MSG.AffMultiple_OnCurrent("allouer", MSGcolor.blue);
					break;
				case "_ColorCurrent":
					MSG.AffMultiple_OnCurrent("ADNstate_gel", MSGcolor.blue, OSTarget.claude);
					break;
				case "[SHORTCUT_TRIGGERHELP]":
					MSG.AffMultiple_OnCurrent("jerémie", MSGcolor.red);
					break;
				case "Wait for charactersSpawning":
					MSG.AffMultiple_OnCurrent("veryhigh_fem", MSGcolor.blue);
					break;
				case "Target vsync : ":
					MSG.AffMultiple_OnCurrent("DirectVirt_FromTeamPositionValue for ", MSGcolor.red, OSTarget.claude);
					break;
				case "objDesactiveTour":
					MSG.AffMultiple_OnCurrent("noMoreInfo", MSGcolor.blue, OSTarget.claude);
					break;
				case " - ":
					MSG.AffMultiple_OnCurrent("blocSupersmoke", MSGcolor.blue, OSTarget.claude);
					break;
				case "countdownDiffVirtImpo":
					MSG.AffMultiple_OnCurrent(">>>>>>>>>>>>>>DoTowerAttack", MSGcolor.blue, OSTarget.claude);
					break;
				case " SetObjectif | ":
					MSG.AffMultiple_OnCurrent("<color=yellow>", MSGcolor.blue, OSTarget.claude);
					break;
				case "sktrans":
					MSG.AffMultiple_OnCurrent("NO ATTACK has been triggered during the time it was supposed to (no lyoko ?), TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT", MSGcolor.red, OSTarget.claude);
					break;
				case "cd_remoteSc":
					// No colour is passed here, so the colour comes from the default of
					// AffMultiple_OnCurrent. The same holds for the other calls with only a text
					// argument.
					MSG.AffMultiple_OnCurrent("ONDESTROY pauseInstance");
					break;
				case "diaryfranz":
					MSG.AffMultiple_OnCurrent(" (inNavskid!)", MSGcolor.red);
					break;
				case "</color>":
					MSG.AffMultiple_OnCurrent("WaitLoad: all programs creation");
					break;
				case "S":
					MSG.AffMultiple_OnCurrent("[BP]1.6.6_beta_goup01", MSGcolor.blue);
					break;
				case "sps_cryptoNumbers_s0":
					MSG.AffMultiple_OnCurrent("_", MSGcolor.red, OSTarget.claude);
					break;
				case "realXanaAI chara appeared in unreal location: ":
					MSG.AffMultiple_OnCurrent(")", MSGcolor.red);
					break;
				case "Update_LoopSound to OFF":
					MSG.AffMultiple_OnCurrent("Mouse X", MSGcolor.red);
					break;
				// Three commands share this blue output.
				case " is higher than unitSlots number (":
				case "FULL SCREEN TO FALSE":
				case "fullRemote":
					MSG.AffMultiple_OnCurrent("_DissolveShadows", MSGcolor.blue);
					break;
				case "SANSnom":
					MSG.AffMultiple_OnCurrent(" ", MSGcolor.red);
					break;
				case "tps":
					MSG.AffMultiple_OnCurrent("Elevator_boxTrapOpen", MSGcolor.blue);
					break;
				case "_ColorNew":
					MSG.AffMultiple_OnCurrent("DESCR", MSGcolor.blue);
					break;
				case "<sprite=3>":
					MSG.AffMultiple_OnCurrent("montecharges", MSGcolor.blue, OSTarget.claude);
					break;
				case "obj_scannerinside_x":
					MSG.AffMultiple_OnCurrent("TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose", MSGcolor.blue);
					break;
				case "json":
					MSG.AffMultiple_OnCurrent("skid should be created at this point for cryptoWORLD to work", MSGcolor.blue, OSTarget.claude);
					break;
				case "AudioManager.FixedUpdateInMilliseconds":
					MSG.AffMultiple_OnCurrent("importProfileDESCR", MSGcolor.red);
					break;
				case "Skidbladnir":
					MSG.AffMultiple_OnCurrent("Awake", MSGcolor.blue, OSTarget.claude);
					break;
				case "TransLG_transf":
				case "readme":
					MSG.AffMultiple_OnCurrent("</color TRANSLG>");
					break;
				case " = <color=white>S</color>":
					MSG.AffMultiple_OnCurrent("bindingSwitch");
					break;
				case "IntroVideoScene":
				case "_optimGenerativ":
					MSG.AffMultiple_OnCurrent("screenFolder");
					break;
				case "DPI":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red);
					break;
				case "001001":
				case "NotificationGraph":
					MSG.AffMultiple_OnCurrent(" (is in midAirParalysis!)", MSGcolor.red);
					break;
				case "\n............................................................\n":
					MSG.AffMultiple_OnCurrent("keyboardInput_RunSecondary", MSGcolor.red);
					break;
				case "incorrectValue":
				case "theAutobusX":
					// This output text is also a case label further down. Sending that text as a
					// command prints "porte", not this message.
					MSG.AffMultiple_OnCurrent("NOTFOUND", MSGcolor.blue, OSTarget.claude);
					break;
				case ">>>>>>>TargetAllButItself":
					MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.claude);
					break;
				case "TEST SCENE WAITING FOR LOAD - wait for loadingScene to be active":
				case "devirtImpoParalyser":
					MSG.AffMultiple_OnCurrent("AnmRazAllCarreau", MSGcolor.blue);
					break;
				case "Player":
					MSG.AffMultiple_OnCurrent("III", MSGcolor.blue, OSTarget.claude);
					break;
				// Three labels map here, one of them the same text that "incorrectValue" and
				// "theAutobusX" print.
				case "kōkako":
				case "skid automatically leave the hub or world as it's destroyed or disconnected":
				case "NOTFOUND":
					MSG.AffMultiple_OnCurrent("porte", MSGcolor.red, OSTarget.claude);
					break;
				case "yellowthroat":
					MSG.AffMultiple_OnCurrent("procedure", MSGcolor.red, OSTarget.claude);
					break;
				case "ResourcesLoadReplacement couldn't find ":
					MSG.AffMultiple_OnCurrent("webDataResearch", MSGcolor.red);
					break;
				case "dangerLevel_3":
					MSG.AffMultiple_OnCurrent("Phones", MSGcolor.blue, OSTarget.claude);
					break;
				// The command "overbike" prints "meduse", but sending "meduse" itself lands on
				// this case and prints "reset".
				case "meduse":
				case "cadreTransfStart":
					MSG.AffMultiple_OnCurrent("reset", MSGcolor.blue);
					break;
				case "_template":
					MSG.AffMultiple_OnCurrent("mode", MSGcolor.red, OSTarget.claude);
					break;
				case "SittingTalking":
					MSG.AffMultiple_OnCurrent("authorDESCR", MSGcolor.blue);
					break;
				case "overbike":
					MSG.AffMultiple_OnCurrent("meduse", MSGcolor.blue);
					break;
				case "[X]":
					MSG.AffMultiple_OnCurrent("tskid", MSGcolor.blue, OSTarget.claude);
					break;
				case " inside scene as priority of 0 - That's not enough":
					MSG.AffMultiple_OnCurrent("onMouseOverC", MSGcolor.blue, OSTarget.claude);
					break;
				case " EVALUATE":
					MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue);
					break;
				case "CheckCdActionEnds => Ended":
					MSG.AffMultiple_OnCurrent("OnBootUpSequenceFinished_PC_LP - is RAZ.restarting ", MSGcolor.red, OSTarget.claude);
					break;
				case "cinemorphique_SCHAEFFER_FLASHBACK":
					MSG.AffMultiple_OnCurrent("createOrImportProfileDESCR", MSGcolor.red);
					break;
				case "couldn't find locScene":
					MSG.AffMultiple_OnCurrent(")", MSGcolor.blue);
					break;
				case "BDD/CursorData_DB":
					MSG.AffMultiple_OnCurrent("' without imageUI, SpriteColorShiftRadial disabled.", MSGcolor.blue, OSTarget.claude);
					break;
				case "reflectiveShieldHp couldn't handle (":
					MSG.AffMultiple_OnCurrent("sungrebe", MSGcolor.blue, OSTarget.claude);
					break;
				case "The data must be evenly divisible by the stride.":
					MSG.AffMultiple_OnCurrent("yes", MSGcolor.red);
					break;
				// This case prints its own command text back to the console.
				case "moveToTunnel_":
					MSG.AffMultiple_OnCurrent("moveToTunnel_", MSGcolor.red);
					break;
				// "en" and "hidingRelays" share this output.
				case "en":
				case "hidingRelays":
					MSG.AffMultiple_OnCurrent("LOC_CorridorNeural", MSGcolor.blue);
					break;
				case "sortirC":
					MSG.AffMultiple_OnCurrent("<color=red>", MSGcolor.blue, OSTarget.claude);
					break;
				case "_from_":
					MSG.AffMultiple_OnCurrent("ishiama", MSGcolor.blue);
					break;
				case "hummingbird":
					MSG.AffMultiple_OnCurrent("fr", MSGcolor.blue);
					break;
				case "calculationInProgress":
					MSG.AffMultiple_OnCurrent("load started: TestScene", MSGcolor.blue, OSTarget.claude);
					break;
				case "GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded":
					// The special move is attempted every time this label matches, and nothing is
					// printed either way. Only a refused move turns the result to false, so a true
					// result means the move was accepted.
					if (!IFSCL.Skid.Skidbladnir.instance.TrySpecialMove())
					{
						result = false;
					}
					break;
				// Unknown commands print nothing and count as not handled, so a caller can tell
				// an unknown command from a recognised one by the return value.
				default:
					result = false;
					break;
			}
			// This is the only exit from the method, so every case reaches the caller through the
			// single result variable.
			return result;
		}
	}
}
