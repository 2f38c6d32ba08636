/*
 * Maps a typed command string to a fixed reply on one of two screens and reports whether a branch
 * accepted it. ExecuteCommand is static, so callers need no instance of the component. A single
 * switch picks the branch; most branches print one line through MSG.AffMultiple_OnCurrent with a
 * color and an OSTarget of Main or Secondary. Three branches do more. One clears VarG.cipher and
 * refreshes Television3D in custom mode, one reveals debugger UI when the DEBUGGER holovis file is
 * unlocked, and one queries whether Skidbladnir is busy.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// Holds no fields; the only member is static and reads global game state (VarG, singletons)
	/// rather than anything on the component.
	/// </summary>
	public class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Returns true for every listed input except one branch: the custom-mode group returns false
		/// when the game is not in custom mode. Unknown commands, including null, fall to the default
		/// branch and return false.
		/// </summary>
		public static bool ExecuteCommand(string cmd)
		{
			// Starts as true, so any branch that never assigns it returns true; only the
			// non-custom path and the default branch change it to false.
			bool result = true;
			// A string switch compares for exact, case-sensitive equality, so "map" matches but
			// "Map" or "map " with a trailing space falls through to default.
			switch (cmd)
			{
			// Seven labels share one body, so any of them runs the same custom-mode check below.
			case "Fx_ChuteColumn_Prefab":
			case "ulumi":
			case "d":
			case "Category":
			case "diffvirt":
			case "CarreauComplete":
			case "map":
				// VarG.gameMode is read at call time; outside Custom mode nothing is printed or
				// changed, and the caller only sees false.
				if (VarG.gameMode == GameMode.Custom)
				{
					// The flag is cleared first, so the refresh that follows runs with cipher
					// already false.
					VarG.cipher = false;
					// Television3D.Instance has to be set before this branch runs, because it is
					// dereferenced directly.
					Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("cancel assign LG, it is NULL", MSGcolor.red, OSTarget.Main);
				}
				else
				{
					result = false;
				}
				break;
			// These three labels share the debugger branch, which returns true whether the file is
			// locked or not.
			case "tskid":
			case "AudioManager.Update":
			case "Generate issues on ":
				// The lock state is looked up again on every call, so unlocking the DEBUGGER file
				// between calls switches this command from the short reply to the full one.
				if (HolovisFile.GetFromHolovisKind(HolovisType.DEBUGGER).locked)
				{
					// While locked, only a single line goes to the Secondary screen and no window
					// or icon changes.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" "), MSGcolor.blue, OSTarget.Secondary);
				}
				else
				{
					// While unlocked, three lines are printed in order (one on Secondary, then two
					// on Main) before any UI changes.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("TryCoreAttack"), MSGcolor.red, OSTarget.Secondary);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("not for programming, only for debugging installed or used programs"), MSGcolor.blue, OSTarget.Main);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("BitmapContent/Spritesheet/sps_territoiresLogosGrey"), MSGcolor.red, OSTarget.Main);
					// The window and the file entry are shown and the icon is hidden; calling the
					// command again repeats the same Show and Hide calls.
					LocDisplayableREF.Get(LocDisplayable.debuggerWindow).Show();
					LocDisplayableREF.Find(LocDisplayable.debuggerIcon).Hide();
					LocDisplayableREF.Find(LocDisplayable.debuggerFile).Show();
				}
				break;
			// From here on, most branches share one pattern: one fixed line with a fixed color and
			// target, then break with result still true.
			case "SfxRealworld":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
				break;
			case "kestrel":
				MSG.AffMultiple_OnCurrent("securityDoorOpen", MSGcolor.red, OSTarget.Secondary);
				break;
			case "detranslation":
				MSG.AffMultiple_OnCurrent("loaded LG REF LIFES : ", MSGcolor.red, OSTarget.Secondary);
				break;
			case "_TintColor":
				MSG.AffMultiple_OnCurrent("dLight_night", MSGcolor.red, OSTarget.Main);
				break;
			// An empty input matches this case and returns true, while a null input matches no
			// case and goes to default.
			case "":
			case "monde":
				MSG.AffMultiple_OnCurrent(" - ", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "gardien":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
				break;
			// Seven labels share one body, so each of them prints the same blue line on the
			// Secondary screen.
			case "IsAloneInTower appelé alors que le guide n'existe pas!":
			case "HealthScan/":
			case "world":
			case "Physics2D.DynamicUpdate":
			case "ć":
			case "LOC_Room":
			case "thick-knee":
				MSG.AffMultiple_OnCurrent("[LG_NAME]", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "listall":
				MSG.AffMultiple_OnCurrent("Loading ", MSGcolor.red, OSTarget.Main);
				break;
			case "confirm action":
				MSG.AffMultiple_OnCurrent("killdeer", MSGcolor.red, OSTarget.Secondary);
				break;
			case "hawk":
				MSG.AffMultiple_OnCurrent("aelita", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "_ColorCurrent":
				MSG.AffMultiple_OnCurrent("Any Game Object", MSGcolor.red, OSTarget.Main);
				break;
			case "selectCategory":
				MSG.AffMultiple_OnCurrent("SetAndPlayTimelineAsset: ", MSGcolor.red, OSTarget.Secondary);
				break;
			case "fx is null":
				MSG.AffMultiple_OnCurrent("obj", MSGcolor.blue, OSTarget.Main);
				break;
			case ": <color=#7CFBBD>":
				MSG.AffMultiple_OnCurrent("terreTourneWhiteAnimReverse", MSGcolor.red, OSTarget.Secondary);
				break;
			case "(Clone)":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
				break;
			case "SetupFirstAttack - TimeManager.ABSTRACT_TIME_GetCurrentUnit: ":
			case "none":
				MSG.AffMultiple_OnCurrent("_MatrixColor", MSGcolor.blue, OSTarget.Main);
				break;
			case "materCodesObtained":
				MSG.AffMultiple_OnCurrent("--", MSGcolor.red, OSTarget.Main);
				break;
			case "will reposition lyoko-bound-aelita":
				MSG.AffMultiple_OnCurrent("overv: link NOT SET!", MSGcolor.blue, OSTarget.Main);
				break;
			case "couldn't find article8 file for langage ":
				MSG.AffMultiple_OnCurrent("EyeCatchScreen delegateComplete is invoked", MSGcolor.red, OSTarget.Main);
				break;
			case "fermetureIndispo":
				MSG.AffMultiple_OnCurrent("calculRouteNeedHub", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "AEGATES":
				MSG.AffMultiple_OnCurrent("Identifier cannot be set on the client side. The value provided was discarded.", MSGcolor.blue, OSTarget.Main);
				break;
			case "hopper3D_sphere":
				MSG.AffMultiple_OnCurrent("out target on getting out of vehicle is over void, is there a better one over ground?", MSGcolor.blue, OSTarget.Main);
				break;
			case "isDockedToTower":
				MSG.AffMultiple_OnCurrent("EnableGenerator", MSGcolor.blue, OSTarget.Main);
				break;
			case "AutoSetEverybodyPos error":
				MSG.AffMultiple_OnCurrent("razScanSave", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "_splitBuildCode_part2":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
				break;
			case "Open":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Main);
				break;
			case "blank":
				MSG.AffMultiple_OnCurrent("createMissionTuto2", MSGcolor.red, OSTarget.Secondary);
				break;
			case "is already submitting":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
				break;
			case "delmas":
				MSG.AffMultiple_OnCurrent(" -> Call next one...", MSGcolor.blue, OSTarget.Main);
				break;
			case "overboard":
				MSG.AffMultiple_OnCurrent(".", MSGcolor.blue, OSTarget.Main);
				break;
			// A label made of a dash surrounded by spaces only matches that exact text; "-" alone
			// goes to default.
			case " - ":
			case "indispoVersion":
				MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "analysis_exchange_repair":
				MSG.AffMultiple_OnCurrent("noinit", MSGcolor.blue, OSTarget.Secondary);
				break;
			// A single space is a label here, so an input of one space is accepted rather than
			// refused.
			case " ":
			case "cotinga":
			case "carthageNeedsToBeCreatedBefore":
			case "kankrelat":
				MSG.AffMultiple_OnCurrent("linesCountryEffect index ", MSGcolor.red, OSTarget.Secondary);
				break;
			case "mceditor":
				MSG.AffMultiple_OnCurrent(" Reposition_fromFENLEREN _ 1", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "locEnCours":
				MSG.AffMultiple_OnCurrent("Skidbladnir", MSGcolor.blue, OSTarget.Main);
				break;
			case "buildcodes":
				MSG.AffMultiple_OnCurrent("NOREBIND", MSGcolor.blue, OSTarget.Main);
				break;
			case "new destination: ":
				MSG.AffMultiple_OnCurrent("sps_AelitaPapers_france", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "sMapHub_RouteFbAppear":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Main);
				break;
			case "REMOVE DEVIRT LIST ":
				MSG.AffMultiple_OnCurrent("evirt", MSGcolor.red, OSTarget.Main);
				break;
			case "dLight_dawn":
			case "Pluriel":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "Application.Version":
				MSG.AffMultiple_OnCurrent("Prefix", MSGcolor.blue, OSTarget.Main);
				break;
			case "sensor":
				MSG.AffMultiple_OnCurrent("{0:0}", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "en-US":
			case "navskid":
				MSG.AffMultiple_OnCurrent(" (", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "seleectedSc is NULL in digitalSeaSensors":
				MSG.AffMultiple_OnCurrent("cuckoo", MSGcolor.blue, OSTarget.Secondary);
				break;
			// This label contains asterisks and a trailing newline, so the input must hold the
			// same characters to match.
			case "*****************************************\n":
				MSG.AffMultiple_OnCurrent("navskid", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "ParticleSystem.EndUpdateAllInMilliseconds":
			case "has defective or missing circuits":
				MSG.AffMultiple_OnCurrent("SKID / fixing DomainClearLikeReload linkedLGuide.territoire = null", MSGcolor.blue, OSTarget.Main);
				break;
			case "doWhitelist":
			// The leading newline is part of the label, and the input must contain it too.
			case "\n#|||||||||||||||||||||||||CHECK BLOCK ":
				MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red, OSTarget.Secondary);
				break;
			case "mater":
			case "puffin":
				MSG.AffMultiple_OnCurrent("fileJeremie_appear", MSGcolor.red, OSTarget.Secondary);
				break;
			case "grillesUpload":
				MSG.AffMultiple_OnCurrent("gardien", MSGcolor.red, OSTarget.Main);
				break;
			case "#EF9898":
			case "book_mobyDick":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
				break;
			case "infront":
				MSG.AffMultiple_OnCurrent("loadingTime", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "PhoneGuidePrefab":
				MSG.AffMultiple_OnCurrent("Hyperscan finished stop acceleration", MSGcolor.red, OSTarget.Main);
				break;
			// This label spans several lines through embedded newlines and matches only an input
			// with all of them in place.
			case "\n//\n******************************\n//LIVEMODE: ENABLED\n//LIST - ":
			case "adnBlueAnim":
				MSG.AffMultiple_OnCurrent("CallFadeOut_AndStop_FromMarker", MSGcolor.red, OSTarget.Main);
				break;
			case "keyboardInput_Right":
				MSG.AffMultiple_OnCurrent("glyphLineUpdate ", MSGcolor.red, OSTarget.Main);
				break;
			case "END":
				MSG.AffMultiple_OnCurrent("StringValue '", MSGcolor.red, OSTarget.Secondary);
				break;
			case "NOTFOUND photo":
				MSG.AffMultiple_OnCurrent("gardien", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "COLORVARIATION2_SUNSET":
				MSG.AffMultiple_OnCurrent("Cutscene // CameraBrain.instance.cineBrain", MSGcolor.red, OSTarget.Secondary);
				break;
			case "{0}: {1}%":
				MSG.AffMultiple_OnCurrent("no hub found at all", MSGcolor.blue, OSTarget.Secondary);
				break;
			case "SetInconscient ":
				MSG.AffMultiple_OnCurrent("line-height", MSGcolor.red, OSTarget.Main);
				break;
			case "BDD/ColorParameterList_DB":
				MSG.AffMultiple_OnCurrent("0", MSGcolor.red, OSTarget.Main);
				break;
			case "VolumeVoix":
				MSG.AffMultiple_OnCurrent("Physics.FetchResultsInMilliseconds", MSGcolor.red, OSTarget.Main);
				break;
			case "---":
				MSG.AffMultiple_OnCurrent("OnPlayerCostumeChanged", MSGcolor.blue, OSTarget.Main);
				break;
			case "BitmapContent/Spritesheet/carteJeuPortraitSEA":
				MSG.AffMultiple_OnCurrent("LoadingScene", MSGcolor.red, OSTarget.Secondary);
				break;
			// The label begins with a newline, so only inputs that keep that newline reach this
			// branch.
			case "\n**** opening hex table **************accessing authorizations":
				MSG.AffMultiple_OnCurrent("lecteur ", MSGcolor.red, OSTarget.Main);
				break;
			case "clothesSportsDESCR":
			case "TOUR_Etape1":
				MSG.AffMultiple_OnCurrent("locUnavailableOutsideAlert", MSGcolor.blue, OSTarget.Main);
				break;
			case "cannot find LocDisplayableREF ":
				MSG.AffMultiple_OnCurrent("#FC8BFF", MSGcolor.red, OSTarget.Main);
				break;
			case "enterCommand":
				MSG.AffMultiple_OnCurrent("en bonus, test de clonage pour la future fenêtre clonageLG_TERRE", MSGcolor.blue, OSTarget.Main);
				break;
			case ",":
				MSG.AffMultiple_OnCurrent("all", MSGcolor.red, OSTarget.Main);
				break;
			// Neither label prints anything; Skidbladnir.instance must exist, because IsBusy is
			// called on it directly.
			case "centralenucleaire":
			case "TestScene_AnyLOC":
				// Whatever IsBusy returns, result stays true for these two labels, since it
				// already held true before the switch.
				if (!Skidbladnir.instance.IsBusy())
				{
					result = true;
				}
				break;
			default:
				// Unmatched commands are refused silently, with no line printed.
				result = false;
				break;
			}
			// This is the single exit point, so every branch reaches the caller only through the
			// result variable set above.
			return result;
		}
	}
}
