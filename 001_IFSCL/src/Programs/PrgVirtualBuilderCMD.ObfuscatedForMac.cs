/*
 * Routes a typed console command to the virtual builder program when the current console OS is the
 * mac target and the builder is installed. It tries two paths in turn. The first applies when a
 * lookup on the command head finds something and at least one value was given. It matches the
 * first value against groups of keywords, and each group either acts on the open builder window or
 * runs a procedure. The second path handles two fixed command heads: it opens or closes the
 * builder, handles min/max, or runs one of several builder actions. The returned bool is chosen
 * case by case.
 */
using System;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// The parameters ending in isINT and the numbered X values are not read here; the string
        /// arguments are what drive dispatch.
        /// </summary>
        public static bool __BB_OBFUSCATOR_9(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // On any other OS the command is left alone and true is returned, so this handler only
            // acts for the mac target.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.mac)
            {
                return true;
            }
            // The same builder instance is fetched again further down through repeated GetA_SC
            // calls rather than through this local.
            PrgVirtualBuilder currentClass = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // An uninstalled builder ignores every command, before the head lookup or any dispatch
            // runs.
            if (!currentClass.installed)
            {
                return true;
            }
            // The first dispatch path needs both a non-null lookup result for the head and at
            // least one value. If either is missing, or no keyword below matches, control falls
            // through to the head check further down.
            if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null)
            {
                if (cmdValues.Length >= 1)
                {
                    // Every matched group below returns in all of its branches, so a matched
                    // keyword never reaches the second path.
                    switch (cutValeur0)
                    {
                        case " randomCityremember should never be of location ":
                        case "manta":
                        case "singleton":
                            // For these keywords an open window is closed. For example, "manta"
                            // with the window open calls CloseWin and returns true; with it
                            // closed, a procedure runs instead.
                            if (currentClass.IsOpen(false))
                            {
                                currentClass.CloseWin(false);
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_20();
                            return true;
                        case "teamMissionPosDESCR":
                        case "\n":
                        case "[TOKEN]":
                        case "Assets/AddressableAssets/SkinnedMeshPrefabs/":
                            if (currentClass.IsOpen(false))
                            {
                                // Only exactly eight values submit the value; any other count
                                // shows a message and still returns true.
                                if (cmdValues.Length == 8)
                                {
                                    currentClass.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "GMAP NOT INSTALLED ON LP");
                                }
                                else
                                {
                                    MSG.Aff("main", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                }
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_74();
                            return true;
                        case "memorySelected":
                        case "TowerInterface_RetrieveData":
                        case "ResolutionWidth":
                        case "OnNavskid demater":
                        case "locked":
                            // Unlike the group above, this IsOpen check passes true. The open
                            // branch returns false whether or not the submit happens.
                            if (currentClass.IsOpen(true))
                            {
                                if (cmdValues.Length == 8)
                                {
                                    currentClass.TrySubmitValue(cutDebut, VirtualBuildValue.structure, cutValeur1, "stop");
                                }
                                else
                                {
                                    MSG.Aff("factory", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                }
                                // For example, "locked" with three values and an open window shows
                                // the red message and returns false.
                                return false;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_10();
                            return true;
                        case "RAZbyFENLEREN_step06":
                        case "arrete d'harceler":
                        case "k":
                        case "gardien":
                        case "tour":
                            if (currentClass.IsOpen(false))
                            {
                                // This group submits only when there are exactly two values, using
                                // cutValeur1 as the submitted value.
                                if (cmdValues.Length == 2)
                                {
                                    currentClass.TrySubmitValue(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "no currentPupitre to display '");
                                }
                                else
                                {
                                    MSG.Aff("beingDestroyed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                return false;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return true;
                        case "s'est fait ordonné de defendre la tour ":
                        case "deja":
                        case "-0000":
                        case "{0:00}":
                        case "virtualShellBigOpening":
                        case "insertFloppyDisk":
                            if (currentClass.IsOpen(true))
                            {
                                // This group acts on exactly five values; both the open and the
                                // closed branch return false.
                                if (cmdValues.Length == 5)
                                {
                                    currentClass.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.bipolarCrd, cutValeur1, "</line-indent>");
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_59("linkToSkidLost_DematerX", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                }
                                return false;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                            return false;
                        case "\nChemical Memory Saving Configuration enabled":
                        case "iora":
                        case ": ":
                        case " | T_chute.IsRunning(): ":
                        case "":
                        case "stop":
                            if (currentClass.IsOpen(true))
                            {
                                // The value count and cutValeur1 are logged before the arity
                                // check, so the log line appears even when the count is wrong.
                                Debug.Log("decryptDejaStart" + cmdValues.Length + "notif for " + cutValeur1);
                                if (cmdValues.Length == 8)
                                {
                                    currentClass.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.structure, cutValeur1, "Replika");
                                }
                                else
                                {
                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                }
                                return true;
                            }
                            GestionnaireProcedures.__BB_OBFUSCATOR_37();
                            return false;
                        case "supersonar":
                        case "dangerLevel_2":
                        case "AudioManager.FixedUpdateInMilliseconds":
                        case "user":
                        case "call Demater ":
                        case "Unknown Error":
                        case "earthCode":
                        case "no hub found at all":
                        case "name":
                        case "dangerLevel_3":
                            if (currentClass.IsOpen(true))
                            {
                                // This is the only group that passes two values, cutValeur1 and
                                // cutValeur2, and it needs exactly seven values.
                                if (cmdValues.Length == 7)
                                {
                                    Debug.Log(string.Concat("due", cutValeur1, "TransLG_scanIdle", cutValeur2));
                                    currentClass.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                                }
                                else
                                {
                                    MSG.__BB_OBFUSCATOR_17(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
                                }
                                return false;
                            }
                            // This group falls back to the same procedure as the group above, and
                            // the closed branch again returns false.
                            GestionnaireProcedures.__BB_OBFUSCATOR_37();
                            return false;
                    }
                }
            }
            // The second path runs only for these two command heads and is reached no matter how
            // many values there are, including zero.
            if (cutDebut == "Turn to GameMenuCursor" || cutDebut == " ")
            {
                // While this story constant reports true, the command is refused with a thought
                // bubble before the value count is even checked.
                if (StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.menuWaitTimeLocked).__BB_OBFUSCATOR_82())
                {
                    BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.realQuestion, "tentative d'expulsion de ", "hyperscan");
                    return false;
                }
                // Sending a head with no values toggles the builder through ExecuteOrClose.
                if (cmdValues.Length == 0)
                {
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                else if (!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(true))
                {
                    // Any values sent while the window is not open trigger a procedure instead of
                    // a builder action.
                    GestionnaireProcedures.__BB_OBFUSCATOR_50();
                    return false;
                }
                else if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    // OnCmd_MinMax gets the first chance at the value and count; a true result
                    // ends handling here.
                    return true;
                }
                else if (cmdValues.Length == 2)
                {
                    Debug.Log("clothesPyjamas");
                    switch (cutValeur0)
                    {
                        // Even though it is written first, default only runs when no case label
                        // below matches. The " " value breaks out of the switch to the final
                        // return true without calling the builder.
                        default:
                            if (cutValeur0 == " ")
                            {
                                break;
                            }
                            else if (cutValeur0.Contains("it") && !cutValeur0.Contains("unknownIdentifier") && !cutValeur0.Contains("SystemLanguage"))
                            {
                                // First values that contain "it" and neither excluded substring go
                                // down this branch; all other unmatched values go to the branch
                                // below.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_9(cutValeur0, VirtualBuildValue.structure, "", "*******************************\n//\n//");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_44(cutValeur0, VirtualBuildValue.seaLevel, "purple", "floppy");
                            }
                            return true;
                        case ")":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return true;
                        case "Awake":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;
                        case "voicemodifier":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return false;
                        case "instance is NULL":
                        case "HideActionContainer":
                        case "clone":
                        case "- ":
                        case "Complete":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_35();
                            return false;
                        case "definitiveXanafication":
                        case ") ( portes de ":
                            // The value is submitted first, then latestBuildModified is compared.
                            // The extra call runs only when that submission left the garage skid
                            // as the latest modified build.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, "route", "");
                            if (ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid)
                            {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, ".");
                            }
                            return true;
                        case "BeforeQuickTeleport":
                        case "currentBattleGuide is NULL":
                        case "- waiting for build -":
                        case "":
                            // Each label in this group runs the same builder action and returns
                            // true.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_58();
                            return true;
                    }
                }
            }
            // Reached when no group in either path matched, when the head was not one of the two
            // handled ones, or through the break above.
            return true;
        }
    }
}
