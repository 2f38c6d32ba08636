/*
 * Routes a parsed console command to the virtual builder program, and only acts while the virtual
 * world OS is in use and the builder is installed. When cutDebut names a buildable known to
 * VirtualBuild, cutValeur0 picks a group of cases. Each group checks that the builder window is
 * open and that the value count is right, then either submits cutValeur1 under one
 * VirtualBuildValue kind or prints a coloured message; if the window is closed it calls a
 * GestionnaireProcedures method instead. Otherwise two specific command heads go through a
 * story-flag check, a window toggle, OnCmd_MinMax and a six-value dispatch on cutValeur0.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        public static bool __BB_OBFUSCATOR_19(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // The OS check comes before any program lookup, so nothing else runs outside the
            // virtual world, and the method returns true there.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.VirtualWorld)
            {
                return true;
            }

            // The same builder instance, a_SC, serves every case group in the first block; the
            // second block fetches it again through ProgramsF for each call.
            PrgVirtualBuilder a_SC = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // A builder that is not installed ends the command with true before any parsing of
            // values.
            if (!a_SC.installed)
            {
                return true;
            }

            // If no buildable matches cutDebut, or cutValeur0 matches none of the cases below,
            // control falls through to the command-head check further down instead of returning
            // here.
            if (VirtualBuild.GetBuildableByName(cutDebut) != null && cmdValues.Length >= 0)
            {
                // Groups differ in the open check's asUser argument, the exact cmdValues.Length
                // required, the VirtualBuildValue kind, the builder method called and the boolean
                // returned. Bipolar and sea-level submissions come in two pairs: the first pair
                // uses asUser true and no values or one value, the later pair uses asUser false
                // and exactly eight values.
                switch (cutValeur0)
                {
                    case "coreNotFound":
                    case "chemicplant":
                    case "":
                        // In this group an open window is simply closed and nothing is submitted,
                        // so no value count is checked.
                        if (a_SC.IsOpen(asUser: true))
                        {
                            a_SC.CloseWin(false);
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_10();
                        }
                        return true;

                    case "researchXCompleted":
                    case " ":
                    case ") manually":
                    case "couldn't find tab, opening a new one":
                        if (a_SC.IsOpen(asUser: true))
                        {
                            // The submission happens only with zero values. For example, cmdValues
                            // of length 0 submits cutValeur1 as bipolarCrd with the ": {0:000}"
                            // format argument; any other length prints the orange message.
                            if (cmdValues.Length == 0)
                            {
                                a_SC.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, ": {0:000}");
                            }
                            else
                            {
                                MSG.Aff("ask", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_10();
                        }
                        return true;

                    case "Asset for ":
                    case "tailorbird":
                    case "BitmapContent/Spritesheet/MiniCarte":
                    case "name":
                        if (a_SC.IsOpen(asUser: true))
                        {
                            // This group requires exactly one value to submit cutValeur1 as
                            // seaLevel; other counts print the green message. This group returns
                            // false where the earlier ones return true.
                            if (cmdValues.Length == 1)
                            {
                                a_SC.TrySubmitValue(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "basicAttack_name");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_59("CarreauComplete", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_24();
                        }
                        return false;

                    case "actionAlreadyPerformed":
                    case "displayValues":
                    case "replika isn't morphed, avoid touching territoire component":
                    case "hermit":
                    case "after appear ":
                        // Unlike the groups above, this open check passes asUser false.
                        if (a_SC.IsOpen(asUser: false))
                        {
                            // Exactly eight values are needed here; with any other count the grey
                            // message is shown instead.
                            if (cmdValues.Length == 8)
                            {
                                a_SC.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, " / fromXanaCode:");
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("grey", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_50();
                        }
                        return true;

                    case "rmap":
                    case "99,99":
                    case "Look At NULL":
                    case ") cancelled, cutscene is playing":
                    case "[X]":
                        if (a_SC.IsOpen(asUser: false))
                        {
                            // Same eight-value rule as the previous group, but the value goes in
                            // as seaLevel with an empty final argument.
                            if (cmdValues.Length == 8)
                            {
                                a_SC.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.seaLevel, cutValeur1, "");
                            }
                            else
                            {
                                MSG.Aff("Pupitre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_41();
                        }
                        return true;

                    case "abandonLW_replika":
                    case " doors hasbeenCalled set to FALSE":
                    case "{0:000000}":
                    case "\n":
                    case "e":
                    case "cannot find locConfig for ":
                    case "AudioManager.FixedUpdate":
                    case "Mk4":
                        if (a_SC.IsOpen(asUser: true))
                        {
                            // The log runs before the count check, so the length and cutValeur1
                            // are logged even when the command is then rejected.
                            Debug.Log("bleeding-heart" + cmdValues.Length.ToString() + "style" + cutValeur1);
                            // Only a command with zero values submits cutValeur1 as seaVehicle;
                            // any other count shows the red message.
                            if (cmdValues.Length == 0)
                            {
                                a_SC.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, " which doesn't have OBJ");
                            }
                            else
                            {
                                MSG.Aff("[^\\u0009\\u000A\\u000D\\u0020-\\u007E]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_37();
                        }
                        return false;

                    case "RAZbyFENLEREN":
                    case "arena":
                    case " to ":
                    case "terrainSurvol":
                    case "_OutlinePower":
                    case "[ICON_LOCPIN] ":
                    case "scanCamIlluminer":
                    case "fx_SelectionRmap":
                    case "combineTowerModeToSkid":
                    case "tsuperscan":
                    case "GameScene not Init end":
                        if (a_SC.IsOpen(asUser: true))
                        {
                            // This is the only group that reads cutValeur2, and it needs exactly
                            // six values. Both cutValeur1 and cutValeur2 are passed on with
                            // buildCode as the kind.
                            if (cmdValues.Length == 6)
                            {
                                Debug.Log("_Color" + cutValeur1 + "CT2D_" + cutValeur2);
                                a_SC.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else
                            {
                                MSG.__BB_OBFUSCATOR_17("LOC_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_41();
                        }
                        return false;
                }
            }

            // This second path is reached either when the buildable block matched nothing or when
            // cutDebut is not a buildable at all.
            if (cutDebut == "submittingBugReport" || cutDebut == "dangerLevel_3")
            {
                // When the prgScannersBroke story constant is on, every form of these commands is
                // refused and only a thought bubble is shown.
                if (StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.prgScannersBroke).IsOn())
                {
                    BubbleThoughtManager.Call(BubbleT.Bubble, "shortcut7", "capteurs");
                    return false;
                }

                // A bare command with no values toggles the builder through ExecuteOrClose, and
                // this runs before any check that the window is open.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return false;
                }

                // Every form below this point needs the builder window already open; otherwise a
                // GestionnaireProcedures method is called and the command ends.
                if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(asUser: false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_54();
                    return false;
                }

                // OnCmd_MinMax gets the first value and the value count, and a true result means
                // it took the command, so no further dispatch happens.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return false;
                }

                // Only exactly six values reach the keyword dispatch; any other count falls
                // through to the final return false.
                if (cmdValues.Length == 6)
                {
                    Debug.Log("fGameObject of ComCard Window ");
                    switch (cutValeur0)
                    {
                        case "erreurCoord":
                        case "startGame":
                        case "xana":
                        case "whitethroat":
                        case " not yet supported":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35();
                            return false;

                        case "red":
                        case "Hide":
                            // For the target it uses the maze manager's translated name rather
                            // than a value from the command. If the latest modified build is the
                            // garage skid, it also submits the maze build code as bipolarCrd.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, "xOrigin = ", "missing Default culling mask 0 which should be used for all cameras, so that cinemachine clearshot and brain recognize them");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "PushBoxAction / islocked: ");
                            }
                            return true;

                        case "keyboardInput_Right":
                        case "manholePark":
                        case "brassens":
                        case "rec_{0:0000}_{1:00}_{2:00}":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_58();
                            return false;

                        case "...":
                            // StartCompile and OnCmd_Exe are the two single keywords in this
                            // switch that return true.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return true;

                        case "adriftDisappear":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;

                        case "0":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return true;
                    }

                    // Any cutValeur0 not matched above, other than this one literal, is handled as
                    // a name to submit under. It goes in as buildCode when it contains the first
                    // substring and neither of the other two, and as seaLevel through the other
                    // builder method in every other case.
                    if (cutValeur0 != "skidPanelManager instance is NULL")
                    {
                        if (cutValeur0.Contains("endDrag cancelled, still having left button pressed") && !cutValeur0.Contains("______") && !cutValeur0.Contains("new destination: "))
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.buildCode, "replikaMonsterSpot", "_Interpolation");
                        }
                        else
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(cutValeur0, VirtualBuildValue.seaLevel, "VolumeMusicGroup_Safe", "BODY_FUTURE");
                        }
                        return false;
                    }
                }
            }

            // Reached by any command head other than the two above and by any path that handled
            // nothing, so an unmatched command ends with false.
            return false;
        }
    }
}
