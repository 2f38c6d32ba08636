/*
 * Maps a typed command string to console output and a few game-state changes, and its bool return
 * reports whether the command was accepted. Each matched case writes a fixed text in red or blue
 * through MSG.AffMultiple_OnCurrent to either the OSFox or the OSDalrenor console target. Only two
 * cases can reject a command: one when VarG.gameMode is not GameMode.None, the other when the
 * Skidbladnir instance is not ready. The state read or changed here is static or held by a
 * singleton: VarG's mode and cipher flag, the MycroVisor Holovis file's lock, the television
 * screen and the localized displayable references.
 */
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// The class inherits MonoBehaviour, but command handling is a static method, so callers invoke
	/// it on the type without needing an instance of this component in the scene.
	/// </summary>
	public class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Returns true for every command it does not reject, including strings that match no case;
		/// those fall out of the switch with no output and no state change, and a null cmd likewise
		/// matches no label and returns true.
		/// </summary>
		public static bool ExecuteCommand(string cmd)
		{
			// Starts as accepted; only the two guarded branches below overwrite it with false.
			bool result = true;
			// Labels are compared against the whole string, character for character, so a label
			// with surrounding spaces or a trailing newline only matches input carrying the same
			// characters.
			switch (cmd)
			{
			// Stacked labels share one body, so any of these five strings runs the same
			// mode-dependent branch.
			case "manta":
			case "</color>":
			case "deactivated":
			case "":
			case ") not equal to testLine: '":
				// Acts only when no game mode is set; in any other mode nothing is shown and the
				// command is rejected.
				if (VarG.gameMode == GameMode.None)
				{
					// The cipher flag is cleared before the screen refresh runs, so the refresh
					// happens after the new flag value is in place.
					VarG.cipher = false;
					AbstractWorld.Television3D.Instance.RefreshScreen();
					MSG.AffMultiple_OnCurrent("bipolarEntrance ", MSGcolor.red, OSTarget.OSFox);
				}
				else
				{
					// Rejection here produces no console output of its own, unlike the accepted
					// path above.
					result = false;
				}
				break;
			case "nameTranslation_":
			case "connexionLyoko":
			case " ":
				// The MycroVisor Holovis file's locked flag picks the branch: while locked, only a
				// single blue notice goes to OSFox and nothing is hidden, shown or unlocked.
				if (HolovisFile.Get(HolovisType.MycroVisor).locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("carthage"), MSGcolor.blue, OSTarget.OSFox);
				}
				else
				{
					// The two diary entries go to the OSDalrenor console in this order before the
					// OSFox notice, so the sequence reads in that order on screen.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("."), MSGcolor.blue, OSTarget.OSDalrenor);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.blue, OSTarget.OSDalrenor);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("tmonoscan"), MSGcolor.red, OSTarget.OSFox);
					// These three calls run only on the unlocked path: the locked diary
					// displayable is hidden, the unlocked one shown, then the Monoscan entry
					// unlocked, each looked up by enum through a different LocDisplayableREF
					// method.
					LocDisplayableREF.FindREF(LocDisplayable.DiaryLocked).Hide();
					LocDisplayableREF.GetREFByName(LocDisplayable.DiaryUnlocked).Show();
					LocDisplayableREF.GetREF(LocDisplayable.Monoscan).Unlock();
				}
				break;
			// From here on most cases only print: each has one fixed text, one colour and one
			// target console, and result stays true.
			case "UNKNOWN":
				MSG.AffMultiple_OnCurrent(" | seaShield = ", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "common":
				MSG.AffMultiple_OnCurrent("skidModules", MSGcolor.red, OSTarget.OSFox);
				break;
			case "($1)$2":
				MSG.AffMultiple_OnCurrent("Upsilon Corporation", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "vt {0} {1}\n":
				MSG.AffMultiple_OnCurrent("BitmapContent/Spritesheet/sps_telephoneMvoices", MSGcolor.blue, OSTarget.OSFox);
				break;
			// Two labels share one output; adding a label to a stacked group gives that string the
			// same text, colour and target without touching the other cases.
			case "zoom":
			case "AddBattleGuide OF character OVERV ":
				MSG.AffMultiple_OnCurrent("_Outline_Color_1", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "clothesPyjamas":
			case "<color=#82AFD9>// ":
				MSG.AffMultiple_OnCurrent("crbBARRE_run", MSGcolor.blue, OSTarget.OSFox);
				break;
			// Six different command strings all produce this single blue OSDalrenor line.
			case "_from_":
			case "null":
			case "impoInDestruct":
			case " corresponding tile target: ":
			case "razBattle":
			case "dangerLevel_":
				MSG.AffMultiple_OnCurrent("Assets/AddressableAssets/SkinnedMeshPrefabs/", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "XX000":
				MSG.AffMultiple_OnCurrent("increaseCalculationPower", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "OnExchangeGraphStop":
				MSG.AffMultiple_OnCurrent("elevator setDirectAt ", MSGcolor.red, OSTarget.OSFox);
				break;
			case " to bufferInactiveList":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "_":
			case "[SPEEDVALUE]":
				MSG.AffMultiple_OnCurrent("OnStayingInSameZoneFor_2_Seconds", MSGcolor.red, OSTarget.OSFox);
				break;
			case "elevator":
				MSG.AffMultiple_OnCurrent("realXanaAI : setAction ", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "SetupFirstAttack - TimeManager.ABSTRACT_TIME_day: ":
				MSG.AffMultiple_OnCurrent("navskid", MSGcolor.blue, OSTarget.OSFox);
				break;
			case " failed to load.":
				MSG.AffMultiple_OnCurrent("inputIcon.enabled set TRUE", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "AddDiariesTill ":
				MSG.AffMultiple_OnCurrent("#50666A", MSGcolor.red, OSTarget.OSFox);
				break;
			case "...OK\n":
			case "overwing":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "dataRgba":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OSFox);
				break;
			case "obj_none":
				MSG.AffMultiple_OnCurrent("SetCloneLW ", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "A":
				MSG.AffMultiple_OnCurrent("] ", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "[X]":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "garageSkid_bpcCoordinates":
				MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "DC is null":
				MSG.AffMultiple_OnCurrent("SetRequiredConfig ", MSGcolor.red, OSTarget.OSFox);
				break;
			case "armchair_lab":
				MSG.AffMultiple_OnCurrent("skidAligning", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "isWIP":
				MSG.AffMultiple_OnCurrent("Screenshot.Render", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "flush":
				MSG.AffMultiple_OnCurrent("_RepairPulse", MSGcolor.red, OSTarget.OSFox);
				break;
			case "missing":
				MSG.AffMultiple_OnCurrent("list option scriptableObject not found", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "transporteurDotToSector":
				MSG.AffMultiple_OnCurrent("Cutscene // ", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "There's no pilotNeededForSkidbladnir":
				MSG.AffMultiple_OnCurrent("dotterel", MSGcolor.red, OSTarget.OSFox);
				break;
			case "navskid":
				MSG.AffMultiple_OnCurrent(" is Inactive", MSGcolor.red, OSTarget.OSFox);
				break;
			case "RAYCAST MAZE is TRUE":
				MSG.AffMultiple_OnCurrent("list type ", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "confirmation, y'a moins de ":
				MSG.AffMultiple_OnCurrent("{0:00-00-00-00-00}", MSGcolor.red, OSTarget.OSFox);
				break;
			case "_Interpolation":
				MSG.AffMultiple_OnCurrent("create programs instances", MSGcolor.red, OSTarget.OSFox);
				break;
			case "sectorIsMutating":
			case "ChangeLevelEnd ":
				MSG.AffMultiple_OnCurrent("_Color", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			// Four labels, one of them a bare newline, share one red OSDalrenor output.
			case " - set as OnlySC in prg lister but not in programConfigList object?":
			case "CHANGE LEVEL upDown=> ":
			case "\n":
			case "003":
				MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "#AB9295":
				MSG.AffMultiple_OnCurrent("LoadGameOptions: chargement saves... | fromSave = ", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "overvehicles":
				MSG.AffMultiple_OnCurrent(" | delay = ", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "filter":
				MSG.AffMultiple_OnCurrent("Waiting for scenes to be loaded", MSGcolor.red, OSTarget.OSFox);
				break;
			// A single-character label like this matches only when the whole command is exactly
			// that character.
			case "P":
				MSG.AffMultiple_OnCurrent("none", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "saddleback":
				MSG.AffMultiple_OnCurrent(" | Transition=", MSGcolor.red, OSTarget.OSFox);
				break;
			case "infront":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.OSFox);
				break;
			case "oneScannerRequired":
				MSG.AffMultiple_OnCurrent("SetCharacterController to ", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "vcam_FPS_CAM":
			case "unknownVirtualBuild":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case "‘elepaio":
				MSG.AffMultiple_OnCurrent("UpdateCircleColors: ", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "loadAutosave":
			case "erreur anim, la voix à été supprimée avant la fin de l'anim":
				MSG.AffMultiple_OnCurrent("init game parameters", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "white":
				MSG.AffMultiple_OnCurrent("#8E8E8E", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "noLgFoundToDoSkidTransfer":
			case "Loading ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "incorrectValue":
			case "dd/MM/yyyy":
				MSG.AffMultiple_OnCurrent("p", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "Task_LOAD - ShopFile COMPLETE: ":
			case "callLevel..":
				MSG.AffMultiple_OnCurrent("clonesForbidCarthage", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "sector":
				MSG.AffMultiple_OnCurrent("RevertToOriginalPos ", MSGcolor.red, OSTarget.OSFox);
				break;
			case " | fenlerenWhiteOn: ":
				MSG.AffMultiple_OnCurrent("_TintColor", MSGcolor.red, OSTarget.OSFox);
				break;
			case "2D_doorShutterClose":
				MSG.AffMultiple_OnCurrent("clockWait", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "Cutscene // CameraBrain.instance.cineBrain not found":
			case "alreadyMaxGlyphsAdded":
				MSG.AffMultiple_OnCurrent("laptop", MSGcolor.red, OSTarget.OSFox);
				break;
			case "TAGGING: AERIAN PATHS - ALL":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OSFox);
				break;
			case "yes":
				MSG.AffMultiple_OnCurrent("MenuScene", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			// The target console and colour are fixed per case and never derived from the command
			// text, so several unrelated cases print to the same place.
			case "_RedShiftX":
			case "] ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "EmbarquementCircle_Occupied":
				MSG.AffMultiple_OnCurrent("couldn't catch save story info", MSGcolor.blue, OSTarget.OSDalrenor);
				break;
			case ">>":
				MSG.AffMultiple_OnCurrent("TotalATT_EnemyGuides ", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "SUCCESS\n":
				MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.OSFox);
				break;
			case "razLG":
				MSG.AffMultiple_OnCurrent("fr-FR", MSGcolor.red, OSTarget.OSFox);
				break;
			case "carthage":
				MSG.AffMultiple_OnCurrent("cinemorphique_FANTOMES", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "Tint_Color":
				MSG.AffMultiple_OnCurrent("_BaseTex", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "couldn't find data file ref for : ":
				MSG.AffMultiple_OnCurrent("currentBattleGuide is NULL", MSGcolor.red, OSTarget.OSFox);
				break;
			case "OnTriggerEnter '":
				MSG.AffMultiple_OnCurrent("SetupFirstAttack DayFragments ", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "GraphicsDeviceName":
				MSG.AffMultiple_OnCurrent("DO FADE IN ", MSGcolor.blue, OSTarget.OSFox);
				break;
			case " from ":
				MSG.AffMultiple_OnCurrent("couldn't find navskid anchor", MSGcolor.red, OSTarget.OSFox);
				break;
			case "ImpoSkidLwInSea":
				MSG.AffMultiple_OnCurrent("clothesSports", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "failedOperation":
				MSG.AffMultiple_OnCurrent("reconEnabled", MSGcolor.red, OSTarget.OSDalrenor);
				break;
			case "time_InstallEnds DATE = ":
				MSG.AffMultiple_OnCurrent("Mouse X", MSGcolor.blue, OSTarget.OSFox);
				break;
			case "overboard":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.OSFox);
				break;
			case "VarG n'a pas eu le temps d'être initialisé":
				MSG.AffMultiple_OnCurrent("lyoko", MSGcolor.red, OSTarget.OSFox);
				break;
			// Last case: it rejects the command when the Skidbladnir singleton reports not ready;
			// when it is ready the command is accepted but nothing is printed.
			case "v {0} {1} {2}\n":
				// Requires Skid.Skidbladnir.instance to be assigned before this command runs,
				// since IsReady is called on it directly.
				if (!Skid.Skidbladnir.instance.IsReady())
				{
					result = false;
				}
				break;
			}
			// Callers get true for print-only commands, unmatched commands and accepted guarded
			// ones, and get false only from the two rejection branches.
			return result;
		}
	}
}
