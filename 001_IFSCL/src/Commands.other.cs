/*
 * Matches an incoming command string against a fixed set of labels and shows a set message for
 * each match. Matching uses the whole string exactly, so case and whitespace count. FindCaseKey is
 * the only entry point: a matched label writes one or more lines through
 * MSG.AffMultiple_OnCurrent, in red or blue, to either the mission profile output or the current
 * target, and then returns false. A true result means the string was left unhandled, either
 * because no label matched or because a guard inside a label was not met. Two label groups also
 * change shared game state: VarG.cipher, the television camera buttons and three displayable
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

#region NAMESPACE
namespace IFSCL
{
    #region REQUIREMENTS
    using IFSCL.Skid;
    #endregion
    #region CLASS
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns false when the command was consumed here and true when the caller should treat
        /// it as not handled. A null cmd matches none of the labels, since there is no case null,
        /// so it falls to default and yields true without printing anything.
        /// </summary>
        public static bool FindCaseKey(string cmd)
        {
            // Comparison is ordinal and exact: "close scanographe " only matches with its trailing
            // space, and " " and "" are separate labels further down. Stacked labels share one
            // body, so adding a label to a group gives it that group's message, colour and target.
            switch (cmd)
            {
                case ": discarded":
                case "Mdemater":
                case "cEX_fqTakeLaptop":
                case "succeded":
                case "selectCat":
                case "close scanographe ":
                case "entrer":
                    // The guard decides the result for this whole group of labels. In custom mode
                    // the body runs and the break leads to the final return false. In any other
                    // mode nothing runs and true is returned, so the command passes through as
                    // unhandled.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        // Clears the shared cipher flag before the camera buttons are rebuilt, so
                        // ManagerCamsBtns runs with the flag already false.
                        VarG.cipher = false;
                        AbstractWorld.Television3D.Instance.ManagerCamsBtns();
                        // A single space is written rather than an empty string, so the mission
                        // profile output receives a blank entry for this command.
                        MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.MissionProfile);
                        // This break leaves the switch, not just the if block, and so reaches the
                        // final return false.
                        break;
                    }
                    return true;


                case "callToActionManager couldn't find Room of ":
                case "mission-status-replikaDynamicOperation-drawEnd":
                    // When the lyoko holovis file is locked, one line is printed and no
                    // displayables change. The three-line branch and the displayable calls below
                    // happen only when the file is unlocked.
                    if (HolovisFile.Get(HolovisType.lyoko).locked)
                    {
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("green"), MSGcolor.blue, OSTarget.MissionProfile);
                        break;
                    }
                    // Two lines go to the mission profile and one to the current target, in this
                    // order, and all three are sent before any scene object is touched.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("9945ኌ潲檽佁弁摶"), MSGcolor.red, OSTarget.MissionProfile);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("StandaloneInputModuleCustom.instance is Null"), MSGcolor.blue, OSTarget.Current);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("), clamp = "), MSGcolor.blue, OSTarget.MissionProfile);
                    // The three objects are fetched through LocDisplayableREF.Get and each gets a
                    // different call: Awake on the frozen object, Show on the lab wall and Init on
                    // the cache walls. Calling Awake here is an ordinary method call made at this
                    // point, separate from any engine lifecycle timing.
                    LocDisplayableREF.Get(LocDisplayable.FrozenOBJ).Awake();
                    LocDisplayableREF.Get(LocDisplayable.kadicLaboWall).Show();
                    LocDisplayableREF.Get(LocDisplayable.allKadicCacheWall).Init();
                    break;


                // From here on, each label prints one fixed line and returns false. Only the text,
                // the colour and the target differ: red or blue is chosen per label, and
                // OSTarget.Current or MissionProfile selects where the line appears.
                case "#FF4E57":
                    MSG.AffMultiple_OnCurrent("devirtStepOV0 ", MSGcolor.red, OSTarget.Current);
                    break;


                case "elevatorMalfunction":
                    MSG.AffMultiple_OnCurrent("#FFA5EF", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                // The label must match the entire string character for character, including its
                // spaces and accented letters, so a shorter or retyped command falls to default.
                case "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890 !ù$^éç_è-)àç zertyuiopqsdfghjklmwxcvbn":
                    MSG.AffMultiple_OnCurrent("doorMetal", MSGcolor.red, OSTarget.Current);
                    break;


                // The second label contains literal line-height tags and a newline escape, so a
                // command matches it only if it carries those exact characters.
                case "cannotStartSessionBcMissionWarning":
                case "<line-height=50%>\n<line-height=100%>":
                    MSG.AffMultiple_OnCurrent("rk_mapWorld_", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "docked":
                case "frontrevirt":
                    MSG.AffMultiple_OnCurrent("cinquieme", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                // Six labels share this one message, so any of them produces the same red line on
                // the mission profile.
                case "skidbladnir - ":
                case "transfimpo":
                case "clonageLoadTarget":
                case "unknownFrontiere":
                case "ZETA":
                case " SET OPEN true":
                    MSG.AffMultiple_OnCurrent("sps_cryptoNumbers_s", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "cryptoAnm":
                    MSG.AffMultiple_OnCurrent("chart", MSGcolor.red, OSTarget.Current);
                    break;


                case "TOWERINTERFACE":
                case "connected":
                    MSG.AffMultiple_OnCurrent("IFSCL", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "yellow_1":
                    MSG.AffMultiple_OnCurrent("territoireVmap", MSGcolor.blue, OSTarget.Current);
                    break;


                // The message passed here is an empty string, yet the command still counts as
                // handled and returns false.
                case "undock":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Current);
                    break;


                case "no upperTab of type ":
                    MSG.AffMultiple_OnCurrent("guineafowl", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                // Like the undock case, this passes empty text, here in blue on the mission
                // profile, and still returns false.
                case " has been seen as empty, autofixing...":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "DisableAI":
                case "LocStart INIT ":
                    MSG.AffMultiple_OnCurrent("annexeCarteClose", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "Q":
                    MSG.AffMultiple_OnCurrent("dsmap", MSGcolor.blue, OSTarget.Current);
                    break;


                case "clone":
                    MSG.AffMultiple_OnCurrent("visual_unstableMovement", MSGcolor.blue, OSTarget.Current);
                    break;


                case "meteors":
                    MSG.AffMultiple_OnCurrent("mcode", MSGcolor.red, OSTarget.Current);
                    break;


                case "clothesFuture":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.Current);
                    break;


                // The label is a single newline character, so a command consisting of nothing but
                // a line break is handled here.
                case "\n":
                    MSG.AffMultiple_OnCurrent("Physics.InterpolationInMilliseconds", MSGcolor.red, OSTarget.Current);
                    break;


                case "found char: ":
                    MSG.AffMultiple_OnCurrent("TextDiary File", MSGcolor.red, OSTarget.Current);
                    break;


                case "inhib":
                    MSG.AffMultiple_OnCurrent("lille", MSGcolor.red, OSTarget.Current);
                    break;


                case "played character not defined":
                    MSG.AffMultiple_OnCurrent(" | wordToTranslate ", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "isWIP":
                    MSG.AffMultiple_OnCurrent("workWithFloppy", MSGcolor.red, OSTarget.Current);
                    break;


                // A lone opening parenthesis is a complete command here; anything after it makes
                // the string miss this label.
                case "(":
                    MSG.AffMultiple_OnCurrent("pathfinding", MSGcolor.blue, OSTarget.Current);
                    break;


                case "aelita":
                    // The message text is a format pattern passed as a literal. Nothing here fills
                    // it in, so it reaches MSG unchanged.
                    MSG.AffMultiple_OnCurrent("{0:000}", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "rwdx":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Run", MSGcolor.red, OSTarget.Current);
                    break;


                case "exception_recomp":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "signal":
                    MSG.AffMultiple_OnCurrent("odd", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "Stick1_X":
                    MSG.AffMultiple_OnCurrent("FleeingDelay", MSGcolor.red, OSTarget.Current);
                    break;


                case " // ":
                    MSG.AffMultiple_OnCurrent("no", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "...":
                    MSG.AffMultiple_OnCurrent("credits", MSGcolor.blue, OSTarget.Current);
                    break;


                case "Issue on getting realUnit of ":
                case "Fx_Supersmoke_Prefab":
                    MSG.AffMultiple_OnCurrent("solo", MSGcolor.red, OSTarget.Current);
                    break;


                case "scanners":
                    // The newlines and underscores in this message are part of the text and are
                    // passed as they stand.
                    MSG.AffMultiple_OnCurrent("\n\n\n______\n______", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "IsPassenger - let's kill conductor objective":
                case "AudioManager.FixedUpdateInMilliseconds":
                case "setToOff= ":
                case "fr":
                    // Four labels share this message, which carries literal line-indent tags and a
                    // trailing newline.
                    MSG.AffMultiple_OnCurrent("<line-indent=29>recompfloor</line-indent>\n", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "Start SkidReplikaAttack":
                    MSG.AffMultiple_OnCurrent(": ", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "2D_doorShutterUnlock":
                    MSG.AffMultiple_OnCurrent("close", MSGcolor.blue, OSTarget.Current);
                    break;


                case "Recovtimer ":
                    MSG.AffMultiple_OnCurrent("razOptim", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "animate skidTransfer of type ":
                    MSG.AffMultiple_OnCurrent("杁淾帮垤", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                // The message here is three dots, the same text that the "..." label above uses as
                // its key. Keys and message texts are independent of each other.
                case "domebridge":
                    MSG.AffMultiple_OnCurrent("...", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "FADE OUT COMPLETE":
                    MSG.AffMultiple_OnCurrent("00:00", MSGcolor.red, OSTarget.Current);
                    break;


                case "URL_structureFdCode":
                    MSG.AffMultiple_OnCurrent("laptop", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "elevator":
                    MSG.AffMultiple_OnCurrent("paragraphs found ", MSGcolor.red, OSTarget.Current);
                    break;


                case "blue":
                    MSG.AffMultiple_OnCurrent("ShowPointer", MSGcolor.blue, OSTarget.Current);
                    break;


                case "' LOAD ENDED in ":
                case "hiroki":
                    MSG.AffMultiple_OnCurrent("Elevator_boxTrapOpening - sub Side OPEN ", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "bittern":
                case "eider":
                case "Sprite/SpriteColorShiftLinear":
                    MSG.AffMultiple_OnCurrent("root", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "clockWait":
                    MSG.AffMultiple_OnCurrent("mission-objective-waitForWindow", MSGcolor.blue, OSTarget.Current);
                    break;


                case "sora":
                case "EnableAI":
                    MSG.AffMultiple_OnCurrent("close", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "ParticleSystem.EndUpdateAllInMilliseconds":
                // A single space is its own label, distinct from the empty string handled at the
                // end. A command of exactly one space returns false here without any mode check.
                case " ":
                    MSG.AffMultiple_OnCurrent("totalSave", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "_MainColor":
                    MSG.AffMultiple_OnCurrent("Target vsync : ", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case " not found":
                    MSG.AffMultiple_OnCurrent("NOTFOUND", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "FOUND WORD: ":
                    MSG.AffMultiple_OnCurrent(" lastRegisteredSector = NONE", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "ulumi":
                    MSG.AffMultiple_OnCurrent("not playing ", MSGcolor.red, OSTarget.Current);
                    break;


                case "</line-indent>\n":
                    MSG.AffMultiple_OnCurrent("mc", MSGcolor.blue, OSTarget.Current);
                    break;


                case "it-IT":
                case " set as lost":
                    MSG.AffMultiple_OnCurrent("devirt_ended", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "[X]":
                    MSG.AffMultiple_OnCurrent("importProfileForCycleX", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "S3":
                    MSG.AffMultiple_OnCurrent("(P3) Issue on CombatSceneTurnStep1 ", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "cachalote":
                    MSG.AffMultiple_OnCurrent("ON DISABLE ", MSGcolor.red, OSTarget.Current);
                    break;


                case "kadic":
                    MSG.AffMultiple_OnCurrent("obj_", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "SetRequiredConfig ":
                    MSG.AffMultiple_OnCurrent("VarG n'a pas eu le temps d'être initialisé", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "space":
                    MSG.AffMultiple_OnCurrent("TryFastConnexion ", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case " SetMouseEnable ":
                    MSG.AffMultiple_OnCurrent("battleCollide with missing executant && opposant, cancelling...", MSGcolor.blue, OSTarget.Current);
                    break;


                case "8":
                    MSG.AffMultiple_OnCurrent("Holo3D_linkWindow", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "VolumeSfx":
                    MSG.AffMultiple_OnCurrent("beingDestroyed", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                case "hasTowerAtkOnce should be false":
                    // The message text is the word "blue", but the colour passed is red. The
                    // colour shown comes from the MSGcolor argument, not from the text.
                    MSG.AffMultiple_OnCurrent("blue", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "EyeCatchScreenComplete":
                    MSG.AffMultiple_OnCurrent("ReadmeScene", MSGcolor.red, OSTarget.MissionProfile);
                    break;


                case "XRDeviceModel":
                    MSG.AffMultiple_OnCurrent("--", MSGcolor.red, OSTarget.Current);
                    break;


                case "_Interpolation":
                    MSG.AffMultiple_OnCurrent("wayTowerRoad", MSGcolor.red, OSTarget.Current);
                    break;


                case "demater":
                    MSG.AffMultiple_OnCurrent(" / fromXanaCode:", MSGcolor.blue, OSTarget.Current);
                    break;


                case "RealInteractivePanel - Display ActionList":
                    MSG.AffMultiple_OnCurrent("REMOVE DEVIRT LIST ", MSGcolor.blue, OSTarget.Current);
                    break;


                case " battleProfile doesn't have charging action":
                    MSG.AffMultiple_OnCurrent("u", MSGcolor.blue, OSTarget.Current);
                    break;


                case "PlayerModele":
                    MSG.AffMultiple_OnCurrent(" set TiredStatus from FENLEREN", MSGcolor.blue, OSTarget.MissionProfile);
                    break;


                // "territoireVmap" also appears as message text under the yellow_1 label. As a key
                // it prints a different, red line.
                case "territoireVmap":
                    MSG.AffMultiple_OnCurrent("yes", MSGcolor.red, OSTarget.Current);
                    break;

                
                // An empty command is handled only in Lyoko mode, where the break returns false
                // without sending any message. Outside Lyoko mode, true is returned, the same as
                // for an unknown command.
                case "" :
                    if (Skidbladnir.instance.IsLyokoMode())
                    {
                        break;
                    }
                    return true;

                // Any string not listed above ends here, including a null cmd, and is reported as
                // unhandled.
                default:
                    return true;
            }

            // This line is reached only through a break, so every false result comes from a label
            // whose guards, if any, passed.
            return false;
        } // Exceptions Msgs
    }
    #endregion
}
#endregion
