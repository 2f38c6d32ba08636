/*
 * Turns a console command string into on-screen output for the CommandsOther partial class.
 * HasFoundCmd switches on the exact command text. Most cases send one fixed message through
 * MSG.AffMultiple_OnCurrent with a colour, and some also pass the OSTarget.BodyRetraxionFault
 * target. A few cases first read or change shared game state in VarG, the tower Holovis file, the
 * localized displayables or the Skidbladnir instance. The returned bool is all the caller learns
 * about recognition. The method keeps no state between calls, so the same command in the same game
 * state prints the same messages again.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    /// <summary>
    /// Paquet de commandes depuis la console, spécifiques à un équipement
    /// </summary>
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Maps one console command to its on-screen response and reports whether the command
        /// counts as handled. The result is false when the Skidbladnir check below fails or the
        /// command is unknown; every other input yields true.
        /// </summary>
        public static bool HasFoundCmd(string cmd)
        {
            // Starts as true and is lowered in only two places, so adding a case that forgets to
            // set it still reports the command as handled.
            bool hasFoundCommand = true;
            // The switch compares strings with ordinal, case-sensitive equality, so "Exe" or "exe
            // " miss the "exe" label and reach default. A null cmd also matches no label, so it
            // lands in default and returns false. Labels stacked with no body between them share
            // the body that follows.
            switch (cmd)
            {
                // CMDs
                case "SetItem ":
                // Five labels share this body, the only one here that writes to VarG.
                case "selectionAutoForEBQ":
                case "SkidMergedLocked":
                case "monoscan":
                case "_Color":
                {
                    // Outside GameMode.Custom this case prints nothing and changes nothing, yet
                    // the result is still true. The caller therefore treats these commands as
                    // handled in every game mode.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // The flag is cleared before UpdatePresentateur runs. If that call reads
                        // VarG.cipher, this order is what makes it see false.
                        VarG.cipher = false;

                        Television3D.Instance.UpdatePresentateur();

                        MSG.AffMultiple_OnCurrent(string.Empty, MSGcolor.red, OSTarget.BodyRetraxionFault);
                    }
                    else
                        hasFoundCommand = true;
                    break;
                }
                // Both labels share one body whose output depends on the tower Holovis file's
                // lock. The lookup happens on each call, so the same command gives different
                // output as the lock changes.
                case "KbCameraZoom":
                case "white-eye":
                {
                    // The locked flag is read straight off the GetByType(HolovisType.tower)
                    // result, so that lookup must return an object here. While it is locked, one
                    // red diary text is shown and the diary displayables are left as they are.
                    if (HolovisFile.GetByType(HolovisType.tower).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("nethack"), MSGcolor.red);
                    }
                    else
                    {
                        // When unlocked, three texts are fetched by key through GetDalrenorDiary
                        // and printed in the order blue, red, blue. The second and third also go
                        // to the BodyRetraxionFault target, while the first does not.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("virtFondLyokoSectorStartReverse_anm"), MSGcolor.blue);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("bridge"), MSGcolor.red, OSTarget.BodyRetraxionFault);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("incorrectValue"), MSGcolor.blue, OSTarget.BodyRetraxionFault);

                        // After the messages, the lock displayable is hidden and then the entries
                        // and content displayables are shown. The lock is fetched with
                        // GetDisplayable, while the other two use FindDisplayable.
                        LocDisplayableREF.GetDisplayable(LocDisplayable.towerDiaryLock).Hide();
                        LocDisplayableREF.FindDisplayable(LocDisplayable.towerDiaryEntries).ShowLastRest();
                        LocDisplayableREF.FindDisplayable(LocDisplayable.towerDiaryContent).Show();
                    }
                    break;
                }
                // From here on, most cases pass their literal straight to AffMultiple_OnCurrent
                // with no GetDalrenorDiary lookup, and leave the result at true.
                case "fpsVCam couldn't be extracted from RealPlayer instance":
                {
                    MSG.AffMultiple_OnCurrent("fermetureIndispo", MSGcolor.red);
                    break;
                }
                case "entityXTransfered":
                {
                    MSG.AffMultiple_OnCurrent("gris", MSGcolor.blue);
                    break;
                }
                case "antarctica_UN":
                {
                    MSG.AffMultiple_OnCurrent("install", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                // This label has a space at each end, and matching is exact, so both spaces are
                // part of the command that must arrive.
                case " : a subi ":
                case "carthageSensorsSmaller":
                {
                    MSG.AffMultiple_OnCurrent("STEP 5/6/7/8/9", MSGcolor.blue);
                    break;
                }
                // Worked example: cmd "exe" prints " | fenlerenWhiteOn: " in blue to
                // BodyRetraxionFault and returns true. "EXE" falls through to default, prints
                // nothing and returns false.
                case ".json":
                case "exe":
                {
                    MSG.AffMultiple_OnCurrent(" | fenlerenWhiteOn: ", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                // Seven labels share one body, so any of them produces the same red "meduse"
                // message on the BodyRetraxionFault target.
                case "loadSave":
                case "ShinySSR":
                case " n'a plus que ":
                case "erreurCoord":
                case "NO LW found to debark in : ":
                case "carthage":
                case "autosps":
                {
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "ConsoleCodeAnm":
                {
                    MSG.AffMultiple_OnCurrent("valuesError", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                // A lone ">" matches only when the whole command is that one character; a longer
                // command starting with ">" goes to default.
                case ">":
                {
                    MSG.AffMultiple_OnCurrent("query_blankCD", MSGcolor.blue);
                    break;
                }
                case "askCompleteDate":
                {
                    MSG.AffMultiple_OnCurrent("createMissionTitleB", MSGcolor.red);
                    break;
                }
                case "_Saturation":
                case "reedling":
                {
                    MSG.AffMultiple_OnCurrent("failed", MSGcolor.blue);
                    break;
                }
                case "red":
                {
                    MSG.AffMultiple_OnCurrent("bgLoop", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "GetSelectedItem not implemented for ":
                {
                    // The text passed here is an empty literal, and the call is still made with
                    // the red colour.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);
                    break;
                }
                case "insidetrigger of elevator should never be disabled":
                {
                    MSG.AffMultiple_OnCurrent("Elevator_redTrapClose", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "SET TRANSITION NONE":
                case "skid needs to turn first because capRotationTarget.y: ":
                {
                    MSG.AffMultiple_OnCurrent("cryptoReload", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "identify":
                {
                    MSG.AffMultiple_OnCurrent("call nested LG : AddLG : [", MSGcolor.red);
                    break;
                }
                case ") in ":
                {
                    MSG.AffMultiple_OnCurrent("lancebill", MSGcolor.blue);
                    break;
                }
                // A command of exactly one space matches here. A zero-length command matches the
                // "" label further down, so the two inputs give different output.
                case " ":
                {
                    MSG.AffMultiple_OnCurrent("book_vikingTales", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "open":
                {
                    MSG.AffMultiple_OnCurrent("HIERO", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "params_default":
                {
                    MSG.AffMultiple_OnCurrent("calculRouteNeedSkid", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case " (already in battle!)":
                {
                    MSG.AffMultiple_OnCurrent("rtb", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                // The one-letter command is matched exactly, so "W" or "w " reach default instead.
                case "w":
                {
                    MSG.AffMultiple_OnCurrent("LoadWithPreLoadedStep set to -1", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "skidFinalize_useTransmTooltip":
                {
                    MSG.AffMultiple_OnCurrent("obj_scannerinside_x", MSGcolor.blue);
                    break;
                }
                case "snr":
                {
                    MSG.AffMultiple_OnCurrent("foreach", MSGcolor.red);
                    break;
                }
                case " | ":
                {
                    MSG.AffMultiple_OnCurrent("tour", MSGcolor.red);
                    break;
                }
                case "ae.dj":
                {
                    MSG.AffMultiple_OnCurrent("raz gVirtData", MSGcolor.blue);
                    break;
                }
                case " isn't supported through this method":
                {
                    MSG.AffMultiple_OnCurrent("pt", MSGcolor.red);
                    break;
                }
                case "RTSCAM follow: ":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
                    break;
                }
                case "transBarreFill":
                {
                    MSG.AffMultiple_OnCurrent("Camera.Render", MSGcolor.blue);
                    break;
                }
                case "book_redOctober":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);
                    break;
                }
                case "cannot open windows, aelita will retry to call soon again?":
                {
                    MSG.AffMultiple_OnCurrent("/", MSGcolor.blue);
                    break;
                }
                case "allocate":
                {
                    MSG.AffMultiple_OnCurrent("stone-curlew", MSGcolor.blue);
                    break;
                }
                // The same word is the text printed by the seven-label case above; received as a
                // command, it prints a single space in red.
                case "meduse":
                case "_BaseMap":
                {
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "/":
                {
                    MSG.AffMultiple_OnCurrent("dayDuskContent", MSGcolor.red);
                    break;
                }
                // Four labels share this body. One of them is a long sentence ending in a colon
                // and a space, which must match character for character.
                case "stop":
                case "batis":
                case "realXanaAI chara appeared in unreal location: ":
                case "TowerInterface_Disappear":
                {
                    MSG.AffMultiple_OnCurrent("AP_PV_AnimBitmap_32", MSGcolor.red);
                    break;
                }
                case "circuitsRecalibrationFailed":
                {
                    MSG.AffMultiple_OnCurrent("skidModulesRepairCompleted", MSGcolor.blue);
                    break;
                }
                case " teleported while scan/transf, warning: only restart | cutscene | transf or scan cancelled should be able to do so":
                {
                    MSG.AffMultiple_OnCurrent("anotherActionIsAlreadyInProgress", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "hyperscan":
                {
                    MSG.AffMultiple_OnCurrent("dawn", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                // The empty-string command lands here, not in default, so an empty input prints
                // and returns true. The printed text is closing rich-text tags followed by a
                // newline.
                case "":
                {
                    MSG.AffMultiple_OnCurrent("</color></mark>\n", MSGcolor.red);
                    break;
                }
                case "success":
                {
                    MSG.AffMultiple_OnCurrent(", related scanographe couldn't be found", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "bloc":
                {
                    MSG.AffMultiple_OnCurrent("WindowFrame_PC", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case " | _timeUnit = ":
                {
                    MSG.AffMultiple_OnCurrent("P", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "autopilotage":
                {
                    MSG.AffMultiple_OnCurrent("tvPresentationBigSubject", MSGcolor.red);
                    break;
                }
                case "Mouse X":
                {
                    MSG.AffMultiple_OnCurrent("selectCategory", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "on":
                case "rekin":
                {
                    MSG.AffMultiple_OnCurrent("isNotUsingSurfaceTower", MSGcolor.red);
                    break;
                }
                case "debutFermetureLabyrinthe_p3":
                case "2D_doorShutterUnlock":
                {
                    MSG.AffMultiple_OnCurrent("navskidS", MSGcolor.red);
                    break;
                }
                case "VIDEO PrepareCompleted":
                case "Call delayed EventResult (by GAINOverlay) ":
                {
                    MSG.AffMultiple_OnCurrent("Physics.Simulate", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "accessDenied":
                {
                    MSG.AffMultiple_OnCurrent("modifv", MSGcolor.red);
                    break;
                }
                // Two labels share this body; "incorrectValue" is also used as a diary key in the
                // tower case and as message text further down.
                case "cEX_fqGoToLab":
                case "incorrectValue":
                {
                    MSG.AffMultiple_OnCurrent("voix", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "connexions: ":
                case " | Transition=":
                {
                    MSG.AffMultiple_OnCurrent("bleu_inconnu", MSGcolor.red);
                    break;
                }
                case "keyboardInput_Right":
                case "icPersoAnimOff":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "sungrebe":
                {
                    MSG.AffMultiple_OnCurrent("xanaRetrieving", MSGcolor.blue);
                    break;
                }
                // A command that is only a newline matches here, and so do the two labels below.
                // The tagged label keeps its trailing newline, so input with that newline trimmed
                // off would reach default.
                case "\n":
                case "<line-indent=29>fragmentauto</line-indent>\n":
                case "qualityUpdate":
                {
                    MSG.AffMultiple_OnCurrent("accessDenied", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "SET ACTIVE FALSE OF TOWER FOW":
                {
                    MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red);
                    break;
                }
                case "drain skid empêchée: pas assez de chances: ":
                {
                    MSG.AffMultiple_OnCurrent("green", MSGcolor.blue);
                    break;
                }
                // This tagged label differs from the "fragmentauto" one above only in its inner
                // word, and it prints a different message.
                case "<line-indent=29>fragmentdata</line-indent>\n":
                {
                    MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "attaqueTrop basse sur la tour":
                {
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "[X]":
                {
                    MSG.AffMultiple_OnCurrent("Flee successful", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "STT_Ov_":
                {
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red);
                    break;
                }
                case "onBoarding_Title":
                {
                    MSG.AffMultiple_OnCurrent("[ICON_LOCPIN] ", MSGcolor.red);
                    break;
                }
                case "woodcreeper":
                {
                    MSG.AffMultiple_OnCurrent("cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub", MSGcolor.red);
                    break;
                }
                case "lecture":
                {
                    MSG.AffMultiple_OnCurrent("CooldownWaitNextAssault STARTED", MSGcolor.red);
                    break;
                }
                case "cinemorphique_KADIC_MORNING_INT":
                {
                    MSG.AffMultiple_OnCurrent("AUDIO_EN", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "#00DEFF":
                {
                    MSG.AffMultiple_OnCurrent("wordTranslation_", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "trying to fetch line num: ":
                {
                    MSG.AffMultiple_OnCurrent("VirtualWorld not found ", MSGcolor.blue, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "Textures/Dissolve/Horizontal":
                {
                    MSG.AffMultiple_OnCurrent(" setDNAState(RECEIVER) : ", MSGcolor.red);
                    break;
                }
                case "this.transform.localPosition - after teleport to tower ":
                {
                    MSG.AffMultiple_OnCurrent("unknownVirtualBuild", MSGcolor.blue);
                    break;
                }
                case "fps":
                case "RAZbyFENLEREN_step09":
                {
                    MSG.AffMultiple_OnCurrent("mixamorig:Hips", MSGcolor.blue);
                    break;
                }
                case "track name found ":
                {
                    MSG.AffMultiple_OnCurrent("ResultsScene", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                case "RAZbyFENLEREN_step07":
                {
                    MSG.AffMultiple_OnCurrent("Assets/Scenes/LOC_Scanners.unity", MSGcolor.blue);
                    break;
                }
                case "OnExchangeGraphStart":
                {
                    MSG.AffMultiple_OnCurrent(" PV", MSGcolor.blue);
                    break;
                }
                case "on_startTraduit":
                {
                    MSG.AffMultiple_OnCurrent("<color=#65727DFF>", MSGcolor.red, OSTarget.BodyRetraxionFault);
                    break;
                }
                // These two labels print nothing. They are the only case whose result depends on
                // game state: false when the Skidbladnir instance reports it is not operational,
                // true otherwise.
                case "ResetCountdown not yet supported for this type of item":
                case "journalTaldalorActions_displayFiles":
                {
                    // IsOperational is called on the shared Skidbladnir.instance, so that instance
                    // must be set whenever one of these two commands arrives.
                    if (!Skidbladnir.instance.IsOperational())
                        hasFoundCommand = false;
                    break;
                }
                // Unknown commands print nothing and report false, so callers can tell an
                // unknown command from a handled one by this result.
                default:
                {
                    hasFoundCommand = false;
                    break;
                }
            }
            // By this point any messages for the command have already been passed to
            // AffMultiple_OnCurrent. A caller acting on the result therefore acts after that call,
            // not before it.
            return hasFoundCommand;
        }
    }
}
