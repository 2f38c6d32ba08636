/*
 * Maps an exact command string to an in-game response and reports whether the command was
 * recognized. Most cases print one fixed text through MSG.AffMultiple_OnCurrent, each with its own
 * color and OS target, and several labels often share one body. Two groups do more. One runs only
 * when no game mode is set: it sets a global VarG flag, calls the Television3D override and then
 * prints. The other reads the lock state of a Holovis file and either prints a refusal or prints
 * three diary texts and updates three LocDisplayable references.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins;
using UnityEngine.Events;
using UnityEngine.AI;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using UnityEngine.Video;

namespace IFSCL
{
    public partial class CommandsOther : MonoBehaviour
    {
        /// <summary>
        /// Returns false for unmatched input and when the Skidbladnir is not busy for its
        /// command; every other matched command returns true.
        /// </summary>
        public static bool TryCommandsOther(string cmd)
        {
            // Starting at true means every matched case that never touches this variable reports
            // the command as handled; only the default branch and the Skidbladnir busy check clear
            // it.
            bool isrecognized = true;
            // C# compares string cases by exact ordinal equality, so letter case, spacing and
            // trailing characters all count, and a null command matches no label and falls to
            // default.
            switch (cmd)
            {
                // These six labels share one body, so adding a label here gives it the whole
                // game-mode branch, not just the message.
                case "_Outline_Color_1":
                case "":
                case "load ended: ":
                case "wrong yearField: ":
                case "Open":
                case "objectif_BeforeBattle = ":
                {
                    // The rest of the branch runs only when VarG.gameMode equals GameMode.None; in
                    // any other mode it exits with no side effects yet still counts as recognized,
                    // so the return value cannot tell the two outcomes apart.
                    if (!(VarG.gameMode == GameMode.None))
                    {
                        isrecognized = true;
                        break;
                    }
                    // The global flag is set before the Television3D call and the message, so it
                    // stays set even if a later call throws; nothing in this method clears it
                    // again.
                    VarG.cipher = true;
                    // Television3D.Instance must be available whenever this branch runs; if it is
                    // null, this line throws a NullReferenceException and the message below is
                    // never printed.
                    Television3D.Instance.ComputingOverride();
                    MSG.AffMultiple_OnCurrent("Checking Appear points - inCoreRoom", MSGcolor.red, OSTarget.current);
                    break;
                }
                case "boolValue":
                case "Fade Loading Screen out":
                case "phonesloc":
                {
                    // The outcome depends on the locked state of the Holovis file of type revirt,
                    // read each time one of these three labels matches.
                    if (HolovisFile.GetHolovisFile(HolovisType.revirt).locked)
                    {
                        // While the file is locked, only this red diary text is printed to the
                        // current target and no LocDisplayable is touched, so repeating the
                        // command has no effect beyond the message.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("cannotRevirtYet"), MSGcolor.red, OSTarget.current);
                    }
                    else
                    {
                        // When unlocked, the three diary texts are printed in blue in this order,
                        // the second on OSTarget.appLang and the other two on the current target,
                        // before any display reference changes.
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" | NULL"), MSGcolor.blue, OSTarget.current);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("Turn to TPSCursor"), MSGcolor.blue, OSTarget.appLang);
                        MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""), MSGcolor.blue, OSTarget.current);
                        // The three LocDisplayable entries are fetched through three different
                        // lookups, GetREF, GetREFByName and GetREFByType; the first two get Check
                        // and the last gets Show.
                        LocDisplayableREF.GetREF(LocDisplayable.Lyoko).Check();
                        LocDisplayableREF.GetREFByName(LocDisplayable.Materialization).Check();
                        LocDisplayableREF.GetREFByType(LocDisplayable.TriggerRing).Show();
                    }
                    break;
                }
                // Some cases print the same text through the same call: this label and "{0}
                // {1:00}:{2:00}:{3:00}" both send "Remove lg TimeUnits" in red to
                // OSTarget.appLang, so changing one may need the same change in the other.
                case " fallback to EN":
                    MSG.AffMultiple_OnCurrent("Remove lg TimeUnits", MSGcolor.red, OSTarget.appLang);
                    break;
                // From here on, each label or group of labels makes exactly one
                // AffMultiple_OnCurrent call with a fixed text, color and target, then breaks and
                // leaves the result true.
                case "gallito":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.appLang);
                    break;
                case "[W1]":
                    MSG.AffMultiple_OnCurrent("width", MSGcolor.red, OSTarget.current);
                    break;
                case "cryptoStarted":
                    MSG.AffMultiple_OnCurrent("_Color", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "navskidS":
                case "UNLOAD LOADING SCENE":
                    MSG.AffMultiple_OnCurrent("blocMenu_level2", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "OnEndScan":
                case "macro":
                    MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.appLang);
                    break;
                // Seven labels share this body and all produce the same red message on
                // OSTarget.appLang; removing a label only changes which inputs reach it.
                case "syncCompleted":
                case "Ƶ":
                case "redpoll":
                case "terrainSurvol":
                case "clone_polymorphe":
                case "Elevator_redTrapOpen":
                case "DESCR":
                    MSG.AffMultiple_OnCurrent("decentrage", MSGcolor.red, OSTarget.appLang);
                    break;
                case "Task_LOAD - List ShopFile":
                    // The second argument picks the MSGcolor and the third the OSTarget, and cases
                    // vary them independently: red on the current target here, red on
                    // OSTarget.appLang in the case above.
                    MSG.AffMultiple_OnCurrent("close", MSGcolor.red, OSTarget.current);
                    break;
                case "cannotBeAnalyzed":
                    MSG.AffMultiple_OnCurrent("OnPlayerCostumeChanged", MSGcolor.red, OSTarget.appLang);
                    break;
                case "skipCutsceneConfirm":
                    MSG.AffMultiple_OnCurrent("buffer", MSGcolor.blue, OSTarget.current);
                    break;
                case "conebill":
                    MSG.AffMultiple_OnCurrent("tskidbladnir", MSGcolor.red, OSTarget.appLang);
                    break;
                case "Textures/Dissolve/Vertical":
                    MSG.AffMultiple_OnCurrent(" | seaShield = ", MSGcolor.red, OSTarget.appLang);
                    break;
                case "transBarreAlphaInOut":
                    MSG.AffMultiple_OnCurrent("goldeneye", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "checkingXStopped":
                    MSG.AffMultiple_OnCurrent("status", MSGcolor.blue, OSTarget.current);
                    break;
                case "Survol":
                    MSG.AffMultiple_OnCurrent("QueueDiaryFile", MSGcolor.red, OSTarget.current);
                    break;
                // The trailing space matters: "loading " lands here and prints red on the current
                // target, while "loading" further down prints blue on OSTarget.appLang.
                case "loading ":
                case "build":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Right", MSGcolor.red, OSTarget.current);
                    break;
                case "textUpdate error: btnArray undefined ":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.red, OSTarget.appLang);
                    break;
                // A command made of a single space is its own case, distinct from the " - " label
                // just below.
                case " ":
                    MSG.AffMultiple_OnCurrent(" doors hasbeenCalled set to TRUE", MSGcolor.red, OSTarget.current);
                    break;
                case " - ":
                    MSG.AffMultiple_OnCurrent("kadikeon_btn1", MSGcolor.red, OSTarget.appLang);
                    break;
                case "replika":
                    MSG.AffMultiple_OnCurrent("_Interpolation", MSGcolor.red, OSTarget.current);
                    break;
                case "</color>":
                    MSG.AffMultiple_OnCurrent("TryFollow ", MSGcolor.red, OSTarget.appLang);
                    break;
                case "RandomDirectVirt":
                    MSG.AffMultiple_OnCurrent("VolumeMusicGroup_Crisis", MSGcolor.red, OSTarget.appLang);
                    break;
                case "scannerFrontiere":
                    MSG.AffMultiple_OnCurrent("partridge", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "UpdateInternalAmbiance ":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "discord":
                    MSG.AffMultiple_OnCurrent("creeper", MSGcolor.red, OSTarget.appLang);
                    break;
                case "notAvailableViaRemote":
                    MSG.AffMultiple_OnCurrent("aelita", MSGcolor.blue, OSTarget.current);
                    break;
                case "AnmCompleteNextCarreau":
                    MSG.AffMultiple_OnCurrent("transBarreFill", MSGcolor.red, OSTarget.current);
                    break;
                case "scanner":
                    MSG.AffMultiple_OnCurrent("_Rotation", MSGcolor.red, OSTarget.current);
                    break;
                case "CREATUREUNIQUE/":
                    MSG.AffMultiple_OnCurrent(">=", MSGcolor.blue, OSTarget.current);
                    break;
                case "retourGENERAL_energieNeeder":
                case "camPosEnd":
                    MSG.AffMultiple_OnCurrent("procDevirtImpo", MSGcolor.red, OSTarget.appLang);
                    break;
                case "jeremieFiles_sp":
                    MSG.AffMultiple_OnCurrent("macroModeX", MSGcolor.blue, OSTarget.current);
                    break;
                case "localPos=":
                case "............................................................\n":
                    MSG.AffMultiple_OnCurrent("block", MSGcolor.red, OSTarget.appLang);
                    break;
                case "kadic":
                    MSG.AffMultiple_OnCurrent("Create Atk: ", MSGcolor.red, OSTarget.current);
                    break;
                case "loading":
                    MSG.AffMultiple_OnCurrent("sim", MSGcolor.blue, OSTarget.appLang);
                    break;
                // This label is matched literally, braces and format specifiers included; the
                // string is never used as a format pattern here.
                case "{0} {1:00}:{2:00}:{3:00}":
                    MSG.AffMultiple_OnCurrent("Remove lg TimeUnits", MSGcolor.red, OSTarget.appLang);
                    break;
                case " for source ":
                    MSG.AffMultiple_OnCurrent("Set cutscene info TXT to empty", MSGcolor.red, OSTarget.current);
                    break;
                case "cd_":
                    MSG.AffMultiple_OnCurrent("FailFinalization Skidbladnir", MSGcolor.red, OSTarget.current);
                    break;
                case " [<color=white>":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.current);
                    break;
                case "_RebootBlack":
                    MSG.AffMultiple_OnCurrent("aelita", MSGcolor.red, OSTarget.appLang);
                    break;
                // Both labels, including the long sentence-like one, must equal the whole command;
                // a command that only contains that sentence falls to default.
                case "REPLIKA doesn't have seed or sector ref, cannot morph":
                case "incorrectValue":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.appLang);
                    break;
                case "phoneGuideAppear":
                    MSG.AffMultiple_OnCurrent("noAnswerAelita", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "lpInterface":
                case "yshiama":
                    MSG.AffMultiple_OnCurrent("X", MSGcolor.red, OSTarget.current);
                    break;
                case "peafowl":
                case "MainCameraMENU":
                    MSG.AffMultiple_OnCurrent("_InvertLum", MSGcolor.red, OSTarget.appLang);
                    break;
                case "ch04":
                case "noScann":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.appLang);
                    break;
                case "ColorParameterList.instance.skidMat= ":
                case "annexeCarteOpen":
                    MSG.AffMultiple_OnCurrent("ice", MSGcolor.blue, OSTarget.current);
                    break;
                case "synqfrom":
                case "awake gamescene":
                    MSG.AffMultiple_OnCurrent("picto", MSGcolor.blue, OSTarget.current);
                    break;
                case "white-eye":
                case "erreurCoord":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "ContentLength cannot be set on the client side. The value provided was discarded.":
                    MSG.AffMultiple_OnCurrent("profile", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "ruff":
                    MSG.AffMultiple_OnCurrent(" MoveToCenterItself", MSGcolor.blue, OSTarget.appLang);
                    break;
                // Three labels share this message; the parentheses in the first are part of the
                // literal text, not a call.
                case "startingCodeIntro()":
                case "succeded":
                case "obj_":
                    MSG.AffMultiple_OnCurrent("LEONE", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "Player-prev.log":
                    MSG.AffMultiple_OnCurrent("Fx_SkidHit_Prefab", MSGcolor.blue, OSTarget.current);
                    break;
                case "telephones":
                    MSG.AffMultiple_OnCurrent("distance", MSGcolor.red, OSTarget.current);
                    break;
                case "{0:00}":
                    MSG.AffMultiple_OnCurrent("diary_f", MSGcolor.blue, OSTarget.current);
                    break;
                case "diaryaelita":
                    MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "successfulSimMissing":
                    MSG.AffMultiple_OnCurrent("customGameConfig_xanaEarth", MSGcolor.blue, OSTarget.current);
                    break;
                case ", territoire : ":
                    MSG.AffMultiple_OnCurrent("BLOUBLOU", MSGcolor.red, OSTarget.appLang);
                    break;
                case "8":
                    MSG.AffMultiple_OnCurrent("clonageWindow_idle", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "couldn't rename the charaControl trackBinding name":
                    MSG.AffMultiple_OnCurrent("storyDate of UUID ", MSGcolor.blue, OSTarget.current);
                    break;
                case "monal-partridge":
                    MSG.AffMultiple_OnCurrent("monstres asked to harass LW", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "mezieres":
                    MSG.AffMultiple_OnCurrent("keyboardInput_Down", MSGcolor.blue, OSTarget.current);
                    break;
                // A command that is only a newline matches this label; the input is not trimmed
                // before the switch, so surrounding whitespace decides which case runs.
                case "\n":
                    MSG.AffMultiple_OnCurrent(" | ccsListOutsideContainerCount is ", MSGcolor.blue, OSTarget.appLang);
                    break;
                case "hyperscanInProgress":
                    MSG.AffMultiple_OnCurrent("chicken", MSGcolor.blue, OSTarget.current);
                    break;
                case "researchXStarted":
                    MSG.AffMultiple_OnCurrent(" dévirtualisé par la chute dans le MAZE en fermeture", MSGcolor.red, OSTarget.appLang);
                    break;
                case "[X]":
                    MSG.AffMultiple_OnCurrent("fx_BlipChute", MSGcolor.red, OSTarget.appLang);
                    break;
                case "unknownIdentifier":
                    MSG.AffMultiple_OnCurrent("CG_carteJeremie_", MSGcolor.red, OSTarget.appLang);
                    break;
                case "arena":
                    MSG.AffMultiple_OnCurrent("...", MSGcolor.blue, OSTarget.current);
                    break;
                case "prologue":
                    MSG.AffMultiple_OnCurrent("Abstract3D_VirtualWorld", MSGcolor.red, OSTarget.appLang);
                    break;
                case "query_ReplikaShell_Co":
                    MSG.AffMultiple_OnCurrent("meduse", MSGcolor.blue, OSTarget.current);
                    break;
                // This is the only case whose result depends on outside runtime state:
                // Skidbladnir.instance must be set, and the command prints nothing in either
                // outcome.
                case "/20</color>":
                {
                    // While the Skidbladnir is busy, the command does nothing more and returns
                    // true. Otherwise the result is set to false.
                    if (Skidbladnir.instance.IsBusy())
                    {
                        break;
                    }
                    isrecognized = false;
                    break;
                }
                // Every unmatched string, including null, lands here; the method prints nothing
                // and returns false.
                default:
                    isrecognized = false;
                    break;
            }
            // The caller gets true for every command that only prints a message, so it can tell
            // those apart from commands that match no case.
            return isrecognized;
        }
    }
}
