/*
 * Maps a command string to a fixed on-screen response: each recognised command, or group of labels
 * sharing a case, sends one or more messages through MSG.AffMultiple_OnCurrent with a colour and
 * an OSTarget, and some cases also change shared game state. ExecuteCommand is the single entry
 * point. It reads VarG.gameMode, the MAZE_W holovis file and the Skidbladnir instance, and it
 * writes VarG.cipher. Its bool result tells the caller whether the command was accepted; false
 * comes back only from the first case group, when a game mode is set.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Dispatches on the exact, case-sensitive text of cmd. Leading and trailing spaces are
		/// part of the match, so " |" and "  /  " only match with those spaces. A null cmd matches
		/// no case label, the empty one included, and falls to the end, returning true. Every
		/// unlisted command also returns true, so callers cannot tell an unknown command from a
		/// handled one by the result alone.
		/// </summary>
		public static bool ExecuteCommand(string cmd)
		{
			// Starts true, and the only assignment of false is in the first case group, so this
			// local is the whole result of the method.
			bool flag = true;
			switch (cmd)
			{
			case "EndMazeMode":
			case "HideDiary called":
			case "totalXanaMonstersOccupied = ":
			case "_scanlinesDensity":
			case "OnYield ":
			case "pupitreEvent ":
			case "[MODULENAME]":
				// This group only acts outside any game mode. For example, with VarG.gameMode
				// equal to GameMode.None, cmd "EndMazeMode" sets the cipher flag, finishes the
				// television text and shows one blue message on all targets, returning true. In
				// any other mode nothing is shown and false is returned.
				if (VarG.gameMode == GameMode.None)
				{
					// VarG.cipher is shared static state. It is set before the television text is
					// finished and the message shown, and nothing in this method resets it.
					VarG.cipher = true;
					Television3D.Instance.FinishAllText();
					MSG.AffMultiple_OnCurrent("XX000", MSGcolor.blue, OSTarget.all);
					return flag;
				}
				// Reached only when a game mode is set: no message is shown, no state is touched,
				// and the caller gets false.
				flag = false;
				return flag;
			case "rook":
			case "no random undiscovered SC has been found":
			case " on maze target":
			{
				// The result of GetHolovisFileByType is dereferenced at once, so this branch needs
				// a MAZE_W holovis file to exist.
				bool locked = HolovisFile.GetHolovisFileByType(HolovisType.MAZE_W).locked;
				// When the MAZE_W file is locked, one blue diary message goes to the Sc_OneToThree
				// targets and no displayable is touched.
				if (locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("backToIdle"), MSGcolor.blue, OSTarget.Sc_OneToThree);
					return flag;
				}
				// On the unlocked path, three diary messages are sent in this order, two red then
				// one blue, all to Sc_OneToThree, each looked up by its key.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.red, OSTarget.Sc_OneToThree);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("core"), MSGcolor.red, OSTarget.Sc_OneToThree);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("web"), MSGcolor.blue, OSTarget.Sc_OneToThree);
				// After the messages, three displayables are changed by name: Maze runs
				// InitHolers, Apps has its touches disabled and Phone is shown. Each GetREFByName
				// result is used directly, so every one of these displayables must be registered.
				LocDisplayableREF.GetREFByName(LocDisplayable.Maze).InitHolers();
				LocDisplayableREF.GetREFByName(LocDisplayable.Apps).DisableTouches();
				LocDisplayableREF.GetREFByName(LocDisplayable.Phone).Show();
				// Both maze branches return true; only the messages and the displayable changes
				// differ.
				return flag;
			}
			// Each remaining case sends one fixed string with a fixed colour and target and
			// returns true. Several labels can share one response, as in the groups below.
			case "none":
				MSG.AffMultiple_OnCurrent("combatscene is null", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "NO LW found to tsl in : ":
				MSG.AffMultiple_OnCurrent("kinglet", MSGcolor.red, OSTarget.all);
				return flag;
			case "blocTransporteur":
				MSG.AffMultiple_OnCurrent("sprite name", MSGcolor.red, OSTarget.all);
				return flag;
			case " |":
				MSG.AffMultiple_OnCurrent("delmas", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			// The empty command is handled here, so cmd equal to "" shows a message and returns
			// true, while a null cmd never reaches this case.
			case "":
			case "selectCat":
				MSG.AffMultiple_OnCurrent("noTowerSelected", MSGcolor.blue, OSTarget.all);
				return flag;
			case "SIGMA":
				MSG.AffMultiple_OnCurrent("LOC_Scanners", MSGcolor.blue, OSTarget.all);
				return flag;
			case "decrease charactersBeingSpawned onDestroy":
			case "OnGuideDemater EMPTY, not override":
			case "thorntail":
			case "Config has correctly waited for assets to load":
			case "gameSubName":
			case "calledLevels ADD (currentLevel - 1) : ":
				// Six labels share this response. A label may appear only once in the whole
				// switch, or the code will not compile, so a new command must not reuse any
				// existing label.
				MSG.AffMultiple_OnCurrent("Base Layer", MSGcolor.blue, OSTarget.all);
				return flag;
			case "smith":
				MSG.AffMultiple_OnCurrent("yellowlegs", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "Shaders/Dissolve/SpriteColorDissolveBorderColorScreen":
				MSG.AffMultiple_OnCurrent("settings", MSGcolor.blue, OSTarget.all);
				return flag;
			case "visuelUHD_out":
				MSG.AffMultiple_OnCurrent("StartPower ", MSGcolor.blue, OSTarget.all);
				return flag;
			case "sealevel":
			case "Screenshots":
				MSG.AffMultiple_OnCurrent("noTowerSelected", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "  /  ":
				MSG.AffMultiple_OnCurrent("found empty value in ", MSGcolor.blue, OSTarget.all);
				return flag;
			case "wanabeTransf":
				MSG.AffMultiple_OnCurrent("TIME SaveTimeScale before pause: ", MSGcolor.red, OSTarget.all);
				return flag;
			case "sps_phoneLocPortraits_":
				MSG.AffMultiple_OnCurrent("FADEIN ", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "displayMode":
			case "odd":
				MSG.AffMultiple_OnCurrent("book_programmingRules", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "Elevator_redTrapOpen":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "StepContainer_":
				MSG.AffMultiple_OnCurrent("AUDIO_EN", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "#00DEFF":
				MSG.AffMultiple_OnCurrent("Fireworks", MSGcolor.red, OSTarget.all);
				return flag;
			case "annuler":
				MSG.AffMultiple_OnCurrent("noVirt", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "popCardDoorResolve":
				MSG.AffMultiple_OnCurrent("goshawk", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "unknownIdentifier":
				MSG.AffMultiple_OnCurrent(":", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "_ColorNewFresnel":
				MSG.AffMultiple_OnCurrent(" at ", MSGcolor.blue, OSTarget.all);
				return flag;
			case "arena":
				MSG.AffMultiple_OnCurrent("AfterScan should be called", MSGcolor.red, OSTarget.all);
				return flag;
			case "reportLimitDate is OK : ":
				MSG.AffMultiple_OnCurrent(" | ", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "STOP MISSION (started)":
				MSG.AffMultiple_OnCurrent("cinemorphique_XANAPOCALYPSE_AELITA", MSGcolor.blue, OSTarget.all);
				return flag;
			case "completed":
				MSG.AffMultiple_OnCurrent("relayXAdded", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "Jérémie":
				MSG.AffMultiple_OnCurrent(")", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "query_ReplikaTower_Dock":
				MSG.AffMultiple_OnCurrent("VmapCam.instance.rtsCam._followTarget.name = ", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "forest":
				MSG.AffMultiple_OnCurrent("overbike", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "overwing":
				MSG.AffMultiple_OnCurrent("Mk4", MSGcolor.blue, OSTarget.all);
				return flag;
			case "healthDestabilizeTarget needed":
			case "http://":
				MSG.AffMultiple_OnCurrent("tamiya", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "SETUP TOOLBAR":
				MSG.AffMultiple_OnCurrent("TeleportToObject.ToLower()", MSGcolor.red, OSTarget.all);
				return flag;
			case "AppearFile":
			case "sprite name":
			case "P":
			case "keys":
				MSG.AffMultiple_OnCurrent("latestSocialActionSelected shouldn't be null", MSGcolor.red, OSTarget.all);
				return flag;
			case "NIGHTMAP":
				MSG.AffMultiple_OnCurrent("instance is NULL - SystemWorldCanvas non instancié?", MSGcolor.red, OSTarget.all);
				return flag;
			case "ulrich":
				// Sends the same message, colour and target as the "  /  " case, but the two are
				// separate labels rather than one group, so changing one leaves the other as it
				// is.
				MSG.AffMultiple_OnCurrent("found empty value in ", MSGcolor.blue, OSTarget.all);
				return flag;
			case "CodeBlockPreviewSim":
				MSG.AffMultiple_OnCurrent("AUTO FadeIn - No Contextual", MSGcolor.blue, OSTarget.all);
				return flag;
			case "overvehicles":
				MSG.AffMultiple_OnCurrent("manta", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "ejection":
				MSG.AffMultiple_OnCurrent("no", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "Prefix":
				MSG.AffMultiple_OnCurrent("align", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "lgPerdu":
				MSG.AffMultiple_OnCurrent("ishiama", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "transfimpo":
				MSG.AffMultiple_OnCurrent(":00 : **************", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "StopPower":
				MSG.AffMultiple_OnCurrent("holomap_desactivation", MSGcolor.blue, OSTarget.all);
				return flag;
			case "carthage":
			case "couldn't load realWorld saved data from savegame":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "init window frames":
			case "latestSocialActionSelected shouldn't be null":
				MSG.AffMultiple_OnCurrent("trombinoscope", MSGcolor.blue, OSTarget.all);
				return flag;
			case "JumpLeg":
			case "keyboardInput_Up":
				MSG.AffMultiple_OnCurrent("</img>", MSGcolor.blue, OSTarget.all);
				return flag;
			case "Texture2D_62122E41":
			case " shouldn't be created on other OS than SC":
				MSG.AffMultiple_OnCurrent("carthage", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "tunnelSectorShort":
			case "BitmapContent/Spritesheet/MiniCartePoint":
				MSG.AffMultiple_OnCurrent("DOLOOK - cannot find lookActor: ", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "VolumeMusicGroup_Safe":
			case "IFSCL":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.all);
				return flag;
			case "Animal":
			case "RAZbyFENLEREN_step08":
				MSG.AffMultiple_OnCurrent(".", MSGcolor.blue, OSTarget.all);
				return flag;
			case ", related scanographe couldn't be found":
				MSG.AffMultiple_OnCurrent("navskidP", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "confirmLaunchChapter":
			case "  failed to load.":
			case "open":
				// The composite-format pattern is passed as literal text, because no string.Format
				// call is made on it in this method.
				MSG.AffMultiple_OnCurrent("{0:0000}", MSGcolor.blue, OSTarget.all);
				return flag;
			case "selectionFeedback can't appear, webItem is null":
				MSG.AffMultiple_OnCurrent("mixamorig:", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "overbike":
				MSG.AffMultiple_OnCurrent(" / ", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "no more lw translated xana stops its attack as he was trying to take control of the tower":
				MSG.AffMultiple_OnCurrent(") error", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "prepare":
			case "on teleport ":
				MSG.AffMultiple_OnCurrent("Camera_Platformer", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "SfxRealworld":
				MSG.AffMultiple_OnCurrent("transporteurDotToCarthage", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "Idle":
				MSG.AffMultiple_OnCurrent("Checking Appear points - onDomeBridge", MSGcolor.blue, OSTarget.all);
				return flag;
			case "orange_1":
				MSG.AffMultiple_OnCurrent("fillToile", MSGcolor.blue, OSTarget.all);
				return flag;
			case "RAZ ReplikaTranslateEnemies ":
				MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "incorrectValue":
				MSG.AffMultiple_OnCurrent(" / fx appearence delayed of 1s", MSGcolor.blue, OSTarget.all);
				return flag;
			case "woodcock":
				MSG.AffMultiple_OnCurrent("hasLW", MSGcolor.red, OSTarget.all);
				return flag;
			case "FULL SCREEN TO FALSE":
				MSG.AffMultiple_OnCurrent("obj_closedelevator", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "_quickInfo":
				MSG.AffMultiple_OnCurrent("OnRawLocatorShowCompleted", MSGcolor.red, OSTarget.all);
				return flag;
			case "cannot find baseCouleur on buttonItem ":
				MSG.AffMultiple_OnCurrent("#9A8926", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "failedOperation":
				MSG.AffMultiple_OnCurrent("xanafied", MSGcolor.red, OSTarget.Sc_OneToThree);
				return flag;
			case "_Color":
				MSG.AffMultiple_OnCurrent("keyboardInput_Left", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case "goldeneye":
				MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.blue, OSTarget.all);
				return flag;
			case "CHANGE TAILLE ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Sc_OneToThree);
				return flag;
			case " SetTimeTillReuse: 12":
				MSG.AffMultiple_OnCurrent("track name found ", MSGcolor.blue, OSTarget.all);
				return flag;
			// Both labels call isLostSkidActive on the Skidbladnir singleton, which must be set
			// for this case to run. Whichever way the check goes, the method returns true and
			// sends no message.
			case "locked":
			case "taldalor":
			{
				bool flag2 = Skidbladnir.instance.isLostSkidActive();
				if (flag2)
				{
					return flag;
				}
				flag = true;
				return flag;
			}
			}
			// This is the fallback for any cmd without a case label, null included: nothing is
			// shown and true is returned.
			flag = true;
			return flag;
		}
	}
}
