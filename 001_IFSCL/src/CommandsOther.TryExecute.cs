/*
 * Maps a typed command string to a fixed response. TryExecute compares the whole string against a
 * list of literal case labels and, for most of them, passes one preset text to
 * MSG.AffMultiple_OnCurrent, sometimes with a color and with OSTarget.All. Three groups are
 * conditional: one acts only in the custom game mode, one chooses its messages by whether the
 * diary holovis file is locked, and one depends on the Skidbladnir special move succeeding. The
 * boolean result tells the caller whether the command was consumed here; false means no label
 * matched or the condition failed, which leaves the command for the caller to deal with.
 */
using IFSCL;
using IFSCL.AbstractWorld;
using IFSCL.Save;
using IFSCL.Skid;
using System;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using UnityEngine.Playables;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;
namespace IFSCL

{
    public partial class CommandsOther: MonoBehaviour
    {

        /// <summary>
        /// Returns true only when a label matched and its action ran. The conditional paths return
        /// false before sending anything, and so does the default. The one exception is the open
        /// case, where the special move has already been attempted by the time false is returned.
        /// </summary>
        public static bool TryExecute(string cmd)
        {
            // Matching is exact, ordinal and case sensitive, so spaces, punctuation and newlines
            // inside a label are part of the command. For example, "zDist" matches but "zdist" or
            // "zDist " does not. A null cmd matches no label, not even the empty one, and falls to
            // default.
            switch(cmd)
            {
                // These seven stacked labels share one action. Adding a label to this stack gives
                // it the same game-mode check and the same effects.
                case "_OverallShadowColor":
                case " - 0 slot left in battle, too much monsters, we don't add more to the battle for now":
                case "LoadWithPreLoadedStep set to -1":
                case "condor":
                case "_":
                case "RK_":
                case "ActiveSceneName":
                    // Outside GameMode.Custom nothing is changed and false goes back to the
                    // caller, so the command counts as unhandled rather than silently ignored.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // The flag is cleared before UpdatePresentateur runs, so that call sees
                        // the new value if it reads it. The message is sent last, after both state
                        // changes.
                        VarG.cipher = false;
                        Television3D.Instance.UpdatePresentateur();
                        MSG.AffMultiple_OnCurrent("blockType", MSGcolor.red, OSTarget.All);
                    }
                    else
                        return false;
                    // Only the custom-mode path reaches this break, so this group returns true
                    // only in that mode.
                    break;

                // These three labels lead to the same diary response; none of them is treated
                // differently from the others.
                case "https://userreporting.cloud.unity3d.com":
                case "raz prg Overv":
                case "gardien":
                    // The locked state of the diary file is read again each time the command is
                    // entered. Locked gives a single message with no color or target; unlocked
                    // gives three messages followed by the unlock steps.
                    if (HolovisFile.GetFile(HolovisType.diary).locked)
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)"));
                    else
                    {
                        // Messages go out in order: the first in red with no target, the next two
                        // in blue to OSTarget.All. Each text is passed through
                        // MSG.GetDalrenorDiary before it is sent.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("..."), MSGcolor.red);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" | noIssue = "), MSGcolor.blue, OSTarget.All);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("book"), MSGcolor.blue, OSTarget.All);
                        // The unlock steps run after the messages. bddbook is looked up with
                        // GetREFByName and unlocked, while widgetDataFile and psObjectifs are
                        // looked up with FindREF and then revealed or shown. The returned
                        // references are used directly, with no check between lookup and call.
                        LocDisplayableREF.GetREFByName(LocDisplayable.bddbook).Unlock();
                        LocDisplayableREF.FindREF(LocDisplayable.widgetDataFile).Reveal();
                        LocDisplayableREF.FindREF(LocDisplayable.psObjectifs).Show();
                    }
                    // Both diary branches end here, so once one of these labels matches the result
                    // is always true.
                    break;

                case "impomonterVehicule_carBougeTour":
                    // From here on, most cases are unconditional: a match sends one fixed text and
                    // returns true. Calls that pass only the text leave color and target
                    // unspecified here.
                    MSG.AffMultiple_OnCurrent(")");
                    break;

