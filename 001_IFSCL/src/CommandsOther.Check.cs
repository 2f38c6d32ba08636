/*
 * Maps a typed command string to its console response. A single static method matches the string
 * against a fixed set of case labels and, for most of them, posts one message through
 * MSG.AffMultiple_OnCurrent with a set color and OS target. A few labels do more. One group
 * changes VarG state and clears the Television3D instance first. One group branches on whether a
 * holovis entry is locked, and one toggles a setting on the Skidbladnir instance. The returned
 * flag tells the caller whether to show the command, and it is false only for the first group
 * outside Custom game mode.
 */
using UnityEngine;
using IFSCL.AbstractWorld;

namespace IFSCL
{
	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Matching is exact and case-sensitive, so spaces at either end of a label count: "s " and
		/// "s" are different commands. A null cmd matches no label and falls to default, so it
		/// returns true and posts nothing. Stacked case lines share the body that follows them.
		/// </summary>
		public static bool Check(string cmd)
		{
			// Starts true, and only the Custom-mode group below can clear it, so every other path
			// returns true, default included.
			bool show = true;
			switch( cmd )
			{
				// These six labels share one body whose effect depends on the current game mode,
				// which is read fresh on each call.
				case "prior replika guide found for ":
				case " should collide against nothing":
				case "jeremie":
				case "Kneel":
				case " | currentPlayState= ":
				case "frolion":
				// In Custom mode the steps run in this order: turn VarG.cipher off, clear the
				// Television3D switch state, then post a red message with no network target.
				if(VarG.gameMode == GameMode.Custom) {
					VarG.cipher = false;
					Television3D.Instance.ClearCarreauSwitch();
					MSG.AffMultiple_OnCurrent("CarreauComplete", MSGcolor.red, OSTarget.none); 
				} else {
					// This is the only place the method sets false, so the caller sees false for
					// these labels in any mode other than Custom.
					show=false;
				}
				break;
				
				case "ravel":
				// Most cases below follow this shape: one call with a fixed string, a MSGcolor and
				// an OSTarget, with no change to show and no other side effect.
				MSG.AffMultiple_OnCurrent("ae.canada", MSGcolor.red, OSTarget.none);
				break;
				
				case "transBarreAlphaInOut":
				MSG.AffMultiple_OnCurrent("syncfrom", MSGcolor.blue, OSTarget.network);
				break;
				
				case "carthage":
				MSG.AffMultiple_OnCurrent("game_restartChapter", MSGcolor.red, OSTarget.network);
				break;
				
				case "decryptDejaEffect":
				MSG.AffMultiple_OnCurrent("collectdata", MSGcolor.red, OSTarget.none);
				break;
				
				case "splash":
				case "keyboardInput_Down":
				// Two labels post an empty string here; the call is still made, with the network
				// target.
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.network);
				break;
				
				case "<mspace=18>":
				MSG.AffMultiple_OnCurrent("sps_superscan_", MSGcolor.blue, OSTarget.network);
				break;
				
				case "impossible de faire l'update du real guide":
				case "{0:00}":
				MSG.AffMultiple_OnCurrent("FAIL hitMaze2.collider.gameObject.name:", MSGcolor.red, OSTarget.network);
				break;
				
				case "Physics.Interpolation":
				MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.blue, OSTarget.none);
				break;
				
				case "incorrectValue":
				case "color":
				// This label matches only an empty cmd, not null; it shares the body with six
				// other labels.
				case "":
				case "_Origin":
				case "replika":
				case "diaryaelita":
				case "PhoneGuidePrefab":
				MSG.AffMultiple_OnCurrent("SetRECT ", MSGcolor.blue, OSTarget.none);
				break;
				
				case "ExecuteCall ":
				case "NEW selectedObject: ":
				MSG.AffMultiple_OnCurrent("xana", MSGcolor.blue, OSTarget.network);
				break;
				
				case "SetSkidBtn: ":
				MSG.AffMultiple_OnCurrent(" :", MSGcolor.red, OSTarget.none);
				break;
				
