/*
 * Handles a typed console command for the virtual builder program, but only while the main OS is
 * in use and the builder is installed. Matching happens in two stages. When the leading word names
 * an existing virtual build, the first argument is matched against groups of literals. Each group
 * checks whether the builder is open, then uses the argument count to choose between a builder
 * value call on that build and a coloured console message. First arguments outside those groups
 * fall through to the second stage, which reacts only to two leading-word literals, and any path
 * not ended earlier returns true.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// cmdValues holds the arguments after the leading word, and cutDebut is that leading word.
        /// cutValeur0 and cutValeur1 are the first two arguments and are the only ones most
        /// branches read; cutValeur2 is read only in the last group of the first switch.
        /// </summary>
        public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands typed on any other OS are rejected with false before the builder is looked
            // up.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.main)
            {
                return false;
            }
            // The builder instance is fetched once here for the first stage. The second stage
            // fetches it again through the same accessor on each use.
            PrgVirtualBuilder builder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            if (!builder.installed)
            {
                return false;
            }
            // Both conditions are needed to enter the first stage: cutDebut must resolve to a
            // virtual build by name, and at least one argument must exist. If either fails,
            // control goes straight to the leading-word check further down.
            if (VirtualBuild.FindByName(cutDebut) != null && cmdValues.Length >= 1)
            {
                // A first argument that matches no case leaves this switch without returning. The
                // command then continues into the second stage, where it is handled only if
                // cutDebut is also one of that stage's two literals.
                switch (cutValeur0)
                {
                    // Each group below follows the same shape: check IsOpen (the flag passed
                    // differs between groups), act, and return. When the builder is not open, a
                    // group-specific alert is raised instead.
                    case "e":
                    case "totalSave":
                    case "_DissolveAmount":
                        if (builder.IsOpen(false))
                        {
                            builder.CloseWin(true);
                            return true;
                        }
                        GestionnaireProcedures.AlertNotOpen();
                        return false;

                    case "DiaryFolder_DB":
                    case "audio":
                    case "skid":
                    case "[":
                        // When the builder is open, this group submits cutValeur1 as the build
                        // code of the named build or shows a yellow message. It returns false in
                        // both cases.
                        if (builder.IsOpen(true))
                        {
                            if (cmdValues.Length == 0)
                            {
                                builder.TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "couldn't find enough SC");
                            }
                            else
                            {
                                MSG.Aff("[SWAP_SHORTCUT]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            }
                            return false;
                        }
                        GestionnaireProcedures.AlertNotReady();
                        return false;

                    case "cannot randomDirectRememberVirt if ":
                    case "obj_":
                    case "supercomputer":
                    case "margin-left":
                    case "gardien":
                        if (builder.IsOpen(false))
                        {
                            // Only exactly three arguments set the bipolarCrd value; for example,
                            // "<build> obj_ x y" passes x as the value. Any other count only
                            // prints a blue message.
                            if (cmdValues.Length == 3)
                            {
                                builder.SetBuildValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "jaeger");
                            }
                            else
                            {
                                MSG.Aff("EnergieStat_Idle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return true;
                        }
                        GestionnaireProcedures.AlertUnavailable();
                        return false;

                    case "actionAlreadyPerformed":
                    case "BDD/ColorParameterList_DB":
                    case "\n":
                    case "capercaillie":
                    case "{0}: {1}%":
                        if (builder.IsOpen(false))
                        {
                            // Here a single argument, such as "<build> \n", edits wayTowerAccess
                            // with cutValeur1, which is empty in that case. Longer commands print
                            // a red message instead.
                            if (cmdValues.Length == 1)
                            {
                                builder.EditBuildValue(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, ", current level: ");
                            }
                            else
                            {
                                MSG.Aff("obj_bridgeFactory_from_cathedral", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                            return false;
                        }
                        GestionnaireProcedures.AlertLocked();
                        return true;

                    case "motmot":
                    case "_ColorCurrentFresnel":
                    case "":
                    case " try to setLocationProperty ":
                    case "cercleAnimGros2":
                    case " equals ":
                        if (builder.IsOpen(true))
                        {
                            // This group requires exactly eight arguments before it changes
                            // bipolarCrd. Fewer or more arguments print a blue message, and both
                            // outcomes return true.
                            if (cmdValues.Length == 8)
                            {
                                builder.ChangeBuildValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "mernumerique");
                            }
                            else
                            {
                                MSG.Aff("energieRestante", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                            return true;
                        }
                        GestionnaireProcedures.AlertMinimized();
                        return true;

                    case "mixamorig_Hips":
                    case "navskidR":
                    case "SkidMergedUnlocked":
                    case "sync fps view to face screen OF CHAIR ":
                    case "crbBARRE_run":
                    case "NOREBIND":
                    case "OnBehaviourPause/Exit":
                    case "odd":
                        if (builder.IsOpen(false))
                        {
                            // The argument count and cutValeur1 are logged before the count is
                            // checked, so this log is written even when the count is wrong.
                            Debug.Log("an object component of a virtual world already exists and is called " + cmdValues.Length.ToString() + "mater" + cutValeur1);
                            if (cmdValues.Length == 3)
                            {
                                builder.ApplyBuildValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "pcInterface");
                            }
                            else
                            {
                                MSG.Aff("display teleporter name : ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                            }
                            return false;
                        }
                        GestionnaireProcedures.AlertNotOpen();
                        return true;

                    case "open":
                    case "elevator":
                    case "common":
                    case "Task_LOAD - Items START":
                    case " -</size>\n":
                    case "indispo":
                    case "rev ":
                    case " cannot receive dnaState of type ":
                    case "pos":
                    case " ":
                    case "calledLevels ADD (currentLevel) : ":
                        if (builder.IsOpen(false))
                        {
                            // Only two arguments apply a build code here, and this is the one
                            // group that passes cutValeur2 as the final argument. For example,
                            // "<build> open A B" applies A with B.
                            if (cmdValues.Length == 2)
                            {
                                Debug.Log("synqfrom" + cutValeur1 + "VolumeMusicGroup_NoContextual" + cutValeur2);
                                builder.ApplyBuildValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.Aff("vmapToSkid", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                            return false;
                        }
                        GestionnaireProcedures.AlertClosed();
                        return false;
                }
            }

            // The second stage runs only for these two leading words, whether or not the first
            // stage was entered.
            if (cutDebut == "DPI" || cutDebut == "cd_blank")
            {
                // While the dayCount story constant is active, a thought bubble is shown and the
                // command ends here. This blocks even the bare open/close toggle below.
                if (StoryConstantList.Get(StoryConstantType.dayCount).IsActive())
                {
                    BubbleThoughtManager.Show(BubbleT.cantDoThat, "load started: LoadingScene", "tentative d'agrandissement de la fenetre");
                    return true;
                }
                // A bare leading word with no arguments toggles the builder through
                // ExecuteOrClose. It does not require the window to be open first.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }
                // Every command that has arguments needs the builder window open. Otherwise the
                // closed alert is raised.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    GestionnaireProcedures.AlertClosed();
                    return true;
                }
                // OnCmd_MinMax receives the first argument and the count. When it reports that it
                // handled the command, nothing else runs.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }
                // Only single-argument commands reach the subcommand switch. Commands with two or
                // more arguments that min/max did not consume end at the final return true.
                if (cmdValues.Length == 1)
                {
                    Debug.Log("navskid");
                    switch (cutValeur0)
                    {
                        case "s ":
                        case "/paramsPresets":
                        case "_MainColor":
                        case "sphereHopper_Disappear":
                        case "":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;

                        case "shutdown":
                        case "grillesConnexionAnim":
                            // Sets wayTowerAccess to "7" on the build named by the maze manager's
                            // translated name.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ApplyBuildValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.wayTowerAccess, "7", "</line-indent>");
                            // The bipolarCrd update with the maze manager's build code runs only
                            // when the builder's most recently modified build is the garage skid.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().UpdateBuildValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "waitTimeSlideOut needed");
                            }
                            return false;

                        case "OnSwitchProgram ":
                        case "saveInfo":
                        case "CarreauComplete":
                        case "DeleteObjectif":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ResetBuild();
                            return false;

                        case "quality":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ShowBuildInfo();
                            return false;

                        case "%":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;

                        case "No implementation of SetRawImageTexture on: ":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                    }

                    // An unmatched single argument is treated as a build name, except for this one
                    // literal, which falls through to return true.
                    if (cutValeur0 != "ALT+ ALT GR")
                    {
                        // The presence of a space picks the call. "a b" goes to SetBuildValue for
                        // build "a b", while "ab" goes to TrySubmitValue. A name containing the
                        // excluded substring also goes to TrySubmitValue even if it contains a
                        // space.
                        if (cutValeur0.Contains(" ") && !cutValeur0.Contains("#4D1517"))
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().SetBuildValue(cutValeur0, VirtualBuildValue.wayTowerAccess, "s ", "laptopOpenClose_Interact");
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.buildCode, "_RampsTex", "DIFFVIRT ANNULATION - devirt inattendue");
                        }
                        return false;
                    }
                }
            }
            // Reached when the second stage does not apply or no branch inside it returned.
            return true;
        }
    }
}
