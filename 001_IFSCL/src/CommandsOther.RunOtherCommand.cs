/*
 * Turns a typed command string into an on-screen response. RunOtherCommand compares the exact text
 * against a fixed set of case labels, and most matches print a single message through
 * MSG.AffMultiple_OnCurrent, with a chosen colour, to the Main or Secondary output. A few branches
 * do more: they set the cipher flag in Custom mode, or hide and open map panels depending on
 * whether a Holovis file is locked. The bool result tells the caller whether the command was
 * accepted. It is false only after the Custom-mode check or the Skidbladnir CanRunCommand check
 * fails, and true otherwise, including for text that matches nothing.
 */
using UnityEngine;
using System;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
public partial class CommandsOther : MonoBehaviour
{

    /// <summary>
    /// It is static, so callers need no CommandsOther instance. A C# string switch compares
    /// ordinally, so matching is exact and case-sensitive: "r" and "R" reach different branches,
    /// and trailing spaces are part of a label. A null cmd matches no case, falls to default and
    /// returns true.
    /// </summary>
    public static bool RunOtherCommand(string cmd)
    {
        // Starts as accepted, and only two branches clear it, so any new branch that must report
        // failure has to set it to false explicitly.
        bool returnvalue = true;
        // Stacked labels share the body that follows them. Each constant may appear only once in a
        // switch, so adding a label that is already listed will not compile.
        switch (cmd)
        {
            case "ContextualCutOff":
            // The empty string is one of these labels, so blank input goes through the Custom-mode
            // branch below instead of default.
            case "":
            case " - ":
            case "<color=orange>RAZ_STEP_0</color>":
            case "telephone":
            case "Spotted at distance: ":
            case "jeremieFiles_sp":
                // This is the gate for the whole group of seven labels. In any other GameMode
                // nothing is shown and the method returns false.
                if(VarG.gameMode == GameMode.Custom)
                {
                    // The global flag is set before ApplyCipher runs, so both change together.
                    // Repeating the command sets the same flag again and calls ApplyCipher again.
                    VarG.cipher = true;
                    IFSCL.AbstractWorld.Television3D.Instance.ApplyCipher();
                    // The key is passed straight to the message call here, while the next branch
                    // first looks its text up through GetDalrenorDiary.
                    MSG.AffMultiple_OnCurrent("dnaFusionComplete", MSGcolor.blue, OSTarget.Main);

                }
                else{
                    returnvalue = false;
                }
                break;
            case "CLEAR HISTORY TERMINAL ":
            case "connexionLyoko":
            case "Skid - ClearCentrage_ForFutureLoc, wasSelected= ":
                // The OccidentMap file is fetched on every call. When it is locked, the branch
                // shows one blue diary line on Main and changes no panels. In both outcomes the
                // method returns true.
                if(HolovisFile.GetFile(HolovisType.OccidentMap).locked) { // if occident map is locked, we cannot run
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("connexionLyoko"), MSGcolor.blue, OSTarget.Main);
                } else{
                    // The unlocked path issues one red line to Secondary and then two blue lines
                    // to Main, in this order.
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("' as String)"), MSGcolor.red, OSTarget.Secondary);
                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("erreurCoord"), MSGcolor.blue, OSTarget.Main);

