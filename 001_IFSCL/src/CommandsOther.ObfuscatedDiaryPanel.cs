/*
 * Dispatches a command string through one switch to a fixed reaction for each known value. Most
 * cases print one message with MSG.AffMultiple_OnCurrent, some with a colour and some also sent to
 * OSTarget.TowerHead. A few cases change state instead: one group sets VarG.cipher and calls
 * Television3D only while VarG.gameMode is GameMode.None, another prints diary messages and shows
 * the diary panel only when the DalrenorDiary Holovis file is unlocked, and one pair calls
 * Skidbladnir.instance. The method keeps no state of its own and reads these globals and
 * singletons at call time.
 */
namespace IFSCL
{
	using AbstractWorld;
	using Skid;
	using UnityEngine;

	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Maps a terminal command string to its on-screen response. Returns true for every listed
		/// command, and false for unknown ones.
		/// </summary>
		public static bool __BB_OBFUSCATOR_40(string cmd)
		{
			// Every case leaves this true, and only the default branch sets it to false.
			bool result = true;
			// Matching is exact and ordinal under C# string switch rules, so case, spaces and
			// newlines all count: "tour" has a case, but "tour " has none and falls to default. A
			// null cmd matches no label and also goes to default.
			switch (cmd)
			{
			case "burning":
			// The empty string is a listed command in this group, so it takes the game-mode check
			// below and returns true rather than reaching default.
			case "":
			case "towerNeutralDetected":
			case "DeleteObjectif":
			case "tabAnmIdle":
			case "quail":
			case "detruire SC ":
				// These commands act only when no game mode is active. Under any other mode they
				// do nothing here and return true.
				if (VarG.gameMode == GameMode.None)
				{
					// The flag is set first, so it is already true while the Television3D call and
					// the message below run.
					VarG.cipher = true;
					Television3D.Instance.__BB_OBFUSCATOR_33();
					// This message has no colour or target argument and is printed only after the
					// Television3D call returns.
					MSG.AffMultiple_OnCurrent("yshiama");
				}
				else
				{
					result = true;
				}
				break;
			// A command of one space lands in this group, not in default, so it goes through the
			// diary check below.
			case " ":
			case "total ":
			case "[X]":
				// The diary check comes first. While the DalrenorDiary file is locked, only one red
				// message is printed, and the early break skips every unlock step below.
				if (HolovisFile.GetByEnum(HolovisType.DalrenorDiary).locked)
				{
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" overrideSearch"), MSGcolor.red);
					break;
				}
				// Reached only when the diary file is unlocked. Three red messages go out in
				// order, and only the second is sent to OSTarget.TowerHead. All three are printed
				// before any displayable is touched.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("skidOnHold"), MSGcolor.red);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Mouse Y"), MSGcolor.red, OSTarget.TowerHead);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("DiaryFolder_DB"), MSGcolor.red);
				// The folder and the entry are fetched through two different lookups, and each
				// gets the same follow-up call. The panel is shown last, after both.
				LocDisplayableREF.__BB_OBFUSCATOR_12(LocDisplayable.DiaryFolder).__BB_OBFUSCATOR_5();
				LocDisplayableREF.__BB_OBFUSCATOR_4(LocDisplayable.DiaryEntry).__BB_OBFUSCATOR_5();
				LocDisplayableREF.__BB_OBFUSCATOR_10(LocDisplayable.DiaryPanel).Show();
				break;
			case "noScann":
				// From here on, most cases make a single print call. Three arguments give a colour
				// and the TowerHead target, two give only a colour, and one leaves both to the
				// call's defaults.
				MSG.AffMultiple_OnCurrent("diffVirtNoRef");
				break;
			case "incorrectValue":
				MSG.AffMultiple_OnCurrent("_GammaCorrect");
				break;
			case "Towerscan - Display Tower ":
				MSG.AffMultiple_OnCurrent(" already existing", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "meadowlark":
				MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.TowerHead);
				break;
			// " - " is also the text printed by the "meadowlark" case above. Printing that text
			// does not run this case, which only runs when cmd itself is " - ".
			case " - ":
			case "elevator":
				MSG.AffMultiple_OnCurrent("AUTO FadeIn - No Contextual");
				break;
			case "Try finding exchange line ":
			case "EmbarquementCadre_Debarquement":
				// The printed text equals the "[AUTOBUSNAME]" command key further down, but
				// printing it does not enter that case.
				MSG.AffMultiple_OnCurrent("[AUTOBUSNAME]");
				break;
			case "asia":
			case "GetAddRandomTotalSleep previousDfLeft ":
			case " standart devirt - was in skidbladnir being destroyed":
			case "Shaders/Dissolve/SpriteColorDissolveBorderColorDarken":
			case "TryTowerTakeControl ":
				MSG.AffMultiple_OnCurrent("visible", MSGcolor.red);
				break;
			case "web":
				MSG.AffMultiple_OnCurrent("_DissolveShadows", MSGcolor.red);
				break;
			case " ne bouge pas car près d'une tour activée ou à déjà pour ordre d'en attaquer une":
			case "NOTFOUND":
				MSG.AffMultiple_OnCurrent("PRE_LOAD - LocationsProperties", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "|":
				MSG.AffMultiple_OnCurrent("night", MSGcolor.blue, OSTarget.TowerHead);
				break;
			// A lone newline is its own command and matches only when cmd is exactly that one
			// character.
			case "\n":
				MSG.AffMultiple_OnCurrent("can't find boss, we continue for a normal creature pack");
				break;
			case "phoneJeremy":
				MSG.AffMultiple_OnCurrent("tunnel error", MSGcolor.red);
				break;
			case "jeremieFiles_sp":
				MSG.AffMultiple_OnCurrent("rttpTooClose");
				break;
			case "Sequences/PoiWakingUp":
				MSG.AffMultiple_OnCurrent(" | direct=", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "_":
				MSG.AffMultiple_OnCurrent("noLocationFoundFromX", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "OpenDCdoor_delayed":
				MSG.AffMultiple_OnCurrent("navskidY", MSGcolor.red, OSTarget.TowerHead);
				break;
			case " is not a LW":
				MSG.AffMultiple_OnCurrent("Uninstall Through Remote (multiple) ", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "carthage":
				MSG.AffMultiple_OnCurrent("sheathbill");
				break;
			case "no hub proximity and shouldn't have offered this possibility":
				MSG.AffMultiple_OnCurrent("cEX_fqGoToScanners", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "{0:00}":
				// This prints the same text as the "incorrectValue" command key but in red to
				// TowerHead, while the "index" case prints it in blue. Neither call runs the
				// "incorrectValue" case.
				MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "dtl":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red);
				break;
			case "skid":
				MSG.AffMultiple_OnCurrent("Animal", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case " n'a plus que ":
				MSG.AffMultiple_OnCurrent("sauf qu'on fait pas un random si on est dans carthage, car le perso, si c'en est un (apparaitra n'imp)", MSGcolor.red);
				break;
			case "doorAreOpened":
				MSG.AffMultiple_OnCurrent("started");
				break;
			case "massiveAttack_name":
				MSG.AffMultiple_OnCurrent("france", MSGcolor.red);
				break;
			case "cubeReseau":
				MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "DESCR":
				MSG.AffMultiple_OnCurrent("recherche_en_cours TO false", MSGcolor.red);
				break;
			case "visible":
				MSG.AffMultiple_OnCurrent(" LOAD TASK", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "matrix":
				MSG.AffMultiple_OnCurrent("cinemorphique_NEUTRAL_SEQUENCE", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "over":
				MSG.AffMultiple_OnCurrent("vmapHub_activation", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "Checking Appear points - onDomeBridge":
			case "OnTriggerEnter ":
				MSG.AffMultiple_OnCurrent("macrocode");
				break;
			case "couldn't find locScene":
				MSG.AffMultiple_OnCurrent("startResearchingSubject");
				break;
			case "snowcap":
			case "record":
			case "CG_carteXana_":
			case "indispo":
				// Four commands share this one red message, so a caller cannot tell them apart by
				// the output.
				MSG.AffMultiple_OnCurrent(") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( ", MSGcolor.red);
				break;
			case "ok":
				MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "current locationBoundingBox found is NONE":
				MSG.AffMultiple_OnCurrent("it", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "): ":
				MSG.AffMultiple_OnCurrent("tanager", MSGcolor.red);
				break;
			case "securityDoor":
				MSG.AffMultiple_OnCurrent("found _sc to load ", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "s ":
				MSG.AffMultiple_OnCurrent("procedure", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "enterTower direct: ":
				MSG.AffMultiple_OnCurrent("gardien", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "LoadGameOptions: chargement saves... | fromSave = ":
				MSG.AffMultiple_OnCurrent("none", MSGcolor.red);
				break;
			case "cannot use previousMusicTime, too high, getting back to default zero start time":
				MSG.AffMultiple_OnCurrent("<color=orange>---------SET-tab ", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "unboost":
			case "table":
				MSG.AffMultiple_OnCurrent("stop");
				break;
			case "tour":
				MSG.AffMultiple_OnCurrent("");
				break;
			case "_ColorCurrentFresnel":
			// This key has a newline at its end, so the same dots without that newline fall to
			// default.
			case "............................................................\n":
				MSG.AffMultiple_OnCurrent("trying to tp replikaGuide to empty destination");
				break;
			case "Base Layer":
			case "[B]":
				MSG.AffMultiple_OnCurrent("");
				break;
			case "waitingForCompilationConfirm":
			case "FocusNext: new : ":
				MSG.AffMultiple_OnCurrent("H CAM lock cursor", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "The argument must not be in surrogate pair range.":
			case "xanaFirstAwakening.currentValue: ":
				MSG.AffMultiple_OnCurrent("_splitBuildCode_part2");
				break;
			case "Grounded":
			case "mixamorig_Hips":
				MSG.AffMultiple_OnCurrent("recompiled", MSGcolor.red);
				break;
			case "II_":
			case "xana":
				MSG.AffMultiple_OnCurrent("LoadingScene", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "RealInteractivePanel - Display ":
				MSG.AffMultiple_OnCurrent("marabounta", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "BitmapContent/Spritesheet/sps_territoiresLogos":
			case "ieOverride in list is NULL ":
			case "shellNotConnected":
				// Three unrelated keys share this red message. Unlike most red cases it has no
				// TowerHead target.
				MSG.AffMultiple_OnCurrent("' without SpriteRenderer, SpriteColorRampMask disabled.", MSGcolor.red);
				break;
			case " cannot be completed. Already completed":
				MSG.AffMultiple_OnCurrent("");
				break;
			case " is NONE, error on adding to battle":
				MSG.AffMultiple_OnCurrent("sissidelmas");
				break;
			case "u":
				MSG.AffMultiple_OnCurrent("status");
				break;
			case "LOAD ITEM of UUID ":
				MSG.AffMultiple_OnCurrent(" keptOpen", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "EndAnimVirt Step Alternatif 2/2 OK":
				MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case " error getting battle guide ":
				MSG.AffMultiple_OnCurrent("obj_dormBoys_from_dormGF");
				break;
			case "SatTransitionEspace":
				MSG.AffMultiple_OnCurrent("Shaders/Dissolve/SpriteColorDissolveBorderColorLighten");
				break;
			case "dna_repair":
				MSG.AffMultiple_OnCurrent("SPV", MSGcolor.red);
				break;
			case "index":
				MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "energyProfile.GetCampDominant_name() ":
				MSG.AffMultiple_OnCurrent("N", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "virt":
				MSG.AffMultiple_OnCurrent("$");
				break;
			case "green":
				MSG.AffMultiple_OnCurrent("eagle", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "[AUTOBUSNAME]":
			case "charles_devire_TITLE_SCREEN":
				// No format arguments are passed with this text, so its braces go to the print
				// call as written.
				MSG.AffMultiple_OnCurrent("{0}: {1}%");
				break;
			case "With Notification":
				MSG.AffMultiple_OnCurrent("UserReportingClientVersion", MSGcolor.red, OSTarget.TowerHead);
				break;
			case "portes ":
				MSG.AffMultiple_OnCurrent(" succeded");
				break;
			case "fillToileRoute":
				MSG.AffMultiple_OnCurrent("Toggle Door", MSGcolor.red);
				break;
			case "Turn":
				MSG.AffMultiple_OnCurrent("call Incorrect value", MSGcolor.blue, OSTarget.TowerHead);
				break;
			case "targetCoordScrambled":
			case " | skidFast=":
				// This pair prints nothing here and only calls TrySpecialMove. Nothing from that
				// call changes result, so the method returns true whether or not a move happens.
				Skidbladnir.instance.TrySpecialMove();
				break;
			default:
				// Unknown commands print nothing and return false, unlike handled commands, so the
				// return value alone tells a recognised command from an unknown one.
				result = false;
				break;
			}
			// Every path reaches this single return, including the early break in the locked-diary
			// branch. result is false only when the default branch ran.
			return result;
		}
	}
}
