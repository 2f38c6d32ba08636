/*
 * Maps an exact typed command string to a fixed console reply, printed through
 * MSG.AffMultiple_OnCurrent with a chosen colour and either the Main or the Secondary target. Most
 * cases are a single print, and several inputs often share one reply. A few cases first consult
 * game state: the game mode, whether the Guide holovis file is locked, or the outcome of a
 * Skidbladnir special move. The method keeps no fields of its own, but some branches write shared
 * state such as VarG.cipher. The boolean result lets a caller chain this handler with others,
 * since only text that hits no case returns false.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// Declared as a MonoBehaviour, but ExecuteCommand is static and reads no instance members, so
	/// it is called on the type and needs no component instance.
	/// </summary>
	public class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Matches the typed text exactly against fixed cases and prints a coloured reply to the
		/// current console. It returns true for every listed input and false for unknown text, so
		/// callers can use the result to tell a recognised command from an unrecognised one.
		/// </summary>
		public static bool ExecuteCommand(string cmd)
		{
			// Starts as true and every later assignment but the default's also stores true.
			bool result = true;
			// Matching is ordinal and case-sensitive with no trimming, so "Add " matches but "Add"
			// or "add " does not; a null cmd matches no case and lands in default.
			switch (cmd)
			{
			// These seven inputs act only in Custom game mode; in any other mode they print
			// nothing, yet they still return true, so the caller treats them as handled.
			case "params_":
			case "Update3D ":
			case " : ":
			case "- missingGameAlertName -":
			case "AnmOnOpenCompleted ":
			case "Add ":
			case " not found in DataLoader":
				// VarG.gameMode is read at call time, so the same input can print or stay silent
				// depending on the mode current when it is typed.
				if (VarG.gameMode == GameMode.Custom)
				{
					// VarG.cipher is shared global state; this write persists after the method
					// returns and is seen by any other code that reads the flag.
					VarG.cipher = false;
					Television3D.Instance.__BB_OBFUSCATOR_59();
					MSG.AffMultiple_OnCurrent("query_ReplikaShell_Co", MSGcolor.blue, OSTarget.Secondary);
					// Breaking here skips the assignment below; result already holds true from its
					// initialisation.
					break;
				}
				// Reached only outside Custom mode, and it stores the value result already had, so
				// the return is the same.
				result = true;
				break;
			case " - ":
			case "relayXAdded":
			case "3":
				if (HolovisFile.__BB_OBFUSCATOR_103(HolovisType.Guide).locked)
				{
					// When locked, a single blue line looked up through MSG.GetDalrenorDiary is
					// shown, and no LocDisplayable entries are touched.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("IntroVideoScene"), MSGcolor.blue, OSTarget.Main);
					break;
				}
				// When unlocked, one blue line and then two red lines are shown on Main, each text
				// looked up by key through MSG.GetDalrenorDiary.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("ein"), MSGcolor.blue, OSTarget.Main);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("arena"), MSGcolor.red, OSTarget.Main);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("timeSpan.Hours "), MSGcolor.red, OSTarget.Main);
				// After the three messages, three LocDisplayable entries are fetched from
				// LocDisplayableREF and each gets one call, in the order GuideCheckpoint, Guide,
				// Constallation.
				LocDisplayableREF.__BB_OBFUSCATOR_10(LocDisplayable.GuideCheckpoint).__BB_OBFUSCATOR_26();
				LocDisplayableREF.__BB_OBFUSCATOR_6(LocDisplayable.Guide).__BB_OBFUSCATOR_22();
				LocDisplayableREF.__BB_OBFUSCATOR_12(LocDisplayable.Constallation).__BB_OBFUSCATOR_17();
				break;
			case "saveSettingsConflict":
				// From here on, most cases are one print of a fixed literal, and the colour and
				// the target are picked per case independently of each other.
				MSG.AffMultiple_OnCurrent("navskidP", MSGcolor.red, OSTarget.Main);
				break;
			// An empty cmd is a recognised command: it prints here and returns true rather than
			// reaching default.
			case "":
				MSG.AffMultiple_OnCurrent("FutureBuilding", MSGcolor.blue, OSTarget.Main);
				break;
			case "load started: LoadingScene":
				MSG.AffMultiple_OnCurrent("Show Call To Action for ", MSGcolor.blue, OSTarget.Main);
				break;
			case "xanadesactive":
				MSG.AffMultiple_OnCurrent("MONTE SUR", MSGcolor.red, OSTarget.Main);
				break;
			// Stacked case labels let either of these two inputs reach the same print.
			case "ReadmeScene":
			case "rec_{0:0000}_{1:00}_{2:00}":
				MSG.AffMultiple_OnCurrent("chat", MSGcolor.red, OSTarget.Secondary);
				break;
			case "hasTowerAtkOnce = ":
			case "specialAttack_name":
				MSG.AffMultiple_OnCurrent("inVirtualWorld", MSGcolor.blue, OSTarget.Secondary);
				break;
			// Seven inputs print "[X]" in blue on Main; "CibleOver" below prints the same text in
			// red on Secondary instead.
			case "skidAtk blocked: Xana has already atkOnce (or can't attack more because another attack already happened)":
			case "ms":
			case "textUpdate error: btnArray undefined ":
			case "skidbladnir":
			case "xanafied":
			case "replika":
			case "<cb><u><link=":
				MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.Main);
				break;
			case "forest":
				MSG.AffMultiple_OnCurrent("waiting", MSGcolor.red, OSTarget.Secondary);
				break;
			case "imprcrd":
				MSG.AffMultiple_OnCurrent("aelita", MSGcolor.red, OSTarget.Secondary);
				break;
			case "cannotRevirtYet":
				MSG.AffMultiple_OnCurrent("battleCollide with missing executant && opposant, cancelling...", MSGcolor.red, OSTarget.Secondary);
				break;
			case "DMG":
			case "cryptoIdle":
				MSG.AffMultiple_OnCurrent(":", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "flowerpecker":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
				break;
			case "CibleOver":
				MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.Secondary);
				break;
			case "MainCameraName":
				MSG.AffMultiple_OnCurrent("HumanoidIdle", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "xanaAI player range: close from player":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
				break;
			case "headingToScanners":
				MSG.AffMultiple_OnCurrent("playbackAction not supported on this window content type", MSGcolor.red, OSTarget.Main);
				break;
			case " failed to load.":
				MSG.AffMultiple_OnCurrent(" PROGRAM\n", MSGcolor.red, OSTarget.Secondary);
				break;
			case "#A65E7E":
				MSG.AffMultiple_OnCurrent("book_punicWars", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "Platform.Version":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "cd/fd without tray COMMON ANIMATOR should always have animator bool set on Open by default":
				MSG.AffMultiple_OnCurrent(" - set as OnlySC in prg lister but not in programConfigList object?", MSGcolor.red, OSTarget.Secondary);
				break;
			case "overbike":
				MSG.AffMultiple_OnCurrent("cd_reboot", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "adnGreenAnim":
				MSG.AffMultiple_OnCurrent("query_X", MSGcolor.red, OSTarget.Secondary);
				break;
			case "idleLoop":
				MSG.AffMultiple_OnCurrent("skidbladnir - ", MSGcolor.red, OSTarget.Main);
				break;
			case "_glow":
				MSG.AffMultiple_OnCurrent("_BlueShiftY", MSGcolor.red, OSTarget.Secondary);
				break;
			case "kankrelat":
				MSG.AffMultiple_OnCurrent("s", MSGcolor.red, OSTarget.Main);
				break;
			case "devirt called twice on ":
				MSG.AffMultiple_OnCurrent("red_1", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "ConfirmLoc - accelerated=":
				MSG.AffMultiple_OnCurrent("storyDate", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "DiaryFiles assets failed to load.":
				MSG.AffMultiple_OnCurrent("BUJART", MSGcolor.blue, OSTarget.Secondary);
				break;
			case ">>>>>>>>>STAY ON LYOKO":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Main);
				break;
			case "inFrontier":
			case "</color>]":
				MSG.AffMultiple_OnCurrent("tunnel error", MSGcolor.blue, OSTarget.Main);
				break;
			case "cinemorphique_XANAPOCALYPSE_TALDALOR":
			case "DisablePotentialSeaFall":
			case "greyedPulse":
			case "scrubfowl":
				MSG.AffMultiple_OnCurrent("HideSocial called", MSGcolor.blue, OSTarget.Main);
				break;
			// Even a long sentence is matched as a whole, so a prefix or a substring of it does
			// not reach this case.
			case "The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().":
				MSG.AffMultiple_OnCurrent("storyModeCarthage", MSGcolor.blue, OSTarget.Main);
				break;
			case "teamMissionPosDESCR":
				MSG.AffMultiple_OnCurrent("rebootWaveSphericalOut", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "white-eye":
				MSG.AffMultiple_OnCurrent(") so we damage the module", MSGcolor.blue, OSTarget.Main);
				break;
			// Matches exactly one space; two spaces or a tab fall through to default and return
			// false.
			case " ":
				MSG.AffMultiple_OnCurrent("help", MSGcolor.blue, OSTarget.Main);
				break;
			case "tvPresentationBigSubject":
				MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.Main);
				break;
			case " in ":
				MSG.AffMultiple_OnCurrent("displayedTerritoire = ", MSGcolor.red, OSTarget.Secondary);
				break;
			// One-letter inputs are case-sensitive as well, so "r" would not match "R".
			case "R":
			case "no":
				MSG.AffMultiple_OnCurrent("option scInitOnStartup false shouldn't be available in current version", MSGcolor.red, OSTarget.Main);
				break;
			case "yumi":
				MSG.AffMultiple_OnCurrent("SKIDBLADNIR lastRegisteredSector ", MSGcolor.red, OSTarget.Secondary);
				break;
			// Compared as a whole string, so "params_default.json" and "params_" above are
			// separate cases with no prefix matching between them.
			case "params_default.json":
			case "elevatorDoor_AlreadyInUse":
				MSG.AffMultiple_OnCurrent("DisplayActionContainer", MSGcolor.red, OSTarget.Main);
				break;
			case "Version":
				MSG.AffMultiple_OnCurrent("VolumeFenetres", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "Create Attaque Tour - ":
			case "TranslationMapIdle":
				MSG.AffMultiple_OnCurrent("haut", MSGcolor.blue, OSTarget.Main);
				break;
			case "couldn't find article8 file":
			case "<color=red>Error loading info</red>":
				MSG.AffMultiple_OnCurrent("'", MSGcolor.blue, OSTarget.Main);
				break;
			case "couldn't generate code block":
			case "diary_taldalor":
				MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.Secondary);
				break;
			case "sentenceTranslation_":
				MSG.AffMultiple_OnCurrent("Asset for ", MSGcolor.red, OSTarget.Secondary);
				break;
			case "noScann":
			case "xana":
				MSG.AffMultiple_OnCurrent("vehicule non reconnu pour l'embarquement", MSGcolor.blue, OSTarget.Main);
				break;
			case " Search for objective link":
				MSG.AffMultiple_OnCurrent("key room should not be flagged as static, it will move in editor but not in build", MSGcolor.red, OSTarget.Main);
				break;
			case "Shrink":
				MSG.AffMultiple_OnCurrent("exe", MSGcolor.red, OSTarget.Main);
				break;
			case "_possibleTowers leftCount = ":
				MSG.AffMultiple_OnCurrent("mainLight Not Found", MSGcolor.red, OSTarget.Main);
				break;
			case "autopilotage":
				MSG.AffMultiple_OnCurrent("sps_jeremieFiles_odd", MSGcolor.blue, OSTarget.Main);
				break;
			case "bleeding-heart":
			case "noMethod":
				MSG.AffMultiple_OnCurrent("tskidbladnir", MSGcolor.blue, OSTarget.Main);
				break;
			case "ani":
				MSG.AffMultiple_OnCurrent("notAvailableViaRemote", MSGcolor.red, OSTarget.Secondary);
				break;
			case "le monstre appelle les autres monstres présents sur le territoire":
				MSG.AffMultiple_OnCurrent("jeremieFiles_sp", MSGcolor.red, OSTarget.Main);
				break;
			case "ALT+ ALT GR":
				MSG.AffMultiple_OnCurrent("Physics.ProcessReports", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "meduse":
				MSG.AffMultiple_OnCurrent("unknown", MSGcolor.blue, OSTarget.Main);
				break;
			case "creation monstre pour harceler, après ça normalement, y'a pas d'autres monstres qui devraient être créés pour harceler, sauf si territoires différents":
				MSG.AffMultiple_OnCurrent("failedOperation", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "ReplikaGuide ":
				MSG.AffMultiple_OnCurrent("impoRevirtInProgress", MSGcolor.blue, OSTarget.Secondary);
				break;
			// Differs from the " - " case above only by the trailing space, so each of the two
			// inputs reaches a different branch.
			case " -":
				MSG.AffMultiple_OnCurrent("maze", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "DPI":
				MSG.AffMultiple_OnCurrent("changelog", MSGcolor.red, OSTarget.Main);
				break;
			case "keyboardInput_Up":
				MSG.AffMultiple_OnCurrent("kadik", MSGcolor.blue, OSTarget.Main);
				break;
			case "ConsoleCodeAnm":
				MSG.AffMultiple_OnCurrent("TODO 45X_BETA display warning there's no software", MSGcolor.blue, OSTarget.Secondary);
				break;
			case " :":
				// The literal is printed as plain text and is not compiled or used as a regular
				// expression here; its doubled backslashes print as single ones.
				MSG.AffMultiple_OnCurrent("\\.((?>[a-zA-ZÀ-ÿ0-9ñÑ]|[ąćęłńóśźżƶ]|[<\\/>]|[\\[\\]]|[\\-_])+)(\\/|\\.|…|\\ |\\s|$)", MSGcolor.red, OSTarget.Main);
				break;
			case "_":
				MSG.AffMultiple_OnCurrent("Save.SavedProfileOptions.lastFilename is EMPTY, reverting to default", MSGcolor.red, OSTarget.Main);
				break;
			// Numeric inputs such as "65", "3" and "5" are compared as text, so "065" or "3.0" are
			// not recognised.
			case "65":
				MSG.AffMultiple_OnCurrent("Mk4", MSGcolor.red, OSTarget.Main);
				break;
			case "loadAutosave":
				MSG.AffMultiple_OnCurrent("ideogrammes_idle", MSGcolor.red, OSTarget.Secondary);
				break;
			case "U":
				MSG.AffMultiple_OnCurrent("Physics2D.DynamicUpdateInMilliseconds", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "5":
				MSG.AffMultiple_OnCurrent(" / OnEnterMazeTileReached ", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "<color=grey>[":
				MSG.AffMultiple_OnCurrent("clockStop", MSGcolor.red, OSTarget.Main);
				break;
			// TrySpecialMove runs for its side effect whenever this input arrives; this branch
			// prints nothing of its own.
			case "dangerLevel_":
				// If the move fails, result is set to true; if it succeeds, result keeps its
				// initial true, so the return is true either way.
				if (!Skidbladnir.instance.TrySpecialMove())
				{
					result = true;
				}
				break;
			default:
				// Unmatched input produces no message. Because it returns false, the caller can
				// fall back to another handler.
				result = false;
				break;
			}
			// Returns false only when default ran; every named case, including those that print
			// nothing, returns true.
			return result;
		}
	}
}