                // This label starts with a newline, so the command must contain that newline
                // character to match.
                case "\n------------":
                    MSG.AffMultiple_OnCurrent("fenlerenInUse", MSGcolor.blue, OSTarget.All);
                    break;

                // Labels that look numeric, such as "65" and "203", are still compared as text, so
                // "065" or " 65" fall to default.
                case "65":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Run", MSGcolor.red);
                    break;

                case "icInterface":
                    MSG.AffMultiple_OnCurrent("convocation", MSGcolor.blue, OSTarget.All);
                    break;

                case " SetRandomLocationRemember: ":
                case "203":
                    MSG.AffMultiple_OnCurrent("undock");
                    break;

                case "Init":
                case "bushshrike":
                    MSG.AffMultiple_OnCurrent("TALDALOR DO REGAIN PV");
                    break;

                // All seven labels, including "all" and " | ", send the same text. A command of
                // exactly "all" is handled here like any other listed string.
                case "PRG: ":
                case "petrochimical":
                case " but should't do it because is on Xana's Side":
                case "all":
                case " | ":
                case "' (eventCaller=":
                case "StopDecryptage":
                    MSG.AffMultiple_OnCurrent("_0");
                    break;

                case "scstatus":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.All);
                    break;

                case "floppydisc":
                    MSG.AffMultiple_OnCurrent("shutter");
                    break;

                case "HyperscanMap_Disappear":
                    // Throughout this list every blue message is paired with OSTarget.All, while
                    // red messages appear both with and without a target.
                    MSG.AffMultiple_OnCurrent("transfimpo", MSGcolor.blue, OSTarget.All);
                    break;

                case "slowdown":
                case "storyStep called directly without loadingScreen":
                    MSG.AffMultiple_OnCurrent("cannot play _lightCutscene without specified _lightCutscene", MSGcolor.red, OSTarget.All);
                    break;

                case "1/2 document restant":
                    MSG.AffMultiple_OnCurrent("CallFadeOut_AndStop_FromMarker");
                    break;

                case "locUnavailableOutsideAlert":
                    MSG.AffMultiple_OnCurrent("HealthScan/", MSGcolor.blue, OSTarget.All);
                    break;