				case "arena":
				MSG.AffMultiple_OnCurrent("----", MSGcolor.red, OSTarget.none);
				break;
				
				case "ONDESTROY pauseInstance":
				MSG.AffMultiple_OnCurrent("land", MSGcolor.red, OSTarget.none);
				break;
				
				case "SetMaterCodeModel - costume: ":
				MSG.AffMultiple_OnCurrent("virtualBuilder_Error", MSGcolor.blue, OSTarget.network);
				break;
				
				case "_vmap":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.network);
				break;
				
				case "siteOfficiel":
				case "AP_PV_AnimBitmap_33":
				MSG.AffMultiple_OnCurrent("ReplikaFactoryBattle3D HIDE", MSGcolor.blue, OSTarget.network);
				break;
				
				case "rec_":
				MSG.AffMultiple_OnCurrent("reset paragraphs without additional ones", MSGcolor.blue, OSTarget.network);
				break;
				
				case "cutscenePlayer couldn't be found! missing TestScene_AnyLoc ?":
				case "block":
				MSG.AffMultiple_OnCurrent("' without imageUI, SpriteColorShiftRadial disabled.", MSGcolor.blue, OSTarget.none);
				break;
				
				case "itemInstanceREF.itemRef.name = ":
				MSG.AffMultiple_OnCurrent("<color=orange>", MSGcolor.red, OSTarget.network);
				break;
				
				case "Remove_Continue_TimeUnits ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.none);
				break;
				
				case "DROPDOWN OPTIONVALUE: ":
				MSG.AffMultiple_OnCurrent("shellNotConnected", MSGcolor.blue, OSTarget.network);
				break;
				
				case "tskidbladnir":
				MSG.AffMultiple_OnCurrent("additiveCap", MSGcolor.blue, OSTarget.network);
				break;
				
				// The trailing space is part of the label, so a bare "s" does not match here and
				// goes to default instead.
				case "s ":
				MSG.AffMultiple_OnCurrent("2", MSGcolor.blue, OSTarget.none);
				break;
				
				case "build. ":
				MSG.AffMultiple_OnCurrent("Monoscan / OnScanComplete TOWER UNIV_ID ", MSGcolor.red, OSTarget.none);
				break;
				
				case "DeleteSupersmoke":
				MSG.AffMultiple_OnCurrent("*****************************************\n", MSGcolor.red, OSTarget.network);
				break;
				
				case "dna_exchange":
				MSG.AffMultiple_OnCurrent("\ndistorsion enabled...OK", MSGcolor.red, OSTarget.none);
				break;
				
				case "terminalInputShow":
				MSG.AffMultiple_OnCurrent("masterc", MSGcolor.blue, OSTarget.network);
				break;
				
				case "bounds":
				MSG.AffMultiple_OnCurrent("Shaders/Dissolve/SpriteColorDissolveBorderColorDodge", MSGcolor.blue, OSTarget.none);
				break;
				
				case "load vehicleSubData ":
				case "shortcut6":
				case "tmonoscan":
				// The locked flag of this holovis entry picks the branch. When locked, one blue
				// network message is posted. When unlocked, three messages are posted in the
				// listed order, followed by three MSG_PATROL calls.
				if( HolovisFile.DRIVE__HOLOVIS_XML(HolovisType.__HOLO_EXPLANATION_3D).locked ){
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("playedUnit not yet set"), MSGcolor.blue, OSTarget.network);
				} else {
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("ultimate"), MSGcolor.blue, OSTarget.network);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("CameraBrain"), MSGcolor.blue, OSTarget.network);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("-\n-"), MSGcolor.blue, OSTarget.network);
					// Each of the three diary entries is fetched through a different
					// LocDisplayableREF method before MSG_PATROL is called on what it returns.
					LocDisplayableREF.ACCESS_LOC(LocDisplayable.dalrenorDiary_1).MSG_PATROL();
					LocDisplayableREF.GetREF(LocDisplayable.dalrenorDiary_2).MSG_PATROL();
					LocDisplayableREF.GetREFByName(LocDisplayable.dalrenorDiary_3).MSG_PATROL();
				}
				break;
				
				case "Elevator_redTrapOpen":
				case "orb2D":
				MSG.AffMultiple_OnCurrent("Interact", MSGcolor.red, OSTarget.none);
				break;
				
				case "mater":
				MSG.AffMultiple_OnCurrent("<color=white>input confirmed</color>", MSGcolor.blue, OSTarget.network);
				break;
				
				case "KnockOutSequence.instance not found":
				MSG.AffMultiple_OnCurrent("D", MSGcolor.blue, OSTarget.network);
				break;
				
				case "BDD/GameOptionMenuList_DB":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.network);
				break;
				
				case "fx_BlipCarthageKey":
				MSG.AffMultiple_OnCurrent("result try pos before teleport to ", MSGcolor.blue, OSTarget.none);
				break;
				
				case "sps_cryptoNumbers_s0":
				case " OnCloseWindow":
				// Both labels post the same short red message with no network target.
				MSG.AffMultiple_OnCurrent("fr", MSGcolor.red, OSTarget.none);
				break;
				
				case "_OverallShadowColor":
				MSG.AffMultiple_OnCurrent("DROPDOWN VALUE: ", MSGcolor.red, OSTarget.none);
				break;
				
				case "Shaders/Dissolve/SpriteColorDissolveBorderColorMultiply":
				MSG.AffMultiple_OnCurrent("Offer adds ", MSGcolor.blue, OSTarget.network);
				break;

                // The default label sits in the middle of the switch, but C# matches case labels
                // by value and not by position. Any cmd not listed above or below lands here, for
                // example "xyz". Setting show to true again leaves it as it started.
                default:
                show = true;
                break;
				
				// Cases after default are still reachable by their exact label, just like those
				// above it.
				case "PlayJingle":
				MSG.AffMultiple_OnCurrent("keyboardInput_Up", MSGcolor.red, OSTarget.none);
				break;
				
				case "navskidVmap_Appear":
				MSG.AffMultiple_OnCurrent("SPV_", MSGcolor.blue, OSTarget.network);
				break;
				
				case " SetActive ":
				MSG.AffMultiple_OnCurrent("BitmapContent/FastTravelMiniatures/FT_loc_", MSGcolor.red, OSTarget.network);
				break;
				
				case "youcanCountMarabounta":
				MSG.AffMultiple_OnCurrent("ProcessFrame ", MSGcolor.red, OSTarget.network);
				break;
				
				case "open":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.network);
				break;
				
				case "_StatusTex":
				// Three labels share this blue network message.
				case "overboard":
				case "fermetureIndispo":
				MSG.AffMultiple_OnCurrent("ON CALL ", MSGcolor.blue, OSTarget.network);
				break;
				
				// Matches a single space only; an empty cmd goes to the "" group above instead.
				case " ":
				MSG.AffMultiple_OnCurrent("recompiled", MSGcolor.blue, OSTarget.none);
				break;
				
				case "elecLoopLinesRed":
				MSG.AffMultiple_OnCurrent(" called twice (might be due to skipping CT that was also calling nextStep). We cancel second call", MSGcolor.blue, OSTarget.network);
				break;
				
				case "' (eventCaller=":
				MSG.AffMultiple_OnCurrent("entityXVirtualized", MSGcolor.blue, OSTarget.none);
				break;
				
				case " SetLocWaitLoader_BUFFER: ":
				MSG.AffMultiple_OnCurrent("back", MSGcolor.red, OSTarget.none);
				break;
				
				case "  failed to load.":
				MSG.AffMultiple_OnCurrent("obj_none", MSGcolor.red, OSTarget.none);
				break;
				
				case "<color=red>instance=null</color>":
				MSG.AffMultiple_OnCurrent("CameraBrain.instance.cineBrain", MSGcolor.red, OSTarget.none);
				break;
				
				case "dockField_useTransmTooltip":
				MSG.AffMultiple_OnCurrent("scanList[index] content: ", MSGcolor.red, OSTarget.none);
				break;
				
				case "yumiparents":
				MSG.AffMultiple_OnCurrent("rampant", MSGcolor.blue, OSTarget.network);
				break;
				
				case "dLight_red":
				MSG.AffMultiple_OnCurrent("alreadyInstalledProgram", MSGcolor.red, OSTarget.network);
				break;
				
				case "BBOX_":
				MSG.AffMultiple_OnCurrent("fadeEnd= ", MSGcolor.blue, OSTarget.none);
				break;
				
				case "NOTFOUND":
				MSG.AffMultiple_OnCurrent("Damaged", MSGcolor.red, OSTarget.network);
				break;
				
				case "_Color":
				MSG.AffMultiple_OnCurrent(") manually", MSGcolor.blue, OSTarget.none);
				break;
				
				case "LockHoloscanPanel":
				MSG.AffMultiple_OnCurrent("devImpo", MSGcolor.blue, OSTarget.none);
				break;
				
				case "listecommandes":
				MSG.AffMultiple_OnCurrent("UHDidle", MSGcolor.blue, OSTarget.none);
				break;
				
				case "$":
				MSG.AffMultiple_OnCurrent("ieOverride in list is NULL ", MSGcolor.blue, OSTarget.network);
				break;
				
				case "reportLimitDate is now OUTDATED : ":
				MSG.AffMultiple_OnCurrent("SetX: ", MSGcolor.blue, OSTarget.network);
				break;
				
				case "dataD.dat":
				// Two labels share this red network message.
				case "pl":
				MSG.AffMultiple_OnCurrent("#D9AA8C", MSGcolor.red, OSTarget.network);
				break;
				
				case "adnFrontiere":
				case "blocRetrieveData":
				MSG.AffMultiple_OnCurrent("WaitLoad: all programs creation", MSGcolor.blue, OSTarget.network);
				break;
				
				case "monstres asked to harass LW":
				case "_Outline_Color_1":
				MSG.AffMultiple_OnCurrent("readme", MSGcolor.red, OSTarget.none);
				break;
				
				case "</color>":
				MSG.AffMultiple_OnCurrent(" from ", MSGcolor.blue, OSTarget.none);
				break;
				
				case " doors hasbeenCalled set to FALSE":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.none);
				break;
				
				case "btnBack":
				MSG.AffMultiple_OnCurrent("dna_echangeFlecheInvert", MSGcolor.red, OSTarget.network);
				break;
				
				case "LockAllPanels":
				MSG.AffMultiple_OnCurrent("params_default.json", MSGcolor.blue, OSTarget.network);
				break;
				
				case " (still docked)":
				MSG.AffMultiple_OnCurrent("creerPar", MSGcolor.red, OSTarget.network);
				break;
				
				case "APIS":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.network);
				break;
				
				case "indispo":
				MSG.AffMultiple_OnCurrent("</color>]", MSGcolor.red, OSTarget.none);
				break;
				
				case "SET TRANSITION NONE":
				MSG.AffMultiple_OnCurrent("0", MSGcolor.red, OSTarget.none);
				break;
				
				case ")":
				// A lone closing parenthesis is a label of its own and shares this body with
				// "screenFolder".
				case "screenFolder":
				MSG.AffMultiple_OnCurrent("cannotFindTower", MSGcolor.blue, OSTarget.network);
				break;
				
				case " has been FULLY skipped":
				MSG.AffMultiple_OnCurrent("Animal", MSGcolor.red, OSTarget.network);
				break;
				
				case "AmbianceManager":
				// The posted text is equal to another label in this switch, but posting it does
				// not re-enter this method here.
				MSG.AffMultiple_OnCurrent("carthage", MSGcolor.red, OSTarget.none);
				break;
				
				case "navskidY":
				// This is the only case that posts no message itself. It calls ToggleNavskidY on
				// the static Skidbladnir instance and leaves show at true.
				Skid.Skidbladnir.instance.ToggleNavskidY();
				break;
				
            }
			// For example, "jeremie" outside Custom mode returns false, while "navskidY", "" or
			// any unlisted string returns true.
			return show;
			
			
		}
	}
	
}
