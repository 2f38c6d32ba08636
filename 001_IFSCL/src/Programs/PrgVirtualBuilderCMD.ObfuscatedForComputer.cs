/*
 * Parses a console command aimed at the virtual builder program and routes it to that program on
 * the computer console. The single static method first requires the computer OS and an installed
 * builder. It then tries a table of keyword groups on the first value whenever VirtualBuild
 * resolves the command head. Each group checks whether the builder window is open and how many
 * values were given, then submits one VirtualBuildValue kind or prints a coloured message.
 * Commands that no group handles reach a second dispatcher keyed on two fixed head strings, which
 * toggles, guards and runs builder sub-commands.
 */
using UnityEngine;
using System.Linq;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Handles one command: cmdValues supplies the count that picks branches, cutDebut is the
        /// head, cutValeur0 the keyword, and cutValeur1 or cutValeur2 the payload forwarded to
        /// submission. The result is true only on the branches that return true below; every path
        /// that falls out of both dispatchers returns false.
        /// </summary>
        public static bool __BB_OBFUSCATOR_3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands typed on any other console are rejected before the builder is even looked
            // up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Computer) return false;
            // The builder is fetched once here for the first dispatcher; the second dispatcher
            // calls GetA_SC again at each use instead of reusing pvb.
            PrgVirtualBuilder pvb = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (pvb.installed == false) return false;
            
            // Every case group below ends in a return, so a matched keyword never reaches the
            // head-string dispatcher further down; only an unmatched keyword or a null lookup
            // falls through.
            if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch (cutValeur0)
                {
                    case Strings2.SKID_KEY:
                    case "ReplikaFactorySwapDown":
                    case "ae.cv":
                        // This group toggles off: an open window is closed and true is returned,
                        // while a closed window only prints a procedure message and yields false.
                        if(pvb.IsOpen(false) == true)
                        {
                            pvb.CloseWin(false);
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_50();
                        }
                        return false;

                    case GestionnaireProcedures.DriftVortex:
                    case "noLocationFoundFromX":
                    case "secretarybird":
                    case "drainFX":
                        if (pvb.IsOpen(false) == true)
                        {
                            // Exactly three values are needed, so "cmd key value" submits
                            // cutValeur1 as a buildCode, and any other count prints the yellow
                            // message without submitting.
                            if (cmdValues.Length == 3)
                            {
                                pvb.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "goToPodsEntrance");
                            }
                            else
                            {
                                MSG.Aff(Strings2.EMPTY, Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_54();
                        }
                        // This group returns true whether or not the window was open or the count
                        // was right.
                        return true;

                    case "missing btnCom in list":
                    case "true":
                    case "shortcut5":
                    case "lyokoGuide_":
                    case " ":
                        if (pvb.IsOpen(false) == true)
                        {
                            // Six values are required here before cutValeur1 is submitted as a
                            // skidbladnirCommand.
                            if (cmdValues.Length == 6)
                            {
                                pvb.TrySubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "domebridge");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59(Strings2.EMPTY, Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                        }
                        return true;

                    case "selection":
                    case Strings2.yucateca:
                    case "gardien":
                    case "lisezmoi":
                        if (pvb.IsOpen(false) == true)
                        {
                            // Four values are required; the branch still returns false after a
                            // successful submission.
                            if (cmdValues.Length == 4)
                            {
                                pvb.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.wayTowerRoad, cutValeur1, "</color>");
                            }
                            else
                            {
                                MSG.Aff(" copies) it's too high so we'll bring less monsters copies", Pupitre.GetCurrentlyUsedOS(), MSGcolor.light_red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                        }
                        return false;


                    case "61":
                    case "{0:0000}":
                    case "manta":
                    case "surv":
                    case "relaysResult":
                    case "doorAreOpened":
                        // This group and the next pass true to IsOpen, where the other groups pass
                        // false.
                        if (pvb.IsOpen(true) == true)
                        {
                            if (cmdValues.Length == 5)
                            {
                                pvb.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "RequestTeleport - DoTP = ");
                            }
                            else
                            {
                                MSG.Aff("revirt", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                        }
                        return false;

                    case " was transitioning ":
                    case "cannot find REF ":
                    case "factionActivity":
                    case Strings2.ZGElSR:
                    case "sbCharge_devirt":
                    case "dd.MM.yyyy":
                    case "elevatorMoving":
                        if (pvb.IsOpen(true) == true)
                        {
                            // The value count and cutValeur1 are logged before the count is
                            // checked, so the log also appears for rejected commands.
                            Debug.Log(" but we teleported him so we clear it." + cmdValues.Length.ToString() + "load started: LoadingScene" + cutValeur1);
                            // Six values submit cutValeur1 as a skidbladnirCommand, yet the branch
                            // returns false either way.
                            if (cmdValues.Length == 6)
                            {
                                pvb.TrySubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "ReseauWorldObject.position (");
                            }
                            else
                            {
                                MSG.Aff("tunnelSector", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lime);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_50();
                        }
                        return false;

                    case "gris":
                    case "e":
                    case "cannot findlinkedDirector to play cutscene (cineEvent=":
                    case "customdata":
                    case " | NULL":
                    case "ae.france":
                    case "lecteurCD, callClose direct":
                    case "garganey":
                    case "Prefix":
                    case "' not found for subtitle: ":
                    case "prepare":
                        if (pvb.IsOpen(false) == true)
                        {
                            // This is the only group that forwards two payload values, with
                            // cutValeur1 and cutValeur2 submitted together as a bipolarCrd.
                            if (cmdValues.Length == 5)
                            {
                                Debug.Log("Textures/Dissolve/Pixel" + cutValeur1 + "</size>" + cutValeur2);
                                pvb.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.Aff("TALDALOR DO REGAIN AP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                            }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_69();
                        }
                        return false;
                }

            }

            // Reached when the keyword matched no group above or when VirtualBuild returned null
            // for the head.
            if (cutDebut == " RepositionAndTryEnableAI_NOTELEPORT" || cutDebut == "weka")
            {
                // While this story constant holds, the command is refused with a thought bubble
                // and nothing in the builder changes.
                if (StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.exitIfWasAtDeck).__BB_OBFUSCATOR_28() == true)
                {
                    BubbleThoughtManager.Call(BubbleT.bt_whattimeisit, "unload started: LoadingScene", "superscan");
                    return false;
                }

                // A bare head with no values opens or closes the builder through ExecuteOrClose.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }

                // Every sub-command from here on needs the builder window open, so a closed window
                // only prints a procedure message.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false) == false)
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_9();
                    return false;
                }

                // OnCmd_MinMax gets the first chance at the keyword; if it reports handling it,
                // dispatch stops with false.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length) == true)
                    return false;

                // Keyword sub-commands run only when exactly eight values were supplied; any other
                // count drops to the final return false.
                if (cmdValues.Length == 8)
                {
                    Debug.Log("headingToScanners");
                    switch (cutValeur0)
                    {
                        case "readyForSync":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_83();
                            return true;

                        case "transfert":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;

                        case "TextDiaryFile assets failed to load.":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;

                        case "/":
                        case "-1":
                        case "reset":
                        case "\n#[W1]loading code block structure: ":
                        case "----":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        case "_DissolveAmount":
                        case "CAMERA_BRAIN":
                            // Submits the maze manager's translated name as a wayTowerAccess value
                            // with fixed text parts.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(
                                VarG.scLyoko.mazeManager.GetTranslatedName(),
                                VirtualBuildValue.wayTowerAccess,
                                "manta",
                                "incorrectValue");
                            // When the latest modified build is the garage Skid, a second
                            // submission adds the maze manager's build code as a bipolarCrd.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(
                                    VarG.scLyoko.mazeManager.GetTranslatedName(),
                                    VirtualBuildValue.bipolarCrd,
                                    VarG.scLyoko.mazeManager.buildCode,
                                    "pl");
                            }
                            return true;

                        case "IFSCL.Programs.Actions":
                        case "vehicleAppearPoints_South - ID: ":
                        case "wayTowerAccess":
                        case "loadingTime":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_58();
                            return false;

                        // An unlisted keyword is submitted as a build name itself, except for the
                        // single excluded string, which breaks out instead.
                        default:
                            if (cutValeur0 != "stays in Lyoko, because Xana controls him definitely </color>")
                            {
                                if (cutValeur0.Contains("classified") && cutValeur0.Contains("keyboardInput_Right") == false && cutValeur0.Contains("is a tower") == false)
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(
                                        cutValeur0,
                                        VirtualBuildValue.seaVehicle,
                                        "door",
                                        "Survol"
                                        );
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(
                                        cutValeur0,
                                        VirtualBuildValue.wayTowerAccess,
                                        "massiveAttack_name",
                                        "errorNoVirtZone"
                                        );
                                }
                                return false;
                            }
                            // The excluded keyword leaves the switch without any call and reaches
                            // the shared false return.
                            break;
                    }
                }
            }
            // Shared exit for heads outside both dispatchers and for eight-value commands whose
            // keyword was the excluded string.
            return false;
        }
    }
}
