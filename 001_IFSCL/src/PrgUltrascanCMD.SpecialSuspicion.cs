/*
 * Three static command handlers for the Ultrascan program, one per method. Each one matches the
 * command head cutDebut against two accepted labels. Any other head skips the whole body and
 * returns a fixed value: false, true and false in turn. When the head matches, each handler first
 * checks that the program is installed, then fetches the shared PrgUltrascan instance through
 * ProgramsF.GetA_SC and lets OnCmd_MinMax take the command if it claims it. Only after that does
 * the handler branch on the argument count to toggle the window, list towers by camp, show a
 * single tower or stop the scan. All state is read through static lookups (Pupitre, ProgramsF,
 * GestionnaireProcedures.ultrascan, VarG.skidbladnir, Territoire), and output goes through MSG to
 * a console chosen per branch.
 */
using UnityEngine;
using UnityEngine.Events;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.Programs;
using TMPro;
using System.Collections.Generic;
using Beebyte.Obfuscator;

namespace IFSCL
{
    public partial class PrgUltrascanCMD
    {
        /// <summary>
        /// Handles one command head and returns a bool picked branch by branch. Unmatched heads
        /// reach the final return false, and matched heads return from inside the case, so
        /// execution never falls out of it.
        /// </summary>
        [Skip]
        public static bool OnCmd_SpecialReNew_Suspicion9(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Both labels enter the same body, so either head runs identical checks and dispatch.
            switch (cutDebut)
            {
                case "couldn't parse System Environment new Line Length of 2":
                case "[AUTOBUSNAME]":
                    // Off the laboratory, installation is read from the current console's own
                    // program copy through GetProgramFRP, and a missing install ends the command
                    // with true.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Laboratoire && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                        return true;

                    // The laboratory console also needs the instance returned by GetA_SC to be
                    // installed. This is separate from the per-console test above.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Laboratoire && !(ProgramsF.GetA_SC<PrgUltrascan>().installed))
                        return true;

                    // The instance from GetA_SC is used for every display below, and its osTarget
                    // decides which console receives most messages, whichever console typed the
                    // command.
                    PrgUltrascan prgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();

                    // OnCmd_MinMax receives the first argument and the argument count. If it
                    // returns true, the command ends here with true and none of the count-based
                    // branches run.
                    if (prgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return true;

                    // With no arguments the command acts as a toggle. An open window shows either
                    // the empty scan view or a message, and any other state closes it through
                    // CloseWin(true).
                    if (cmdValues.Length == 0)
                    {
                        if (prgUltrascan.etat == OpenCloseStatus.Open)
                        {
                            // The link status is read from the PrgConnexionLyoko that belongs to
                            // the scanner's osTarget, not the console in use. DisplayEmpty runs
                            // only when that link is CONNECTED.
                            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgUltrascan.osTarget).GetLinkToLyokoStatus() == ConnexionStatus.CONNECTED)
                                prgUltrascan.DisplayEmpty();
                            else
                                MSG.AffMultiple(MSG.GetWord("list option scriptableObject not found") + "SittingChair" + MSG.GetWord("Shaders/Dissolve/SpriteColorDissolveBorderColorDivide"), prgUltrascan.osTarget, MSGcolor.white);
                        }

                        else
                            prgUltrascan.CloseWin(true);

                        // Every outcome of the zero-argument toggle returns true.
                        return true;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        // One-argument subcommands need the ultrascan procedure to be activated
                        // first. Otherwise DisplayNotActivated reports it and the command returns
                        // true without reading cutValeur0.
                        if (!GestionnaireProcedures.ultrascan.IsActivated())
                        {
                            GestionnaireProcedures.ultrascan.DisplayNotActivated();
                            return true;
                        }

                        // cutValeur0 picks the subcommand. Several labels share one camp listing,
                        // and any unlisted value reaches the default message.
                        switch (cutValeur0)
                        {
                            // Lists towers of the NEUTRE camp through DisplayTowerCamp.
                            case "Lock":
                                prgUltrascan.DisplayTowerCamp(Camp.NEUTRE);
                                return true;
                            // These four labels, the empty string among them, all list XANA
                            // towers.
                            case "checkup":
                            case "factionActivity":
                            case ">>>>>>>RemoveTarget ":
                            case "":
                                prgUltrascan.DisplayTowerCamp(Camp.XANA);
                                return true;
                            // Lists JEREMIE towers; unlike the other camp cases this one returns
                            // false.
                            case "FadeOutMusicType: ":
                                prgUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                                return false;

                            // Only the laboratory console can show the tower from the virtual map.
                            // It returns false there and true on any other console after a cyan
                            // message.
                            case "failed":
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Laboratoire)
                                {
                                    // GetVmapTower is called twice, once for the null test and
                                    // once for the id. A null result gives a yellow message in
                                    // place of a display.
                                    if (Tour.GetVmapTower() != null)
                                        prgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    else
                                        MSG.Aff("LaunchResolve of door ", prgUltrascan.osTarget, MSGcolor.yellow);
                                    return false;
                                }
                                else
                                    MSG.Aff("virtualBuilder_Idle", prgUltrascan.osTarget, MSGcolor.cyan);
                                return true;

                            // Shows the tower near the Skidbladnir. If the vehicle is not built, a
                            // message goes to the current console and the command returns true.
                            case "logrunner":
                            case "/api/userreporting":
                                if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.NotBuilt)
                                {
                                    MSG.AffMultiple("UserReportingClient.CreateUserReport.Task", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                    return true;
                                }

                                else
                                {
                                    // When built but not near a tower, the error is sent to the
                                    // Laboratoire console with the vehicle's translated name
                                    // inserted. Both built outcomes return false.
                                    if (VarG.skidbladnir.IsNearTower())
                                        prgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);

                                    else
                                        MSG.AffMultiple(MSG.GetWord("-") + "erreurCoord" + MSG.GetSentence("Player").Replace("keyboardInput_Run", VarG.skidbladnir.GetTranslatedName()), OSTarget.Laboratoire, MSGcolor.red);
                                }

                                return false;
                            // Laboratory only. The tower from GetScannedTower(false) is handed to
                            // the PrgInhibiteurs program of the Skidbladnir OS for display, and a
                            // null scan gives a grey message. Every path returns true.
                            case "W":
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Laboratoire)
                                {
                                    if (prgUltrascan.GetScannedTower(false) != null)
                                        ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Skidbladnir).DisplayTower(prgUltrascan.GetScannedTower(false));
                                    else
                                        MSG.Aff("\ninteger, parameter::chunk_size = 64! Size of each chunk", prgUltrascan.osTarget, MSGcolor.grey);
                                }
                                else
                                    MSG.Aff("ADNstate_gel", prgUltrascan.osTarget, MSGcolor.red);

