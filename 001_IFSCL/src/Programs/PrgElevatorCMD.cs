/*
 * Four static command handlers, CMD_0 to CMD_3, share one shape. Each first requires
 * ProgramsF.IsUsingScOrBranchedLp(), then claims a command only when cutDebut equals one of its
 * own three literals, fetches the PrgElevator for the OS the Pupitre reports as in use, and
 * dispatches on how many entries cmdValues holds. Before that dispatch, OnCmd_MinMax gets the
 * first chance at the command, and a story constant can replace it with a composite anomaly.
 * Inside each length case, the elevator's open state decides between acting on the elevator
 * program and starting or ending an embarkation through GestionnaireProcedures, and an Elevator3D
 * under Xana pressure or hack turns any subcommand into a PrgAnomaly call. No state is kept
 * between calls, and each branch returns a fixed literal bool.
 */
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; 


namespace IFSCL.Programs
{
    public partial class PrgElevatorCMD : MonoBehaviour
    {
        /// <summary>
        /// Commandes de mode sur n'importe quelle(s) ligne(s). </summary>
        public static bool CMD_0(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // When the gate fails nothing else is read, so cmdValues and the cut strings are
            // ignored and false comes back.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }

            // cutDebut is compared with exact, case-sensitive string equality. An empty cutDebut
            // is also accepted here, so a command with no leading token reaches the elevator path;
            // any other value skips the block and returns false.
            if (cutDebut == "Platform" ||
                cutDebut == string.Empty ||
                cutDebut == "DestinationComplete")
            {
                // The program instance is looked up by the OS currently in use, so the same
                // command acts on whichever OS is active.
                var prgElevator = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS()); //Order are getted.
                // OnCmd_MinMax runs before the story check and the length switch, so when it
                // reports the command as handled, neither the anomaly nor any elevator action
                // below is reached.
                if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false; //[commonOrder event]
                }

                // With this story constant set, every length of cmdValues is replaced by the
                // supertouretage composite anomaly, because the switch comes after this check.
                if (StoryConstantList.Get(StoryConstantType.xanaCanActivateMultipleTowers_InSameWorld).Bool())
                {
                    prgElevator.CompositeAnomaly(AnomalyString.supertouretage);
                    return true;
                }

                // Only lengths 1, 2 and 3 are handled. Any other count, including 0, leaves the
                // switch without action and ends at the final return false.
                switch (cmdValues.Length)
                {
                    // A single value runs or closes the elevator program, then break falls through
                    // to the final return false.
                    case 1:
                        prgElevator.ExecuteOrClose();
                        break;

                    case 2:
                        // IsOpen is called here without an argument, whereas the three-value case
                        // passes true.
                        if (prgElevator.IsOpen())
                        {
                            // The pressure and hack flags are checked before cutValeur0 is read,
                            // so while either is set, every two-value subcommand becomes a blocked
                            // anomaly on the Lp target and returns true.
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                PrgAnomaly.Blocked("adnFrontiere", false, OSTarget.Lp); return true;
                            }
                            // Labels grouped under one call share its action and return value.
                            // Example: a length of 2 with cutValeur0 "ok", the elevator open and
                            // no Xana flag runs Normal(7) and returns false. "turaco" alone gives
                            // Instructive(1) and true, the same result as the group just above it.
                            switch (cutValeur0)
                            {
                                case "greenbul":
                                case "TALDALOR DO REGAIN AP":
                                case "LyokoGuidePrefab":
                                    prgElevator.Instructive(0); return false;

                                case "DESCR":
                                case "ADNstate_poison":
                                case "RAZbyFENLEREN_step04":
                                case "</color>":
                                    prgElevator.Positive(0); return true;

                                case "navskidR":
                                case "tvPresentationBigSubject":
                                case "virtualShellConfirm":
                                    prgElevator.Instructive(1); return true;

                                case "turaco":
                                    prgElevator.Instructive(1); return true;

                                case ": ":
                                case "Volume Component on ":
                                case "ok":
                                case "<color=white>display confirm</color>":
                                case "shop":
                                    prgElevator.Normal(7); return false;

                                case "dnaBeingRepaired":
                                    prgElevator.DNA(); return true;

                                case "' LOAD ENDED in ":
                                    prgElevator.EmbarquementStart(); return true;                             

                            }

                            // Reached only when the elevator is open and cutValeur0 matches no
                            // label; the grey message goes to the elevator's own osTarget.
                            MSG.Aff("notEnoughEnergy", prgElevator.osTarget, MSGcolor.grey);
                            return false;
                        }