                    MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("creation de monstres par Xana annulée: territoire en destruction"), MSGcolor.blue, OSTarget.Main);
                    // The panel changes run only after the messages. Sector3 is hidden, the
                    // SearchEngineDrawer panel is opened, and the Sector9 button is shown.
                    LocDisplayableREF.GetPanel(LocDisplayable.Sector3).Hide();
                    LocDisplayableREF.GetPanel(LocDisplayable.SearchEngineDrawer).Open(); // main map
                    LocDisplayableREF.GetButton(LocDisplayable.Sector9).Show(); // MainMapButton
                }
                break;
            // The trailing space belongs to the label, so "AddVirtualBuild" without it falls
            // through to default.
            case "AddVirtualBuild ":
            case "CamTransporterLoop":
                MSG.AffMultiple_OnCurrent("taldalor", MSGcolor.red, OSTarget.Main);
                break;
            case "GameBalanceList_DB":
            case "elevator2D_internalDoorClose":
                // Here "indispo" is only output text. Typing "indispo" as a command reaches its
                // own case further down and prints something else.
                MSG.AffMultiple_OnCurrent("indispo", MSGcolor.red, OSTarget.Secondary);
                break;
            // The format-string-looking label is matched literally as text. No formatting is
            // applied to cmd.
            case "{0:00}":
            case "Prefab":
            case "masterVolume":
            case "Task_LOAD - ResearchSubject COMPLETE: ":
            case "OnWhiteDisappearEnd-start":
                MSG.AffMultiple_OnCurrent("doWhitelist", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "adnGreenAnim":
            case "_Interpolation":
                MSG.AffMultiple_OnCurrent("sabrewing", MSGcolor.blue, OSTarget.Main);
                break;
            // This case and "CREATE FX" share one red Main message.
            case "NOTFOUND":
            case "CREATE FX":
                MSG.AffMultiple_OnCurrent("Scenes/", MSGcolor.red, OSTarget.Main);
                break;
            case "updateInProgress":
                MSG.AffMultiple_OnCurrent("$presetDefault", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "R":
                MSG.AffMultiple_OnCurrent("continuer", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "green":
            case "s...OK":
            case ".json":
            case "hopper3D_sphere":
                // Four different inputs share this red Main output.
                MSG.AffMultiple_OnCurrent("[SHORTCUT_BACKHELP]", MSGcolor.red, OSTarget.Main);
                break;
            case "anotherActionIsAlreadyInProgress":
            // The label is a space, a vertical bar and a space, and only that exact
            // three-character text matches.
            case " | ":
                MSG.AffMultiple_OnCurrent("sc_punicwars", MSGcolor.blue, OSTarget.Main);
                break;
            case "', cannot play ShopSequence":
                // The text printed is the same as the label at the "NOTFOUND" case, but it is only
                // displayed. It is not dispatched back through this switch, so no branch ever
                // re-enters another.
                MSG.AffMultiple_OnCurrent("NOTFOUND", MSGcolor.red, OSTarget.Secondary);
                break;
            case "inserer":
            case " in ":
                MSG.AffMultiple_OnCurrent("CardsLayer", MSGcolor.blue, OSTarget.Main);
                break;
            case "cannotSaveWhileBootShutdown":
            case "searchLoop ended: ":
                MSG.AffMultiple_OnCurrent("holdOnComing", MSGcolor.red, OSTarget.Secondary);
                break;
            case "dataRgba":
            case " set RecoverStatus":
                MSG.AffMultiple_OnCurrent("notAddedToList", MSGcolor.red, OSTarget.Main);
                break;
            case "unknownVirtualBuild":
            case "visorbearer":
                MSG.AffMultiple_OnCurrent("virtlisteREMOVING ", MSGcolor.blue, OSTarget.Main);
                break;
            case "burning":
            case "OnCapturedBySupersmoker":
                MSG.AffMultiple_OnCurrent("ZoomedMode", MSGcolor.blue, OSTarget.Main);
                break;
            case "overboard":
            case "nativehen":
            case "trying to tp replikaGuide to empty destination":
                MSG.AffMultiple_OnCurrent("to", MSGcolor.blue, OSTarget.Secondary);
                break;
            // This label ends with a newline character, so it matches only input that contains it.
            // A cmd made of just a newline goes to its own case further down.
            case "%\n":
            case "devirt":
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                break;
            case "reorder":
            case "(P3) Issue on CombatSceneTurnStep1 ":
                // This prints "erreurCoord" as text. Typing "erreurCoord" itself selects a
                // different case, with a red Main message.
                MSG.AffMultiple_OnCurrent("erreurCoord", MSGcolor.blue, OSTarget.Secondary);
                break;
            // No message is shown here. When Skidbladnir.instance.CanRunCommand() returns true,
            // the method returns true with no visible output from this method.
            case "tarentule":
                if(!IFSCL.Skid.Skidbladnir.instance.CanRunCommand()) {
                    // This is the second of the two places that report rejection to the caller.
                    returnvalue = false;
                }
                break;
            case "isEnRoute":
                MSG.AffMultiple_OnCurrent("propulsionEnabled", MSGcolor.red, OSTarget.Main);
                break;
            case "tunnelSectorShort":
                MSG.AffMultiple_OnCurrent("total ", MSGcolor.blue, OSTarget.Main);
                break;
            case "_DissolveWhite":
                MSG.AffMultiple_OnCurrent("headingToScanners", MSGcolor.red, OSTarget.Secondary);
                break;
            // This label prints "[X]" to Secondary, the same output as the "SUPERC/ Fade_Lights "
            // case, so two unrelated inputs cannot be told apart by what they display.
            case "The argument must be from 0 to 0x10FFFF.":
                MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "reset":
                MSG.AffMultiple_OnCurrent("needTheOtherLGAffected", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "</color>":
                MSG.AffMultiple_OnCurrent("day", MSGcolor.red, OSTarget.Secondary);
                break;
            case "DisplayFooter":
                MSG.AffMultiple_OnCurrent("entrerT", MSGcolor.red, OSTarget.Secondary);
                break;
            case "CarreauVoid":
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Secondary);
                break;
            case "OnBootUpSequence cut off":
                MSG.AffMultiple_OnCurrent("EnableMaze: ", MSGcolor.red, OSTarget.Secondary);
                break;
            case "submitValue: ":
                MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.Main);
                break;
            case "Holo3D_transporter":
                MSG.AffMultiple_OnCurrent("cannotSaveWhileFdUsed", MSGcolor.blue, OSTarget.Secondary);
                break;
            // The single-character labels "C", "R", "r" and "1" each match only that exact
            // character, with no surrounding spaces.
            case "C":
                MSG.AffMultiple_OnCurrent("euphonia", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "hololine":
                MSG.AffMultiple_OnCurrent("mainLight Not Found", MSGcolor.red, OSTarget.Secondary);
                break;
            case "letter":
                MSG.AffMultiple_OnCurrent("8", MSGcolor.red, OSTarget.Main);
                break;
            case "', cannot play '":
                MSG.AffMultiple_OnCurrent("procDevirtImpo", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "fermetureIndispo":
                MSG.AffMultiple_OnCurrent("time scale is at 0 - issue on last save", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "green_1":
                MSG.AffMultiple_OnCurrent("#D9AA8C", MSGcolor.red, OSTarget.Secondary);
                break;
            case "_Contrast":
                MSG.AffMultiple_OnCurrent("-------------------------------All Actions are loaded-------------------------------", MSGcolor.blue, OSTarget.Secondary);
                break;
            case ")":
                MSG.AffMultiple_OnCurrent("...but couldn't find a current chair", MSGcolor.red, OSTarget.Main);
                break;
            // Typing "indispo" lands here and prints elevatorMoving. This differs from the earlier
            // case that merely outputs "indispo".
            case "indispo":
                MSG.AffMultiple_OnCurrent("elevatorMoving", MSGcolor.red, OSTarget.Secondary);
                break;
            case "PLAY SHUTDOWN INTERFACE SOUND - SC":
                MSG.AffMultiple_OnCurrent("\nEXCHANGE = ", MSGcolor.blue, OSTarget.Main);
                break;
            case "annexeCarteOpen":
                MSG.AffMultiple_OnCurrent("createVehicle", MSGcolor.blue, OSTarget.Main);
                break;
            case " not yet supported":
                MSG.AffMultiple_OnCurrent("navskidS", MSGcolor.red, OSTarget.Main);
                break;
            case "inhibitorLink":
                MSG.AffMultiple_OnCurrent("jerémie", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "GameSceneData.instance is NULL, can't load battleActionList":
                MSG.AffMultiple_OnCurrent("Eliot", MSGcolor.red, OSTarget.Main);
                break;
            case "buildCode":
                MSG.AffMultiple_OnCurrent("showOptionsInStudy", MSGcolor.blue, OSTarget.Main);
                break;
            case "krabe":
                MSG.AffMultiple_OnCurrent("tour", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "<color=cyan>----------transReduceFrontiere------------</color>":
                MSG.AffMultiple_OnCurrent("cipheringThis", MSGcolor.red, OSTarget.Main);
                break;
            case "ulrich":
                MSG.AffMultiple_OnCurrent("ALT + SHIFT", MSGcolor.red, OSTarget.Secondary);
                break;
            case "IFSCL.Programs.Actions":
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
                break;
            case "OnPorteCoulissante_CloseDoorEnded":
                MSG.AffMultiple_OnCurrent("CameraBrain.instance.latestCamLocation = ", MSGcolor.red, OSTarget.Secondary);
                break;
            // "erreurCoord" as input yields a red Main message, while the earlier diary branch and
            // the "reorder" case only display the key.
            case "erreurCoord":
                MSG.AffMultiple_OnCurrent("cannot play cutscene without specified container", MSGcolor.red, OSTarget.Main);
                break;
            case "1":
                MSG.AffMultiple_OnCurrent("sub", MSGcolor.red, OSTarget.Secondary);
                break;
            // A cmd of a single space is distinct from the empty string and from " - ", each of
            // which has its own branch.
            case " ":
                MSG.AffMultiple_OnCurrent("displayMode", MSGcolor.blue, OSTarget.Secondary);
                break;
            // Only a cmd that is exactly one newline character matches here.
            case "\n":
                MSG.AffMultiple_OnCurrent("Shaders/Shift/SpriteColorShiftRadial", MSGcolor.red, OSTarget.Secondary);
                break;
            case "{0:0000}":
                MSG.AffMultiple_OnCurrent("clothesFuture", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "r":
                MSG.AffMultiple_OnCurrent("journalfranz", MSGcolor.blue, OSTarget.Main);
                break;
            case "SUPERC/ Fade_Lights ":
                MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "error on calling 'OnCloseStarted' for ":
                MSG.AffMultiple_OnCurrent("prion", MSGcolor.red, OSTarget.Secondary);
                break;
            case "sectorIsMutating":
                MSG.AffMultiple_OnCurrent("SwimmingPool", MSGcolor.red, OSTarget.Main);
                break;
            case "PRE_LOAD - ChapterConfig":
                MSG.AffMultiple_OnCurrent("MouseLook set to TRUE", MSGcolor.red, OSTarget.Secondary);
                break;
            case "MACRO CONFIGURER ":
                MSG.AffMultiple_OnCurrent("root motion IS mandatory on this (not the parent animator, attention) to avoid skidmodel rotation being forced on overallObject layer (the simple presence of anims that are not called is already affecting rotation", MSGcolor.red, OSTarget.Main);
                break;
            // The label " at " needs both surrounding spaces, so "at" alone falls to default.
            case " at ":
                MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.Main);
                break;
            case "SetAutoPilot : ":
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                break;
            case "Turn to TPSCursor":
                MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.Main);
                break;
            case "Shaders/Dissolve/SpriteColorDissolveBorderTextureHardMix":
                MSG.AffMultiple_OnCurrent(" - ", MSGcolor.red, OSTarget.Main);
                break;
            case "NotificationOutput":
                MSG.AffMultiple_OnCurrent(" HasWalkablePathUnderneath so TryEnableAI", MSGcolor.red, OSTarget.Main);
                break;
            case "KillWindowTweenVirtualShell":
                MSG.AffMultiple_OnCurrent("dispo", MSGcolor.blue, OSTarget.Main);
                break;
            case "_GreenShiftX":
                MSG.AffMultiple_OnCurrent("virtFondLyokoSectorSet_anm", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "overrideAnimator of ":
                MSG.AffMultiple_OnCurrent("storyModeMain", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "phoneJeremy":
                MSG.AffMultiple_OnCurrent("ResultsScene", MSGcolor.red, OSTarget.Main);
                break;
            case " not found":
                MSG.AffMultiple_OnCurrent("AfterScan should be called", MSGcolor.blue, OSTarget.Main);
                break;
            case "dangerLevel_":
                MSG.AffMultiple_OnCurrent("loadChapter", MSGcolor.blue, OSTarget.Main);
                break;
            case "#BCBCBC":
                MSG.AffMultiple_OnCurrent("legende", MSGcolor.red, OSTarget.Main);
                break;
            // This label is matched literally, placeholders included. No time values are read from
            // cmd.
            case "{0}\n{1:00}:{2:00}:{3:00}":
                MSG.AffMultiple_OnCurrent(" n'est plus bloqué par sa confusion pour ce combat", MSGcolor.red, OSTarget.Main);
                break;
            case "carteGraph_distributeEnd":
                MSG.AffMultiple_OnCurrent("open", MSGcolor.blue, OSTarget.Secondary);
                break;
            case "helmetshrike":
                MSG.AffMultiple_OnCurrent("_RampRedIdx", MSGcolor.red, OSTarget.Secondary);
                break;
            case "arriveMinutes":
                MSG.AffMultiple_OnCurrent(" should collide against nothing", MSGcolor.red, OSTarget.Secondary);
                break;
            case "XanaInitialisation":
                MSG.AffMultiple_OnCurrent(", ", MSGcolor.blue, OSTarget.Secondary);
                break;
            // Unmatched input prints nothing and leaves returnvalue true, so the caller sees the
            // same result for unknown text as for a handled command.
            default:
                break;
        }
        // This is the only return point. Every branch breaks out of the switch to reach it, which
        // keeps the result in one variable.
        return returnvalue;
    }
}
}