                case "zDist":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red);
                    break;

                case "set codeContentBlock_TXT to NONE":
                case " UUID = ":
                    MSG.AffMultiple_OnCurrent(" | ", MSGcolor.red);
                    break;

                // An empty command string matches this label and counts as handled, returning true
                // after one red message. Only a null cmd skips every label and reaches default.
                case "":
                    MSG.AffMultiple_OnCurrent(" not found in DataLoader", MSGcolor.red, OSTarget.All);
                    break;

                case "DOTurnTo":
                    MSG.AffMultiple_OnCurrent("VERY HIGH", MSGcolor.red);
                    break;

                case "GameBalanceList_DB":
                    MSG.AffMultiple_OnCurrent("overv_DESCR", MSGcolor.red);
                    break;

                case "Constant":
                    MSG.AffMultiple_OnCurrent("_Origin");
                    break;

                case "obj_bridgefactory_from_cathedral":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.All);
                    break;

                case "upload":
                    MSG.AffMultiple_OnCurrent("music aclip is null so we fadeOut", MSGcolor.blue, OSTarget.All);
                    break;

                case "StepContainerM_":
                    MSG.AffMultiple_OnCurrent("create programs instances", MSGcolor.blue, OSTarget.All);
                    break;

                case "] ":
                    MSG.AffMultiple_OnCurrent("/ZELLER/", MSGcolor.red);
                    break;

                case "targetOriginPivot NULL ERROR":
                    MSG.AffMultiple_OnCurrent("core lyoko regénéré au maximum de ses capacités", MSGcolor.blue, OSTarget.All);
                    break;

                case "_EmissionColor":
                    MSG.AffMultiple_OnCurrent("Assets/Scenes/Dam.unity");
                    break;

                case ":":
                    MSG.AffMultiple_OnCurrent("ResourcesLoadReplacement couldn't find ", MSGcolor.red, OSTarget.All);
                    break;

                case "loadAutosave":
                    MSG.AffMultiple_OnCurrent(" : ", MSGcolor.blue, OSTarget.All);
                    break;

                case "cryptoCompleted":
                    MSG.AffMultiple_OnCurrent("energieCase1AnmReverse", MSGcolor.blue, OSTarget.All);
                    break;

                case "tutorial Notifier isn't initialized":
                    MSG.AffMultiple_OnCurrent("tower couldn't be found on direct virt fromLyokoTeam value", MSGcolor.red, OSTarget.All);
                    break;

                case "selected":
                    MSG.AffMultiple_OnCurrent("Physics.ProcessingInMilliseconds", MSGcolor.red, OSTarget.All);
                    break;

                case "vcam_FPS":
                    MSG.AffMultiple_OnCurrent(" | lateSubject=");
                    break;

                case "RTTP white screen disappeared properly":
                    MSG.AffMultiple_OnCurrent(" times : ", MSGcolor.red);
                    break;

                case "obj_Factory":
                    MSG.AffMultiple_OnCurrent("</color>", MSGcolor.red, OSTarget.All);
                    break;

                // These four labels share one response. "0.0" and ")" are matched as literal text
                // and are not parsed.
                case "0.0":
                case " shouldn't be created on other OS than SC":
                case ")":
                case "rekin":
                    MSG.AffMultiple_OnCurrent("raz navskidV");
                    break;

                case "skidModuleBoostStop":
                    MSG.AffMultiple_OnCurrent("StopCurrentQuestionBanner");
                    break;

                case "tourZoneVirt":
                    MSG.AffMultiple_OnCurrent("TRANSITION/ UpdateCamCases_LG", MSGcolor.red, OSTarget.All);
                    break;

                case "END":
                    MSG.AffMultiple_OnCurrent("resolve maze key but maze isn't created, maze resolution partially failed", MSGcolor.red);
                    break;

                case "WAIT FOR CONTINUE END CALL MARKER":
                    MSG.AffMultiple_OnCurrent("incorrectValue");
                    break;

                case "pause":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red);
                    break;

                case "dbqSelection is empty":
                    MSG.AffMultiple_OnCurrent("KILL LG INSIDE NAVSKID TEST 1", MSGcolor.red);
                    break;

                // A single space is its own label, separate from the empty-string label and from "
                // | ". Exact spacing therefore decides which branch runs.
                case " ":
                    MSG.AffMultiple_OnCurrent("waitingForAttack To False", MSGcolor.red);
                    break;

                case "lostLG":
                    MSG.AffMultiple_OnCurrent("</color>\n", MSGcolor.red);
                    break;

                case "RAZbyFENLEREN_step06":
                    MSG.AffMultiple_OnCurrent("Set ON/OFF");
                    break;

                case "cancelled":
                // Used as a label here, "Skidbladnir" only sends a message and does not touch
                // Skidbladnir.instance, unlike the open case further down.
                case "Skidbladnir":
                    MSG.AffMultiple_OnCurrent("toulon");
                    break;

                case "load started: IntroVideoScene":
                    MSG.AffMultiple_OnCurrent("ResolutionWidth", MSGcolor.blue, OSTarget.All);
                    break;

                case "Wait for intro cutscene to play":
                case "worldsInitialized set to true":
                    MSG.AffMultiple_OnCurrent("ContentLength cannot be set on the client side. The value provided was discarded.", MSGcolor.blue, OSTarget.All);
                    break;

                case "greenfinch":
                case "TrySkidDrain":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.All);
                    break;

                case "' Turned to NULL":
                case "MenuScene":
                    MSG.AffMultiple_OnCurrent("carthage", MSGcolor.red, OSTarget.All);
                    break;

                case "alreadyGoingThere":
                case "sps_dnaPortrait_":
                    MSG.AffMultiple_OnCurrent("");
                    break;

                case "CutsceneManager is already playing cutscene '":
                case "supercomputer (replika in sea) or Hub undefined while crypto start working":
                    MSG.AffMultiple_OnCurrent(">", MSGcolor.red);
                    break;

                case "VirtualShell ":
                    MSG.AffMultiple_OnCurrent("CLONAGE PreSelectAndExecute ", MSGcolor.red);
                    break;

                case "[ICON_LOCPIN] ":
                    MSG.AffMultiple_OnCurrent("awlbill", MSGcolor.blue, OSTarget.All);
                    break;

                case "meduse":
                    MSG.AffMultiple_OnCurrent("calculationInProgress");
                    break;

                case "common":
                    MSG.AffMultiple_OnCurrent("missingMatercodesBypassedWithSkid", MSGcolor.blue, OSTarget.All);
                    break;

                case "trying to tp replikaGuide to empty destination":
                    // The text is the same as in the feedlibrary case, but red instead of blue;
                    // the two cases differ only in color.
                    MSG.AffMultiple_OnCurrent("SetTerritoire AS NULL", MSGcolor.red, OSTarget.All);
                    break;

                case "forest":
                case "ShopFile assets failed to load.":
                    MSG.AffMultiple_OnCurrent("impoRevirtInProgress");
                    break;

                case "OnLocAnimEnded":
                    MSG.AffMultiple_OnCurrent(" | hour = ", MSGcolor.red);
                    break;

                case ".":
                    MSG.AffMultiple_OnCurrent("newOptionalGameObjective", MSGcolor.red, OSTarget.All);
                    break;

                case "Streets":
                    MSG.AffMultiple_OnCurrent("OnBootUpSequence cut off", MSGcolor.red);
                    break;

                case "[HIDENAME]":
                    MSG.AffMultiple_OnCurrent("Step ");
                    break;

                case "ERROR btnArray.Length < _a ! - still trying to find the origin":
                    MSG.AffMultiple_OnCurrent("<color=magenta>ON ENABLE ", MSGcolor.blue, OSTarget.All);
                    break;

                case "_BaseMap":
                    MSG.AffMultiple_OnCurrent("noMonsterAvailableInRandomization!", MSGcolor.blue, OSTarget.All);
                    break;

                case "container":
                    MSG.AffMultiple_OnCurrent("DeleteCustomGameOptionFile ", MSGcolor.red, OSTarget.All);
                    break;

                case "fps":
                    MSG.AffMultiple_OnCurrent("phonesloc", MSGcolor.red, OSTarget.All);
                    break;

                case "location ":
                    MSG.AffMultiple_OnCurrent("jérémie");
                    break;

                case "feedlibrary":
                    // The text is the same as in the trying-to-tp case, but blue, which brings
                    // OSTarget.All with it as every blue call here does.
                    MSG.AffMultiple_OnCurrent("SetTerritoire AS NULL", MSGcolor.blue, OSTarget.All);
                    break;

                case "changementTerritoirepart1 tunnel vers ":
                case "UpdateRainSolo on ":
                    MSG.AffMultiple_OnCurrent("{0:00} / {1:00} / {2:0000}");
                    break;

                case "sps_tlsPortrait_":
                    MSG.AffMultiple_OnCurrent("researchXStopped", MSGcolor.blue, OSTarget.All);
                    break;

                case "_RedShiftY":
                    MSG.AffMultiple_OnCurrent("_from_", MSGcolor.red, OSTarget.All);
                    break;

                case "saltator":
                    MSG.AffMultiple_OnCurrent("AP_PV_AnimBitmap_");
                    break;

                case "gameOver_securitybreach":
                    MSG.AffMultiple_OnCurrent("screenFolder", MSGcolor.red);
                    break;

                case "open":
                case "mission start shouldn't be call for aelita with earth startup if she's bound to lyoko, she shouldn't have been selectable in the first place":
                    // TrySpecialMove is itself the test, so the move is attempted whenever either
                    // label matches. Success breaks out to the final true; failure falls through
                    // to return false.
                    if (Skidbladnir.instance.TrySpecialMove())
                    {
                        break;
                    }
                    // A failed move leaves the command unhandled and gives the same result as an
                    // unknown string, although the attempt has already been made.
                    return false;

                default:
                    // Any string not listed above, and a null cmd, ends here with false and no
                    // message sent.
                    return false;
            }

            // Reached only through a break, that is, a matched label whose action ran, including
            // any conditional case whose condition held.
            return true;
        }
    }
}
