/*
 * Turns a typed console command into a fixed on-screen reply. The string is matched exactly
 * against case labels, and each match sends one or more messages through MSG.AffMultiple_OnCurrent
 * with a colour and a Web or Application target. A few groups also change shared state. One group
 * clears VarG.cipher and turns the television off, which mirrors HandleCommand setting VarG.cipher
 * and refreshing it. Other groups drive LocDisplayableREF elements or ask Skidbladnir for a
 * special move. Both methods change cipher only when VarG.gameMode is None. Execute returns true
 * for a recognised command, the opposite of HandleCommand, where true means nothing matched.
 */
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine;

namespace IFSCL
{
    /// <summary>
    /// Console command handler whose only entry point is the static Execute, so an instance is
    /// never needed to run a command.
    /// </summary>
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Matches the whole command string exactly, so case, surrounding spaces and escape
        /// characters like newlines must match a label. Several labels can share one reply.
        /// </summary>
        public static bool Execute(string cmd)
        {
            // Stays true for every listed command except the no-mode group typed in a game mode,
            // so callers can treat the return value as "command recognised"; an unknown command
            // gives false.
            bool result = true;
            // A C# string switch compares ordinally, so a null cmd matches no label and falls to
            // default, returning false. "Lyoko" and "lyoko " with a trailing space also miss the
            // "lyoko" case.
            switch (cmd)
            {
                // Labels stacked above one statement share it. C# rejects a label that already
                // appears elsewhere in this switch, so each string can have only one reply here.
                case "down":
                case "AudioManager.FixedUpdate":
                    MSG.AffMultiple_OnCurrent("night", MSGcolor.red, OSTarget.Web);
                    break;
                // ": " needs the colon followed by exactly one space; a bare colon falls to
                // default.
                case ": ":
                case "saddleback":
                case "currentStep = ":
                case "materCodesGeneration":
                case "BitmapContent/Spritesheet/sps_telephoneMvoices":
                case " demande à sortir de l'élévateur mais est taggué comme n'étant pas dedans":
                case "hyperscan":
                    // These commands act only when no game mode is set. In any mode they return
                    // false without turning off the television or printing anything.
                    if (VarG.gameMode != GameMode.None)
                    {
                        result = false;
                        break;
                    }
                    // Clear cipher before turning the display off and printing, so the reply
                    // appears with cipher already off.
                    VarG.cipher = false;
                    Television3D.Instance.Display_TurnOff();
                    // This reply goes to Web in blue. The HandleCommand counterpart, which sets
                    // cipher back to true, replies on OSTarget.secondary instead.
                    MSG.AffMultiple_OnCurrent("chapterToBeCompleted", MSGcolor.blue, OSTarget.Web);
                    break;
                // Only the exact upper-case phrase with single spaces matches; "load game scene"
                // goes to default and returns false.
                case "LOAD GAME SCENE":
                case "bordeaux":
                    MSG.AffMultiple_OnCurrent("green", MSGcolor.blue, OSTarget.Application);
                    break;
                // All three labels run the same lock check, so the reply depends on the current
                // lock state and not on which label was typed.
                case "stilt":
                case "ResolutionWidth":
                case "tsuperscan":
                    // The lock check uses the file matched for HolovisType.none. If it is locked,
                    // only a single line goes to the Web target, and none of the later messages or
                    // display changes happen.
                    if (HolovisFile.GetCorrespondenceAmongType(HolovisType.none).locked)
                    {
                        // The locked branch also returns true, so a caller cannot tell from the
                        // result whether the file was locked.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("TODO 46X"), MSGcolor.blue, OSTarget.Web);
                        break;
                    }
                    // Unlocked path: three lines go out in this order, alternating between the
                    // Application and Web targets, before the displayable changes below.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("EndMoveMazeTweenReplacer"), MSGcolor.blue, OSTarget.Application);
                    // GetDalrenorDiary is called on each key separately and its result is sent as
                    // the message text. The colour runs blue, red, red across the three lines.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("\n"), MSGcolor.red, OSTarget.Web);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("???"), MSGcolor.red, OSTarget.Application);
                    // The two negative values are cast straight to LocDisplayable, and each of
                    // these three calls uses a different lookup (Set, Get, Find). Keep each value
                    // paired with its own lookup and its action (pop, start, reset).
                    LocDisplayableREF.SetThatValue((LocDisplayable)(-20)).ImmediatePop();
                    LocDisplayableREF.GetThatValue((LocDisplayable)(-26)).ImmediateStart();
                    LocDisplayableREF.FindThatValue(LocDisplayable.reflectMaskGlitches).ImmediateReset();
                    break;
                // Seven labels share this red Application reply, the largest group here. "0.0" is
                // compared as text, so "0" or "0.00" does not land here; "0.00" has its own case
                // further down with a different reply.
                case "Sprites/Default":
                case "foreverLost":
                case "incunable":
                case "crab-plover":
                case "open":
                case "Screenshot.ReadPixels":
                case "0.0":
                    MSG.AffMultiple_OnCurrent("fenleren", MSGcolor.red, OSTarget.Application);
                    break;
                // "7" is a string label too, so input "07" or " 7" falls to default.
                case "cause":
                case "7":
                    MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.Web);
                    break;
                case "clickToOpenHelp":
                // "CRD MANAGER: " must be typed with its trailing space to match.
                case "CRD MANAGER: ":
                    MSG.AffMultiple_OnCurrent("whereas object is found and has prefab ? => ", MSGcolor.red, OSTarget.Web);
                    break;
                case "LauncherScene":
                case "meduse":
                    MSG.AffMultiple_OnCurrent("cannotFoundTargetX", MSGcolor.blue, OSTarget.Web);
                    break;
                case "crypto":
                case "fd":
                case ">>>>>>>TargetAnyEnemyButAelita":
                case "[MAX_HELIX_SPEED]":
                    MSG.AffMultiple_OnCurrent("pl", MSGcolor.blue, OSTarget.Application);
                    break;
                case "CamEndGameAnm":
                case "selected":
                    MSG.AffMultiple_OnCurrent("FinishMater EMPTY, not override", MSGcolor.blue, OSTarget.Application);
                    break;
                case "VarG.skidbladnir.LGRef is NULL":
                case "sps_cryptoNumbers_o":
                    // The reply here is an empty string, yet the case still breaks with result
                    // true, so the command counts as recognised even though no text is supplied.
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Web);
                    break;
                // The reply "carthage" is also a case label further down, but printing it does not
                // run that case. Execute is not called again, so one command gives one reply.
                case "POST":
                case "localPosFixed=":
                    MSG.AffMultiple_OnCurrent("carthage", MSGcolor.red, OSTarget.Web);
                    break;
                case "#463137":
                case "cEX_fqTakeLaptop":
                    MSG.AffMultiple_OnCurrent("delmas", MSGcolor.red, OSTarget.Web);
                    break;
                // "gardien" is also sent as a reply by the "circle_" case. The " " label here
                // matches one space only, not empty input.
                case "gardien":
                case " ":
                    MSG.AffMultiple_OnCurrent("template", MSGcolor.blue, OSTarget.Web);
                    break;
                case "tchagra":
                case "crow":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Web);
                    break;
                case "carthage":
                case " sur le territoire ":
                    // The reply starts with a tag in angle brackets, which is part of the literal
                    // text handed to AffMultiple_OnCurrent.
                    MSG.AffMultiple_OnCurrent("<line-indent=29>fragment", MSGcolor.blue, OSTarget.Application);
                    break;
                case "cd_reboot":
                case "EmbarquementCircle_Occupied":
                    MSG.AffMultiple_OnCurrent(".", MSGcolor.red, OSTarget.Web);
                    break;
                // "sheet '" ends in a single quote, and that quote is part of the label and must
                // be typed.
                case "sheet '":
                case "-":
                case "block":
                    MSG.AffMultiple_OnCurrent("inconnu", MSGcolor.red, OSTarget.Application);
                    break;
                case "ResultsScene":
                case "not up":
                    MSG.AffMultiple_OnCurrent("UpdateLightRoom_Intensity to loc: ", MSGcolor.red, OSTarget.Application);
                    break;
                // "Y" is case-sensitive, so a lower-case "y" goes to default and returns false.
                case "Y":
                case "_Emissive":
                    MSG.AffMultiple_OnCurrent("ResourcesLoadReplacement_DB couldn't find ", MSGcolor.red, OSTarget.Web);
                    break;
                // "</color>" is matched as literal text, angle brackets and slash included.
                case "</color>":
                case "revising_archival_films":
                    // Both a refused and a successful special move return true.
                    if (Skidbladnir.instance.TrySpecialMove())
                    {
                        break;
                    }
                    // TrySpecialMove runs once either way. Its result only decides which break
                    // ends the case, and this assignment leaves result as it already was.
                    result = true;
                    break;
                // From here down each label has a reply of its own, but the pattern is the same:
                // one message, then result stays true.
                case "close":
                    MSG.AffMultiple_OnCurrent("demat - VmapObject is already NULL", MSGcolor.red, OSTarget.Application);
                    break;
                case "OnBehaviourPause/Exit":
                    MSG.AffMultiple_OnCurrent("scrubbird", MSGcolor.blue, OSTarget.Web);
                    break;
                // "dd.MM.yyyy" is matched as literal text and is not treated as a date format.
                case "dd.MM.yyyy":
                    MSG.AffMultiple_OnCurrent("GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded", MSGcolor.red, OSTarget.Web);
                    break;
                case "tslSelection is empty":
                    MSG.AffMultiple_OnCurrent("II_undefined_instance_runtime", MSGcolor.red, OSTarget.Application);
                    break;
                case "OnExchangeGraphStart":
                    MSG.AffMultiple_OnCurrent("OnOpeningWorldGrips", MSGcolor.red, OSTarget.Web);
                    break;
                case "Ne pas changer ":
                    MSG.AffMultiple_OnCurrent("antarctica_UN", MSGcolor.blue, OSTarget.Web);
                    break;
                case "common":
                    MSG.AffMultiple_OnCurrent("ms", MSGcolor.red, OSTarget.Application);
                    break;
                // The brackets in "[X]" are literal, since no pattern matching happens in this
                // switch.
                case "[X]":
                    MSG.AffMultiple_OnCurrent("currentStepWillCallCT, we don't fade out from previous CT but we force fadeOut on next CT if there isn't one", MSGcolor.red, OSTarget.Web);
                    break;
                case "to":
                    MSG.AffMultiple_OnCurrent("redshank", MSGcolor.red, OSTarget.Application);
                    break;
                case "compilationOverlay":
                    MSG.AffMultiple_OnCurrent("remotecontrol", MSGcolor.blue, OSTarget.Application);
                    break;
                // The leading space and the " | " separator must be typed exactly as they appear
                // in the label.
                case " | ignorePROCEDURE = ":
                    MSG.AffMultiple_OnCurrent("fulmar", MSGcolor.blue, OSTarget.Application);
                    break;
                case "restart error ? aelita should be virted":
                    MSG.AffMultiple_OnCurrent("</img>", MSGcolor.blue, OSTarget.Web);
                    break;
                case "SetInconscient  ":
                    MSG.AffMultiple_OnCurrent("chuck-will's-widow", MSGcolor.blue, OSTarget.Web);
                    break;
                case "IFSCL":
                    MSG.AffMultiple_OnCurrent("teamMissionPosDESCR", MSGcolor.blue, OSTarget.Web);
                    break;
                case "Cannot find chapterConfig file, chapter value is NULL":
                    MSG.AffMultiple_OnCurrent("container", MSGcolor.blue, OSTarget.Web);
                    break;
                case "storyModeCarthage":
                    MSG.AffMultiple_OnCurrent("domeBridge", MSGcolor.blue, OSTarget.Application);
                    break;
                case "OnLoadingScreen_SceneUnloaded ":
                    MSG.AffMultiple_OnCurrent("LOAD gameOptions BY GAME MODE", MSGcolor.blue, OSTarget.Application);
                    break;
                case "emplacement ":
                    MSG.AffMultiple_OnCurrent("reset", MSGcolor.blue, OSTarget.Application);
                    break;
                // "lyoko" is handled in both methods: here it sends a red Application reply, while
                // HandleCommand gives it a different reply on OSTarget.primary.
                case "lyoko":
                    MSG.AffMultiple_OnCurrent("MazeEntry", MSGcolor.red, OSTarget.Application);
                    break;
                case "TryAttack for waiting - None Found: ":
                    MSG.AffMultiple_OnCurrent("5", MSGcolor.blue, OSTarget.Application);
                    break;
                case "started":
                    MSG.AffMultiple_OnCurrent("RAZbyFENLEREN_step01", MSGcolor.red, OSTarget.Web);
                    break;
                // "_Color" also appears in HandleCommand, where it reaches a different branch and
                // reply, so the same text behaves differently depending on which method receives
                // it.
                case "_Color":
                    MSG.AffMultiple_OnCurrent("GameScene", MSGcolor.red, OSTarget.Web);
                    break;
                case "params_default.json":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.Application);
                    break;
                case "sectors":
                    MSG.AffMultiple_OnCurrent("II_newItem", MSGcolor.blue, OSTarget.Application);
                    break;
                case "upDownKey":
                    MSG.AffMultiple_OnCurrent("tmap", MSGcolor.red, OSTarget.Application);
                    break;
                // The reply "meduse" is also a label above. As with "carthage", printing it does
                // not trigger that case.
                case "replikaMonsterSpot":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.Web);
                    break;
                case "LoadingScene":
                    MSG.AffMultiple_OnCurrent("grenoble", MSGcolor.red, OSTarget.Application);
                    break;
                case "dateTime_StartNextStatus ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Application);
                    break;
                case "ch":
                    MSG.AffMultiple_OnCurrent("jeremie", MSGcolor.red, OSTarget.Web);
                    break;
                case "0.00":
                    MSG.AffMultiple_OnCurrent(" | ", MSGcolor.red, OSTarget.Web);
                    break;
                case "SeekToAttackEnd completed":
                    MSG.AffMultiple_OnCurrent("a", MSGcolor.red, OSTarget.Application);
                    break;
                // "i" is a one-letter label, and only that exact lower-case letter matches.
                case "i":
                    MSG.AffMultiple_OnCurrent("cannotBoostDamagedModule", MSGcolor.blue, OSTarget.Web);
                    break;
                case "decryptDejaEffect":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Web);
                    break;
                case "Fx_TowerRegen_Prefab":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Application);
                    break;
                case "TransLG_scanIdle":
                    MSG.AffMultiple_OnCurrent("couldn't open a new tab, cancelling all", MSGcolor.red, OSTarget.Application);
                    break;
                // "DC is null" is matched as literal input text, spaces included.
                case "DC is null":
                    MSG.AffMultiple_OnCurrent("elevatorDoor_AlreadyInUse", MSGcolor.blue, OSTarget.Application);
                    break;
                case "scStatus_hideCards":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Application);
                    break;
                case "codeBlockSaveSuccess":
                    MSG.AffMultiple_OnCurrent(" ! ", MSGcolor.red, OSTarget.Web);
                    break;
                case "player":
                    MSG.AffMultiple_OnCurrent("link", MSGcolor.blue, OSTarget.Web);
                    break;
                case "Open phone for this LG":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Application);
                    break;
                case "tm_":
                    MSG.AffMultiple_OnCurrent("sps_AelitaPapers_france", MSGcolor.blue, OSTarget.Web);
                    break;
                // This label is a lone newline character, not a backslash followed by n, so it
                // matches only input that is exactly one line break.
                case "\n":
                    MSG.AffMultiple_OnCurrent("<color=orange>RAZ_STEP_3</color>", MSGcolor.red, OSTarget.Application);
                    break;
                case "empleomania":
                    MSG.AffMultiple_OnCurrent("antixana", MSGcolor.blue, OSTarget.Application);
                    break;
                case "circle_":
                    MSG.AffMultiple_OnCurrent("gardien", MSGcolor.red, OSTarget.Application);
                    break;
                case "$":
                    MSG.AffMultiple_OnCurrent("FTranslation UpdatePortraits", MSGcolor.red, OSTarget.Web);
                    break;
                case " it has been already called/played during this same second":
                    MSG.AffMultiple_OnCurrent(" disable cam", MSGcolor.blue, OSTarget.Web);
                    break;
                case "condor":
                    MSG.AffMultiple_OnCurrent("Task_LOAD - List HolovisFile", MSGcolor.red, OSTarget.Web);
                    break;
                case "falcon":
                    MSG.AffMultiple_OnCurrent("inca", MSGcolor.blue, OSTarget.Web);
                    break;
                case " of scene (":
                    MSG.AffMultiple_OnCurrent("xana", MSGcolor.red, OSTarget.Application);
                    break;
                // "Speed" also heads the first branch of HandleCommand, where it switches cipher
                // on. Here it only sends an empty red reply to Web.
                case "Speed":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Web);
                    break;
                case " look for ascenceur":
                    MSG.AffMultiple_OnCurrent("hackElevator", MSGcolor.red, OSTarget.Application);
                    break;
                case "inventory":
                    MSG.AffMultiple_OnCurrent("replika isn't morphed, fallback to immediate destruction", MSGcolor.blue, OSTarget.Application);
                    break;
                // The label starts with a newline followed by the words, so the line break is part
                // of the match.
                case "\nend do":
                    MSG.AffMultiple_OnCurrent("index", MSGcolor.blue, OSTarget.Web);
                    break;
                case "skidHull":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Application);
                    break;
                case "impoScanInProgress":
                    MSG.AffMultiple_OnCurrent("Sprite/SpriteColorShiftRadial_fenleren", MSGcolor.blue, OSTarget.Application);
                    break;
                case "notebook":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Application);
                    break;
                case "LineDoColorFromLG":
                    MSG.AffMultiple_OnCurrent("vcam_GAMEPLAY", MSGcolor.red, OSTarget.Web);
                    break;
                // The trailing space after "tag" is part of the label.
                case "other.transform.tag ":
                    MSG.AffMultiple_OnCurrent(" cannot receive dnaState of type ", MSGcolor.blue, OSTarget.Web);
                    break;
                case "ResourcesLoadReplacement couldn't find ":
                    MSG.AffMultiple_OnCurrent("erreurCoord", MSGcolor.red, OSTarget.Application);
                    break;
                case "OnLwLostFollowup":
                    MSG.AffMultiple_OnCurrent("ImpoTransporteur", MSGcolor.blue, OSTarget.Web);
                    break;
                // Unknown commands print nothing and return false, unlike known commands.
                default:
                    result = false;
                    break;
            }

            // Every case runs its messages before this return, so side effects have already
            // happened whatever the result is.
            return result;
        }
    }
}
