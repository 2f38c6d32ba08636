/*
 * Sends a console command to the virtual builder program, but only while the Monster OS is in use,
 * and returns a bool whose value depends on the branch taken. Three checks run in order: the OS,
 * whether the builder is installed, and whether cutDebut names a buildable. A buildable name is
 * handled by the first switch, which reads cutValeur0. If that switch matches no label, or
 * cutDebut is not a buildable, two command words are tried for cutDebut. In every branch the
 * length of cmdValues decides between acting, printing a message and doing nothing.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        #region METHODES

        public static bool __BB_OBFUSCATOR_27(
            string[] cmdValues,
            string cutDebut,
            string cutValeur0, string cutValeur1, string cutValeur2,
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any other OS returns false at once, before the builder is fetched, so nothing below
            // runs.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Monster)
            {
                return false;
            }

            // The instance fetched here is reused by the whole buildable-name switch, while the
            // command-word block below fetches it again through ProgramsF.GetA_SC at each use.
            PrgVirtualBuilder prgVirtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // When the builder is not installed, true is returned without touching windows,
            // messages or build values.
            if (!prgVirtualBuilder.installed)
            {
                return true;
            }


            // Only entered when cutDebut names an existing buildable. If cutValeur0 matches none
            // of the labels, control leaves the switch and goes on to the command-word check below
            // rather than returning.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch (cutValeur0)
                {
                    case "Acceler":
                    case "analyzeDNA":
                    case "tarentule":
                        // This group toggles the window. An open window is closed and false is
                        // returned; otherwise a procedure is started and true is returned.
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            prgVirtualBuilder.CloseWin(true);
                            return false;
                        }
                        else
                        {
                            // This closed-window call is the only way this group returns true.
                            GestionnaireProcedures.__BB_OBFUSCATOR_5();
                        }

                        return true;
                    case "line-height":
                    case "":
                    case "desengager":
                    case "[X]":
                        // The following groups share one pattern. With the window open, an exact
                        // argument count writes the group's VirtualBuildValue for cutDebut from
                        // cutValeur1, and any other count prints a message. With the window
                        // closed, a GestionnaireProcedures step runs instead. Here 8 values write
                        // bipolarCrd, while 7 values only print a grey message.
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 8)
                            {
                                prgVirtualBuilder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.bipolarCrd,
                                    cutValeur1, "- missingReadmeName -");
                            }
                            else
                            {
                                MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_1();
                        }

                        return true;
                    case "q":
                    case "blocGetMaterCode":
                    case "Memory.MonoUsedSizeInBytes":
                    case "missingCoVirtualShell":
                    case "Sprites/Default":
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            if (cmdValues.Length == 1)
                            {
                                prgVirtualBuilder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1,
                                    " | ");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("_MaskTex",
                                    Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_35();
                        }

                        // When the window was closed, the procedure above has run and true is
                        // returned.
                        return true;
                    case "</color>":
                    case var _ when cutValeur0 == "":
                    case "crbTXT_end":
                    case "GetPowerRatioForPlayerSide ":
                    case "disquette non reconnue (":
                        // This group needs exactly 7 values to write skidbladnirCommand. Unlike
                        // the groups above, its closed-window path returns false.
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 7)
                            {
                                prgVirtualBuilder.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.skidbladnirCommand,
                                    cutValeur1, "coua");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }

                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_66();
                        }

                        return false;
                    case "keyboardInput_Down":
                    case "red_1":
                    case "playbackCall= ":
                    case "cannotBeAnalyzed":
                    case "_Interpolation":
                    case "fixing time speed back to 1 (due to ending a game with eventResult (likely endChapter?) not wanting fadeIn ?)":
                        // Six values write structure. This open-window branch returns false
                        // whatever the count, while the closed-window branch returns true.
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            if (cmdValues.Length == 6)
                            {
                                prgVirtualBuilder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.structure,
                                    cutValeur1, "timeScale should be at 0 (currently=");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("meteor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }

                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_41();
                        }

                        return true;
                    case "[PROGRAM]":
                    case " ":
                    case var _ when cutValeur0 == "":
                    case var _ when cutValeur0 == "":
                    case " TURN FACE VISIBLE":
                    case "Cannot find sharedMaterial for ":
                    case "REBOOT/ StartWait":
                    case "VolumeSfx":
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            // Logs the argument count and cutValeur1 to the Unity console before
                            // the count is checked, so a rejected count still leaves a trace.
                            Debug.Log("GameScene" + cmdValues.Length+ "HideDateInput "+cutValeur1);
                            if (cmdValues.Length == 8)
                            {
                                prgVirtualBuilder.__BB_OBFUSCATOR_85(cutDebut,
                                    VirtualBuildValue.seaVehicle,
                                    cutValeur1, "REACHED!");
                            }
                            else
                            {
                                MSG.Aff("loadAutosave", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }

                            // Both the write and the red message lead to true; only the
                            // closed-window path returns false.
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_50();
                        }

                        return false;
                    case "yumi":
                    case "BDD/GameOptionMenuList_DB":
                    case "NOTFOUND":
                    case "[NAME]":
                    case "Task_LOAD - CineExchange START":
                    case var _ when cutValeur0 == " ":
                    case "ShopFile assets failed to load.":
                    case "error cutting elevator3D action ":
                    case var _ when cutValeur0 == "":
                    case var _ when cutValeur0 == "[X]":
                    case "Call Social Sequence":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            // This group alone passes cutValeur2 instead of a fixed text as the
                            // last argument, so it needs 4 values. For example, 4 values write
                            // bipolarCrd from cutValeur1 and cutValeur2 after logging both.
                            if (cmdValues.Length == 4)
                            {
                                Debug.Log("KbCameraRotate" + cutValeur1 + "-end" + cutValeur2);
                                prgVirtualBuilder.__BB_OBFUSCATOR_85(cutDebut,
                                    VirtualBuildValue.bipolarCrd,
                                    cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("$presetModified", Pupitre.GetCurrentlyUsedOS(),
                                    MSGcolor.grey);
                            }

                            // The open-window branch returns false even after a successful write.
                            return false;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_41();
                        }

                        return true;
                }
            }

            // Reached when the buildable switch matched no label or cutDebut is not a buildable.
            // It checks cutDebut against two command words.
            if (cutDebut == "overboard" || cutDebut == "ouzel")
            {
                // When this story constant's check passes, the command gets only a thought bubble
                // and true is returned, before any argument is looked at.
                if (StoryConstantList.__BB_OBFUSCATOR_93(StoryConstantType.xanaBasePreview).__BB_OBFUSCATOR_76())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.lyokoguerrier, "inhibDejaDesactives",
                        "<color=magenta>ON DISABLE ");
                    return true;
                }
                
                
                
                // With no arguments, the command only opens or closes the builder through
                // ExecuteOrClose.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                else if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_74();
                    return true;
                }

                // OnCmd_MinMax sees cutValeur0 and the count first; when it returns true, nothing
                // else runs.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }

                // Only a count of exactly 2 reaches the subcommand switch. Any other count that
                // passes OnCmd_MinMax falls through to the final return false.
                if (cmdValues.Length == 2)
                {
                    Debug.Log("exiting tower ");
                    switch (cutValeur0)
                    {
                        case "OfferEndDemo":
                        case "*":
                        case "SUPERC/ no enough nuclear energy":
                        case " cannot receive dnaState of type ":
                        case " - ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35();
                            return true;
                        case " SHIELD | ":
                        case ")":
                            // Writes wayTowerAccess under the current maze's translated name. When
                            // the last modified build is the garage skid, it also writes that
                            // maze's buildCode, and false is returned either way.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(),
                                VirtualBuildValue.wayTowerAccess,
                                "continousRotation", "");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified ==
                                VarG.garageSkid) //skid
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(
                                    VarG.scLyoko.mazeManager.GetTranslatedName(),
                                    VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode,
                                    "Task_LOAD - List CodeGlyphsIcons");
                            }

                            return false;
                        case "nice":
                        case "":
                        case "skidbladnir":
                        case "saveGameOptionsConflict":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                            return false;
                        case "overview_xanaearth":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_83();
                            return false;
                        case "dLight_day":
                            // OnCmd_Stop and OnCmd_Exe below are each reached by a single word,
                            // and both return false.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;
                        case "\ndo i = 1, num_chunks":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;
                        case "$":
                            // This label breaks out of the switch without acting, so it ends at
                            // the final return false.
                            break;
                        default:
                            if (cutValeur0.Contains(" DISPLAY") && !cutValeur0.Contains("") && !cutValeur0.Contains(""))
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0,
                                    VirtualBuildValue.wayTowerAccess, "Enable ", "Scenes/");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(cutValeur0,
                                    VirtualBuildValue.seaLevel, "", "");
                            }

                            return true;
                    }
                }
            }

            // Reached when no branch returned. Examples are a non-buildable cutDebut that is
            // neither command word, a count other than 2 after OnCmd_MinMax declines, or the
            // breaking label above.
            return false;
        }

        #endregion
    }
}
