/*
 * Turns one command string into a fixed on-screen reaction and reports whether the string was
 * matched, as a static part of the CommandsOther MonoBehaviour. The method compares the string
 * against a fixed set of literal keys. Most keys print one fixed message through
 * MSG.AffMultiple_OnCurrent in blue or red, and some of those calls also pass OSTarget.current. A
 * few keys check game state first: a Skidbladnir instance query, the Custom game mode (which
 * writes VarG.cipher and calls into Television3D), and a HolovisFile locked flag that picks
 * between one diary message and a longer sequence. The result is true for unmatched input and for
 * the Custom-mode keys outside Custom mode, and false for everything else.
 */
using IFSCL.AbstractWorld;
using UnityEngine;
using IFSCL.Skid;
namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Takes the raw command text and returns a flag. A matched key that only prints leaves the
        /// flag false. The value true comes only from the default branch and from the else branch
        /// of the seven Custom-mode keys, so callers cannot tell those two cases apart by the
        /// return value.
        /// </summary>
        public static bool __BB_OBFUSCATOR_35 (string cmd) {
        	// Starts false so that every case which never assigns result, including all the
        	// print-only ones, returns false without setting it again.
        	bool result = false;
        	// ToString on a string gives back the same string, so matching is on cmd itself. A
        	// null cmd throws before any case is tried. C# string switches compare exactly and
        	// ordinally, with no trimming or case folding, so "Close" or " close" fall to default
        	// while only "close" matches.
        	switch ((cmd).ToString())
        	{
        		// The print-only cases all follow one pattern. The key selects a literal message
        		// and a colour, and the overload without OSTarget.current is used here. Every key
        		// must be unique within the switch, because C# rejects duplicate case labels at
        		// compile time.
        		case "LOC_superc":
        			MSG.AffMultiple_OnCurrent("Task_LOAD - ScCircuitConfig COMPLETE: ", MSGcolor.blue);
        		break;
        		// Matches a string of exactly one space. Two spaces or the empty string go to
        		// other branches: the empty string has its own case further down, and two spaces
        		// fall to default.
        		case " ":
        			MSG.AffMultiple_OnCurrent("selectionFeedback can't appear, webItem is null", MSGcolor.blue);
        		break;
        		case "RawImageCarte":
        			MSG.AffMultiple_OnCurrent("_Target", MSGcolor.blue);
        		break;
        		case "lecteurBarresAnm":
        			MSG.AffMultiple_OnCurrent("donacobius", MSGcolor.red);
        		break;
        		// This key ends in a space, so input without that trailing space is not matched
        		// and returns true from default. Here the three-argument overload passes
        		// OSTarget.current.
        		case "changementTerritoirepart1 tunnel vers ":
        			MSG.AffMultiple_OnCurrent("\n\n", MSGcolor.blue, OSTarget.current);
        		break;
        		// Two different keys can give the same output. This key and the previous one both
        		// print the same message in blue to OSTarget.current.
        		case "Category":
        			MSG.AffMultiple_OnCurrent("\n\n", MSGcolor.blue, OSTarget.current);
        		break;
        		case "Damaged":
        			MSG.AffMultiple_OnCurrent("objectDamaged", MSGcolor.red, OSTarget.current);
        		break;
        		case "CameraFIX_P2":
        			MSG.AffMultiple_OnCurrent("objectDamaged", MSGcolor.red, OSTarget.current);
        		break;
        		// Seven consecutive keys, from here through the conditionalDisplayable key, print
        		// the identical blue message to OSTarget.current. Changing that reaction means
        		// editing each of the seven cases separately.
        		case "CLICK actionType ":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		case "/":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		case " :":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		case "entityXTransfered":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		case "PRE_LOAD - ChapterConfig":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		case "ishiyama":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		case "couldn't find container of conditionalDisplayable ":
        			MSG.AffMultiple_OnCurrent("ActiveTower not found for camp ", MSGcolor.blue, OSTarget.current);
        		break;
        		// An empty message is still sent through the red overload with OSTarget.current,
        		// so a call is made even though it carries no text.
        		case "'":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.current);
        		break;
        		// Same empty red message as the case above, but through the two-argument overload
        		// without OSTarget.current.
        		case "_Outline_Color_1":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.red);
        		break;
        		case "targetXisntDockedTower":
        			MSG.AffMultiple_OnCurrent("Player.log", MSGcolor.red);
        		break;
        		case "sylph":
        			MSG.AffMultiple_OnCurrent("isNotUsingNeutralTower", MSGcolor.red);
        		break;
        		case " A":
        			MSG.AffMultiple_OnCurrent("isNotUsingNeutralTower", MSGcolor.red);
        		break;
        		case "RealWorldCanvas.instance is NULL":
        			MSG.AffMultiple_OnCurrent("skid_commandsOrder2", MSGcolor.blue, OSTarget.current);
        		break;
        		// Blue, two-argument overload. The message text here does not appear among the
        		// keys, so it is not fed back into this switch.
        		case "obj_":
        			MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue);
        		break;
        		case "(sameAsPrevious)":
        			MSG.AffMultiple_OnCurrent("--", MSGcolor.red);
        		break;
        		case "END RepairModulesLoop":
        			MSG.AffMultiple_OnCurrent("babbler", MSGcolor.blue);
        		break;
        		case "tskid":
        			MSG.AffMultiple_OnCurrent("HumanoidIdle", MSGcolor.red, OSTarget.current);
        		break;
        		case "LocEnd Part3 ":
        			MSG.AffMultiple_OnCurrent("HumanoidIdle", MSGcolor.red, OSTarget.current);
        		break;
        		case "DIFFVIRT ANNULATION - devirt inattendue":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.current);
        		break;
        		case "connexionLyoko... OK\n":
        			MSG.AffMultiple_OnCurrent("this ", MSGcolor.blue);
        		break;
        		case "Wait for itemSpawing":
        			MSG.AffMultiple_OnCurrent("impoInDestruct", MSGcolor.red, OSTarget.current);
        		break;
        		case "zoneRef":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
        		break;
        		case "Error On Derivate Loop":
        			MSG.AffMultiple_OnCurrent("chapterSelection", MSGcolor.red);
        		break;
        		case " cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur":
        			MSG.AffMultiple_OnCurrent("deleteCurrentObjectif", MSGcolor.blue);
        		break;
        		case "terminerInterface":
        			MSG.AffMultiple_OnCurrent("territoire", MSGcolor.red, OSTarget.current);
        		break;
        		case "jeremy":
        			MSG.AffMultiple_OnCurrent("keyboardInput_Down", MSGcolor.red);
        		break;
        		case " desaffichageMenu ":
        			MSG.AffMultiple_OnCurrent("inversClim", MSGcolor.blue, OSTarget.current);
        		break;
        		case "close":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
        		break;
        		case "cryptoCompleted":
        			MSG.AffMultiple_OnCurrent("recomp", MSGcolor.blue);
        		break;
        		case "memoryBrainGaugeIdle":
        			MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue);
        		break;
        		case "PHONEGUIDE/ ":
        			MSG.AffMultiple_OnCurrent("TowerUnivID", MSGcolor.blue);
        		break;
        		// Matches only the empty string. A null cmd never reaches this label because the
        		// ToString call above throws first.
        		case "":
        			MSG.AffMultiple_OnCurrent("ruff", MSGcolor.blue);
        		break;
        		case ">":
        			MSG.AffMultiple_OnCurrent("connected", MSGcolor.red);
        		break;
        		case "quartier":
        			MSG.AffMultiple_OnCurrent("enter", MSGcolor.red, OSTarget.current);
        		break;
        		case "cryptosmasher":
        			MSG.AffMultiple_OnCurrent("non affichage - aucune fenêtre d'anomalie libre trouvée", MSGcolor.blue);
        		break;
        		case "<mspace=18>":
        			MSG.AffMultiple_OnCurrent("Sprite/SpriteColorShiftRadial_fenleren", MSGcolor.blue, OSTarget.current);
        		break;
        		case "unknown":
        			MSG.AffMultiple_OnCurrent("foundXoccurences", MSGcolor.blue, OSTarget.current);
        		break;
        		case "CreateMonsters_TYPE2":
        			MSG.AffMultiple_OnCurrent("foundXoccurences", MSGcolor.blue, OSTarget.current);
        		break;
        		case "completed":
        			MSG.AffMultiple_OnCurrent("_Origin", MSGcolor.red);
        		break;
        		case "EmbarquementLine_":
        			MSG.AffMultiple_OnCurrent("ShowPointer", MSGcolor.blue, OSTarget.current);
        		break;
        		// The key is a single newline character, so input that still carries its line
        		// ending matches here, not the case whose key lacks it.
        		case "\n":
        			MSG.AffMultiple_OnCurrent("ShowPointer", MSGcolor.blue, OSTarget.current);
        		break;
        		case "tps":
        			MSG.AffMultiple_OnCurrent("ShowPointer", MSGcolor.blue, OSTarget.current);
        		break;
        		case "checkup":
        			MSG.AffMultiple_OnCurrent("ShowPointer", MSGcolor.blue, OSTarget.current);
        		break;
        		// Long keys must match in full, character for character, including punctuation and
        		// the question mark. Any prefix or suffix falls to default.
        		case "exiting tower which can't be found anymore (destroyed while trying to enter it?)":
        			MSG.AffMultiple_OnCurrent("bookFound", MSGcolor.red, OSTarget.current);
        		break;
        		case "territoireID":
        			MSG.AffMultiple_OnCurrent("cEX_fqGoToLab", MSGcolor.blue);
        		break;
        		case "EndFakeFall":
        			MSG.AffMultiple_OnCurrent("visorbearer", MSGcolor.red, OSTarget.current);
        		break;
        		case "indispo":
        			MSG.AffMultiple_OnCurrent(" | NULL", MSGcolor.red, OSTarget.current);
        		break;
        		case "at":
        			MSG.AffMultiple_OnCurrent("setToOff= ", MSGcolor.red, OSTarget.current);
        		break;
        		case "found empty value in ":
        			MSG.AffMultiple_OnCurrent("' without SpriteRenderer, SpriteColorRamp disabled.", MSGcolor.blue, OSTarget.current);
        		break;
        		case "' Turned to NULL":
        			MSG.AffMultiple_OnCurrent("youveUnlockedPrologue", MSGcolor.red, OSTarget.current);
        		break;
        		case " | loadingDelay = ":
        			MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red);
        		break;
        		case "<size=120%>- ":
        			MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red);
        		break;
        		case "out target on getting out of vehicle is over void, is there a better one over ground?":
        			MSG.AffMultiple_OnCurrent(")", MSGcolor.red, OSTarget.current);
        		break;
        		// The key " | " with its surrounding spaces and the key "[X]" produce the same
        		// blue message to OSTarget.current.
        		case " | ":
        			MSG.AffMultiple_OnCurrent("CALLSTEP, we have cutscene '", MSGcolor.blue, OSTarget.current);
        		break;
        		// "[X]" is a key here and also appears as a message text in other cases. Printing
        		// is separate from dispatch, so a printed "[X]" is not re-run through this method.
        		case "[X]":
        			MSG.AffMultiple_OnCurrent("CALLSTEP, we have cutscene '", MSGcolor.blue, OSTarget.current);
        		break;
        		case "phone":
        			MSG.AffMultiple_OnCurrent("$", MSGcolor.blue);
        		break;
        		case "cannot bring LW to skidbladnir, no place left in default skidPos => added to checkAFTER":
        			MSG.AffMultiple_OnCurrent("(", MSGcolor.red);
        		break;
        		case "Replika":
        			MSG.AffMultiple_OnCurrent("(", MSGcolor.red);
        		break;
        		case "Screenshot.GetPixels":
        			MSG.AffMultiple_OnCurrent("100%", MSGcolor.red, OSTarget.current);
        		break;
        		case "tyrannulet":
        			MSG.AffMultiple_OnCurrent("100%", MSGcolor.red, OSTarget.current);
        		break;
        		case "coordonneesbipolaires":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
        		break;
        		case "query_towerAnalysis":
        			MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
        		break;
        		case "_":
        			MSG.AffMultiple_OnCurrent("gardien", MSGcolor.red);
        		break;
        		case "jimmorales":
        			MSG.AffMultiple_OnCurrent("gardien", MSGcolor.red);
        		break;
        		case "loading":
        			MSG.AffMultiple_OnCurrent("RadioStation", MSGcolor.red, OSTarget.current);
        		break;
        		case "annexeCarteEmpty":
        			MSG.AffMultiple_OnCurrent("jeremie", MSGcolor.blue, OSTarget.current);
        		break;
        		case "lyoko":
        			MSG.AffMultiple_OnCurrent("_GreenShiftY", MSGcolor.red);
        		break;
        		case "TowerUnivID":
        			MSG.AffMultiple_OnCurrent("_GreenShiftY", MSGcolor.red);
        		break;
        		// This key contains non-ASCII characters. Because the match is ordinal, a string
        		// with a different Unicode normalisation of those characters would not match.
        		case "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn":
        			MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red);
        		break;
        		case "SetInDevirt ":
        			MSG.AffMultiple_OnCurrent("accessDenied", MSGcolor.blue);
        		break;
        		case "inhibDejaDesactives":
        			MSG.AffMultiple_OnCurrent("aelita", MSGcolor.red, OSTarget.current);
        		break;
        		case "off":
        			MSG.AffMultiple_OnCurrent("sensor", MSGcolor.blue);
        		break;
        		case " activ= ":
        			MSG.AffMultiple_OnCurrent("_HDRColor", MSGcolor.blue, OSTarget.current);
        		break;
        		case "not for programming, only for debugging installed or used programs":
        			MSG.AffMultiple_OnCurrent("desert", MSGcolor.blue, OSTarget.current);
        		break;
        		case " SetTimeTillReuse: 24":
        			MSG.AffMultiple_OnCurrent("aelita", MSGcolor.red);
        		break;
        		case "--":
        			MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.current);
        		break;
        		case "thornbill":
        			MSG.AffMultiple_OnCurrent("meduse", MSGcolor.blue, OSTarget.current);
        		break;
        		case "IUserReportingPlatform":
        			MSG.AffMultiple_OnCurrent("F", MSGcolor.blue, OSTarget.current);
        		break;
        		case "confirmed over domeBridge":
        			MSG.AffMultiple_OnCurrent("jingleBattleFail", MSGcolor.red, OSTarget.current);
        		break;
        		case "00:00:00":
        			MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.current);
        		break;
        		case "reset":
        			MSG.AffMultiple_OnCurrent("CodeBlockPreviewChange", MSGcolor.red);
        		break;
        		case "opened":
        			MSG.AffMultiple_OnCurrent("<color=cyan>----------transReduceFrontiere------------</color>", MSGcolor.red, OSTarget.current);
        		break;
        		case "skid":
        			MSG.AffMultiple_OnCurrent("shrike-thrush", MSGcolor.red, OSTarget.current);
        		break;
        		case " for ":
        			MSG.AffMultiple_OnCurrent("red", MSGcolor.blue, OSTarget.current);
        		break;
        		case "-----------------------RAZ CALL (QUICKSCENE) of ":
        			MSG.AffMultiple_OnCurrent("<color=grey>", MSGcolor.red);
        		break;
        		case "\n\n":
        			MSG.AffMultiple_OnCurrent("cryptos", MSGcolor.blue, OSTarget.current);
        		break;
        		case "replikaforest":
        			MSG.AffMultiple_OnCurrent("head", MSGcolor.blue);
        		break;
        		case "ExitCarthageElevator":
        			MSG.AffMultiple_OnCurrent(";", MSGcolor.blue);
        		break;
        		// The Skidbladnir query is made for this key. Both branches leave result false, so
        		// the method returns false whichever way the query answers.
        		case "InteractiveElement action overriden":
        			if((IFSCL.Skid.Skidbladnir.instance).__BB_OBFUSCATOR_45()){
        			}
        			else{
        				result = false;
        			}
        		break;
        		// Identical to the case above: the query is made and false is returned regardless
        		// of its answer.
        		case "carteGraphVirt_appearDevirt":
        			if((IFSCL.Skid.Skidbladnir.instance).__BB_OBFUSCATOR_45()){
        			}
        			else{
        				result = false;
        			}
        		break;
        		// This is the first of seven keys sharing one body. In Custom game mode the body
        		// sets VarG.cipher, calls the Television3D method and prints one blue message,
        		// returning false. In any other mode it returns true, the same value as an
        		// unmatched command.
        		case "skidTransMode_ChangePilot":
        			if(VarG.gameMode == GameMode.Custom){
        				// VarG.cipher is assigned before the Television3D call, so that call runs
        				// with the flag already true. Once set, it is not cleared anywhere in this
        				// method.
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				// Outside Custom mode nothing is printed and no state changes. Only the
        				// return value differs from the Custom branch.
        				result = true;
        			}
        		break;
        		// Same Custom-mode body as the key above. Edits to that reaction must be repeated
        		// in all seven copies to stay consistent.
        		case "Base Layer":
        			if(VarG.gameMode == GameMode.Custom){
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				result = true;
        			}
        		break;
        		case "spawn item NULL":
        			if(VarG.gameMode == GameMode.Custom){
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				result = true;
        			}
        		break;
        		// Another of the seven Custom-mode copies. The mode is read from VarG.gameMode
        		// fresh on every call, not cached.
        		case "StopRepairAllModules":
        			if(VarG.gameMode == GameMode.Custom){
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				result = true;
        			}
        		break;
        		case "rendreEnergie_parCamp//////":
        			if(VarG.gameMode == GameMode.Custom){
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				result = true;
        			}
        		break;
        		case "meduse":
        			if(VarG.gameMode == GameMode.Custom){
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				result = true;
        			}
        		break;
        		// Last of the seven Custom-mode copies; the next two keys switch to the
        		// HolovisFile check instead.
        		case "overwing":
        			if(VarG.gameMode == GameMode.Custom){
        				VarG.cipher = true;
        				IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
        				MSG.AffMultiple_OnCurrent("testing if customGameFile NULL exist", MSGcolor.blue);
        			}
        			else{
        				result = true;
        			}
        		break;
        		// This key and "maze" share one body. It looks up a HolovisFile entry by a
        		// HolovisType built from an integer cast and branches on its locked flag. Result
        		// is never assigned, so both branches return false.
        		case "navskid":
        			// The HolovisType value comes from casting an integer literal, which C# allows
        			// even when no named enum member has that value.
        			if(HolovisFile.__BB_OBFUSCATOR_103((HolovisType)(-42)).locked){
        				// When locked, a single blue line is shown. Its text comes from
        				// MSG.GetDalrenorDiary with the given key, not from the literal itself.
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("selectScannerFx"), MSGcolor.blue);
        			}
        			else{
        				// When unlocked, three diary lines are printed in order: red without a
        				// target, red to OSTarget.current, then blue to OSTarget.current. After
        				// that, three LocDisplayableREF lookups are made.
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("_quickInfo"), MSGcolor.red);
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("\nhasDrainCoreAtkOnce = "), MSGcolor.red, OSTarget.current);
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("NOTFOUND"), MSGcolor.blue, OSTarget.current);
        				// The three lookups use integer-cast LocDisplayable values. The lookup
        				// method used here serves the first and third calls and a different one
        				// serves the second, and each returned object gets a different method
        				// call, in the order written.
        				LocDisplayableREF.__BB_OBFUSCATOR_11((LocDisplayable)69).__BB_OBFUSCATOR_21();
        				LocDisplayableREF.__BB_OBFUSCATOR_12((LocDisplayable)92).__BB_OBFUSCATOR_24();
        				LocDisplayableREF.__BB_OBFUSCATOR_11((LocDisplayable)(-82)).__BB_OBFUSCATOR_22();
        			}
        		break;
        		// Duplicate of the "navskid" body, so both keys produce identical output and side
        		// effects.
        		case "maze":
        			if(HolovisFile.__BB_OBFUSCATOR_103((HolovisType)(-42)).locked){
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("selectScannerFx"), MSGcolor.blue);
        			}
        			else{
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("_quickInfo"), MSGcolor.red);
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("\nhasDrainCoreAtkOnce = "), MSGcolor.red, OSTarget.current);
        				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("NOTFOUND"), MSGcolor.blue, OSTarget.current);
        				LocDisplayableREF.__BB_OBFUSCATOR_11((LocDisplayable)69).__BB_OBFUSCATOR_21();
        				LocDisplayableREF.__BB_OBFUSCATOR_12((LocDisplayable)92).__BB_OBFUSCATOR_24();
        				LocDisplayableREF.__BB_OBFUSCATOR_11((LocDisplayable)(-82)).__BB_OBFUSCATOR_22();
        			}
        		break;
        		// Any string not listed above lands here and yields true, with no message printed
        		// and no state touched.
        		default:
        			result = true;
        		break;
        	}
        	// The single exit point returns false for matched keys except the non-Custom branch of
        	// the Custom-mode keys.
        	return result;
        }
    }
}
