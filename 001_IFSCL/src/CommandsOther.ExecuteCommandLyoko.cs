/*
 * Dispatches a typed command string to a fixed reaction and reports whether the command was
 * accepted. Nearly every case prints one fixed message through MSG.AffMultiple_OnCurrent, choosing
 * a color and whether the message goes to the current target or to all targets. Three branches do
 * more than print. One group sets VarG.cipher and refreshes Television3D in Custom mode. Another
 * unlocks and reveals location entries unless the lyoko Holovis file is locked. "stb" only queries
 * the Skidbladnir. The method is static and reads only global singletons, so callers need no
 * component instance.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
	/// <summary>
	/// Holds only the static dispatcher; nothing shown uses the MonoBehaviour instance, its
	/// lifecycle or any fields.
	/// </summary>
	public class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Returns true for every known command, except "stb" while the Skidbladnir reports it is
		/// not ready. An unknown command returns false, so callers can tell it from an accepted
		/// one.
		/// </summary>
		public static bool ExecuteCommand(string cmd)
		{
			// Starts as true and is only set to false in the "stb" case and the default, so every
			// other path returns true.
			bool result = true;
			// Matching is exact and case-sensitive with no trimming, so labels that differ only by
			// spaces or punctuation, such as "", " ", ":" and ": ", are separate commands. A null
			// cmd matches no label and lands in default, returning false.
			switch (cmd)
			{
			// Stacked labels share the body below, so any of these seven strings gives the same
			// outcome.
			case "laptop":
			case "doDefendTower - il y a des monstres dispo pour défendre de la tour, on les utilise si il y a 1 seul défenseur de la tour ou moins":
			case "sparrow":
			case "unresolvedIssuesLeft":
			case "linkToSkidLostClone":
			case "dLight_day":
			case "terrainSurvol":
				// Outside Custom mode this group changes nothing and prints nothing, yet the
				// command still counts as accepted.
				if (VarG.gameMode == GameMode.Custom)
				{
					// The flag is set before RefreshScreen is called, so the refresh runs with
					// cipher already true.
					VarG.cipher = true;
					Television3D.Instance.RefreshScreen();
					// Printed in blue to the current target only, and only after the screen
					// refresh.
					MSG.AffMultiple_OnCurrent("</line-indent>\n", MSGcolor.blue, OSTarget.current);
				}
				else
				{
					result = true;
				}
				break;
			case "LookingAtGameObject":
			case "</color>":
			case "earthCode_repair":
				// When the lyoko file is locked, one red line goes to all targets and the break
				// skips every unlock below. The return value stays true, so a caller cannot tell
				// this refusal from success by the result alone.
				if (HolovisFile.GetFile(HolovisType.lyoko).locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("it"), MSGcolor.red, OSTarget.all);
					break;
				}
				// The three diary lines are printed in this order, blue, blue, then red, before
				// any location entry changes.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("<img>"), MSGcolor.blue, OSTarget.all);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("cercleAnimGros2"), MSGcolor.blue, OSTarget.all);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("carthage"), MSGcolor.red, OSTarget.all);
				// These three updates run each time the case is reached with the file unlocked.
				// The shown code does not check whether they were already applied, so repeating
				// the command repeats both the messages and the calls.
				LocDisplayableREF.Find(LocDisplayable.mst).Unlock();
				LocDisplayableREF.Get(LocDisplayable.forestGrab).Show();
				LocDisplayableREF.Get(LocDisplayable.lyoko).Reveal();
				break;
			// From here most cases print one fixed literal and change no state. Only the text, the
			// color and the target differ, and each of them returns true.
			case ") ( portes de ":
				MSG.AffMultiple_OnCurrent("ManageLyokoGuides_OnMazeClosing", MSGcolor.blue, OSTarget.all);
				break;
			case "moveToTower_":
				MSG.AffMultiple_OnCurrent("ms", MSGcolor.blue, OSTarget.all);
				break;
			case "overview":
				MSG.AffMultiple_OnCurrent("MasterCodeResult_SUCCESS", MSGcolor.red, OSTarget.current);
				break;
			case "_FadeCharacter":
				MSG.AffMultiple_OnCurrent("window ", MSGcolor.blue, OSTarget.all);
				break;
			case "no character found to SEND to TRANSPORTER":
			// The empty string is a listed command, so empty input returns true and prints, unlike
			// null, which reaches default.
			case "":
				MSG.AffMultiple_OnCurrent("debussy", MSGcolor.blue, OSTarget.current);
				break;
			case "combo":
			case "basicAttack_":
				MSG.AffMultiple_OnCurrent("woods", MSGcolor.blue, OSTarget.all);
				break;
			case "newQualityLevel: ":
			case "tp to object started: ":
			case "query_DataTunnel_Open":
			case "start reculer":
			case "Nothing":
			case "no GameScene Instance found":
			case "<color=yellow>Contenu introuvable</color>":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
				break;
			case "call/+MULTIPLE_Items":
				MSG.AffMultiple_OnCurrent(")", MSGcolor.red, OSTarget.all);
				break;
			case "[X]":
				MSG.AffMultiple_OnCurrent("Show Call To Action for ", MSGcolor.blue, OSTarget.current);
				break;
			case "transfptc_terrestrial":
				MSG.AffMultiple_OnCurrent("</color>", MSGcolor.blue, OSTarget.all);
				break;
			case "PRE_LOAD - List SocialActionList":
				MSG.AffMultiple_OnCurrent("enterCommand", MSGcolor.red, OSTarget.current);
				break;
			case "totalSave":
				MSG.AffMultiple_OnCurrent("skidModuleBoostStart", MSGcolor.red, OSTarget.current);
				break;
			// The label begins with a newline character, so only input containing that exact
			// newline selects this case.
			case "\n#[W1]TESTING DATA*****************":
				MSG.AffMultiple_OnCurrent("FADE OUT COMPLETE", MSGcolor.blue, OSTarget.all);
				break;
			case "0%":
				MSG.AffMultiple_OnCurrent("ResultsScene", MSGcolor.red, OSTarget.current);
				break;
			case "_EdgeColor":
				MSG.AffMultiple_OnCurrent("opened", MSGcolor.blue, OSTarget.current);
				break;
			// The label is compared as literal text and its format specifiers are never filled in,
			// so the input must contain the braces verbatim.
			case "<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>":
			case "confirm":
				MSG.AffMultiple_OnCurrent("_content", MSGcolor.blue, OSTarget.all);
				break;
			case "NOTFOUND":
				MSG.AffMultiple_OnCurrent("THORENS", MSGcolor.blue, OSTarget.current);
				break;
			case "Shaders/Dissolve/SpriteColorDissolveBorderTextureLighten":
				MSG.AffMultiple_OnCurrent("_Color", MSGcolor.blue, OSTarget.current);
				break;
			case "IsFullScreen":
				MSG.AffMultiple_OnCurrent("readyToBurn", MSGcolor.red, OSTarget.current);
				break;
			// A lone space is its own command, distinct from the empty-string label and from " not
			// found".
			case " ":
				MSG.AffMultiple_OnCurrent("munia", MSGcolor.blue, OSTarget.all);
				break;
			case " not found":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.current);
				break;
			case "succeed supersonar research for ":
				MSG.AffMultiple_OnCurrent("teleport destination not found", MSGcolor.blue, OSTarget.all);
				break;
			case "LookingAtGameObjectPosition":
				MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red, OSTarget.all);
				break;
			case "autopilot":
				MSG.AffMultiple_OnCurrent("_scanlinesSpeed", MSGcolor.red, OSTarget.all);
				break;
			case "skid":
				MSG.AffMultiple_OnCurrent("category ", MSGcolor.red, OSTarget.all);
				break;
			case "RAZbyFENLEREN_step09":
				MSG.AffMultiple_OnCurrent(" -> Check OnLeaderStateChanged", MSGcolor.red, OSTarget.current);
				break;
			case "CLEAR ROUTE":
				MSG.AffMultiple_OnCurrent("DESCR", MSGcolor.red, OSTarget.all);
				break;
			case "Set Binding with track ":
				MSG.AffMultiple_OnCurrent("_OverallShadowColor", MSGcolor.blue, OSTarget.current);
				break;
			case "started":
				MSG.AffMultiple_OnCurrent("_RECYCLABLE", MSGcolor.red, OSTarget.current);
				break;
			case "meduse":
				MSG.AffMultiple_OnCurrent("desengager", MSGcolor.red, OSTarget.current);
				break;
			case "setup attack target not yet supported for this type of item":
				MSG.AffMultiple_OnCurrent("Task_LOAD - Items START", MSGcolor.blue, OSTarget.all);
				break;
			case "waytowerInfoAppear":
				MSG.AffMultiple_OnCurrent("powerplant", MSGcolor.red, OSTarget.current);
				break;
			case "MACRO CONFIGURER NONE":
			// Matches only with the trailing newline included, and gives the same output as the
			// "MACRO CONFIGURER NONE" label.
			case "*****************************************\n":
				MSG.AffMultiple_OnCurrent("Shaders/Dissolve/SpriteColorDissolveBorderColorMultiply", MSGcolor.blue, OSTarget.current);
				break;
			case "openIdle":
				MSG.AffMultiple_OnCurrent("selectionAutoForEBQ", MSGcolor.red, OSTarget.all);
				break;
			case "couldn't find locConfig for ":
			case "inhib":
			case "textLangage":
			case "cannotTransmWhileAnticipating":
				MSG.AffMultiple_OnCurrent("TRYRemove itemRef", MSGcolor.red, OSTarget.all);
				break;
			case "call Incorrect value":
				MSG.AffMultiple_OnCurrent("uneSeuleRechargeFleches", MSGcolor.red, OSTarget.all);
				break;
			// ": " with a trailing space and ":" further down are different labels with different
			// colors and messages.
			case ": ":
				MSG.AffMultiple_OnCurrent("ae.cv", MSGcolor.blue, OSTarget.all);
				break;
			case " / activated=":
				MSG.AffMultiple_OnCurrent("waterhen", MSGcolor.red, OSTarget.all);
				break;
			case "wayTowerRoad":
				MSG.AffMultiple_OnCurrent("ftTarget_", MSGcolor.red, OSTarget.current);
				break;
			case "cam":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.all);
				break;
			case "sps_AelitaPapers_canada":
				MSG.AffMultiple_OnCurrent("Error - CineExchange '", MSGcolor.red, OSTarget.current);
				break;
			case "sps_AelitaPapers_djRelax":
				MSG.AffMultiple_OnCurrent("Physics.Simulate", MSGcolor.red, OSTarget.all);
				break;
			case "pupitreScBootNeeded":
				MSG.AffMultiple_OnCurrent("holdOnComing", MSGcolor.blue, OSTarget.all);
				break;
			// As with the format-string label above, the placeholders here are matched as literal
			// characters.
			case "Received notification of type {0} at time {1}":
				MSG.AffMultiple_OnCurrent("N", MSGcolor.blue, OSTarget.all);
				break;
			case "pintail":
			case "infiniteWaitBar RAZ()":
				MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.current);
				break;
			case "_":
			case " we create those dates now":
				MSG.AffMultiple_OnCurrent("noMethod", MSGcolor.blue, OSTarget.all);
				break;
			case "AelitaStartupValue = ":
			case "keyboardInput_Up":
				MSG.AffMultiple_OnCurrent("cannotSaveWhileBootShutdown", MSGcolor.blue, OSTarget.current);
				break;
			case "Damaged":
				MSG.AffMultiple_OnCurrent("ADNstate_triangulate", MSGcolor.red, OSTarget.all);
				break;
			case "#FFB1B3":
			case "N":
				MSG.AffMultiple_OnCurrent("TEMP", MSGcolor.red, OSTarget.all);
				break;
			case "AutoSetEverybodyPos error":
				MSG.AffMultiple_OnCurrent("activated", MSGcolor.red, OSTarget.current);
				break;
			case "createLW":
			case "AWAKE menubase ":
				MSG.AffMultiple_OnCurrent("gardien", MSGcolor.red, OSTarget.current);
				break;
			case " | weather= ":
				MSG.AffMultiple_OnCurrent("cannot find specific scannerIndiv window", MSGcolor.blue, OSTarget.current);
				break;
			case "Call delayed CallCT ":
			case "START MISSION":
			case "sicklebill":
				MSG.AffMultiple_OnCurrent("fpsVCam couldn't be extracted from RealPlayer instance", MSGcolor.red, OSTarget.current);
				break;
			case "ejecter":
				MSG.AffMultiple_OnCurrent("to", MSGcolor.blue, OSTarget.all);
				break;
			case "new lastHoveredObject = ":
				MSG.AffMultiple_OnCurrent("Cursor.visible set to true", MSGcolor.blue, OSTarget.all);
				break;
			case "new destination: ":
				MSG.AffMultiple_OnCurrent("remove ", MSGcolor.blue, OSTarget.all);
				break;
			case "obj_bridgeFactory_from_cathedral":
			case "Show":
				MSG.AffMultiple_OnCurrent(" | menuOrigin ", MSGcolor.blue, OSTarget.all);
				break;
			case "guide detected, can't put ":
				MSG.AffMultiple_OnCurrent(" to apply", MSGcolor.blue, OSTarget.current);
				break;
			// Long labels like this one match only when every character, including the leading
			// parenthesis and trailing words, is given exactly.
			case ") allant attaquer ou attaquant le skid sur la surface donc on en créer":
				MSG.AffMultiple_OnCurrent("discretion lost", MSGcolor.blue, OSTarget.all);
				break;
			case ":":
				MSG.AffMultiple_OnCurrent("EOUT", MSGcolor.red, OSTarget.all);
				break;
			case "etat2Spectre":
				MSG.AffMultiple_OnCurrent("ostrich", MSGcolor.red, OSTarget.all);
				break;
			case "action ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.all);
				break;
			case "realXanaAI : setAction ":
				MSG.AffMultiple_OnCurrent("SUPERC/ lockIris", MSGcolor.red, OSTarget.all);
				break;
			case "cannotSaveWhileLwFalling":
				MSG.AffMultiple_OnCurrent("\n\n", MSGcolor.red, OSTarget.current);
				break;
			case "mastercode":
				MSG.AffMultiple_OnCurrent("devMortelle", MSGcolor.red, OSTarget.all);
				break;
			case "wayPoint_":
				MSG.AffMultiple_OnCurrent(" set in ", MSGcolor.red, OSTarget.all);
				break;
			case "aelitaPapers_sp":
				MSG.AffMultiple_OnCurrent("'", MSGcolor.blue, OSTarget.current);
				break;
			case "territoireVmap":
				MSG.AffMultiple_OnCurrent("rmap", MSGcolor.red, OSTarget.current);
				break;
			case " origin = ":
				MSG.AffMultiple_OnCurrent("result try pos after teleport to ", MSGcolor.blue, OSTarget.current);
				break;
			case " isKnownFromSC = false":
			case "cubeReseau":
				MSG.AffMultiple_OnCurrent("openHauteur ", MSGcolor.red, OSTarget.current);
				break;
			case "setPilot_":
				MSG.AffMultiple_OnCurrent(" (", MSGcolor.red, OSTarget.current);
				break;
			case "TEMP":
				MSG.AffMultiple_OnCurrent("1", MSGcolor.red, OSTarget.all);
				break;
			case "</color></mark></size>\n":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
				break;
			// Apart from default, this is the only case that can return false. It prints nothing
			// in either outcome, so the caller must show any feedback.
			case "stb":
				// Reads Skidbladnir.instance directly, so the singleton must exist before "stb" is
				// dispatched.
				if (!Skidbladnir.instance.IsReady())
				{
					result = false;
				}
				break;
			default:
				// Unknown commands are refused silently and nothing is printed.
				result = false;
				break;
			}
			// Every case breaks to this single exit instead of returning early, so result is the
			// only value handed back to the caller.
			return result;
		}
	}
}
