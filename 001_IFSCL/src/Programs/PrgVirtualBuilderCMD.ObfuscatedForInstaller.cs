/*
 * Routes a console command typed on the installer OS to the shared virtual builder program. The
 * command arrives already split: cmdValues holds the tokens, and cutDebut, cutValeur0, cutValeur1
 * and cutValeur2 hold individual pieces, which this code compares against literal strings. A first
 * stage runs when cutDebut names a buildable known to VirtualBuild, and picks a value kind from
 * cutValeur0. A second stage handles the builder's own command words, such as opening, closing,
 * running and stopping the program. Each branch ends by sending a value to the builder, printing a
 * message or calling a GestionnaireProcedures notice, and returns its own bool.
 */
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Every exit returns a literal chosen by its branch, and any path that matches no branch
        /// falls through to the closing false. Only cmdValues.Length and the string pieces are
        /// read; the int and isINT parameters take no part in the routing here.
        /// </summary>
        public static bool __BB_OBFUSCATOR_20(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands are ignored unless the installer OS is the one currently in use, and the
            // result is then false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.Installer)
            {
                // One builder instance is fetched here for the first stage. The second stage
                // fetches it again through GetA_SC at each use.
                PrgVirtualBuilder builder = ProgramsF.GetA_SC<PrgVirtualBuilder>();
                // When the builder program is not installed, neither stage runs and the result is
                // false.
                if (builder.installed)
                {
                    // The casts to UnityEngine.Object make the null test use Unity's overloaded
                    // equality, so a destroyed buildable also counts as missing and sends control
                    // on to the second stage.
                    if ((UnityEngine.Object)VirtualBuild.GetBuildableByName(cutDebut) != (UnityEngine.Object)null && cmdValues.Length >= 0)
                    {
                        // Labels match exactly and are case-sensitive. This switch has no default,
                        // so a cutValeur0 that matches no label also drops through to the second
                        // stage below.
                        switch (cutValeur0)
                        {

                            case "nethack":
                            case "signal":
                            case "journalf":
                                // In this group an open builder window is closed, and the result
                                // is true. A closed window only produces a procedure notice.
                                if (builder.IsOpen(true))
                                {
                                    builder.CloseWin(false);
                                    return true;
                                }
                                GestionnaireProcedures.__BB_OBFUSCATOR_24();
                                return false;
                            case " / fromXanaCode:":
                            case "":
                            case "vcam_GAMEPLAY":
                            case "HHIDE TPS FEEDBACK (camera not TPS)":
                                // In the groups from here on, an open window leads to a
                                // token-count check, and a closed window leads to a
                                // GestionnaireProcedures notice.
                                if (builder.IsOpen(false))
                                {
                                    // Exactly five tokens are needed. For example, a five-token
                                    // command sends cutValeur1 as the bipolarCrd value of the
                                    // buildable named by cutDebut. Any other count prints a red
                                    // message.
                                    if (cmdValues.Length == 5)
                                    {
                                        builder.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "ScannerNumber issue, called: ");
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_59("scanner", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    }
                                    return false;
                                }
                                GestionnaireProcedures.__BB_OBFUSCATOR_26();
                                return true;
                            case "', cannot play HolovisSequence":
                            case "</line-indent>":
                            case "SET FILE ":
                            case "is raw coordinates":
                                if (builder.IsOpen(false))
                                {
                                    // Exactly six tokens send cutValeur1 as a wayTowerAccess
                                    // value. Other counts print a blue message. Both outcomes
                                    // return true here.
                                    if (cmdValues.Length == 6)
                                    {
                                        builder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "[Singleton] An instance of ");
                                    }
                                    else
                                    {
                                        MSG.Aff("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    }
                                    return true;
                                }
                                GestionnaireProcedures.__BB_OBFUSCATOR_69();
                                return true;
                            case "ActiveSceneName":
                            case "eliminerFromBattle : ":
                            case "skidbladnir":
                            case "william":
                            case "Mmater":
                                if (builder.IsOpen(true))
                                {
                                    // The seaVehicle value is sent only when cmdValues is empty.
                                    // Any other count prints a red message.
                                    if (cmdValues.Length == 0)
                                    {
                                        builder.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "shellNotConnected");
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_17("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    }
                                    return false;
                                }
                                GestionnaireProcedures.__BB_OBFUSCATOR_54();
                                return true;
                            case "tiredPeriod":
                            case "FutureSport":
                            case "coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées":
                            case "[X]":
                            case "codeGlyph_":
                            case "_trueOrFakeBuildCode2":
                                if (builder.IsOpen(true))
                                {
                                    // Exactly two tokens send cutValeur1 as the buildCode value.
                                    // If the window is closed, the notice used is
                                    // Msg_pas_init_sansNom.
                                    if (cmdValues.Length == 2)
                                    {
                                        builder.__BB_OBFUSCATOR_85(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "_IgnoreTimescale");
                                    }
                                    else
                                    {
                                        MSG.Aff("reseau.isCreated ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    }
                                    return false;
                                }
                                GestionnaireProcedures.Msg_pas_init_sansNom();
                                return true;
                            case "finished":
                            case "link":
                            case "restrictedRemote":
                            case "anim on set mode Complete":
                            case "chuck-will's-widow":
                            case "towerAnim_in":
                            case "reveal":
                            case "BEAUGRAND":
                                if (builder.IsOpen(true))
                                {
                                    // The token count and cutValeur1 are logged before the length
                                    // check, so the log appears even when the count is rejected.
                                    Debug.Log("[X]" + cmdValues.Length.ToString() + "cameras" + cutValeur1);
                                    // As in the seaVehicle group, the structure value is sent only
                                    // when cmdValues is empty. Any other count gives a blue
                                    // message and still returns false.
                                    if (cmdValues.Length == 0)
                                    {
                                        builder.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.structure, cutValeur1, "agenda");
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_59("ch", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    }
                                    return false;
                                }
                                GestionnaireProcedures.__BB_OBFUSCATOR_10();
                                return false;
                            case "completed":
                            case "null":
                            case "suzanne":
                            case "towerAnim_scan":
                            case "fantail":
                            case "%":
                            case "veryhigh":
                            case "scanPasses":
                            case "Waiting for skinnedMeshes to be loaded":
                            case "2D_doorLock":
                            case "seaVehicle is null":
                                if (builder.IsOpen(true))
                                {
                                    // Exactly eight tokens are needed. This is the only
                                    // first-stage branch that passes cutValeur2 as the fourth
                                    // argument instead of a literal.
                                    if (cmdValues.Length == 8)
                                    {
                                        Debug.Log("diaryName" + cutValeur1 + "loadingTimeEditor" + cutValeur2);
                                        builder.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, cutValeur2);
                                    }
                                    else
                                    {
                                        MSG.__BB_OBFUSCATOR_59("calledLevels ADD (currentLevel) : ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                    return false;
                                }
                                GestionnaireProcedures.__BB_OBFUSCATOR_41();
                                return true;
                        }
                    }
                    // The second stage accepts only two literal values of cutDebut. Any other
                    // value falls through to the closing false.
                    if (cutDebut == "HU" || cutDebut == "sbCharge_virt")
                    {
                        // While this story constant's check holds, the command is refused with a
                        // thought bubble, and the builder is not touched.
                        if (StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.VIRTUAL_XANOlab).__BB_OBFUSCATOR_82())
                        {
                            BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.iCannotUseThatNow, " failed to load.", "dnaBeingRepaired");
                            return false;
                        }
                        // A bare command word of one token hands opening or closing to
                        // ExecuteOrClose.
                        if (cmdValues.Length == 1)
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                            return true;
                        }
                        // A command with more than one token needs the window open. Otherwise the
                        // else branch shows a procedure notice and returns true.
                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                        {
                            // OnCmd_MinMax is given the sub-command and token count first. When it
                            // returns true, no other sub-command is tried.
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                            {
                                return false;
                            }
                            // Only three-token commands reach the sub-command switch. Any other
                            // count ends at the closing false.
                            if (cmdValues.Length == 3)
                            {
                                Debug.Log("SET costumes as S3");
                                switch (cutValeur0)
                                {
                                    case "<color=#B93E41FF>":
                                    case "pause":
                                    case "u":
                                    case "***** InvalidOperationException was caught!":
                                    case " is a group leader AND inside a group in the same time":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_40();
                                        return false;
                                    case "Screenshots":
                                    case "cloneSelect":
                                        // The maze manager's translated name is used as the
                                        // buildable name, so this submits to whatever build the
                                        // maze manager currently refers to.
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, "<color=orange>RAZ_STEP_0</color>", "obj_bridgeFactory_from_cathedral");
                                        // A second submission, of the maze manager's buildCode,
                                        // happens only when the builder's latest modified build is
                                        // the same object as VarG.garageSkid.
                                        if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.buildCode, VarG.scLyoko.mazeManager.buildCode, "cyberScorpion2D");
                                        }
                                        return true;
                                    case "trying to get issueLine number ":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                                        return true;
                                    case "Mouse Y":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_21();
                                        return false;
                                    case "animBlobApparition":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                                        return true;
                                    case "clp":
                                    case "_Interpolation":
                                    case "TowerUnivID":
                                    case "<color=red>instance=null</color>":
                                        ProgramsF.GetA_SC<PrgVirtualBuilder>().SimulateValues();
                                        return false;
                                    default:
                                        // This one literal is excluded from default handling. It
                                        // breaks out of the switch and so returns false.
                                        if (!(cutValeur0 == "COMBAT - linkedGuide is Null - Stopping battle..."))
                                        {
                                            // A sub-command must contain the first substring and
                                            // neither of the other two to be sent as a
                                            // wayTowerAccess value. Every other sub-command is
                                            // sent on the next path as bipolarCrd. In both cases
                                            // cutValeur0 itself is passed as the name.
                                            if (cutValeur0.Contains("#736A36") && !cutValeur0.Contains("ParticleSystem.EndUpdateAll") && !cutValeur0.Contains("Fn + F1"))
                                            {
                                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutValeur0, VirtualBuildValue.wayTowerAccess, "perteLGfusion", "spiralTester");
                                                return false;
                                            }
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutValeur0, VirtualBuildValue.bipolarCrd, " whereas not in Carthage", "STT_Ov_");
                                            return false;
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Reached when a multi-token command is given while the builder window
                            // is not open.
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                            return true;
                        }
                    }
                }
            }
            // This is the shared exit for the wrong OS, an uninstalled builder, an unmatched
            // cutDebut, the excluded literal and unhandled token counts.
            return false;
        }
    }
}