                        // A closed elevator ignores cutValeur0 and starts embarkation instead,
                        // returning true.
                        GestionnaireProcedures.DebutEmbarquement();
                        return true;



                    case 3:
                        // With three values, the command acts on the elevator only when
                        // IsOpen(true) holds and cutValeur0 is "close" or "infront"; cutValeur1
                        // then picks the action.
                        if (prgElevator.IsOpen(true))
                        {
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                PrgAnomaly.Hacked("debutFermetureLabyrinthe_p2", true, OSTarget.Lp); return false;
                            }
                            // If cutValeur0 is neither word, control leaves this if and reaches
                            // FinEmbarquement below even though the elevator is open.
                            if (cutValeur0 == "close" || cutValeur0 == "infront")
                            {
                                switch (cutValeur1)
                                {
                                    case "Player-prev.log":
                                        prgElevator.OnFENLEREN(); return true;

                                    case " to player":
                                        prgElevator.Comper(); return false;

                                    // Any other cutValeur1 after an accepted keyword shows a grey
                                    // message and returns true without touching the elevator.
                                    default:
                                        MSG.Aff("aelitaPapers_sp", prgElevator.osTarget, MSGcolor.grey); return true;
                                }
                            }
                        }

                        // Reached when the elevator is not open or the keyword test failed:
                        // embarkation ends and false is returned.
                        GestionnaireProcedures.FinEmbarquement();
                        return false;
                }

            }

            // Shared exit for an unmatched cutDebut, unhandled lengths and the break from the
            // one-value case.
            return false;
        }



        /// <summary>
        /// Commandes de mode sur n'importe quelle(s) ligne(s). </summary>
        public static bool CMD_1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Same gate as CMD_0; a failed gate returns false.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }

            // Exact matches only. Unlike CMD_0 there is no empty-string entry, so a command
            // without a leading token is not claimed here and falls to the final return true.
            if (
                            cutDebut == "a déjà une carte com" ||
                            cutDebut == ".json" ||
                            cutDebut == "autopilotUnavailable"
                    )
            {
                var prgElevator = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS()); //Order are getted.
                // A handled min/max command returns true here, whereas CMD_0 returns false at the
                // same point.
                if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true; //[commonOrder event]
                }

                // The xanaUseOwnNames constant replaces every length with the logAnnonyme anomaly.
                if (StoryConstantList.Get(StoryConstantType.xanaUseOwnNames).Bool())
                {
                    prgElevator.CompositeAnomaly(AnomalyString.logAnnonyme); 
                    return true;
                }
                // The same three steps as CMD_0 sit one count lower here: 0 runs or closes, 1
                // dispatches a single token, and 2 takes a keyword and a value. Any other count
                // exits the switch and returns true.
                switch (cmdValues.Length)
                {
                    // An empty cmdValues runs or closes the program and returns false directly,
                    // not through a break.
                    case 0:
                        prgElevator.ExecuteOrClose();
                        return false;

                    case 1:
                        if (prgElevator.IsOpen(true))
                        {
                            // Under pressure or hack, the Sc target gets a pressure anomaly and
                            // false is returned before cutValeur0 is examined.
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                PrgAnomaly.Pressure("virtualShellBigOpening", true, OSTarget.Sc); return false;
                            }
                            // Example: cutValeur0 "all" with the elevator open and calm runs
                            // TravelNonImp(3) and returns true, while "link" runs TravelNonImp(2).
                            // An empty cutValeur0 is a valid label here and maps to On(1).
                            switch (cutValeur0)
                            {
                                case "_Interpolation":
                                case " setDNAState : ":
                                case "#9A8926":
                                    prgElevator.Reverse(1); return false;

                                case "Pause_AndRealWorldCanvas":
                                case "fermetureIndispo":
                                case "":
                                case "mainAxis":
                                    prgElevator.On(1); return false;

                                case "link":
                                case "Food":
                                case "setDestination ":
                                case "missing autoClosePrefab link":
                                    prgElevator.TravelNonImp(2); return true;

                                case "towerAnim_scan":
                                case "all":
                                case "cadreTransfConfirm":
                                case " / from: ":
                                case "cannot find specific carteScann ":
                                    prgElevator.TravelNonImp(3); return true;

                                case "looking for none charamodel":
                                    prgElevator.DNA(); return true;

                                case "purpleBarAnim":
                                    prgElevator.KadicSkin(); return false;
                            }

                            // An unmatched cutValeur0 on an open elevator prints a cyan message
                            // and returns true.
                            MSG.Aff("_", prgElevator.osTarget, MSGcolor.cyan);
                            return true;
                        }

                        // A closed elevator finishes the GT embarkation regardless of cutValeur0
                        // and returns false.
                        GestionnaireProcedures.FinEmbarquementGT();
                        return false;

                    // With two values, cutValeur0 must be one of two literals; then
                    // "incorrectValue" in cutValeur1 calls Unit1_Cmd3 and an empty cutValeur1
                    // calls ResetMode.
                    case 2:
                        if (prgElevator.IsOpen())
                        {
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                PrgAnomaly.Disturbance("2D_doorShutterLock", false, OSTarget.Sc); return true;
                            }
                            // If cutValeur0 matches neither literal, control drops to
                            // DebutEmbarquement below even with the elevator open.
                            if (cutValeur0 == "- " || cutValeur0 == "$presetDefault")
                            {
                                switch (cutValeur1)
                                {
                                    case "incorrectValue":
                                        prgElevator.Unit1_Cmd3(); return false;
                                    case "":
                                        prgElevator.ResetMode(); return false;

                                    default:
                                        MSG.Aff("cathedrale", prgElevator.osTarget, MSGcolor.green);
                                        return false;

                                }
                            }
                        }

                        // Reached when the elevator is closed, or open with an unaccepted
                        // cutValeur0: embarkation starts and true is returned.
                        GestionnaireProcedures.DebutEmbarquement();
                        return true;

                }


            }

            // The default result for an unmatched cutDebut or a length with no case is true here,
            // unlike the other three handlers.
            return true;
        }


        /// <summary>
        /// Commandes de mode sur n'importe quelle(s) ligne(s). </summary>
        public static bool CMD_2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Here a failed gate returns true, the only one of the four handlers that does so.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return true;
            }

            // Three exact literals are claimed; anything else skips to the final return false.
            if (
                            cutDebut == "s" ||
                            cutDebut == "_" ||
                            cutDebut == "Task_LOAD - List ShopFile"
                    )
            {
                var prgElevator = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS()); //Order are getted.
                if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true; //[commonOrder event]
                }
                // The xanaLimitIntellectualTravelMode constant swaps every length for the
                // laguneIntransitable anomaly and returns false.
                if (StoryConstantList.Get(StoryConstantType.xanaLimitIntellectualTravelMode).Bool())
                {
                    prgElevator.CompositeAnomaly(AnomalyString.laguneIntransitable);
                    return false;
                }
                // Lengths 0, 1 and 2 are handled; 0 breaks to the final return false, and counts
                // with no case end there too.
                switch (cmdValues.Length)
                {
                    case 0:
                        prgElevator.ExecuteOrClose();
                        break;

                    case 1:
                        if (prgElevator.IsOpen(true))
                        {
                            // A pressured or hacked Elevator3D yields an Interference anomaly on
                            // Lp and false, ahead of any label match.
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                PrgAnomaly.Interference("OMEGA", true, OSTarget.Lp); return false;
                            }

                            // Example: cutValeur0 of a single space with the elevator open runs
                            // TravelNonImp(1) and returns true, and "jaune" gives the same
                            // Negative(2) and false as the group above it. "wanabeTransf" unlocks
                            // the program from the command and returns false; "annexeCarteOpen"
                            // locks it and returns true.
                            switch (cutValeur0)
                            {
                                case "classified":
                                case "saint-joseph":
                                case "\ndigital sea lvl: ":
                                    prgElevator.Reverse(1); return true;

                                case "elevator3D_int":
                                case " ":
                                case "OnEnterMazeTileReached ":
                                case "dnaAnalyzed":
                                case "initialized":
                                    prgElevator.TravelNonImp(1); return true;

                                case "W":
                                case "Look At ":
                                case "send":
                                case "cannotExtractWebInfo":
                                    prgElevator.MARK_Shell(1); return false;

                                case "skidbladnir":
                                case "cinemorphique_KADIC_TWILIGHT_INT":
                                case "superscan":
                                    prgElevator.Negative(2); return false;

                                case "jaune":
                                    prgElevator.Negative(2); return false;

                                case "wanabeTransf":
                                    prgElevator.UnlockFromCommand(); return false;

                                case "annexeCarteOpen":
                                    prgElevator.LockFromCommand(); return true;
                            }

                            // No label matched, so a magenta message is shown and false is
                            // returned.
                            MSG.Aff("% <<", prgElevator.osTarget, MSGcolor.magenta);
                            return false;
                        }

                        // A closed elevator starts the GT embarkation and returns false, leaving
                        // cutValeur0 unused.
                        GestionnaireProcedures.DebutEmbarquementGT();
                        return false;

                    case 2:
                        // With two values, an empty cutValeur0 is accepted as a keyword. Then
                        // cutValeur1 "yes" calls Unit1_Cmd3, and an empty cutValeur1 calls
                        // Pallet_OnElevator3DExit.
                        if (prgElevator.IsOpen())
                        {
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                // A hack anomaly on the Sc target is raised before the keyword is
                                // checked.
                                PrgAnomaly.Hacked("clear", true, OSTarget.Sc); return false;
                            }
                            if (cutValeur0 == "" || cutValeur0 == "_Outline_Color_1")
                            {
                                switch (cutValeur1)
                                {
                                    case "yes":
                                        prgElevator.Unit1_Cmd3(); return false;
                                    case "":
                                        prgElevator.Pallet_OnElevator3DExit(); return true;

                                    default:
                                        MSG.Aff(" (", prgElevator.osTarget, MSGcolor.blue);
                                        return true;

                                }
                            }
                        }

                        // Reached when the elevator is closed, or when cutValeur0 is neither
                        // accepted literal; this ends the GW embarkation.
                        GestionnaireProcedures.FinEmbarquementGW();
                        return false;

                }
            }

            // Shared exit for an unmatched cutDebut, the break from length 0 and lengths above 2.
            return false;
        }


        /// <summary>
        /// Commandes de mode sur n'importe quelle(s) ligne(s). </summary>
        public static bool CMD_3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Same gate as CMD_0; a failed gate returns false.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }

            // One claimed literal is a single space, so a leading token of exactly one space
            // routes here.
            if (
                            cutDebut == "[X]" ||
                            cutDebut == "obj_" ||
                            cutDebut == " "
                    )
            {
                var prgElevator = ProgramsF.GetAByOS<PrgElevator>(RealWorld.Pupitre.GetCurrentlyUsedOS()); //Order are getted.
                if (prgElevator.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false; //[commonOrder event]
                }

                // The xanaAutonomy_kadic_metteurEnScene constant replaces the whole command with
                // the approche anomaly and returns false.
                if (StoryConstantList.Get(StoryConstantType.xanaAutonomy_kadic_metteurEnScene).Bool())
                {
                    prgElevator.CompositeAnomaly(AnomalyString.approche);
                    return false;
                }
                // As in CMD_2, length 0 breaks to the final false, and lengths above 2 fall out of
                // the switch.
                switch (cmdValues.Length)
                {
                    case 0:
                        prgElevator.ExecuteOrClose();
                        break;

                    case 1:
                        // Unlike CMD_2, the one-value case calls IsOpen() without an argument, and
                        // the two-value case calls IsOpen(true).
                        if (prgElevator.IsOpen())
                        {
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                // Under pressure or hack, an Interference anomaly goes to Lp and
                                // true is returned.
                                PrgAnomaly.Interference("#DC3C46", true, OSTarget.Lp); return true;
                            }

                            // Example: cutValeur0 "EDIT" calls StackMoveCallCmd(0) and returns
                            // true; "Speed" or an empty value calls Neutral(2) and returns false;
                            // "! " locks the program from the command and returns true.
                            switch (cutValeur0)
                            {
                                case "cadreTransfReverse":
                                case "JADE":
                                case "---":
                                    prgElevator.Positive(1); return true;

                                case "megaOrb2D":
                                case "- ":
                                case "EDIT":
                                case "sansNOM":
                                    prgElevator.StackMoveCallCmd(0); return true;

                                case "S3":
                                case "SetAndPlayLightcutscene: ":
                                case "impoRevirtInProgress":
                                case "gardien":
                                    prgElevator.Negative(0); return false;

                                case "":
                                case "EmbarquementCadre_Debarquement":
                                case "SET focus on ":
                                case "line with NoIssue ":
                                case "Speed":
                                    prgElevator.Neutral(2); return false;

                                case "needer ":
                                    prgElevator.Kadic_Heaven2Throne_lightChange_haveToResetCam(); return false;

                                case "! ":
                                    prgElevator.LockFromCommand(); return true;
                            }

                            // An unmatched label shows a blue message and returns false.
                            MSG.Aff("............................................................\n", prgElevator.osTarget, MSGcolor.blue);
                            return false;
                        }

                        // A closed elevator runs DebutEmbarquement2 and returns false.
                        GestionnaireProcedures.DebutEmbarquement2();
                        return false;

                    case 2:
                        // With two values, IsOpen(true) must hold and cutValeur0 must be one of
                        // two literals. Then cutValeur1 "clone" or "..." selects OnFENLEREN or
                        // Comper, and both return false.
                        if (prgElevator.IsOpen(true))
                        {
                            if (RealWorld.Elevator3D.Instance.underXanaPressure || RealWorld.Elevator3D.Instance.underXanaHack)
                            {
                                // A blocked anomaly on Lp is raised before the keyword is parsed.
                                PrgAnomaly.Blocked("no lyoko to virt aelita directly over it (lyokoOnStartup notEnabled?)", true, OSTarget.Lp); return false;
                            }
                            if (cutValeur0 == "vcam_FPS" || cutValeur0 == "clonageWindow_idleStart")
                            {
                                switch (cutValeur1)
                                {
                                    case "clone":
                                        prgElevator.OnFENLEREN(); return false;
                                    case "...":
                                        prgElevator.Comper(); return false;

                                    // Any other cutValeur1 gives a grey message and returns true.
                                    default:
                                        MSG.Aff("NOTFOUND", prgElevator.osTarget, MSGcolor.grey);
                                        return true;

                                }
                            }
                        }

                        // Reached when the elevator is closed, or open with a rejected keyword:
                        // the GT embarkation ends and false is returned.
                        GestionnaireProcedures.FinEmbarquementGT();
                        return false;

                }
            }

            // Default exit for an unmatched cutDebut, lengths above 2 and the break from length 0.
            return false;
        }
    }
}
