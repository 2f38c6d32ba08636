/*
 * Maps one command string to a fixed response. A static switch compares the whole string against a
 * set of literals. For most of them it sends one fixed text to MSG.AffMultiple_OnCurrent, in red
 * or blue, to either the Computer or the ActualTV target. A few cases do more: one group depends
 * on VarG.gameMode and may set VarG.cipher and refresh Television3D; another checks a HolovisFile
 * lock before sending keyed texts and calling three LocDisplayableREF lookups; one calls
 * Skidbladnir.instance.TrySpecialMove. The bool result is true for any unlisted string and for the
 * first group outside GameMode.None, and false for every other matched string.
 */
using IFSCL.AbstractWorld;
using UnityEngine;
using IFSCL.Skid;
using System.Linq;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {

        /// <summary>
        /// C# rejects duplicate case labels, so each literal reaches exactly one branch, and labels
        /// stacked above one body share that body. A null argument matches no label and goes to
        /// default, so it returns true; the empty string has its own case and returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_22(string cmd)
        {
            // Starts false so that every case that only breaks reports false; just the default and
            // the first group's non-None path set it to true.
            bool result = false;
            // Matching is exact, ordinal and case-sensitive, with no trimming. For example, "Open"
            // and "open" reach different bodies, and "yellow" does not match "yellow_1".
            switch (cmd)
            {
                // Seven labels share this body, and its outcome depends on the game mode rather
                // than on which of the seven was given.
                case "</line-indent>":
                case "stabilize":
                case "dbq":
                case "clothesSports":
                case "grenadier":
                case "textDiaryFile of name ":
                case "_ColorCurrentFresnel":
                    // The branch acts only while no game mode is active; under any other mode
                    // nothing is shown and the method returns true, just like an unlisted string.
                    if (VarG.gameMode == GameMode.None)
                    {

                        // The flag is set before the presenter refresh, and the red ActualTV
                        // message follows both; the break leaves result false.
                        VarG.cipher = true;
                        Television3D.Instance.UpdatePresentateur();
                        MSG.AffMultiple_OnCurrent("BEAUGRAND", MSGcolor.red, OSTarget.ActualTV);
                        break;
                    }
                    // Reached only when gameMode is something other than GameMode.None.
                    result = true;
                    break;
                // These match only when the whole input is exactly that one character; for
                // example, two spaces fall through to default and return true.
                case "\n":
                case " ":
                case "Platform":
                    // The HolovisFile lookup runs on every call. A locked entry yields one red
                    // keyed message and stops the branch before any later output or
                    // LocDisplayableREF call.
                    if (HolovisFile.__BB_OBFUSCATOR_99((HolovisType)(-100)).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("symbole_clone"), MSGcolor.red, OSTarget.Computer);
                        break;
                    }

                    // On the unlocked path, one red and then two blue messages, each keyed through
                    // MSG.GetDalrenorDiary, go to the Computer target in this order, before the
                    // three lookups below.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("SocialFile assets failed to load."), MSGcolor.red,
                        OSTarget.Computer);

                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("NOTFOUND"), MSGcolor.blue, OSTarget.Computer);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("nothingToDo_"), MSGcolor.blue, OSTarget.Computer);
                    // The unchecked context lets the negative constant convert to the enum without
                    // a compile-time range error, wrapping if it lies outside the underlying type;
                    // the two positive casts below need no such context.
                    LocDisplayableREF.__BB_OBFUSCATOR_6(unchecked((LocDisplayable)(-108))).__BB_OBFUSCATOR_17();
                    LocDisplayableREF.__BB_OBFUSCATOR_12((LocDisplayable)23).__BB_OBFUSCATOR_24();
                    LocDisplayableREF.__BB_OBFUSCATOR_10((LocDisplayable)103).__BB_OBFUSCATOR_26();
                    // The Holovis branch returns false whichever of its two paths ran.
                    break;
                // From here on, most cases pass a literal text straight to the call, rather than a
                // key through MSG.GetDalrenorDiary, with a fixed color and target, and then return
                // false.
                case "combineTowerModeToSkid":
                    MSG.AffMultiple_OnCurrent("DatabaseTV", MSGcolor.red, OSTarget.Computer);
                    break;
                case "-":
                    MSG.AffMultiple_OnCurrent("SetAmbiance of ", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "hawk":
                    // The text carries format placeholders, but it is passed unchanged and this
                    // call supplies no arguments for them.
                    MSG.AffMultiple_OnCurrent("rec_{0:0000}_{1:00}_{2:00}_{3}", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "OnWindowClick":
                    MSG.AffMultiple_OnCurrent("decypherDiary", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "/":
                case " - ":
                    MSG.AffMultiple_OnCurrent("elevateur", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "LOC_superc":
                case "Error On Derivate Loop":
                    MSG.AffMultiple_OnCurrent("TEMP", MSGcolor.red, OSTarget.Computer);
                    break;
                // Seven unrelated inputs, including the single digit "5", all produce the same
                // blue ActualTV message.
                case "5":
                case "DisableFreezeTime_Complete":
                case "53D96E5":
                case "Shrink":
                case "blocConduitPar":
                case "Stick1_Y":
                case "hasLW":
                    MSG.AffMultiple_OnCurrent("classified", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "tabAnmIdle":
                    MSG.AffMultiple_OnCurrent(", dispo pour aller attaquer le skid sur le Replika", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "DisableImmediate":
                    MSG.AffMultiple_OnCurrent("tattler", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "#1B2426":
                    MSG.AffMultiple_OnCurrent("sbCharge_devirt", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                // Both labels end in a space or quote that must be present in the input; without
                // it, the input falls to default.
                case "_vb: ":
                case "hub '":
                    MSG.AffMultiple_OnCurrent("xana_", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "DisplayFooter":
                    MSG.AffMultiple_OnCurrent("william", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "NIGHTMAP":
                    MSG.AffMultiple_OnCurrent("lab", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "rkHoverScanningLoop":
                    MSG.AffMultiple_OnCurrent("sps_scanner_green_", MSGcolor.red, OSTarget.Computer);
                    break;
                case "remove ":
                    MSG.AffMultiple_OnCurrent("F", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "cryptoAnm":
                case " - skid - ":
                    MSG.AffMultiple_OnCurrent("diffVirtNoRef", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "bootup":
                    MSG.AffMultiple_OnCurrent("<color=yellow>///////////// ConfirmDevirtTest for ", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "OS PUPITRE FOR '":
                    MSG.AffMultiple_OnCurrent("OnVmapCleanFollow", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "TestScene_RealPlayer":
                    MSG.AffMultiple_OnCurrent("toucan", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                // Matches only the empty string; null never gets here, because C# sends a null
                // switch value to default.
                case "":
                    MSG.AffMultiple_OnCurrent("lpInterface", MSGcolor.red, OSTarget.Computer);
                    break;
                case "EndAnimVirt ERROR => LW Hasn't been found but should have":
                    MSG.AffMultiple_OnCurrent("EndAnimVirt START", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "yellow_1":
                    MSG.AffMultiple_OnCurrent("jerémie", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "tp to object started: ":
                    MSG.AffMultiple_OnCurrent("Wait for intro cutscene to play", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Computer);
                    break;
                case "font":
                    MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "<color=#82AFD9>// ":
                    MSG.AffMultiple_OnCurrent("ON CLICK ", MSGcolor.red, OSTarget.Computer);
                    break;
                // This label is compared as literal input text; the braces are not treated as a
                // format pattern here.
                case "{0:000}":
                    MSG.AffMultiple_OnCurrent("realUnit for realGuide is null", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "mark":
                    MSG.AffMultiple_OnCurrent("_HDRColor", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case " but should't do it because is on Xana's Side":
                    MSG.AffMultiple_OnCurrent("<mspace=.65em>{0:0000}</mspace>", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "_ColorNewFresnel":
                    MSG.AffMultiple_OnCurrent("carteGraph_distribute", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "Mdemater":
                    MSG.AffMultiple_OnCurrent("keys", MSGcolor.blue, OSTarget.Computer);
                    break;
                // Matched exactly, so it is distinct from "yellow_1" above, which sends a
                // different text to the same target.
                case "yellow":
                    MSG.AffMultiple_OnCurrent("green", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "_DissolveColor":
                    MSG.AffMultiple_OnCurrent("g", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "syncfrom":
                    MSG.AffMultiple_OnCurrent("grey", MSGcolor.blue, OSTarget.Computer);
                    break;
                case " / from: ":
                    MSG.AffMultiple_OnCurrent(" - ", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                // Four labels share this red Computer message, including a long sentence that must
                // match character for character.
                case "level":
                case "missingTargetOnCombineActivation":
                case "cd":
                case "on teleport player : node has been found but it's not walkable":
                    MSG.AffMultiple_OnCurrent("ContinueUpdateHolo | ", MSGcolor.red, OSTarget.Computer);
                    break;
                case "keyboardInput_Right":
                    MSG.AffMultiple_OnCurrent("Assets/Scenes/LOC_BayroomDamaged.unity", MSGcolor.red, OSTarget.ActualTV);
                    break;
                // Differs from the lowercase "open" case below only in letter case, yet the two go
                // to different targets: Computer here, ActualTV there.
                case "Open":
                    MSG.AffMultiple_OnCurrent("OnBootUpSequenceFinished_PC_LP - is RAZ.restarting ", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "', cannot play '":
                    MSG.AffMultiple_OnCurrent("no enough towers", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "yumi":
                    MSG.AffMultiple_OnCurrent("cannotStartSessionWarning", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "GoOrWaitForElevator_PART2":
                    MSG.AffMultiple_OnCurrent("/", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "retrieveData":
                case "Assets/AddressableAssets/SkinnedMeshPrefabs/":
                    MSG.AffMultiple_OnCurrent(" | objectif.location ", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "calculationInProgress":
                    MSG.AffMultiple_OnCurrent("Physics.FetchResultsInMilliseconds", MSGcolor.blue, OSTarget.Computer);
                    break;
                // A short name and a long sentence share this body; matching stays whole-string,
                // so a prefix of the sentence does not hit it.
                case "ulrich":
                case "TRY AddBattleGuideCalled CANNOT BE ADDED TO BATTLE : ":
                    MSG.AffMultiple_OnCurrent("[QUEST]", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "&&":
                    MSG.AffMultiple_OnCurrent("uploadingStructuredFd", MSGcolor.red, OSTarget.Computer);
                    break;
                case "kankrelat":
                case "disquette":
                    MSG.AffMultiple_OnCurrent("couldn't find BattleGuide from: ", MSGcolor.red, OSTarget.Computer);
                    break;
                // "xana" differs from the "xana_" text that another case sends, because labels and
                // sent texts are separate strings.
                case "xana":
                case "pod_navskidP":
                    MSG.AffMultiple_OnCurrent("cartevirtuelle", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "Sprites/Default":
                case "onTeleport, collide with ":
                    MSG.AffMultiple_OnCurrent("phoneGuideAppear", MSGcolor.red, OSTarget.Computer);
                    break;
                case "OnStayingInsideTrapFor_1_Minute":
                case "territoire":
                    MSG.AffMultiple_OnCurrent("rk_mapReconZone_", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "Base Layer":
                case "isNotUsingSurfaceTower":
                    MSG.AffMultiple_OnCurrent("overv.demater", MSGcolor.blue, OSTarget.Computer);
                    break;
                case " ended (realUnit.locWaitLoader_BUFFER = ":
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "DC is null":
                case "HasSkidProximity : false":
                    MSG.AffMultiple_OnCurrent("SetAmbiance change to sky=", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                // Single-letter labels are exact too; the lowercase "z" is not listed and so
                // returns true.
                case "Z":
                    MSG.AffMultiple_OnCurrent("#EF9898", MSGcolor.red, OSTarget.Computer);
                    break;
                case "RT_navskidControlGrey":
                    MSG.AffMultiple_OnCurrent("fr", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "crbTXT_end":
                    MSG.AffMultiple_OnCurrent("OnWhiteScreen_1", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "OnSceneLoaded":
                case " while MoveDampening is at ":
                    MSG.AffMultiple_OnCurrent("w", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "open":
                    MSG.AffMultiple_OnCurrent("grey", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "[W1]":
                    MSG.AffMultiple_OnCurrent("- ", MSGcolor.red, OSTarget.Computer);
                    break;
                // The label starts with a newline character, so input without that leading newline
                // does not match.
                case "\n*****************************************************":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "StepContainer_":
                    MSG.AffMultiple_OnCurrent("CreateMonsters_GARAGE", MSGcolor.red, OSTarget.Computer);
                    break;
                case "skidbladnirVmap_Appear":
                    MSG.AffMultiple_OnCurrent(">", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                // Although the label looks like a type name, it is compared as plain text, and
                // nothing here resolves a type from it.
                case "IFSCL.Programs.Prg":
                    MSG.AffMultiple_OnCurrent("lgPerdu", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "rk_mapWorld_":
                    MSG.AffMultiple_OnCurrent("TryConnexionObligatoire_et_Directe ", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "maleo":
                    MSG.AffMultiple_OnCurrent("posWatchFootball_leavePos", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "LOC_":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.red, OSTarget.Computer);
                    break;
                case ", dispo pour aller attaquer le coeur de Lyoko":
                    MSG.AffMultiple_OnCurrent("Manta has been spawn whereas !Xana.canSpawnMantasOnSurface", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "frontiere":
                    MSG.AffMultiple_OnCurrent("terrainSurvol", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                // The whole string must equal these characters in this order; input that merely
                // contains them falls to default.
                case "0123456789+-.eE":
                    MSG.AffMultiple_OnCurrent("couldn't rename the charaControl trackBinding name", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "fenlerenRunningWarning":
                case "carteScan onEndDevirt":
                    MSG.AffMultiple_OnCurrent("doItem_take", MSGcolor.red, OSTarget.ActualTV);
                    break;
                case "DisplayActionList ":
                    MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.blue, OSTarget.Computer);
                    break;
                case "TODO":
                    MSG.AffMultiple_OnCurrent("scene '", MSGcolor.blue, OSTarget.ActualTV);
                    break;
                case "SHOULDN'T HAPPEN":
                    MSG.AffMultiple_OnCurrent(" GetOutTransporteur", MSGcolor.red, OSTarget.Computer);
                    break;
                case "battleTxtDisappear":
                    MSG.AffMultiple_OnCurrent("lgXana", MSGcolor.red, OSTarget.ActualTV);
                    break;
                // TrySpecialMove is called each time this case is hit. Whether it returns true
                // (break) or false (the assignment), result ends false.
                case "Error - CineExchange '":
                    if (IFSCL.Skid.Skidbladnir.instance.TrySpecialMove()) break;

                    result = false;
                    break;
                // Any string no case lists, including null, returns true and sends no message.
                default:
                    result = true;
                    break;
            }
            // The single exit point, reached after every branch breaks out of the switch.
            return result;
        }
    }
}
