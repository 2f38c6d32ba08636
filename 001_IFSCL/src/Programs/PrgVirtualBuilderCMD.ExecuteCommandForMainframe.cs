/*
 * Parses a console command aimed at the virtual builder program on the mainframe OS and routes it
 * to that program. Nothing happens unless the mainframe is the current OS and the program is
 * installed. When the first token names a buildable, the second token picks a group that sets or
 * applies one build value after a token-count check, or shows a procedure hint when the window is
 * closed. When the first token is "customMode" or empty, it drives program-level actions instead,
 * such as open/close, min/max, help, stop and value submission. Each branch returns its own bool,
 * and the end of the method returns true for input nothing handled.
 */
namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Going by the checks below, cutDebut is the buildable name or mode word, cutValeur0 the
        /// keyword, and cutValeur1 and cutValeur2 the values that follow it. cmdValues.Length is
        /// the token count that each branch compares against.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.mainframe)
            {
                return true;
            }
            // Fetched once for the buildable branch; the customMode branch further down looks the
            // program up again on each use instead of reusing this reference.
            PrgVirtualBuilder scProgram = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!scProgram.installed)
            {
                return true;
            }
            // Only a first token that resolves to a buildable enters this switch. A keyword that
            // matches no case leaves the switch and falls through to the customMode check below.
            if (VirtualWorld.VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch (cutValeur0)
                {
                    // When the window is open, this group closes it. When the window is closed, it
                    // only shows the open-program procedure, so this path never opens the window
                    // itself.
                    case "_EmissionMap":
                    case "closed":
                    case "merlin":
                        if (scProgram.IsOpen(true))
                        {
                            scProgram.CloseWin(true);
                            return false;
                        }
                        GestionnaireProcedures.ShowProcedureOpenProgram();
                        return false;
                    case "web":
                    case "[X]":
                    case "cassowary":
                    case "-1":
                        if (scProgram.IsOpen(true))
                        {
                            // Exactly six tokens set the build code from the third token. Any
                            // other count prints a message on the current OS console and changes
                            // nothing.
                            if (cmdValues.Length == 6)
                            {
                                scProgram.SetBuildValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "none");
                            }
                            else
                            {
                                MSG.Aff("inhibitorObj", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;
                        }
                        GestionnaireProcedures.ShowProcedureOpenProgram();
                        return false;
                    case "Content-Type":
                    case "DISPLAY digital sea lvl: ":
                    case "!=af.nom":
                    case "aelita":
                    case "sccircuit CALL NOTEBOOK, calibration not matching":
                        if (scProgram.IsOpen(true))
                        {
                            // Seven tokens are required to apply the energy value. This group
                            // returns true on every path, unlike the build-code group above.
                            if (cmdValues.Length == 7)
                            {
                                scProgram.ApplyBuildValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "en");
                            }
                            else
                            {
                                MSG.Aff("cartemernumerique", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return true;
                        }
                        GestionnaireProcedures.ShowProcedureEnergy();
                        return true;
                    case "snowfinch":
                    case " | startOption:":
                    case " | facteurReduction ":
                    case "Stick2_X":
                    case "":
                        // The result depends on window state here: an open window returns false
                        // whether or not the value was applied, while a closed one returns true
                        // after showing the skid command procedure.
                        if (scProgram.IsOpen(true))
                        {
                            if (cmdValues.Length == 3)
                            {
                                scProgram.ApplyBuildValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "waitDataSyncShort");
                            }
                            else
                            {
                                MSG.Aff("UNLOAD\n", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                            return false;
                        }
                        GestionnaireProcedures.ShowProcedureSkidCommand();
                        return true;
                    case "RAZ questionList":
                    case "<line-indent=29>":
                    case "taldalor":
                    case "EndAnimRevirt called":
                    case " ":
                        if (scProgram.IsOpen(true))
                        {
                            // The buildable's name, the keyword and the structure value: three
                            // tokens.
                            if (cmdValues.Length == 3)
                            {
                                scProgram.ApplyBuildValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "WaitForTargetFPS");
                            }
                            else
                            {
                                MSG.Aff("fullRemote", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return true;
                        }
                        GestionnaireProcedures.ShowProcedureOpenProgram();
                        return true;
                    case "limitedAccess":
                    case "Cutscene // OnPlayableDirectorEnded: Unknown cutscenePlayer":
                    case "waitForSkinnedMeshToEnd loading":
                    case " RAZ Anim":
                    case ")":
                        if (scProgram.IsOpen(true))
                        {
                            // Logged before the token count is checked, so a command with the
                            // wrong count is still recorded.
                            UnityEngine.Debug.Log(string.Concat("", cmdValues.Length.ToString(), "monter", cutValeur1));
                            // Six tokens go through SetBuildValue for energy here, whereas the
                            // seven-token energy group above uses ApplyBuildValue.
                            if (cmdValues.Length == 6)
                            {
                                scProgram.SetBuildValue(cutDebut, VirtualBuildValue.energy, cutValeur1, "textDiaryFile of name ");
                            }
                            else
                            {
                                MSG.Aff("cannotExtractWebInfo", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.rainbow);
                            }
                            return false;
                        }
                        GestionnaireProcedures.ShowProcedureBuildEnergy();
                        return true;
                    case "legacy opening method, not used for scanographe3D, use the complete 'direct/delay":
                    case "monklet":
                    case "container has more than 1 children!":
                    case "non affichage - aucune fenêtre d'anomalie libre trouvée":
                    case "\n[W2]********simulating block code structure*********":
                    case "linkedLGuide.GetClosestHubSea(true) = ":
                    case "Ż":
                    case "Monoscan / OnTowerComplete":
                    case "doClick locked":
                    case "skidbladnir":
                    case "add delayed debug TP as post event":
                        if (scProgram.IsOpen(true))
                        {
                            // Seven tokens are needed because the third and fourth tokens are
                            // passed together as a build code pair. For example, a five-token
                            // command only prints the message and applies nothing.
                            if (cmdValues.Length == 7)
                            {
                                UnityEngine.Debug.Log("Target vsync : " + cutValeur1 + " " + cutValeur2);
                                scProgram.ApplyBuildCodePair(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.Aff("<", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.japon);
                            }
                            return false;
                        }
                        GestionnaireProcedures.ShowProcedureBuildCode();
                        return true;
                }
            }
            // The steps below run in order, so a blocked story state stops every program-level
            // command before any other check.
            if (cutDebut == "customMode" || cutDebut == "")
            {
                if (StoryConstantList.GetC(StoryConstantType.virtualBuilderBlocked).IsSet())
                {
                    BubbleThoughtManager.SetHoverBubbleText(BubbleT.virtualBuilderBlocked, "", "\n<color=#A7BCC6>");
                    return true;
                }
                // A lone token toggles the program through ExecuteOrClose before the window-open
                // check, so it works whether or not the window is showing.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                // Every longer command needs the window open. If it is closed, the program-source
                // procedure is started and nothing else is parsed.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                {
                    GestionnaireProcedures.ActivateProgramFromProgramSource();
                    return false;
                }
                // Min/max handling gets first pick of the keyword and token count; when it reports
                // that it handled them, parsing stops here.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // Only two-token commands are dispatched on the keyword. Any other count reaching
                // this point does nothing and returns true at the end.
                if (cmdValues.Length == 2)
                {
                    UnityEngine.Debug.Log("GetOut_SeaVehicle");
                    switch (cutValeur0)
                    {
                        case "open":
                        case "setPilot":
                        case "incorrectValue":
                        case "destroySector":
                        case "TODO 46X":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return true;
                        case "geniushelp":
                        case "":
                            // Submits the maze manager's translated name as a skidbladnir command
                            // value. If the last modified build is the garage skid, the maze
                            // manager's build code is also copied into that build.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitTargetValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.skidbladnirCommand, " ", ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>bugEarthCode REPAIR");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "wayPoint_");
                            }
                            return false;
                        case ")":
                        case "\n":
                        case "BitmapContent/IconsLoad/hintPortrait_":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ShowBuildHelp();
                            return true;
                        case " ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_GetOut_SeaVehicle();
                            return true;
                        case "pl":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;
                        case "Cutscene // cannot find classsubtitlemanager system":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;
                    }
                    // Any keyword other than this one that matched no case above is treated as a
                    // value to submit. This excluded keyword falls through to the final return.
                    if (cutValeur0 != "toweraccess")
                    {
                        // A keyword that contains the first substring and neither of the other two
                        // is submitted as a build code. Everything else is tried as an energy
                        // value.
                        if (cutValeur0.Contains("CamTransporterLoop") && !cutValeur0.Contains("DisplayDateInput ") && !cutValeur0.Contains("/20</color>"))
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitTargetValue(cutValeur0, VirtualBuildValue.buildCode, "parrotfinch", " est remonté à la surface");
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.energy, "lecteurBarresAnm", "tower");
                        }
                        return true;
                    }
                }
            }
            // Reached by buildable keywords that matched no case and whose first token is not the
            // mode word or empty. Also reached by customMode commands with a token count other
            // than one or two, and by the excluded keyword.
            return true;
        }
    }
}