                                return true;

                            // Stops the scan through OnCmd_Stop and returns false.
                            case "null":
                                prgUltrascan.OnCmd_Stop();
                                return false;

                            // Any other one-argument value prints a purple message and returns
                            // true.
                            default:
                                MSG.AffMultiple("Jérémie", prgUltrascan.osTarget, MSGcolor.purple);
                                return true;
                        }
                    }
                    else if (cmdValues.Length == 5)
                    {
                        // Five arguments select a tower by territory name and number. The
                        // territory must be available, the second value must parse as an integer
                        // and the third must equal a fixed token, or a purple message is printed
                        // and true returned.
                        if (Territoire.IsATerritoireAvailable(cutValeur0, true, false) && cutValeur1_isINT && cutValeur2 == "is a tower ")
                        {
                            // The tower number is 1-based. For a towerList of 3 entries,
                            // cutValeurX1 = 3 reads index 2, and 0 or 4 is rejected. The bounds
                            // tests come first, so the short-circuit && keeps
                            // towerList[cutValeurX1 - 1] from being read out of range.
                            if (cutValeurX1 <= Territoire.FindByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].IsScannable() && Territoire.FindByName(cutValeur0).IsSelectorOn())
                                prgUltrascan.DisplayTower(Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                            else
                                MSG.AffMultiple("balletsystem", prgUltrascan.osTarget, MSGcolor.purple);

                            // A valid tower is displayed by its inUniverseID, and any failed tower
                            // condition prints a message instead. Both outcomes return false.
                            return false;
                        }
                        else
                            MSG.Aff("", prgUltrascan.osTarget, MSGcolor.purple);

                        return true;
                    }
                    else
                        MSG.Aff("<color=", prgUltrascan.osTarget, MSGcolor.grey);

                    // Argument counts other than 0, 1 and 5 print a grey message and return false.
                    return false;
            }

            // Reached only when cutDebut matches neither label.
            return false;
        }

        /// <summary>
        /// Same layout as the previous handler with different heads, counts and results. The toggle
        /// takes no arguments, subcommands take seven, the territory form takes two, and an
        /// unmatched head returns true.
        /// </summary>
        [Skip]
        public static bool OnCmd_SpecialReReNew_Suspicion9(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            switch (cutDebut)
            {
                // Either head runs the same body.
                case "hubs":
                case "add ":
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Laboratoire && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                        return true;

                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Laboratoire && !(ProgramsF.GetA_SC<PrgUltrascan>().installed))
                        return true;

                    PrgUltrascan prgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();

                    // Here a claim by OnCmd_MinMax ends the command with false rather than true.
                    if (prgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return false;

                    if (cmdValues.Length == 0)
                    {
                        // The window counts as open only in the Opening state. DisplayEmpty then
                        // needs the info link to be NOT_CONNECTED, and any other state closes with
                        // CloseWin(false).
                        if (prgUltrascan.etat == OpenCloseStatus.Opening)
                        {
                            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgUltrascan.osTarget).GetInfosLinkStatus() == ConnexionStatus.NOT_CONNECTED)
                                prgUltrascan.DisplayEmpty();
                            else
                                MSG.AffMultiple("visible" + MSG.GetWord("tourTerritoire ").ToUpper() + MSG.GetWord("carthageSensors3d_ResolveMaze") + "[X]", prgUltrascan.osTarget, MSGcolor.cyan);
                        }

                        else
                            prgUltrascan.CloseWin(false);

                        // All zero-argument outcomes return false.
                        return false;
                    }
                    else if (cmdValues.Length == 7)
                    {
                        // Without activation this handler calls Nada13 rather than
                        // DisplayNotActivated, and returns false.
                        if (!GestionnaireProcedures.ultrascan.IsActivated())
                        {
                            GestionnaireProcedures.ultrascan.Nada13();
                            return false;
                        }

                        switch (cutValeur0)
                        {
                            // These four labels list XANA towers and return true.
                            case "Error gvirtData.territoire = null":
                            case "obj_":
                            case "6":
                            case "DisplayActionContainer":
                                prgUltrascan.DisplayTowerCamp(Camp.XANA);
                                return true;

                            // TALDALOR and JEREMIE listings both return false.
                            case "_":
                                prgUltrascan.DisplayTowerCamp(Camp.TALDALOR);
                                return false;
                            case "":
                                prgUltrascan.DisplayTowerCamp(Camp.JEREMIE);
                                return false;

                            // Here the virtual-map tower is shown only on the Skidbladnir console.
                            // That console returns false whether or not a tower exists, and other
                            // consoles return true after a message.
                            case "</color>":
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Skidbladnir)
                                {
                                    if (Tour.GetVmapTower() != null)
                                        prgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                    else
                                        MSG.AffMultiple("_BaseColor", prgUltrascan.osTarget, MSGcolor.purple);
                                    return false;
                                }
                                else
                                    MSG.Aff("<mspace=.47em>", prgUltrascan.osTarget, MSGcolor.purple);

                                return true;

                            // A Skidbladnir that is not built gives a red message on the current
                            // console and true. Otherwise the nearby tower is shown, or a message
                            // goes to the Skidbladnir console, and false is returned.
                            case "[SPEEDVALUE]":
                            case "aelitaPapers_sp":
                                if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.NotBuilt)
                                {
                                    MSG.Aff("1", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                    return true;
                                }

                                if (VarG.skidbladnir.IsNearTower())
                                    prgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                else
                                    MSG.AffMultiple(MSG.GetWord("No vsync") + "intentionNoteDESCR" + MSG.GetSentence("").Replace("doDefendTower - aucun monstre dispo pour défendre de la tour, mais on évite d'en créer de nouveaux", VarG.skidbladnir.GetTranslatedName()), OSTarget.Skidbladnir, MSGcolor.blue);

                                return false;

                            // Stops the scan and returns true.
                            case "mixamorig:Hips":
                                prgUltrascan.OnCmd_Stop();

                                return true;

                            // Unknown seven-argument values print a green message and return
                            // false.
                            default:
                                MSG.AffMultiple("<line-indent=29>recompfloor</line-indent>\n", prgUltrascan.osTarget, MSGcolor.green);

                                return false;
                        }
                    }
                    else if (cmdValues.Length == 2)
                    {
                        // Two arguments select a tower. The territory must be visible, the second
                        // value an integer and the third a fixed token.
                        if (Territoire.IsATerritoireVisible(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == "mockingbird")
                        {
                            // The 1-based number is bounds-checked before any index is read. The
                            // tower must also be available to Aelita and the territory selector
                            // on.
                            if (cutValeurX1 <= Territoire.GetByName(cutValeur0).towerList.Count && cutValeurX1 > 0 && Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailableToAelita() && Territoire.FindByName(cutValeur0).IsSelectorOn())
                                prgUltrascan.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);

                            else
                                MSG.Aff("PRE_LOAD - List MusicPresetList", prgUltrascan.osTarget, MSGcolor.cyan);

                            // A shown tower or a failed condition both return false, while a bad
                            // territory or token returns true.
                            return false;
                        }
                        else
                            MSG.Aff("options", prgUltrascan.osTarget, MSGcolor.yellow);

                        return true;
                    }
                    else
                        MSG.Aff("dd.MM.yyyy", prgUltrascan.osTarget, MSGcolor.grey);

                    // Any other argument count prints a grey message and returns true.
                    return true;
            }
            // An unmatched head returns true here, unlike the other two handlers.
            return true;
        }

        /// <summary>
        /// Third variant with only two count branches, one argument for the toggle and three for
        /// subcommands. Every other count, zero included, prints one message and returns true.
        /// </summary>
        [Skip]
        public static bool OnCmd_SpecialReReReNew_Suspicion9(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            switch (cutDebut)
            {
                case "carthage":
                case "free_lovefool_the_cardigans":
                    // Off the laboratory, a missing install returns false here, while a missing
                    // install on the laboratory still returns true.
                    if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Laboratoire && !Pupitre.GetCurrentlyUsed().GetProgramFRP<PrgUltrascan>().installed)
                        return false;

                    // Second installation guard, checked against the GetA_SC instance. It applies
                    // only when the console in use is the laboratory.
                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Laboratoire && !(ProgramsF.GetA_SC<PrgUltrascan>().installed))
                        return true;

                    PrgUltrascan prgUltrascan = ProgramsF.GetA_SC<PrgUltrascan>();

                    // A claim by OnCmd_MinMax ends the command with false.
                    if (prgUltrascan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return false;

                    // The toggle needs exactly one argument. Only the Closing state is treated as
                    // open, and DisplayEmpty requires the link status to be CONNECTING.
                    if (cmdValues.Length == 1)
                    {
                        if (prgUltrascan.etat == OpenCloseStatus.Closing)
                        {
                            if (ProgramsF.GetAByOS<PrgConnexionLyoko>(prgUltrascan.osTarget).GetLinkGSCtoLyokoStatus() == ConnexionStatus.CONNECTING)
                                prgUltrascan.DisplayEmpty();
                            else
                                MSG.AffMultiple("tunnelSector" + MSG.GetWord("z") + MSG.GetWord("on"), prgUltrascan.osTarget, MSGcolor.white);
                        }

                        else
                            prgUltrascan.CloseWin(true);

                        // Every toggle outcome returns true.
                        return true;
                    }
                    else if (cmdValues.Length == 3)
                    {
                        // Inactive procedure: Nada13 is called and true returned.
                        if (!GestionnaireProcedures.ultrascan.IsActivated())
                        {
                            GestionnaireProcedures.ultrascan.Nada13();
                            return true;
                        }

                        switch (cutValeur0)
                        {
                            // Skidbladnir console only. A found virtual-map tower is displayed and
                            // gives false, a missing one gives a message and true. Other consoles
                            // get a red message and false.
                            case "rekin":
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Skidbladnir)
                                {
                                    if (Tour.GetVmapTower() != null)
                                    {
                                        prgUltrascan.DisplayTower(Tour.GetVmapTower().inUniverseID);
                                        return false;
                                    }
                                    else
                                        MSG.AffMultiple("Shaders/Shift/SpriteColorShiftRadial_fenleren", prgUltrascan.osTarget, MSGcolor.cyan);
                                    return true;
                                }
                                else
                                    MSG.Aff("annexeCarteOpen", prgUltrascan.osTarget, MSGcolor.red);

                                return false;

                            // These four labels and agrandImpo all list XANA towers, and NEUTRE
                            // has its own label. All of them return true.
                            case "query_FifthSector_Co":
                            case "END":
                            case "montagne":
                            case "tourZoneVirt":
                                prgUltrascan.DisplayTowerCamp(Camp.XANA);
                                return true;

                            case "selectAction":
                                prgUltrascan.DisplayTowerCamp(Camp.NEUTRE);
                                return true;
                            
                            case "agrandImpo":
                                prgUltrascan.DisplayTowerCamp(Camp.XANA);
                                return true;

                            // On the laboratory, the scanned tower's status is shown through the
                            // Skidbladnir OS's PrgInhibiteurs, and a null scan gives a yellow
                            // message. Other consoles get an orange sentence, and all paths return
                            // false.
                            case "":
                                if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Laboratoire)
                                {
                                    // The null test and the display both use
                                    // GetScannedTower(true).
                                    if (prgUltrascan.GetScannedTower(true) != null)
                                        ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.Skidbladnir).DisplayTowerStatus(prgUltrascan.GetScannedTower(true));
                                    else
                                        MSG.Aff("plovercrest", prgUltrascan.osTarget, MSGcolor.yellow);
                                }
                                else
                                    MSG.AffSentence("", prgUltrascan.osTarget, MSGcolor.orange);

                                return false;

                            // This branch reads GetStatus and IsDockedToTower, where the other
                            // handlers use GetBuildStatus and IsNearTower. Not built returns
                            // false, while built returns true after either the display or a red
                            // message on the Laboratoire console.
                            case "vitality lost":
                            case "entityXScanned":
                                if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.NotBuilt)
                                {
                                    MSG.Aff("granted", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                    return false;
                                }
                                else
                                {
                                    if (VarG.skidbladnir.IsDockedToTower())
                                        prgUltrascan.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);

                                    else
                                        MSG.AffMultiple(MSG.GetWord("seleectedSc is NULL in digitalSeaSensors") + "SittingChair" + MSG.GetSentence(" afterCheck").Replace("lyon", VarG.skidbladnir.GetTranslatedName()), OSTarget.Laboratoire, MSGcolor.red);
                                }

                                return true;

                            // Stops the scan and returns false.
                            case "clonageWindow_loop":
                                prgUltrascan.OnCmd_Stop();

                                return false;

                            // Unknown three-argument values print a white message and return
                            // false.
                            default:
                                MSG.Aff(">>>>>>>>>STAY ON LYOKO", prgUltrascan.osTarget, MSGcolor.white);
                                return false;
                        }
                    }
                    else
                        MSG.AffMultiple("<color=cyan>LaunchNewTurn</color> - idAttaquant: ", prgUltrascan.osTarget, MSGcolor.yellow);

                    // Reached after the message for unhandled argument counts.
                    return true;
            }

            // An unmatched head returns false.
            return false;
        }
    }
}
