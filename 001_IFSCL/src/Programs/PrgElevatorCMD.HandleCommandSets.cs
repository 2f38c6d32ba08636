/*
 * Four static handlers that each try to run a typed elevator command against the PrgElevator of
 * the OS currently in use. Every handler follows the same pipeline: leave unless
 * ProgramsF.IsUsingScOrBranchedLp holds, match the command head cutDebut against a small set of
 * accepted words, fetch the elevator program, let OnCmd_MinMax take the command, then check a
 * story constant that blocks the elevator with an anomaly. After that the number of arguments
 * picks a path: ExecuteOrClose, a one-word switch on cutValeur0, or a two-word form built from
 * cutValeur0 and cutValeur1. While Elevator3D is under Xana pressure or hack, each open-state
 * branch calls PrgAnomaly.ExecutionSentence instead of acting. The boolean returned differs by
 * handler and by branch, so its meaning must be read from the specific branch.
 */
using System;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgElevatorCMD : MonoBehaviour
    {
        /// <summary>
        /// Accepts three head words. With no arguments it calls ExecuteOrClose, with one it needs
        /// IsOpen(true), with two it needs IsOpen(false), and with more than two it returns false
        /// silently.
        /// </summary>
        public static bool HandleCommandSet1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // This gate runs before the head is compared, so when it fails the handler returns
            // false whatever was typed.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            // The nested negations let the head through if it equals any one of the three strings.
            // Anything else returns false before the elevator is looked up.
            if (!(cutDebut == "jeremy") && !(cutDebut == "skidbladnir"))
            {
                if (!(cutDebut == ") | on calling, card was face visible = "))
                {
                    return false;
                }
            }
            // The lookup result is dereferenced directly, so an elevator program must exist for
            // the current OS before this handler is called.
            PrgElevator prgElevator = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            // OnCmd_MinMax gets the first argument and the argument count. If it reports true, the
            // handler stops with true before the story constant or the argument switch are
            // reached.
            if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // When this constant is set, the anomaly is shown and true is returned without looking
            // at the arguments.
            if (StoryConstantList.GetConstant(StoryConstantType.scienceTelescopeBroken).ComputeAlwaysBoolean())
            {
                prgElevator.CompositeAnomaly(AnomalyString.Common_cosGeneral_Dead);
                return true;
            }
            // Dispatch on count: 0 goes to the else branch, 1 goes to the single-word switch, 2
            // goes to the two-word form, and any other count returns false.
            int num = cmdValues.Length;
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        return false;
                    }
                    if (prgElevator.IsOpen(false))
                    {
                        // The Xana check comes after the open check. If the elevator is closed,
                        // the two-word form reaches MSG_err_elevatorWrongArgs even under pressure.
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.ExecutionSentence("nuclear", true, OSTarget.terminalOS);
                            return false;
                        }
                        // Only these two first words are accepted. The second word then chooses
                        // between open and close. An unknown second word prints a message and
                        // returns false. An unknown first word leaves the if and reaches the
                        // wrong-args message below.
                        if (cutValeur0 == "pink" || cutValeur0 == "world")
                        {
                            if (cutValeur1 == "krabe")
                            {
                                prgElevator.CallOpenFromCommand();
                                return true;
                            }
                            if (cutValeur1 == "carthage")
                            {
                                prgElevator.CallCloseFromCommand();
                                return true;
                            }
                            MSG.Aff("ascenseur7_2", prgElevator.osTarget, MSGcolor.yellow);
                            return false;
                        }
                    }
                    // Reached both when IsOpen(false) fails and when the first word is not one of
                    // the accepted pair.
                    GestionnaireProcedures.MSG_err_elevatorWrongArgs();
                    return false;
                }
                if (prgElevator.IsOpen(true))
                {
                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                    {
                        PrgAnomaly.ExecutionSentence("EnablePauseAndFreeze", false, OSTarget.terminalOS);
                        return false;
                    }
                    // Each case group ends in a return, so nothing falls through. An empty first
                    // argument matches the "" case and goes to floor 1.
                    switch (cutValeur0)
                    {
                        case "":
                        case "retrieve":
                        case "auto confirm":
                            prgElevator.GoToFloor(1);
                            return true;
                        case " / activated=":
                        case "Cutscene // OnPlayableDirectorEnded: Unknown container":
                        case "grassquit":
                        case "HARD":
                            prgElevator.StackMoveCallCmd(0);
                            return true;
                        case "weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null":
                        case "Memory.TotalReservedMemoryInBytes":
                        case "decryptCase_Init":
                        case " ":
                            prgElevator.ShowHelpPage(6);
                            return false;
                        case "LOAD ITEM of UUID ":
                        case "DISPLAY CONFIRM SET TO ":
                        case "cubeReseau":
                        case "Turn to InterfaceCursor":
                        case "energyStats.ini":
                            prgElevator.StackOpenCallCmd(3);
                            return true;
                        case "$presetDefault":
                            prgElevator.LockFromCommand();
                            return true;
                        case "ImpoTransporteur":
                            prgElevator.UnlockFromCommand();
                            return true;
                    }
                    // An unmatched single word still returns true after printing this message.
                    MSG.Aff("terreTourneWhiteAnim", prgElevator.osTarget, MSGcolor.grey);
                    return true;
                }
                GestionnaireProcedures.MSG_err_elevatorNotOpen();
                return false;
            }
            else
            {
                // With zero arguments ExecuteOrClose runs, but the handler still returns false.
                prgElevator.ExecuteOrClose();
                return false;
            }
        }

        /// <summary>
        /// Same pipeline as HandleCommandSet1, but here a failed OS gate returns true and not
        /// false. The lock constant is read with ComputeEveryFrameBoolean, and a hit returns false.
        /// </summary>
        public static bool HandleCommandSet2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }
            if (!(cutDebut == "ch_") && !(cutDebut == "_ColorNewFresnel") && !(cutDebut == " "))
            {
                return false;
            }
            PrgElevator prgElevator = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            if (StoryConstantList.GetConstant(StoryConstantType.prgElevatorLocked).ComputeEveryFrameBoolean())
            {
                prgElevator.CompositeAnomaly(AnomalyString.Elevator_960);
                return false;
            }
            int num = cmdValues.Length;
            if (num != 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        return false;
                    }
                    // Under Xana this branch returns true. MoveUp and MoveDown return false, and
                    // an unknown second word returns true.
                    if (prgElevator.IsOpen(false))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.ExecutionSentence("keyboardInput_Run", false, OSTarget.terminalOS);
                            return true;
                        }
                        if (cutValeur0 == "MenuScene" || cutValeur0 == "mazeResolved")
                        {
                            if (cutValeur1 == "sector")
                            {
                                prgElevator.MoveUpFromCommand();
                                return false;
                            }
                            if (cutValeur1 == "GraphicsDeviceName")
                            {
                                prgElevator.MoveDownFromCommand();
                                return false;
                            }
                            MSG.Aff("not enough grid positions", prgElevator.osTarget, MSGcolor.red);
                            return true;
                        }
                    }
                    // Shared fallback for a closed elevator and for an unaccepted first word. It
                    // returns true.
                    GestionnaireProcedures.MSG_Script_QuickScene();
                    return true;
                }
                // The open check is written as an early return. For a closed elevator with one
                // word, the handler prints the error and returns false.
                if (!prgElevator.IsOpen(false))
                {
                    GestionnaireProcedures.MSG_err_moreThanTwoOtherObjectsOnPos();
                    return false;
                }
                if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                {
                    PrgAnomaly.ExecutionSentence("TowerInterface", true, OSTarget.terminalOS);
                    return false;
                }
                // The first word is matched here, including the empty string and a single space.
                // The "" group calls StackOpenCallCmd(2) and returns false.
                switch (cutValeur0)
                {
                    case "kongre":
                    case "locatorLargeBarConfirm":
                    case "'":
                        prgElevator.SwitchRefresh(0);
                        return false;
                    case "meteors":
                    case "RTCam_CombatCARDS":
                    case "query_VehicleX_Wo":
                    case "ATCCGC":
                        prgElevator.StackCloseCallCmd(0);
                        return true;
                    case "folder_personalDiary":
                    case "skidbladnir":
                    case "OnGameEvent event ":
                    case " ":
                        prgElevator.GoToFloor(0);
                        return true;
                    case "":
                    case "woodhen":
                    case "s":
                    case "carteglobale":
                        prgElevator.StackOpenCallCmd(2);
                        return false;
                    case "potdecolle":
                        prgElevator.LockFromCommand();
                        return true;
                    case "mais on attends encore":
                        prgElevator.ResetFromCommand();
                        return true;
                }
                // An unmatched word prints this message and returns false, unlike
                // HandleCommandSet1.
                MSG.Aff("programNotCompiledBefore", prgElevator.osTarget, MSGcolor.grey);
                return false;
            }
            else
            {
                // The no-argument path returns true here.
                prgElevator.ExecuteOrClose();
                return true;
            }
        }

        /// <summary>
        /// The argument counts are shifted by one compared with the other sets. One argument runs
        /// ExecuteOrClose, two use the switch, and three use the paired form. For example, zero
        /// arguments fail the checks for 1, 2 and 3 and return false.
        /// </summary>
        public static bool HandleCommandSet3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            if (!(cutDebut == "speciale_"))
            {
                if (!(cutDebut == "waitingForAttack To True"))
                {
                    if (!(cutDebut == "moveToTower_"))
                    {
                        return false;
                    }
                }
            }
            PrgElevator prgElevator = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // The prgClonesLocked constant is what blocks this set. When it is set, the
            // Equip_decodeIssue anomaly is shown and true is returned.
            if (StoryConstantList.GetConstant(StoryConstantType.prgClonesLocked).ComputeAlwaysBoolean())
            {
                prgElevator.CompositeAnomaly(AnomalyString.Equip_decodeIssue);
                return true;
            }
            int num = cmdValues.Length;
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        return false;
                    }
                    // The three-argument form reads only cutValeur0 and cutValeur1, so the third
                    // value is not looked at here.
                    if (prgElevator.IsOpen(true))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.ExecutionSentence("[X]", true, OSTarget.terminalOS);
                            return true;
                        }
                        // The inner if/else chain ends in one shared return true. An unknown
                        // second word prints a red message and still returns true.
                        if (cutValeur0 == "transferV" || cutValeur0 == "<color=red>sheet '")
                        {
                            if (cutValeur1 == "_Interpolation")
                            {
                                prgElevator.OpenDoorsFromCommand();
                            }
                            else if (cutValeur1 == "sansnom")
                            {
                                prgElevator.CloseDoorsFromCommand();
                            }
                            else
                            {
                                MSG.Aff("instance is NULL - SystemWorldCanvas non instancié?", prgElevator.osTarget, MSGcolor.red);
                            }
                            return true;
                        }
                    }
                    // Reached when IsOpen(true) fails or when the first word is not accepted. It
                    // returns false.
                    GestionnaireProcedures.MSG_errCameraCapture();
                    return false;
                }
                if (prgElevator.IsOpen(false))
                {
                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                    {
                        // This branch sends the anomaly sentence to superCalculatorOS, while the
                        // other Xana branches target terminalOS.
                        PrgAnomaly.ExecutionSentence("blocGetMaterCode", false, OSTarget.superCalculatorOS);
                        return false;
                    }
                    // Two separate case groups both call StackOpenCallCmd(0) and return true. The
                    // group that includes the empty string sets target level 8 and returns false.
                    switch (cutValeur0)
                    {
                        case "navskidS":
                        case "accestours":
                        case "carthage":
                            prgElevator.StackOpenCallCmd(0);
                            return true;
                        case "rampant":
                        case "[PROGRAM]":
                        case "SIGNAL onComplete":
                        case "Jump":
                            prgElevator.StackCloseCallCmd(0);
                            return false;
                        case "ParticleSystem.EndUpdateAllInMilliseconds":
                        case "instance is NULL":
                        case "Physics.UpdateBodiesInMilliseconds":
                        case "BattleGuide recyclable":
                            prgElevator.StackOpenCallCmd(0);
                            return true;
                        case "scoter":
                        case "":
                        case "error acting CallSelect ":
                        case "terminalInputHideIdle":
                            prgElevator.SetTargetLevel(8);
                            return false;
                        case "_RebootBlack":
                            prgElevator.RebootFromCommand();
                            return true;
                        case "setup attack target not yet supported for this type of item":
                            prgElevator.StopFromCommand();
                            return false;
                    }
                    // An unmatched word prints this message and returns true.
                    MSG.Aff("propulsionEnabled", prgElevator.osTarget, MSGcolor.orange);
                    return true;
                }
                // Closed elevator with two arguments: a message is shown and true is returned.
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }
            else
            {
                prgElevator.ExecuteOrClose();
                return true;
            }
        }

        /// <summary>
        /// Uses a switch on the argument length instead of nested ifs. Counts 0, 1 and 2 are
        /// handled, and the default returns true with no message. The block here is the
        /// elevatorOutOfOrder constant, tested with IsOn, and a hit returns false.
        /// </summary>
        public static bool HandleCommandSet4(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }
            if (!(cutDebut == " "))
            {
                if (!(cutDebut == "couldn't start coroutine because object disabled"))
                {
                    if (!(cutDebut == "CameraBrain"))
                    {
                        return false;
                    }
                }
            }
            PrgElevator prgElevator = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // The anomaly runs before any argument is inspected, so even a no-argument command is
            // refused while the constant is on.
            if (StoryConstantList.GetConstant(StoryConstantType.elevatorOutOfOrder).IsOn())
            {
                prgElevator.CompositeAnomaly(AnomalyString.Hovercraft_noBarCompositeForceOK);
                return false;
            }
            switch (cmdValues.Length)
            {
                case 0:
                    prgElevator.ExecuteOrClose();
                    return false;
                case 1:
                    // The one-word form needs IsOpen(true), the same as HandleCommandSet1.
                    if (prgElevator.IsOpen(true))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.ExecutionSentence("[WORLDpos] AFTER TeleportToPos (WORLD: ", true, OSTarget.terminalOS);
                            return true;
                        }
                        // Both SetTargetLevel groups return true, and the empty-string case opens
                        // help page 1 and returns false.
                        switch (cutValeur0)
                        {
                            case "incorrectValue":
                            case "rk_mapWorld_":
                            case "aelita":
                                prgElevator.GoToFloor(0);
                                return true;
                            case "_trueOrFakeBuildCodeNum":
                            case " - ":
                            case "purple":
                            case "":
                                prgElevator.ShowHelpPage(1);
                                return false;
                            case "[X]":
                            case "REBOOT/ OnBlackDisappearEnd":
                            case "ContextMusicGroup":
                                prgElevator.SetTargetLevel(4);
                                return true;
                            case "the chars limit must be set to 35, at 50 the following text disappears if 50 chars are added":
                            case "hyperscan":
                            case "Mmater":
                            case "DoLock ":
                                prgElevator.SetTargetLevel(1);
                                return true;
                            case "SNK_Agent_":
                                prgElevator.LockFromCommand();
                                return false;
                            case "-----------------------RAZ CALL (QUICKSCENE) of ":
                                prgElevator.StopFromCommand();
                                return true;
                        }
                        // An unknown word prints this message and returns true.
                        MSG.Aff("terreTourneWhiteAnim", prgElevator.osTarget, MSGcolor.orange);
                        return true;
                    }
                    // Closed elevator with one word: the not-ready message is shown and true is
                    // returned.
                    GestionnaireProcedures.MSG_err_elevatorNotReady();
                    return true;
                case 2:
                    if (prgElevator.IsOpen(false))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.ExecutionSentence("OnOpenSaveWindowDelegate has DELEGATE", false, OSTarget.terminalOS);
                            return false;
                        }
                        // The literal "1" is one of the two accepted first words. Its second word
                        // picks OpenDoors (true) or EmergencyStop (false). Any other second word
                        // prints a message and returns false.
                        if (cutValeur0 == "1" || cutValeur0 == " to ")
                        {
                            if (cutValeur1 == "recapPanelsVisible")
                            {
                                prgElevator.OpenDoorsFromCommand();
                                return true;
                            }
                            if (cutValeur1 == "navskid")
                            {
                                prgElevator.EmergencyStopFromCommand();
                                return false;
                            }
                            MSG.Aff("error_TeamShareA", prgElevator.osTarget, MSGcolor.blue);
                            return false;
                        }
                    }
                    // Shared fallback for a closed elevator and an unaccepted first word. It
                    // returns false.
                    GestionnaireProcedures.MSG_err_elevatorBadTarget();
                    return false;
                // Three or more arguments end here without running anything.
                default:
                    return true;
            }
        }
    }
}
