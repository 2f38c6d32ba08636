/*
 * Dispatches one builder command, passed as the token array cmdValues and pieces such as cutDebut
 * and cutValeur0, to the PrgVirtualBuilder program, only while the OS in use is
 * OSTarget.scenariste and the builder is installed. When a VirtualBuild lookup on cutDebut returns
 * non-null, a switch on cutValeur0 routes the command through seven case groups. Each group checks
 * IsOpen and compares cmdValues.Length with a fixed count, then calls a builder setter, prints an
 * MSG line or runs a GestionnaireProcedures step. Commands not returned on there reach a second
 * block, gated on cutDebut, that toggles the window or runs compile, stop, execute and restore
 * actions. All state lives on the PrgVirtualBuilder instance.
 */
using Cinemachine;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using Random = UnityEngine.Random;
namespace IFSCL.Programs
{
    public partial class PrgVirtualBuilderCMD
    {
        /// <summary>
        /// Returns a bool to the caller and stores nothing itself; every effect goes through the
        /// builder instance, MSG, Debug, GestionnaireProcedures or BubbleThoughtManager. The
        /// switches below read only cmdValues.Length, cutDebut, cutValeur0, cutValeur1 and
        /// cutValeur2, so a maintainer changing how a command is tokenized must keep those five
        /// consistent with each other.
        /// </summary>
        public static bool __BB_OBFUSCATOR_28(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // First gate: under any other OS the method returns false at once, before the builder
            // is even fetched, so none of the case groups or the second block can run there.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.scenariste) { return false; }
            // The builder is fetched once here and reused by all of the first switch; the second
            // block repeats the same GetA_SC lookup on each call instead of using this local.
            PrgVirtualBuilder scVB = ProgramsF.GetA_SC<PrgVirtualBuilder>();
            // Second gate: an uninstalled builder also yields false immediately, so the first
            // switch never has to handle that case itself.
            if(!scVB.installed) { return false; }

            // The first switch only runs when the VirtualBuild lookup on cutDebut gives a non-null
            // result. If it gives null, or cutValeur0 matches none of the labels below, control
            // skips to the cutDebut check of the second block.
            if (VirtualBuild.__BB_OBFUSCATOR_8(cutDebut) != null && cmdValues.Length >= 0)
            {
                // Every label in this switch ends in a return on both branches, so a matched
                // cutValeur0 never reaches the second block. The labels fall into seven groups;
                // within a group the bodies are identical, and only the label text differs.
                switch(cutValeur0)
                {
                    // Close group, three labels. This is the only group that needs no token count:
                    // if IsOpen(true) holds the window is closed and the method reports true;
                    // otherwise procedure 72 runs and the result is false.
                    case "navskidR":
                        // This group and the last build code group call IsOpen with true, while
                        // the five groups in between pass false; the two calls may therefore
                        // answer differently for the same window.
                        if(scVB.IsOpen(true))
                        {
                            scVB.CloseWin(true);
                            // True here signals that a close actually happened, so a caller can
                            // tell it apart from the closed-window branch below.
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_72(); }
                        // Reached only after procedure 72 has run; the result is false whichever
                        // way that procedure went.
                        return false;
                    // Same behavior as the first close label, written as an explicit if/else with
                    // a return in each branch.
                    case " ( ":
                        if (scVB.IsOpen(true))
                        {
                            scVB.CloseWin(true);
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return false;
                        }
                    // Third close label; the label itself is just a literal compared by string
                    // equality, markup characters included.
                    case "<color=red>instance=null</color>":
                        if (scVB.IsOpen(true))
                        {
                            scVB.CloseWin(true);
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return false;
                        }
                    // First build code group, four labels. With the window open it needs
                    // cmdValues.Length to be exactly 7. Both open outcomes return false, and the
                    // closed window runs procedure 1 and also returns false, so every path in this
                    // group reports false.
                    case "":
                        if (scVB.IsOpen(false))
                        {
                            // Example: seven tokens pass cutValeur1 to setter 9 as the buildCode
                            // value with a fixed fourth argument; six or eight tokens skip the
                            // setter and print the fixed red message instead.
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "..."); }
                            else { MSG.__BB_OBFUSCATOR_17("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            // False is returned even when setter 9 ran, so the caller cannot use
                            // this result to tell a successful set from the red error line.
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false; }
                    // Same body as the empty-string label: the seven-token check, then setter 9 or
                    // the red message.
                    case " trying to teleport at Location ":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "..."); }
                            else { MSG.__BB_OBFUSCATOR_17("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false; }
                    case "not found":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "..."); }
                            else { MSG.__BB_OBFUSCATOR_17("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false; }
                    case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDarken":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_9(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "..."); }
                            else { MSG.__BB_OBFUSCATOR_17("[X]", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false; }
                    // Structure group, five labels, handled by setter 61 rather than the setter 81
                    // used by the next group. It needs exactly 2 tokens while the window is open.
                    // The closed path runs GestionnaireProcedures step 28, which is a different
                    // member from this method despite the matching name.
                    case "tempCollider":
                        if (scVB.IsOpen(false))
                        {
                            // Setter 61 gets cutDebut, VirtualBuildValue.structure, cutValeur1 and
                            // a fixed fourth string. With 3 tokens the check fails and the blue
                            // message is shown instead.
                            if (cmdValues.Length == 2) { scVB.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.structure, cutValeur1, "[A]"); }
                            else { MSG.__BB_OBFUSCATOR_17("BitmapContent/Spritesheet/carteJeuPortrait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                            // Unlike the first build code group, an open window returns true
                            // whether the setter ran or the blue message was shown.
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_28(); return false;}
                    case "_LoaderPos":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 2) { scVB.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.structure, cutValeur1, "[A]"); }
                            else { MSG.__BB_OBFUSCATOR_17("BitmapContent/Spritesheet/carteJeuPortrait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_28(); return false; }
                    case "pupitreScBootNeeded":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 2) { scVB.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.structure, cutValeur1, "[A]"); }
                            else { MSG.__BB_OBFUSCATOR_17("BitmapContent/Spritesheet/carteJeuPortrait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_28(); return false; }
                    case "gardien":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 2) { scVB.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.structure, cutValeur1, "[A]"); }
                            else { MSG.__BB_OBFUSCATOR_17("BitmapContent/Spritesheet/carteJeuPortrait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_28(); return false; }
                    case "fr":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 2) { scVB.__BB_OBFUSCATOR_61(cutDebut, VirtualBuildValue.structure, cutValeur1, "[A]"); }
                            else { MSG.__BB_OBFUSCATOR_17("BitmapContent/Spritesheet/carteJeuPortrait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_28(); return false; }
                    // Second structure group, four labels, using setter 81 and an exact count of
                    // 4. Its return values are the reverse of most groups: an open window yields
                    // false, while a closed window runs procedure 37 and yields true.
                    case "KillWindowTweenVirtualShell":
                        if (scVB.IsOpen(false))
                        {
                            // Example: four tokens call setter 81 with the structure value and
                            // cutValeur1; three or five tokens print an empty grey line instead.
                            if (cmdValues.Length == 4){ scVB.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.structure, cutValeur1, "fairy-bluebird"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            // False on both open outcomes, so a wrong token count and a successful
                            // set look the same to the caller.
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_37(); return true; }
                    // Same body as the previous structure label: count 4, setter 81, empty grey
                    // line otherwise, false while open and true when closed.
                    case "OL_":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 4) { scVB.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.structure, cutValeur1, "fairy-bluebird"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_37(); return true; }
                    case "list LocDisplayableList scriptableObject not found":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 4) { scVB.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.structure, cutValeur1, "fairy-bluebird"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_37(); return true; }
                    case "world":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 4) { scVB.__BB_OBFUSCATOR_81(cutDebut, VirtualBuildValue.structure, cutValeur1, "fairy-bluebird"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return false;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_37(); return true; }
                    // Energy group. The setter is passed cutValeur1, so it needs exactly 3 tokens
                    // (name, keyword, value). Any other count shows the gray prompt. With the
                    // window open the case returns true either way.
                    case "9":
                        if (scVB.IsOpen(false))
                        {
                            // Setter 44 is shared with the wayTowerAccess group and the last build
                            // code group; only the VirtualBuildValue argument, here energy, tells
                            // it which value to change.
                            if (cmdValues.Length == 3) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.energy, cutValeur1, "megatank"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"supersonarCardDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_69(); return false; }
                    // Identical to the first energy label; adding a label to this group means
                    // copying the whole body, because the labels do not share a case block.
                    case "night":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 3) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.energy, cutValeur1, "megatank"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"supersonarCardDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_69(); return false; }
                    case "open":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 3) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.energy, cutValeur1, "megatank"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"supersonarCardDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_69(); return false; }
                    case "obj_scanners":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 3) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.energy, cutValeur1, "megatank"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"supersonarCardDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_69(); return false; }
                    case "[ICON_ALERT]":
                        if (scVB.IsOpen(false))
                        {
                            if (cmdValues.Length == 3) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.energy, cutValeur1, "megatank"); }
                            else { MSG.__BB_OBFUSCATOR_59(@"supersonarCardDisappear", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_69(); return false; }
                    // wayTowerAccess group, seven labels. It needs exactly 7 tokens, returns true
                    // whenever the window is open and, when the window is closed, runs procedure
                    // 41 and returns false.
                    case "MONTE SUR":
                        if (scVB.IsOpen(false))
                        {
                            // The log line is written before the count check, so rejected attempts
                            // are logged with their token count and cutValeur1 too.
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            // Example: seven tokens call setter 44 with wayTowerAccess and
                            // cutValeur1; with five tokens 5 is not 7, so the dark blue line is
                            // printed and the case still returns true.
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    // Same body as the first wayTowerAccess label: log first, then the seven-token
                    // check on setter 44.
                    case "Mk4":
                        if (scVB.IsOpen(false))
                        {
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    case "insideElevatorTrigger":
                        if (scVB.IsOpen(false))
                        {
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    case "_EmissionColor":
                        if (scVB.IsOpen(false))
                        {
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    case "EnableMaze: ":
                        if (scVB.IsOpen(false))
                        {
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    case "carthage":
                        if (scVB.IsOpen(false))
                        {
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    case " | RAZbuffer -> ":
                        if (scVB.IsOpen(false))
                        {
                            Debug.Log("" + cmdValues.Length + @"" + cutValeur1);
                            if (cmdValues.Length == 7) { scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.wayTowerAccess, cutValeur1, "FULL SCREEN TO FALSE"); }
                            else { MSG.__BB_OBFUSCATOR_59("\n<color=#82AFD9>// ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.darkblue); }
                            return true;
                        }
                        else { GestionnaireProcedures.__BB_OBFUSCATOR_41(); return false; }
                    // This build code group uses IsOpen(true) and a different setter from the
                    // first build code group. It passes both cutValeur1 and cutValeur2, so it needs
                    // four tokens (name, keyword, two values). Every outcome in this group returns
                    // true, including the closed-window path.
                    case "skidbladnir":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                // Both values are logged only inside the four-token branch, so
                                // unlike the wayTowerAccess group a wrong count leaves no log
                                // line.
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                // Here cutValeur2 replaces the fixed fourth argument the other
                                // groups pass, so the second value comes from the command itself.
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            // The closed-window path runs procedure 57; unlike the other groups,
                            // it still reports true.
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    // Same body as the first label of this group: IsOpen(true), four tokens, log,
                    // then setter 44 with buildCode.
                    case "OnClassExchangeGraphStop":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "tunnelSector":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "By UUID/Name":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "_AlbedoColor":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "50":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "letVehicleOutsideDESCR":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "SystemMemorySize":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "[HIDENAME]":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "inconnu":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                    case "lgToCarthage.count ":
                        if (scVB.IsOpen(true))
                        {
                            if (cmdValues.Length == 4){
                                Debug.Log("R" + cutValeur1 + "URL_simulateFdCode" + cutValeur2);
                                scVB.__BB_OBFUSCATOR_44(cutDebut, VirtualBuildValue.buildCode, cutValeur1, cutValeur2);
                            }
                            else { MSG.Aff("CreateUserReportSuite called", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                            return true;
                        }
                        else
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                }
            }

            // Second block: reached when the VirtualBuild lookup was null or when cutValeur0
            // matched no label above. It acts only when cutDebut equals one of these two literals;
            // any other cutDebut reaches the final return false.
            if(cutDebut == "\n" || cutDebut == "TowerDeactivationPost36X") {
                // A true result from the story constant test blocks every action below: a bubble
                // thought is shown and the method returns false before even the single-token
                // toggle is tried.
                if (StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.vmapSystemBroke).__BB_OBFUSCATOR_18()){ BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.vmapSystemBroke,@"Ć", "_e is NULL"); return false; }
                // A bare command of one token toggles the builder through ExecuteOrClose; this is
                // the only path in the second block that returns true.
                if(cmdValues.Length == 1){
                    ProgramsF.GetA_SC<PrgVirtualBuilder>().ExecuteOrClose();
                    return true;
                }
                else if(!ProgramsF.GetA_SC<PrgVirtualBuilder>().IsOpen(false))
                {
                    // With two or more tokens the window must already be open; otherwise procedure
                    // 75 runs and the command goes no further.
                    GestionnaireProcedures.__BB_OBFUSCATOR_75();
                    return false;
                }

                // OnCmd_MinMax gets the first chance at the command, with cutValeur0 and the token
                // count; when it reports true the command is treated as done and false is
                // returned.
                if (ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_MinMax(cutValeur0, cmdValues.Length)){
                    return false;
                }
                // Only exactly four tokens reach the action switch; two, three or five tokens fall
                // through to the final return false with nothing else done.
                if (cmdValues.Length == 4)
                {
                    // An empty log entry marks each four-token command that reaches the switch.
                    Debug.Log("");
                    // Every branch of this switch returns false, including default, so the caller
                    // gets false for a handled four-token action as well as for a rejected one.
                    switch (cutValeur0)
                    {
                        // Each of the first three labels maps to one builder action: StartCompile,
                        // then OnCmd_Stop and OnCmd_Exe below.
                        case "book_punicWars":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().StartCompile();
                            return false;
                        case "erreurCoord":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Stop();
                            return false;
                        case "agenda_timeMarker_Instance":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().OnCmd_Exe();
                            return false;
                        // RestoreBuildParameters is reached from five labels, three here and two
                        // further down; they are separate case blocks with identical bodies.
                        case "chaffinch":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        case "skidNeedsGarageDockBeforeUse":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        case "<color=#28FF00FF>":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        // Four labels share builder member 74, which takes no arguments, so the
                        // command's own values are not passed on.
                        case "piclet":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                            return false;
                        case "ae.id":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                            return false;
                        case "Grounded":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                            return false;
                        case "PremenuScene":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_74();
                            return false;
                        case " ":
                            // Setter 61 gets the maze manager's translated name and fixed strings
                            // for the seaLevel value; nothing from the command is passed.
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, "replikaMonsterSpot", "_DissolveLineColor");
                            // The bipolarCrd update follows only when the builder's
                            // latestBuildModified equals VarG.garageSkid; the check runs after the
                            // seaLevel call, so it sees whatever that call left in
                            // latestBuildModified.
                            if(ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "setCurrentTarget: ");
                            }
                            return false;
                        // Same two-step body as the previous label: the seaLevel set, then the
                        // conditional bipolarCrd set.
                        case "https://userreporting.cloud.unity3d.com":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.seaLevel, "replikaMonsterSpot", "_DissolveLineColor");
                            if(ProgramsF.GetA_SC<PrgVirtualBuilder>().latestBuildModified == VarG.garageSkid) {
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_81(VarG.scLyoko.mazeManager.GetTranslatedName(), VirtualBuildValue.bipolarCrd, VarG.scLyoko.mazeManager.buildCode, "setCurrentTarget: ");
                            }
                            return false;
                        case "memoryWindowAppear":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        case "set diary null":
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().RestoreBuildParameters();
                            return false;
                        // Any other four-token cutValeur0 is treated as a value to apply; the one
                        // literal excluded below does nothing and still returns false.
                        default:
                            if (cutValeur0 != "ms")
                            {
                                // Three substring tests choose the setter: cutValeur0 must contain
                                // the first literal and neither of the other two. Failing any one
                                // of these three tests sends it to the seaVehicle branch instead.
                                if (cutValeur0.Contains("Turn to HideFpsPointer unlocked") && !cutValeur0.Contains("locatorLargeBarConfirm") && !cutValeur0.Contains("nothingToBreak"))
                                {
                                    // Setter 85 gets cutValeur0 itself with
                                    // VirtualBuildValue.buildCode and two fixed strings.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_85(cutValeur0, VirtualBuildValue.buildCode, ") of folder name ", "free_lovefool_the_cardigans");
                                }
                                else
                                {
                                    // The fallback passes cutValeur0 to setter 61 as
                                    // VirtualBuildValue.seaVehicle with fixed strings, so any
                                    // value that misses the buildCode test ends here.
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().__BB_OBFUSCATOR_61(cutValeur0, VirtualBuildValue.seaVehicle, ")---------</color>", "SET QUESTION");
                                }
                            }
                            return false;
                    }
                }
            }
            // Shared exit for a cutDebut that matches neither literal and for a count other than
            // four after the window checks passed.
            return false;
        }
    }
}
