using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using MalbersAnimations;
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        public static bool __BB_OBFUSCATOR_39(string[] cmdValues, string cutDebut, string cutValeur0,
            string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT,
            bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2,
            int cutValeurX3)
        {
            // Guard against other consoles: when the current OS is not quantumReality the method
            // returns true before the program instance is even looked up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.quantumReality) return true;
            // GetA_SC supplies the PrgVirtualBuilder used by the whole first switch; if it reports
            // not installed, nothing below runs and the result is true.
            PrgVirtualBuilder instance = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!instance.installed) return true;

            if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 1)
            {
                switch (cutValeur0)
                {
                    case "\nenergy alloc.: ":
                    case "no enough passwords and names for replikas, default to base name":
                        // This group never opens the window. An open window is closed and the
                        // result is true; a closed one only gets the Msg_pas_init_sansNom message
                        // and false.
                        if (instance.IsOpen())
                        {
                            instance.CloseWin();
                            return true;
                        }

                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return false;

                    case "navskid":
                    case "skid is in the right direction (":
                    case "scene ":
                    case "\nread/write enabled - macrocode block params || enabling systemic changes":
                        if (instance.IsOpen())
                        {
                            if (cmdValues.Length == 1)
                            {
                                instance.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1,
                                    "setPilot_");
                            }
                            else
                            {
                                MSG.Aff(
                                    "-\n-",
                                    IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.green);
                            }

                            return false;
                        }

                        // Closed window: the procedure message is shown and the result is true,
                        // the opposite of the open-window result.
                        GestionnaireProcedures.__BB_OBFUSCATOR_35();
                        return true;

                    case "[X]":
                    case " ends up in frontier while carthage isn't available anymore, we would never have time to save him, so he's lost":
                    case "Asset for ":
                    case "OnGroupLeaderChanged":
                    case "BeforeSceneLoad ENDED":
                        if (instance.IsOpen())
                        {
                            if (cmdValues.Length == 3)
                            {
                                instance.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1,
                                    "Task_LOAD - List HolovisFile");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17(" ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.green);
                            }

                            return false;
                        }

                        GestionnaireProcedures.__BB_OBFUSCATOR_28();
                        return true;

                    case "":
                    case "PRG: ":
                    case "OK":
                    case "#742726":
                    case "pt":
                        if (instance.IsOpen())
                        {
                            if (cmdValues.Length == 6)
                            {
                                instance.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1,
                                    "yes");
                            }
                            else
                            {
                                MSG.Aff(
                                    "file://",
                                    IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.red);
                            }

                            return true;
                        }

                        GestionnaireProcedures.__BB_OBFUSCATOR_41();
                        return false;


                    case "phones":
                    case "enumerate":
                    case "symbole_":
                    case "waterthrush":
                    case "Jérémie":
                    case "LocStart INIT ":
                        // Unlike the other groups, the open check here passes true to IsOpen.
                        if (instance.IsOpen(true))
                        {
                            if (cmdValues.Length == 5)
                            {
                                instance.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1,
                                    "StringValue '");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("keyboardInput_Left",
                                    IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.orange);
                            }

                            return false;
                        }

                        GestionnaireProcedures.__BB_OBFUSCATOR_50();
                        return true;

                    case "odd":
                    case "overbike":
                    case "mc":
                    case "tpsPointerFX_anim":
                    case "programNotCompiledBefore":
                    case "...OK\n":
                    case "', cannot play 'EMPTY CUTSCENE' (eventCaller=":
                    case "CRDLOC_Extract RAZ":
                        if (instance.IsOpen())
                        {
                            // The log line runs before the count check, so it records the value
                            // count and cutValeur1 even when the count is wrong.
                            Debug.Log("Show FastTravel" + cmdValues.Length + "moveToTower" + cutValeur1);
                            if (cmdValues.Length == 2)
                            {
                                instance.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.structure, cutValeur1,
                                    "virtFondLyokoSectorStart_anm");
                            }
                            else
                            {
                                MSG.Aff(
                                    "A",
                                    IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.grey);
                            }

                            return false;
                        }

                        // Both the open and the closed outcome of this group return false.
                        GestionnaireProcedures.__BB_OBFUSCATOR_37();
                        return false;

                    case "ResultsScene":
                    case "recherche_en_cours TO false":
                    case "_InvertLum":
                    case "succeded":
                    case "taldalor":
                    case "galilee":
                    case "dispo":
                    case "runup":
                    case "g":
                    case "list codeGlyphs scriptableObject not found":
                    case "compute":
                        if (instance.IsOpen())
                        {
                            // Two values are required, yet cutValeur2 is passed as the last
                            // argument, in place of a fixed string as in the other groups; both
                            // values are logged first.
                            if (cmdValues.Length == 2)
                            {
                                Debug.Log("tour" + cutValeur1 + "keyboardInput_Run" + cutValeur2);
                                instance.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1,
                                    cutValeur2);
                            }
                            else
                            {
                                MSG.Aff(
                                    "erreurCoord",
                                    IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.grey);
                            }

                            return true;
                        }

                        GestionnaireProcedures.__BB_OBFUSCATOR_28();
                        return false;
                }
            }

            // Reached when the first switch was skipped or matched nothing. Only these two
            // cutDebut values are handled from here on; any other command ends at the final return
            // false.
            if (cutDebut == "error on calling 'OnCloseStarted' for " ||
                cutDebut == "<color=orange>RAZ_STEP_4</color>")
            {
                // When the drummerQuestExhaust story constant's check passes, a camera-brain
                // thought bubble is shown and the command ends with true before the program is
                // touched.
                if (StoryConstantList.GetREF(StoryConstantType.drummerQuestExhaust).__BB_OBFUSCATOR_12())
                {
                    BubbleThoughtManager.Call(BubbleT.carthageCamBrain_close, "CAMERA_BRAIN", "close");
                    return true;
                }

                // With no values the command toggles the program through ExecuteOrClose. With at
                // least one value, the window has to be open already.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }

                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen())
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_54();
                    return false;
                }

                // OnCmd_MinMax gets the first value and the count. When it reports the command as
                // handled, the method stops with false and the subcommand switch is never reached.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;

                // Only exactly two values reach the subcommand switch. One value, or three or
                // more, that OnCmd_MinMax did not handle ends at the final return false.
                if (cmdValues.Length == 2)
                {
                    Debug.Log("modelManager.mainAxis.mat= ");

                    switch (cutValeur0)
                    {
                        case "panneauCircuitBtnInteract":
                        case "LUTATIUS":
                        case "{0:0000}":
                        case "set year = ":
                        case "cryptoStarted":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_40();
                            return true;

                        case "completed":
                        case "demater":
                            // These subcommands build from the maze manager's translated name in
                            // place of cutDebut, with VirtualBuildValue.structure.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(
                                VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.structure,
                                "recherche_en_cours TO true", "Hide");

                            // When the most recently modified build is VarG.garageSkid, a second
                            // call follows. It applies bipolarCrd with the maze manager's
                            // buildCode to that same translated name.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(
                                    VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd,
                                    VarG.scLyoko.mazeManager.buildCode, "elevator");
                            }

                            return false;

                        case "D":
                        case "all":
                        case "connexionEchec":
                        case "":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                            return true;


                        case "grillesConnexionAnim":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return true;

                        case "textDiaryFile of UUID ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;

                        case "\n<color=red>error</color>":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;

                        default:
                            if (cutValeur0 != "Damaged")
                            {
                                if (cutValeur0.Contains(
                                        "") && !cutValeur0.Contains(
                                        "manta_taldalor") && !cutValeur0.Contains(
                                        "Turn to HideFpsPointer locked"))
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(
                                        cutValeur0, VirtualBuildValue.energy, "pilotbird", "low_fem");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(
                                        cutValeur0, VirtualBuildValue.seaLevel, "noSurfaceWarning", "anomalieCALLED ");
                                }

                                return false;
                            }

                            break;
                    }
                }
            }

            // Common fallback for every path above that did not return earlier.
            return false;
        }
    }
}
