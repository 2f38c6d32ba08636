/*
 * Routes a tokenised console command to the virtual builder program running on the SC operating
 * system. It returns false straight away unless SC is the active OS and the builder is installed.
 * If VirtualBuild.IsHTTP accepts the command word, the second token selects an alias group. In
 * each group, an open builder window either gets a value submitted or shows a message, depending
 * on the token count; a closed window hands off to a GestionnaireProcedures handler. A second path
 * serves two specific command words: it is gated by a story constant, then handles toggling,
 * min/max, and six-token subcommands such as restore, cancel, compile, stop and execute.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cmdValues is the full token array, and its Length decides which branch submits. cutDebut
        /// is tested as the command word and forwarded as the submission name. cutValeur0 picks the
        /// subcommand and cutValeur1/cutValeur2 carry the submitted values. The returned bool is
        /// whatever the taken branch returns, or true when nothing matches.
        /// </summary>
        public static bool CheckedCMD_Validated(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Checked before anything touches the builder, so commands typed on any other OS never
            // reach the builder.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC) return false;

            PrgVirtualBuilder prgVirtualBuilder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // An uninstalled builder rejects every builder command here, including the
            // main-command path further down.
            if (!prgVirtualBuilder.installed) return false;

            // If IsHTTP gives null, or no case label matches, control leaves this block and
            // continues to the main-command test below.
            if (VirtualBuild.IsHTTP(cutDebut) != null && cmdValues.Length >= 0)
            {
                switch (cutValeur0)
                {
                    case "carthageSensorsSmaller":
                    case "":
                    case "yes":
                        // Toggle group: an open window is closed and the call returns false, while
                        // a closed one is opened through the procedure handler and returns true.
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            prgVirtualBuilder.CloseWin(true);
                            return false;
                        }
                        GestionnaireProcedures.OnBuilderToggleCmd();
                        return true;
                    case "hopperStateAppear":
                    case "s...OK":
                    case "interrupting costume loading '":
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            // Exactly six tokens are needed to submit; any other count shows a
                            // yellow message, and both outcomes return true while the window is
                            // open.
                            if (cmdValues.Length == 6)
                            {
                                prgVirtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "activated");
                            }
                            else MSG.Aff("Fireworks", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                        // With the window closed, nothing is submitted; the matching procedure
                        // handler takes over instead.
                        GestionnaireProcedures.OnBuilderValueCmd();
                        return true;
                    case "indispo":
                    case "supercomputer":
                    case "transLG SET FRONT mode":
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            // The sea-level value needs exactly two tokens: the command word and
                            // the value in cutValeur1.
                            if (cmdValues.Length == 2)
                            {
                                prgVirtualBuilder.SubmitValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "DelayedLaunch CANCEL");
                            }
                            else MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        GestionnaireProcedures.OnBuilderSeaLevelCmd();
                        return true;
                    case "[B]":
                    case "%":
                    case "\n":
                    case "LINE Cible is Lost":
                    case "filesList of diaryFolder is at 0, load has failed":
                        // Unlike the groups above, this open-window branch returns false whether
                        // the structure value was submitted or the cyan message was shown.
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 6)
                            {
                                prgVirtualBuilder.SubmitStructureValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "Failed to load necessary files, SpriteColorDissolve disabled.");
                            }
                            else MSG.Aff("o", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                            return false;
                        }
                        GestionnaireProcedures.OnBuilderStructureCmd();
                        return true;
                    case "tmonoscan":
                    case "IsTeamStartOnSkidSelected = false":
                    case "monde":
                    case "chough":
                    case "blue":
                    case "<color=#FF8493>":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            // This group returns false on both the open and the closed path, so
                            // its result never depends on the window state.
                            if (cmdValues.Length == 2)
                            {
                                prgVirtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.skidbladnirCommand, cutValeur1, "call LogOut ");
                            }
                            else MSG.AffMultiple("aligner", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            return false;
                        }
                        GestionnaireProcedures.OnBuilderSkidCmd();
                        return false;
                    case " - ":
                    case "SkidFenleren_01":
                    case "journalfranz":
                    case "tarentule":
                    case ", related scanographe couldn't be found":
                    case "Mouse Y":
                    case "Ch91":
                    case "TAG_aerianPathsPerGraph: ":
                        if (prgVirtualBuilder.IsOpen(false))
                        {
                            // The token count and value are logged before the count check, so
                            // rejected three-token attempts still appear in the log.
                            Debug.Log("DAMAGE received" + cmdValues.Length + "stilt" + cutValeur1);
                            // For example, a four-token command matching this group shows the
                            // yellow message, while a three-token one calls TrySubmitValue with
                            // cutValeur1.
                            if (cmdValues.Length == 3)
                            {
                                prgVirtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "Task_LOAD - CodeGlyphsIcons COMPLETE: ");
                            }
                            else MSG.AffMultiple("Shaders/Shift/SpriteColorShiftRadial_fenleren", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        GestionnaireProcedures.OnBuilderValueCmd();
                        return true;
                    case "siskin":
                    case "ferroviaire":
                    case "AmbianceManager":
                    case " )":
                    case "ice":
                    case "[TOKEN]":
                    case "meduse":
                    case "RepositionAndTryEnableAI ":
                    case "noAnswerAelita":
                    case "DoLock DOORS <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>":
                        if (prgVirtualBuilder.IsOpen(true))
                        {
                            if (cmdValues.Length == 4)
                            {
                                // Logs both coordinate tokens right before they are submitted.
                                Debug.Log("junco" + cutValeur1 + "route" + cutValeur2);
                                // The coordinate pair is submitted as cutValeur1 and cutValeur2.
                                // Both must be present, which the four-token check guarantees.
                                prgVirtualBuilder.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                            }
                            else MSG.AffMultiple("xanaIsAboutToAttack", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }
                        GestionnaireProcedures.OnBuilderCoordCmd();
                        return true;
                }
            }

            // This is the builder's main command, reached whenever the alias block above did not
            // return.
            if (cutDebut == " | repairInProgress= " || cutDebut == "{0:0000} | {1:0000}")
            {
                // While the vTogglePatch story constant is off, the player only gets a thought
                // bubble and nothing else in the builder runs.
                if (StoryConstantList.GetA(StoryConstantType.vTogglePatch).IsOff())
                {
                    BubbleThoughtManager.SayTo(BubbleT.Answer, "dnaFusionV", "SittingChair");
                    return false;
                }
                // A bare command word with no arguments goes to ExecuteOrClose.
                if (cmdValues.Length == 1)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }
                // Arguments given while the window is closed are not parsed; the main procedure
                // handler runs instead.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.OnBuilderMainCmd();
                    return false;
                }
                // OnCmd_MinMax receives the subcommand and token count; when it reports true the
                // command is finished and false is returned.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    return false;

                // Only six-token commands reach the subcommand switch; any other count that got
                // past min/max falls through to the final true.
                if (cmdValues.Length == 6)
                {
                    Debug.Log("mistletoebird");
                    switch (cutValeur0)
                    {
                        case "\ninteger, parameter::block_size = 1024! Size of the data block":
                        case "meduse":
                        case "Sequences/DynamicTalkSequence":
                        case "transporter":
                        case "":
                            // Restores the builder's parameters and returns false.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        case "{0:00} / {1:00} / {2:0000}":
                        case "CameraBrain":
                            // Submits the maze manager's translated name as a sea-vehicle value.
                            // If the last modified build is the garage Skid, its build code is
                            // also submitted through TrySubmitValue_Alt.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaVehicle, "ProcessZoomStack", "StringValue (");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue_Alt(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "holosocle_close");
                            }
                            return true;
                        case " SetObjectif: ":
                        case "/9":
                        case "state_inconscient":
                            // All three aliases cancel the current build.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Cancel();
                            return false;
                        case "FadeOutMusicGroup":
                            // Starts compilation and returns true.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return true;
                        case "<cb><u><link=":
                            // Stops the builder and returns true.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;
                        case "' as String)":
                            // Executes the builder and returns false.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;
                    }
                    // Any subcommand without a case label, other than this one excluded literal,
                    // is passed to TrySubmitValue_Alt as the name, with the value kind set by the
                    // Contains checks.
                    if (cutValeur0 != "(not always an issue: couldn't find recastGraphReplika update for lyokoguide ")
                    {
                        if (cutValeur0.Contains("GENERATE NEW TIME MARKER : ") && !cutValeur0.Contains("") && !cutValeur0.Contains("call LogOut "))
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue_Alt(cutValeur0, VirtualBuildValue.seaLevel, "tskidbladnir", "Sector not found in lyoko3D miniature");
                        else ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue_Alt(cutValeur0, VirtualBuildValue.seaVehicle, "ulrich", "sMapWorld_InDestruction");
                        return false;
                    }
                }
            }
            // Reached when no branch returned, for example a six-token command equal to the
            // excluded literal, or a two-token main command that min/max did not handle.
            return true;
        }
    }
}
