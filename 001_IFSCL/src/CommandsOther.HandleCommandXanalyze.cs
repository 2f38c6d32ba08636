/*
 * Maps a console command string to a fixed reaction and reports with a boolean whether the text
 * was accepted. Most cases print one preset message through MSG.AffMultiple_OnCurrent. A few cases
 * change game state or depend on it: seven are gated on VarG.gameMode, three on the diary's lock
 * flag, and two on Skidbladnir.instance. The method keeps no state of its own; everything it reads
 * or writes lives in other static holders, so the same input can give a different result depending
 * on the game mode, the diary lock and vehicle availability at call time.
 */
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Dispatches one console command by exact, case-sensitive string match and prints the
		/// reply on the current console. Returns false in three situations: a mode-gated
		/// command outside GameMode.None, a vehicle command while Skidbladnir.instance reports
		/// unavailable, or any unlisted text. Every other input returns true.
		/// </summary>
		public static bool HandleCommand(string cmd)
		{
			// Starts as accepted so that every branch that does not clear it reports success.
			bool result = true;
			// Matching compares strings exactly and by ordinal value, so whitespace, case and
			// accents all count. A null cmd matches no case label, including the empty-string
			// case, and falls through to default.
			switch (cmd)
			{
			// First of seven cases with identical bodies. Each sets the cipher flag, refreshes the
			// television and prints one blue debug message, but only while VarG.gameMode is
			// GameMode.None. Changing one of them does not change the others.
			case "III":
				if (VarG.gameMode == GameMode.None)
				{
					// The flag is written before Refresh is called, so a refresh that reads
					// VarG.cipher sees the new value.
					VarG.cipher = true;
					// Refresh goes through the static Television3D.Instance, so that instance must
					// exist when any of these seven commands runs in GameMode.None.
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					// This break leaves the switch with result still true, which skips the result
					// = false line below it.
					break;
				}
				// In any other game mode the command changes nothing and prints nothing. The
				// method returns false, the same result as an unknown command.
				result = false;
				break;
			// Same gated body as the case above. Only the accepted text differs.
			case "overv: graph.overvAnm NOT SET!":
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					break;
				}
				result = false;
				break;
			case "undefined":
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					break;
				}
				result = false;
				break;
			case "jerémie":
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					break;
				}
				result = false;
				break;
			case "blue":
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					break;
				}
				result = false;
				break;
			// An empty string is a valid command here and follows the same gated path. A null cmd
			// does not reach this case.
			case "":
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					break;
				}
				result = false;
				break;
			case "phonesloc":
				if (VarG.gameMode == GameMode.None)
				{
					VarG.cipher = true;
					global::IFSCL.AbstractWorld.Television3D.Instance.Refresh();
					MSG.AffMultiple_OnCurrent("Cutscene // cannot find question banner", MSGcolor.blue, OSTarget.DebugOnly);
					break;
				}
				result = false;
				break;
			// First of three cases with identical diary-gated bodies. None of them checks the game
			// mode, and all of them return true whether the diary is locked or not.
			case "cryptoIdle":
				if (HolovisFile.Get(HolovisType.Diary).locked)
				{
					// When the diary file is locked, only this one red debug line is printed. No
					// location is revealed, activated or unlocked.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(")"), MSGcolor.red, OSTarget.DebugOnly);
					break;
				}
				// Once unlocked, three diary texts are printed in a fixed order, and only then are
				// the three location references changed. Running the command again repeats all six
				// steps.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("dawn"), MSGcolor.red, OSTarget.DebugOnly);
				// This call and the next pass no colour or target, so they use
				// AffMultiple_OnCurrent's defaults rather than red and DebugOnly.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("TowerUnivID"));
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("erreurCoord"));
				// The tower is revealed, the analyze reference is activated and the elevator is
				// unlocked. Each reference is looked up from LocDisplayableREF at call time.
				LocDisplayableREF.GetTowerRef(LocDisplayable.Tower_Top).Reveal();
				LocDisplayableREF.GetAnalyzeRef(LocDisplayable.xanalyze).Activate();
				LocDisplayableREF.GetElevatorRef(LocDisplayable.elevator).Unlock();
				break;
			// This one-character key is compared by UTF-16 code units. If the input spells the
			// same accented letter as a base letter plus a combining mark, it has different code
			// units, does not match, and ends in default.
			case "ć":
				if (HolovisFile.Get(HolovisType.Diary).locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(")"), MSGcolor.red, OSTarget.DebugOnly);
					break;
				}
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("dawn"), MSGcolor.red, OSTarget.DebugOnly);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("TowerUnivID"));
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("erreurCoord"));
				LocDisplayableREF.GetTowerRef(LocDisplayable.Tower_Top).Reveal();
				LocDisplayableREF.GetAnalyzeRef(LocDisplayable.xanalyze).Activate();
				LocDisplayableREF.GetElevatorRef(LocDisplayable.elevator).Unlock();
				break;
			// The trailing space is part of the key. For example, "Fermer " with the space matches
			// here, but "Fermer" without it falls to default and returns false.
			case "Fermer ":
				if (HolovisFile.Get(HolovisType.Diary).locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(")"), MSGcolor.red, OSTarget.DebugOnly);
					break;
				}
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("dawn"), MSGcolor.red, OSTarget.DebugOnly);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("TowerUnivID"));
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("erreurCoord"));
				LocDisplayableREF.GetTowerRef(LocDisplayable.Tower_Top).Reveal();
				LocDisplayableREF.GetAnalyzeRef(LocDisplayable.xanalyze).Activate();
				LocDisplayableREF.GetElevatorRef(LocDisplayable.elevator).Unlock();
				break;
			// From here on, most cases only print one fixed message and return true in every game
			// mode. Several different inputs share the same output text.
			case "__unreadable_01":
				MSG.AffMultiple_OnCurrent("???", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			// The call has a colour but no OSTarget argument, so the method's default target
			// applies here, unlike the DebugOnly cases.
			case "controledistant":
				MSG.AffMultiple_OnCurrent("this overVehicle doesn't have energy profile", MSGcolor.red);
				break;
			// Another single accented character, kept apart from the similar key above because the
			// two strings differ in code units.
			case "é":
				MSG.AffMultiple_OnCurrent("DockingFieldAppear", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case " has CarthagePos = ":
				MSG.AffMultiple_OnCurrent("fdBeingLoaded", MSGcolor.red);
				break;
			case "seriema":
				MSG.AffMultiple_OnCurrent("dnaBeingRepaired", MSGcolor.red);
				break;
			case ")":
				MSG.AffMultiple_OnCurrent("dnaBeingRepaired", MSGcolor.red);
				break;
			case "common":
				MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "RandomDirectVirtRemembered at tower":
				MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "__unreadable_02":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "HasSkidProximity : false":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "surveillance":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "dusk":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "VarG n'a pas eu le temps d'être initialisé":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "kōkako":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "kolosse":
				MSG.AffMultiple_OnCurrent("TeleportOnPupitre ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "off":
				// An empty message is still passed to the display call, and the command counts as
				// handled.
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "verbelocaliser":
				MSG.AffMultiple_OnCurrent("razRFE", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "Close virtualShell | listID= ":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red);
				break;
			case "text/plain":
				MSG.AffMultiple_OnCurrent("indispo", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case " origin = ":
				MSG.AffMultiple_OnCurrent("indispo", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "<line-indent=29>matrix":
				MSG.AffMultiple_OnCurrent("...");
				break;
			case "bulbul":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red);
				break;
			case "yes":
				MSG.AffMultiple_OnCurrent("customdata", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "__unreadable_03":
				// The + joins string literals, so the whole multi-line block is one compile-time
				// constant sent as a single message. The embedded \n sequences split it into lines
				// on display.
				MSG.AffMultiple_OnCurrent("\n*************************************loadfile**************************************\nparameters :.FIXNUM = 9 # TRY CATCH QUANTUM FILES.BRAINWASH = 5000 x km activity # start brainwash tests\n" +
					"#savec memory user\nstart memory saving 3 # lyoko-warriors fixing on lyoko\n" +
					"start memory saving 1 # aelita materialization code\nvoid connu (trytest)[\nif self\nactivity < 15.try fix().else if self.activity = 100.continue().end.]\n#**************************************\n*************************.*******.#only before timeline activity.************",
					MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "__unreadable_04":
				MSG.AffMultiple_OnCurrent("II_newItem_runtime", MSGcolor.red);
				break;
			case "non affichage - aucune fenêtre d'anomalie libre trouvée":
				MSG.AffMultiple_OnCurrent("II_newItem_runtime", MSGcolor.red);
				break;
			case "greyedPulse":
				MSG.AffMultiple_OnCurrent("notAvailableViaRemote", MSGcolor.red);
				break;
			case "carteGraph_distribute":
				MSG.AffMultiple_OnCurrent("blocCaptured", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "decryptIncomplete":
				MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.red);
				break;
			case " - ":
				MSG.AffMultiple_OnCurrent("inputIcon.enabled set TRUE", MSGcolor.red, OSTarget.DebugOnly);
				break;
			// Only an input that is exactly one newline character matches. The same newline with
			// other characters around it goes to default.
			case "\n":
				MSG.AffMultiple_OnCurrent("scCircuit[LETTER]", MSGcolor.red);
				break;
			case "pl":
				MSG.AffMultiple_OnCurrent("noType");
				break;
			case "DisplaySector ":
				MSG.AffMultiple_OnCurrent("/", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "cannotSaveWhileSkidControlOpen":
				MSG.AffMultiple_OnCurrent("multiple target instances found for ", MSGcolor.red);
				break;
			case "__unreadable_05":
				MSG.AffMultiple_OnCurrent("OnNavskid demater");
				break;
			case "plovercrest":
				MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "adnYellowAnim":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red);
				break;
			case "__unreadable_06":
				MSG.AffMultiple_OnCurrent("set year = ", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case " : ":
				MSG.AffMultiple_OnCurrent("]", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "not enough grid positions":
				MSG.AffMultiple_OnCurrent("BitmapContent/IconsLoad/hintPortrait_", MSGcolor.red);
				break;
			case "cache_rmapOverCheck STILL NULL":
				MSG.AffMultiple_OnCurrent(": ", MSGcolor.red);
				break;
			case "sps_scanner_green_":
				MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case " (":
				MSG.AffMultiple_OnCurrent("skidbladnir");
				break;
			case "__unreadable_07":
				MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.red);
				break;
			case "superc cooldown should never start at TRUE":
				MSG.AffMultiple_OnCurrent("dock");
				break;
			case "incorrectValue":
				MSG.AffMultiple_OnCurrent("dock");
				break;
			case "Triggers":
				MSG.AffMultiple_OnCurrent("annexeCarteClose");
				break;
			// A single lowercase letter. "R" does not match because the comparison is
			// case-sensitive, so it returns false through default.
			case "r":
				MSG.AffMultiple_OnCurrent("S", MSGcolor.red);
				break;
			case "activeLoop":
				MSG.AffMultiple_OnCurrent("S", MSGcolor.red);
				break;
			case "Anm_CallUnixFsn":
				MSG.AffMultiple_OnCurrent("S", MSGcolor.red);
				break;
			case " | ":
				MSG.AffMultiple_OnCurrent("S", MSGcolor.red);
				break;
			case "codeGlyph_":
				MSG.AffMultiple_OnCurrent("*******************************\n", MSGcolor.red);
				break;
			case " is it due to restart ?":
				MSG.AffMultiple_OnCurrent("");
				break;
			case ": ":
				MSG.AffMultiple_OnCurrent(">>>>>>>>>STAY ON LYOKO", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "terrain":
				MSG.AffMultiple_OnCurrent("carteGraphVirt_virt", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "OnBehaviourPlay":
				MSG.AffMultiple_OnCurrent("URL_createCodeRecap", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "_Color":
				MSG.AffMultiple_OnCurrent("rmap", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "OnEnterMazeTileReached ":
				MSG.AffMultiple_OnCurrent("obj_");
				break;
			case "adnOff":
				MSG.AffMultiple_OnCurrent("adn");
				break;
			case "keyboardInput_Up":
				MSG.AffMultiple_OnCurrent("lgToCarthage.count ");
				break;
			case "disable SMapWorld object":
				MSG.AffMultiple_OnCurrent("lgToCarthage.count ");
				break;
			case "__unreadable_08":
				MSG.AffMultiple_OnCurrent("SatTransitionFrance");
				break;
			// The whole long sentence, including punctuation, must be typed exactly for this case
			// to match. Any change in the text sends it to default.
			case "overstack of orderedColors loop - two translations have been found within the same langage, this shouldn't happen as DG fixed it":
				MSG.AffMultiple_OnCurrent("tentative de switch vers tour ", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "FORCE_UPDATE_LOC":
				MSG.AffMultiple_OnCurrent("tentative de switch vers tour ", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "#C2CBA0":
				MSG.AffMultiple_OnCurrent("twinspot", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "skidModules":
				MSG.AffMultiple_OnCurrent("twinspot", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "TODO 48X add feedback on the window 'already done'":
				MSG.AffMultiple_OnCurrent("GoOrWaitForElevator");
				break;
			case ">>>>>>>TargetSkid":
				MSG.AffMultiple_OnCurrent("GoOrWaitForElevator");
				break;
			case "BattleGuide recyclable":
				MSG.AffMultiple_OnCurrent("Laptop.pos.loc = ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "RemoveGenerator":
				MSG.AffMultiple_OnCurrent("Laptop.pos.loc = ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "__unreadable_09":
				MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "FocusNew: ":
				MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "__unreadable_10":
				MSG.AffMultiple_OnCurrent("_trueOrFakeBuildCode3", MSGcolor.red);
				break;
			case "<color=#65727DFF>":
				MSG.AffMultiple_OnCurrent("_trueOrFakeBuildCode3", MSGcolor.red);
				break;
			case "create ":
				MSG.AffMultiple_OnCurrent("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =", MSGcolor.red);
				break;
			case "\n <color=grey>Uninitialized</color>":
				MSG.AffMultiple_OnCurrent("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =", MSGcolor.red);
				break;
			case "sps_cryptoNumbers_s0":
				MSG.AffMultiple_OnCurrent("PortesPivot MC", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "cinemorphique_XANAPOCALYPSE_AELITA":
				MSG.AffMultiple_OnCurrent("impoInhibActifs", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "__unreadable_11":
				MSG.AffMultiple_OnCurrent("impoInhibActifs", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "softwareInstallInProgress":
				MSG.AffMultiple_OnCurrent("impoInhibActifs", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "add: ":
				MSG.AffMultiple_OnCurrent("textDiary", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket":
				MSG.AffMultiple_OnCurrent("_FadeCharacter");
				break;
			case "__unreadable_12":
				MSG.AffMultiple_OnCurrent("on", MSGcolor.red);
				break;
			case "obj_factory":
				MSG.AffMultiple_OnCurrent("desert");
				break;
			case "hermitage":
				MSG.AffMultiple_OnCurrent("desert");
				break;
			case "memory":
				MSG.AffMultiple_OnCurrent(" (already in battle!)", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "thumbnail.savepic":
				MSG.AffMultiple_OnCurrent("manta", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "https://discord.com/invite/EXAMPLE":
				MSG.AffMultiple_OnCurrent("battleInProgress");
				break;
			case "deja":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "opened":
				MSG.AffMultiple_OnCurrent("navskid", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "indispoCond":
				MSG.AffMultiple_OnCurrent("unload scene links not yet supported");
				break;
			case "fifthsector":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "playableDirector.playableAsset is null, can't get fullName":
				MSG.AffMultiple_OnCurrent("rmap", MSGcolor.red);
				break;
			case "__unreadable_13":
				MSG.AffMultiple_OnCurrent("waitingAgendaIdle", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case " localPosition = ":
				MSG.AffMultiple_OnCurrent("cannot autoSave: ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "carteGraphVirt_empty":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "SetInstalling: true":
				MSG.AffMultiple_OnCurrent(" targetReached ");
				break;
			// The key is the four-character string "0000", not a number, so "0" or "00000" do not
			// match.
			case "0000":
				MSG.AffMultiple_OnCurrent("currentChapter not found whereas story is enabled", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "shutdown":
				MSG.AffMultiple_OnCurrent("codeLyoko");
				break;
			case "skidbladnir":
				MSG.AffMultiple_OnCurrent("codeLyoko");
				break;
			case "__unreadable_14":
				MSG.AffMultiple_OnCurrent("Hide", MSGcolor.red, OSTarget.DebugOnly);
				break;
			case "__unreadable_15":
				MSG.AffMultiple_OnCurrent("<cr>", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "OnQuestionGraphStart":
				MSG.AffMultiple_OnCurrent("hasClickedToStart: ", MSGcolor.blue, OSTarget.DebugOnly);
				break;
			case "VirtualCom3D":
				MSG.AffMultiple_OnCurrent("vbuild not found (try to find from word: ", MSGcolor.red);
				break;
			// First of two vehicle-gated cases. Neither prints anything. Their only effect is on
			// the return value, which is true when the vehicle reports available and false
			// otherwise.
			case "bugReportWarning":
				if (!Skidbladnir.instance.IsAvailable())
				{
					// A true availability leaves result as initialised, so an available vehicle
					// gives true with no visible output.
					result = false;
				}
				break;
			// Same availability check as the case above, reached by a different key.
			case "found button ":
				if (!Skidbladnir.instance.IsAvailable())
				{
					result = false;
				}
				break;
			// Unknown commands report false, so callers can use the return value to tell
			// "not a command here" apart from "handled".
			default:
				// Any text not listed above lands here, including null and any variant in spacing,
				// case or accents of a listed key.
				result = false;
				break;
			}
			// The only exit point. The returned value reflects whichever case ran, or the default.
			return result;
		}
	}
}
