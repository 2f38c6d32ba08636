/*
 * Routes typed console commands for the elevator program through four static handlers that share
 * one pattern. Each gets the split command (cmdValues holds every token, cutDebut the head,
 * cutValeur0 and cutValeur1 the first two arguments) and first checks
 * ProgramsF.IsUsingScOrBranchedLp. If the head matches its own word set, it looks up the
 * PrgElevator for the OS that Pupitre reports in use, lets OnCmd_MinMax claim the command, and
 * then applies a story-progress block. It then dispatches on token count: one token, two tokens by
 * first argument, or three tokens by both arguments. The shared Elevator3D.Instance pressure and
 * hack flags block every two- and three-token action.
 */
using UnityEngine;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public partial class PrgElevatorCMD : MonoBehaviour
    {
        /// <summary>
        /// Handles the first head set. The bool it returns goes back to the caller: true on
        /// OnCmd_MinMax handling, ExecuteOrClose, the not-open notice and most actions; false on
        /// the gate, the story block, the Xana block and unmatched input.
        /// </summary>
        public static bool OnCommand_PrgElevator(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Gate checked before anything else, so no program lookup or message happens when it
            // fails; the caller just gets false.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            // Only three head strings enter the handler. Any other head skips the block and
            // reaches the final return false, so this method ignores it.
            switch (cutDebut)
            {
                case "macrocodeRulesExceptions":
                case " écarte arrivée, il tombe au même endroit que ":
                case "\n":
                    {
                        // The program is looked up fresh on every call by the currently used OS,
                        // so the same command acts on whichever console's PrgElevator is active at
                        // that moment.
                        PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                        // OnCmd_MinMax gets the first argument and the token count before any
                        // dispatch; when it reports true, the command counts as done and nothing
                        // below runs.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }
                        // Because this check comes before the length switch, a found
                        // replikaMonsterSpot secret turns every form of the command into the
                        // covIntrus anomaly, even the bare one-token form.
                        if (StoryConstantList.GetSecret(StoryConstantType.replikaMonsterSpot).IsFound())
                        {
                            prg.CompositeAnomaly(AnomalyString.covIntrus);
                            return false;
                        }
                        // Length counts the head too, so a head with one argument has length 2.
                        // Lengths outside 1 to 3 match no case and reach the break below, giving
                        // false.
                        switch (cmdValues.Length)
                        {
                            // Bare head with no arguments: the program decides through
                            // ExecuteOrClose and the call reports success.
                            case 1:
                                prg.ExecuteOrClose();
                                return true;

                            case 2:
                                // Two-token actions need the program open; IsOpen receives true
                                // here. When it is not open, control drops past this block to
                                // NotifyProgramNotOpen.
                                if (prg.IsOpen(true))
                                {
                                    // Either Elevator3D flag blocks every two-token action, and
                                    // the HoldingCase anomaly is shown on OSTarget.oneCourt
                                    // instead; the flags belong to the shared Elevator3D
                                    // singleton, not to prg.
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        PrgAnomaly.DisplayAnomaly("HoldingCase", true, OSTarget.oneCourt);
                                        return false;
                                    }
                                    // A C# string switch compares exactly and is case-sensitive,
                                    // so a first argument differing only in case or spacing falls
                                    // to the default message.
                                    switch (cutValeur0)
                                    {
                                        case "xanafied":
                                        case "pipit":
                                        case " / ":
                                            {
                                                // Any of the three listed words sends the elevator
                                                // toward floor value 5 through GotoElevator.
                                                prg.GotoElevator(5);
                                                return true;
                                            }
                                        case "SetSpeed at 1":
                                        case "gardien non détruit par le fenleren car il utilise son pouvoir":
                                        case "OnBootUpSequence coupée en cours de route":
                                            {
                                                // LockPassage is given 1 here, while the other
                                                // handlers' variants pass their own values.
                                                prg.LockPassage(1);
                                                return true;
                                            }
                                        case "mater":
                                        case "SetUnderXanaPressure : ":
                                        case "Damaged":
                                        case "elevator2D_locking":
                                        case "<color=orange>---------SET-tab ":
                                            {
                                                // Five different first arguments all map to the same
                                                // SetSpeedLevel(1) call.
                                                prg.SetSpeedLevel(1);
                                                return true;
                                            }
                                        case "call/":
                                            {
                                                prg.LockFromCommand();
                                                return true;
                                            }
                                        // An empty first argument and a single space both map to
                                        // SetDirection(0), and the handler then returns false even
                                        // though an action ran.
                                        case "":
                                        case " ":
                                            {
                                                prg.SetDirection(0);
                                                return false;
                                            }
                                        case "debutFermetureLabyrinthe_p1":
                                            {
                                                // CancelMovement runs, but this branch also reports
                                                // false to the caller.
                                                prg.CancelMovement();
                                                return false;
                                            }
                                        default:
                                            {
                                                // Unrecognized first argument: a red text line goes
                                                // to the program's own osTarget rather than to a
                                                // fixed OS target.
                                                MSG.AffMultiple("garage skid exists, so we dock the skid back to it", prg.osTarget, MSGcolor.red);
                                                return false;
                                            }
                                    }
                                }
                                // Reached only when IsOpen(true) was false, because every path
                                // inside the open branch returns.
                                GestionnaireProcedures.NotifyProgramNotOpen();
                                return true;

                            case 3:
                                // Three-token form checks openness with IsOpen(false), unlike the
                                // two-token form above.
                                if (prg.IsOpen(false))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // Under Xana pressure or hack the XanaSigleRotationSpeed
                                        // anomaly is shown and the call still returns true.
                                        PrgAnomaly.DisplayAnomaly("XanaSigleRotationSpeed", true, OSTarget.oneCourt);
                                        return true;
                                    }
                                    // Only two first arguments have sub-commands. Any other word
                                    // leaves this switch without returning and falls through to
                                    // NotifyProgramNotReady. For example, head plus "up" plus "x"
                                    // gives length 3, matches no case here, and ends with that
                                    // notice and false.
                                    switch (cutValeur0)
                                    {
                                        case "towerNeutralDetected":
                                        case "down":
                                            {
                                                // The second argument picks the direction of a
                                                // single step: one word calls StepUp, another
                                                // StepDown, and anything else prints a red message.
                                                switch (cutValeur1)
                                                {
                                                    case "eider":
                                                        {
                                                            prg.StepUp();
                                                            return true;
                                                        }
                                                    case "connectionEstablished":
                                                        {
                                                            prg.StepDown();
                                                            return true;
                                                        }
                                                    default:
                                                        {
                                                            MSG.AffMultiple("waitingAgendaIdle", prg.osTarget, MSGcolor.red);
                                                            return false;
                                                        }
                                                }
                                            }
                                    }
                                }
                                // Shared exit for a closed program and for an unmatched first
                                // argument in the three-token form.
                                GestionnaireProcedures.NotifyProgramNotReady();
                                return false;
                        }
                        // Reached only for token counts other than 1, 2 or 3, since every listed
                        // case returns.
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Second handler with its own head set, story block and action mapping. Here a true from
        /// OnCmd_MinMax makes the method return false, and the not-open notice returns true.
        /// </summary>
        public static bool OnCommand_TryElevatorAP(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Same gate as the other handlers; failing it returns false with no side effects.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            switch (cutDebut)
            {
                case "":
                case "open":
                case "TotalATT_EnemyGuides ":
                    {
                        // Program is resolved for the OS in use at call time, as in the other
                        // handlers.
                        PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                        // If OnCmd_MinMax claims the command, this handler stops and reports
                        // false.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return false;
                        }
                        // Once the setElevatorPassLocked constant is unlocked, every token count
                        // is refused with the UsePlayerPWclose anomaly.
                        if (StoryConstantList.GetConstant(StoryConstantType.setElevatorPassLocked).IsUnlocked())
                        {
                            prg.CompositeAnomaly(AnomalyString.UsePlayerPWclose);
                            return false;
                        }
                        switch (cmdValues.Length)
                        {
                            // One token runs ExecuteOrClose and reports true.
                            case 1:
                                prg.ExecuteOrClose();
                                return true;

                            case 2:
                                // IsOpen(true) guards the two-token actions; a closed program
                                // leads to NotifyProgramUnavailable.
                                if (prg.IsOpen(true))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // The blocked case here writes its anomaly to
                                        // OSTarget.AllGPUOS instead of to the single oneCourt
                                        // target, and it returns true.
                                        PrgAnomaly.WriteAnomaly("\n", true, OSTarget.AllGPUOS);
                                        return true;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "":
                                        case "_trueOrFakeBuildCode2":
                                        case "selected":
                                            {
                                                // Three first arguments, including an empty token,
                                                // select floor value 1, and the call reports false.
                                                prg.SelectFloor(1);
                                                return false;
                                            }
                                        case "stop":
                                        case "voice":
                                        case ")":
                                        case "replikaMonsterSpot":
                                            {
                                                // Four words map to LockPassage(0).
                                                prg.LockPassage(0);
                                                return false;
                                            }
                                        case "clone":
                                        case "incorrectValue":
                                        case " has terrainSurvol component so should have the same named layer mask":
                                        case "_":
                                            {
                                                // Four words map to SetDoorState(6).
                                                prg.SetDoorState(6);
                                                return false;
                                            }
                                        case "aelita":
                                        case "missing implementation for OperateDefcon":
                                        case "GAIN AP POUR ":
                                        case "sphereHopper_Disappear":
                                        case "es":
                                            {
                                                // Five words map to SetMode(7).
                                                prg.SetMode(7);
                                                return false;
                                            }
                                        case "h":
                                            {
                                                prg.LockFromCommand();
                                                return false;
                                            }
                                        case "MasterCodeIdle":
                                            {
                                                // CancelMovement is the only two-token action in
                                                // this handler that reports true.
                                                prg.CancelMovement();
                                                return true;
                                            }
                                        default:
                                            {
                                                // Unmatched first argument prints an empty yellow
                                                // line to prg.osTarget and returns false.
                                                MSG.Aff("", prg.osTarget, MSGcolor.yellow);
                                                return false;
                                            }
                                    }
                                }
                                // Reached only when the program was not open, since every branch
                                // inside returns.
                                GestionnaireProcedures.NotifyProgramUnavailable();
                                return true;

                            case 3:
                                // Three-token form also uses IsOpen(true) in this handler.
                                if (prg.IsOpen(true))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // Under Xana pressure or hack, ExecutionSentence is called
                                        // on oneCourt and the handler reports true.
                                        PrgAnomaly.ExecutionSentence("UserReportingClient.SendUserReport", true, OSTarget.oneCourt);
                                        return true;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "...":
                                        case "\n":
                                            {
                                                // The second argument chooses between SaveState,
                                                // which reports false, and RestoreState, which
                                                // reports true. Any other value shows an orange
                                                // message and reports true.
                                                switch (cutValeur1)
                                                {
                                                    case "megatank":
                                                        {
                                                            prg.SaveState();
                                                            return false;
                                                        }
                                                    case "END\n":
                                                        {
                                                            prg.RestoreState();
                                                            return true;
                                                        }
                                                    default:
                                                        {
                                                            MSG.AffMultiple("saveInfo", prg.osTarget, MSGcolor.orange);
                                                            return true;
                                                        }
                                                }
                                            }
                                    }
                                }
                                // Shared exit for a closed program and for a first argument that
                                // matches neither sub-command word, returning false.
                                GestionnaireProcedures.NotifyProgramLocked();
                                return false;
                        }
                        // Only token counts other than 1, 2 or 3 get here.
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Third handler variant. Its gate failure, unmatched head and unknown token counts all
        /// return true, and both of its open checks pass false to IsOpen.
        /// </summary>
        public static bool OnCommand_PrgElevator_beta(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Unlike the first two handlers, a failed gate returns true here.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }
            switch (cutDebut)
            {
                case "7":
                case "avancer":
                case "meduse":
                    {
                        // Program lookup follows the OS currently in use, as elsewhere.
                        PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                        // A true from OnCmd_MinMax ends the call with true.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }
                        // Once setElevatorPassLocked is reached, every token count is blocked with
                        // the aelita anomaly and false.
                        if (StoryConstantList.GetStoryConstant(StoryConstantType.setElevatorPassLocked).IsReached())
                        {
                            prg.CompositeAnomaly(AnomalyString.aelita);
                            return false;
                        }
                        switch (cmdValues.Length)
                        {
                            // Bare head runs ExecuteOrClose and returns true.
                            case 1:
                                prg.ExecuteOrClose();
                                return true;

                            case 2:
                                // Two-token actions require IsOpen(false); a closed program leads
                                // to NotifyProgramInactive and false.
                                if (prg.IsOpen(false))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // Blocked case shows an anomaly with an empty text on
                                        // oneCourt and returns false.
                                        PrgAnomaly.ShowAnomaly("", false, OSTarget.oneCourt);
                                        return false;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "hopperStateAppear":
                                        case "KILL LG INSIDE NAVSKID TEST 2":
                                        case "taldalor":
                                            {
                                                // Three words set passage mode 0.
                                                prg.SetPassageMode(0);
                                                return false;
                                            }
                                        case "MEGELLUS":
                                        case "cannotDockToDamagedTower":
                                        case "territoireVmap":
                                        case "skybox_":
                                            {
                                                // Four words map to LockPassage(0), the same call
                                                // that the second handler's stop-like words make.
                                                prg.LockPassage(0);
                                                return false;
                                            }
                                        case "<color=red>TEMP</color> ":
                                        case "indispo":
                                        case " cannot receive dnaState of type ":
                                        case "erreurCoord":
                                            {
                                                // Four words set mode 3; this is one of the few
                                                // two-token actions here that returns true.
                                                prg.SetMode(3);
                                                return true;
                                            }
                                        case "":
                                        case "_OutlinePower":
                                        case "_":
                                        case "pt":
                                        case "web":
                                            {
                                                // Five words, including the empty token and the
                                                // underscore, all select floor value 3.
                                                prg.SelectFloor(3);
                                                return false;
                                            }
                                        case "wayTowerRoad":
                                            {
                                                // ResetPosition runs for a single exact word.
                                                prg.ResetPosition();
                                                return false;
                                            }
                                        case " (":
                                            {
                                                // ReleaseLock runs for a single exact word.
                                                prg.ReleaseLock();
                                                return false;
                                            }
                                        default:
                                            {
                                                // Unmatched first argument prints a cyan message and
                                                // still returns true.
                                                MSG.Aff("compilationSuccessful", prg.osTarget, MSGcolor.cyan);
                                                return true;
                                            }
                                    }
                                }
                                GestionnaireProcedures.NotifyProgramInactive();
                                return false;

                            case 3:
                                // Three-token form repeats IsOpen(false).
                                if (prg.IsOpen(false))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // Blocked three-token case shows its anomaly and returns
                                        // true, the opposite of the two-token blocked case above.
                                        PrgAnomaly.ShowAnomaly("odd", false, OSTarget.oneCourt);
                                        return true;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "SfxRealworld":
                                        case "LW not fully recognized as LyokoWarrior":
                                            {
                                                // Second argument picks TriggerSfx or
                                                // ConfirmArrival; both report false, as does the
                                                // grey fallback message.
                                                switch (cutValeur1)
                                                {
                                                    case "SFX":
                                                        {
                                                            prg.TriggerSfx();
                                                            return false;
                                                        }
                                                    case ", now set to be: ":
                                                        {
                                                            prg.ConfirmArrival();
                                                            return false;
                                                        }
                                                    default:
                                                        {
                                                            MSG.Aff("darter", prg.osTarget, MSGcolor.grey);
                                                            return false;
                                                        }
                                                }
                                            }
                                    }
                                }
                                // Closed program or unmatched first argument ends here with
                                // NotifyProgramBusy and true.
                                GestionnaireProcedures.NotifyProgramBusy();
                                return true;
                        }
                        // Only unusual token counts reach this break, which leads to the final
                        // return true.
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Fourth handler variant. It gates on the elevatorHacked secret being validated, uses
        /// IsOpen(true) for both argument forms, and returns false for a bare one-token command.
        /// </summary>
        public static bool OnCommand_PrgElevator_gamma(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // A failed gate returns true in this handler.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }
            switch (cutDebut)
            {
                case "Cutscene // CallFadeOut_AndStop_FromMarker on ":
                case "sub":
                case "maze":
                    {
                        // Same per-call lookup of the PrgElevator for the OS in use.
                        PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                        // A command claimed by OnCmd_MinMax returns true.
                        if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        {
                            return true;
                        }
                        // A validated elevatorHacked secret blocks all token counts with the
                        // elevatorBlocked anomaly and returns true.
                        if (StoryConstantList.GetSecret(StoryConstantType.elevatorHacked).IsValidated())
                        {
                            prg.CompositeAnomaly(AnomalyString.elevatorBlocked);
                            return true;
                        }
                        switch (cmdValues.Length)
                        {
                            case 1:
                                // ExecuteOrClose still runs for the bare head, but this handler
                                // reports false afterwards.
                                prg.ExecuteOrClose();
                                return false;

                            case 2:
                                // Two-token actions need IsOpen(true); otherwise NotifyProgramIdle
                                // runs and true is returned.
                                if (prg.IsOpen(true))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // Blocked two-token case calls ExecutionSentence with an
                                        // empty text on AllGPUOS and returns false.
                                        PrgAnomaly.ExecutionSentence("", true, OSTarget.AllGPUOS);
                                        return false;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "TryConnexionObligatoire_et_Directe ":
                                        case "BattleGuide ":
                                        case ") in ":
                                            {
                                                // Three words set target 0 and report true.
                                                prg.SetTarget(0);
                                                return true;
                                            }
                                        case " already set":
                                        case "_":
                                        case "shuttingCombinedTower":
                                        case "</mark>":
                                            {
                                                // Four words map to LockPassage(1).
                                                prg.LockPassage(1);
                                                return false;
                                            }
                                        case "":
                                        case "garageskid":
                                            {
                                                // An empty token or one exact word sets passage mode
                                                // 6.
                                                prg.SetPassageMode(6);
                                                return false;
                                            }
                                        case "Monitor":
                                        case " 10 & 180 ":
                                        case "Player":
                                        case "kiskadee":
                                            {
                                                // Four words set speed level 0.
                                                prg.SetSpeedLevel(0);
                                                return false;
                                            }
                                        case " which is falling":
                                            {
                                                // LockFromCommand reports true in this handler,
                                                // while the first handler's equivalent also returns
                                                // true and the second's returns false.
                                                prg.LockFromCommand();
                                                return true;
                                            }
                                        case "asNavskid":
                                            {
                                                // ReleaseLock runs for a single exact word and
                                                // reports false.
                                                prg.ReleaseLock();
                                                return false;
                                            }
                                        default:
                                            {
                                                // Unmatched first argument prints a blue message and
                                                // returns false.
                                                MSG.Aff("cannot escape on cutscene, question is displayed", prg.osTarget, MSGcolor.blue);
                                                return false;
                                            }
                                    }
                                }
                                GestionnaireProcedures.NotifyProgramIdle();
                                return true;

                            case 3:
                                // The three-token form also requires IsOpen(true).
                                if (prg.IsOpen(true))
                                {
                                    if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack)
                                    {
                                        // Blocked three-token case writes an anomaly on oneCourt
                                        // and returns false.
                                        PrgAnomaly.WriteAnomaly("AP_PV_AnimBitmap_33", false, OSTarget.oneCourt);
                                        return false;
                                    }
                                    switch (cutValeur0)
                                    {
                                        case "Fx_EnterHub_Prefab":
                                        case "prepare":
                                            {
                                                // The second argument picks CallOpenFromCommand or
                                                // ConfirmArrival, both reporting true; any other
                                                // value prints a green message and reports false.
                                                switch (cutValeur1)
                                                {
                                                    case "{0:0000} | {1:0000}":
                                                        {
                                                            prg.CallOpenFromCommand();
                                                            return true;
                                                        }
                                                    case " called before it got fully spawned":
                                                        {
                                                            prg.ConfirmArrival();
                                                            return true;
                                                        }
                                                    default:
                                                        {
                                                            MSG.AffMultiple("SetInstalling: true", prg.osTarget, MSGcolor.green);
                                                            return false;
                                                        }
                                                }
                                            }
                                    }
                                }
                                // Closed program or an unmatched first argument in the three-token
                                // form ends with NotifyProgramHidden and false.
                                GestionnaireProcedures.NotifyProgramHidden();
                                return false;
                        }
                        // Only token counts other than 1, 2 or 3 reach this break and the final
                        // return false.
                        break;
                    }
            }
            return false;
        }
    }
}
