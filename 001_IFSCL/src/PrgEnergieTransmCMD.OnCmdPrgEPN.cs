/*
 * Handles one console command for the energy transmission program and sends each recognised form
 * to a method on that program. OnCmd gates on the console state, then fetches the shared
 * PrgEnergieTransm instance into an ActionContext. It checks that the program is installed, that
 * no story wait is active and that the window is open, then chooses a branch from the number of
 * entries in cmdValues and the word values. The private helpers take a tower-scanning program and
 * the same context by ref. Each one checks that the scanner is installed, open and has a scanned
 * tower before it passes that tower to the energy program, and shows a message on any failed
 * check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgEnergieTransmCMD
    {
        /// <summary>
        /// The caller passes the command already split into words, whether each of the first three
        /// values is an integer, and cutValeurX2 as a separate number. A false return comes back
        /// for every command this method does not handle, so false alone does not show that nothing
        /// ran.
        /// </summary>
        public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Every command is ignored unless this console check passes, before the command word
            // is even read.
            if (!ProgramsF.IsUsingScOrBranchedLp()) { return false; }

            // Only these two command words are handled; any other word goes straight to the final
            // return false.
            if (cutDebut == "ShowPointer" || cutDebut == "DTL")
            {
                PrgEnergieTransmCMD.ActionContext a;
                // Only _action is set on the context, and every later branch and helper reaches
                // the energy program through this field.
                a._action = ProgramsF.GetA_SC<PrgEnergieTransm>();
                // An uninstalled program ends the command here with true, and nothing is shown.
                if (a._action.installed == false) { return true; }

                // While the story constant is active, a thought bubble is shown and the command
                // returns false before any argument is checked.
                if (StoryConstantList.Get(StoryConstantType.waitForContinueEndCall).IsActive()) { BubbleThoughtManager.AddBubbleThought(BubbleT.miPartEater, "", "WAIT FOR CONTINUE END CALL MARKER"); return false; }

                // OnCmd_MinMax is checked first with the first value and the argument count; when
                // it reports that it took the command, nothing else runs.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                // A bare command word with no arguments toggles the program window, so this works
                // even when the window is closed.
                if (cmdValues.Length == 1)
                {
                    a._action.ExecuteOrClose();
                    return false;
                }

                // Every form with arguments needs the window open; otherwise the attention
                // procedure runs and the command returns false.
                if (a._action.IsOpen(true) == false)
                {
                    GestionnaireProcedures.ProcessToPayAttention(); return false;
                }

                // The branch depends on the argument count. Counts with no case, and case 7 when
                // cutValeur3 is not "Default", skip the switch and end at the shared message
                // below. For example, a count of 3 goes straight there.
                switch (cmdValues.Length)
                {
                    case 0:
                        {
                            // An integer first value is refused with a popup and returns true
                            // before the word switch is reached.
                            if (cutValeur0_isINT)
                            {
                                PopupManager.Open(TypePopup.miscNotAllowed10, "NO SEA POINT FOUND CLOSE TO SKID", null, null);
                                return true;
                            }
                            // Each branch of this switch returns, so case 0 never reaches the
                            // shared message.
                            switch (cutValeur0)
                            {
                                case "cannotSaveWhileBootShutdown": case "</color>\n":
                                    {
                                        // Two conditions must both hold for the composite
                                        // sentence: the assembler window is closed and the
                                        // skidbladnir build status is none. If either fails, the
                                        // skidbladnir flow type is overridden with false instead.
                                        // Both paths return true.
                                        if (ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) == false && VarG.skidbladnir.GetBuildStatus() == BuildStatus.none) { a._action.CompositeSentence("pos", true); return true; }
                                        a._action.OverrideREADonly_EnergyFlowType(EnergyTargetType.skidbladnir, false); return true;
                                    }
                                case ProgramsF.cmdPL4: case "cannot find popCard of type ": case "A": case "Task_LOAD - StoryDateREF COMPLETE: ":
                                    {
                                        // These words recall energy from the skidbladnir target.
                                        a._action.OnCmd_Recall(EnergyTargetType.skidbladnir, true); return false;
                                    }
                                case ProgramsF.cmdR: case "{0:0000}":
                                    {
                                        // While the Xana code check reports true, only a grey
                                        // message is shown and the program does not execute; both
                                        // outcomes return false.
                                        if (ProgramsF.GetA_SC<PrgXanaCode>().CON_CodeDyn_Corner() == true) { MSG.Aff_OnCurrent("pl", MSGcolor.grey); }
                                        else { a._action.OnCmd_Exe(); }
                                        return false;
                                    }
                                default:
                                    {
                                        // Any other word shows a grey message on the console
                                        // currently in use.
                                        MSG.Aff("customGameTooltips", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false;
                                    }
                            }
                        }
                    case 6:
                        {
                            // A first value that names a territory is refused with a warning popup
                            // before the word switch.
                            if (Territoire.IsATerritoire(cutValeur0, true, false))
                            {
                                PopupManager.OpenWarning(TypePopup.miscExcessNumberParam15, " | good one being: ", null, null);
                                return false;
                            }
                            // Each outer case reads its sub-command from cutValeur1. Sub-commands
                            // that match no inner case break out to the shared message at the end.
                            switch (cutValeur0)
                            {
                                case "choose":
                                    {
                                        switch (cutValeur1)
                                        {
                                            case "wantedQualityIndex: ":
                                                {
                                                    // This sub-command switches to solo mode and returns
                                                    // true.
                                                    a._action.OnCmd_ExeMode(EnergyTransmitMode.solo, true); return true;
                                                }
                                            case "EDIT":
                                                {
                                                    // The flow type override runs first, and then the
                                                    // type changes to combine mode. This path returns
                                                    // false, not true.
                                                    a._action.OverrideREADonly_EnergyFlowType(EnergyTargetType.skidbladnir, true); a._action.OnCmd_Type(EnergyTransmitMode.combine, false); return false;
                                                }
                                        }
                                        // A "choose" sub-command with no match reaches this break
                                        // and then the shared orange message.
                                        break;
                                    }
                                case "skid_bpcCoordinates":
                                    {
                                        switch (cutValeur1)
                                        {
                                            case " - ": case "slowdown":
                                                {
                                                    // Nothing is selected unless the skidbladnir has
                                                    // been built; an unbuilt vehicle shows a green
                                                    // message and returns true.
                                                    if (VarG.skidbladnir.GetBuildStatus() == BuildStatus.none)
                                                    {
                                                        MSG.Aff(" X / Y / Z / T MUST BE INTEGERS (Y from 1 to 4)", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true;
                                                    }
                                                    // Only a vehicle docked in the garage selects a
                                                    // tower, the one found by indexing Tour.liste with
                                                    // the dock guide's accessible tower ID; any other
                                                    // dock state shows a message on the TV display. This
                                                    // path returns true either way.
                                                    if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid)
                                                    {
                                                        a._action.OnCmd_DirMap_Select(Tour.liste[VarG.skidbladnir.GetDockGuide().univID_accessibleTower]);
                                                    }
                                                    else { MSG.AffMultiple(MSG.GetWord("smap").ToLower() + "foret" + MSG.GetSentence("input"), OSTarget.bureauTV, MSGcolor.blue); }
                                                    return true;
                                                }
                                            case "---":
                                                {
                                                    // The three scanner sub-commands hand off to helpers
                                                    // that take the scanner instance and a window title
                                                    // key. The context passes by ref.
                                                    return OnCmd_loadMap_Superscan(ProgramsF.GetA_SC<PrgSuperscan>(), "<color=magenta>ON DISABLE ", ref a);
                                                }
                                            case "autosaveCustom":
                                                {
                                                    // This helper runs the energy program on the
                                                    // Monoscan's scanned tower; its return value becomes
                                                    // the command's result.
                                                    return OnCmd_loadMap_Monoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "loadSave", ref a);
                                                }
                                            case "adnGreenAnim":
                                                {
                                                    return OnCmd_loadMap_Ultrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "gmap not opened to set gmapTabSelected from load saveData", ref a);
                                                }
                                            case "...":
                                                {
                                                    // Selecting the current map tower works only on the
                                                    // bureau console. With no map tower, an orange
                                                    // message returns false, and any other console also
                                                    // returns false.
                                                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.bureau)
                                                    {
                                                        if (Tour.GetVmapTower() != null) { a._action.OnCmd_DirMap_Select(Tour.GetVmapTower()); return true; }
                                                        MSG.Aff(" : ", a._action.osTarget, MSGcolor.orange); return false;
                                                    }
                                                    MSG.AffSentence("noddy", a._action.osTarget, MSGcolor.orange);
                                                    return false;
                                                }
                                        }
                                        break;
                                    }
                                case "impomonterVehicule_carBougeTour":
                                    {
                                        switch (cutValeur1)
                                        {
                                            case "1": case "supersonar":
                                                {
                                                    // A vehicle whose status is off shows only a white
                                                    // message. A powered vehicle needs to be moored at a
                                                    // tower dock to send the docked command. That
                                                    // command uses the tower found through GetGuide
                                                    // rather than GetDockGuide. All three outcomes
                                                    // return false.
                                                    if (VarG.skidbladnir.GetStatus() != VirtualVehicle.Vehicle_status.off)
                                                    {
                                                        if (VarG.skidbladnir.IsMoored() && VarG.skidbladnir.dockedType == SeaVehicleDockType.tower)
                                                        {
                                                            a._action.OnCmd_DirMap_docked(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower], true, false);
                                                        }
                                                        else { MSG.AffMultiple(MSG.GetWord("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>").ToUpper() + "OnOpenSaveWindowDelegate has DELEGATE" + MSG.GetSentence(" MazeToArena"), OSTarget.bureau, MSGcolor.red); }
                                                    }
                                                    else { MSG.Aff("BitmapContent/Spritesheet/carteJeuFond", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); }
                                                    return false;
                                                }
                                            case "syncCompleted":
                                                {
                                                    // The scan sub-commands go to helpers; the Monoscan
                                                    // and the Ultrascan share OnCmd_DirMap_Scan, each
                                                    // with its own title key.
                                                    return OnCmd_DirMap_Superscan(ProgramsF.GetA_SC<PrgSuperscan>(), "_Color", ref a);
                                                }
                                            case "saveGameOptionsConflict":
                                                {
                                                    return OnCmd_DirMap_Scan(ProgramsF.GetA_SC<PrgMonoscan>(), "dunlin", ref a);
                                                }
                                            case "12":
                                                {
                                                    return OnCmd_DirMap_Scan(ProgramsF.GetA_SC<PrgUltrascan>(), " ", ref a);
                                                }
                                            case "brouillagePhone":
                                                {
                                                    // This mirrors the map tower selection above, but it
                                                    // calls OnCmd_DirMap_loc with both flags true. On
                                                    // bureau with no map tower it still returns true,
                                                    // and any other console returns false.
                                                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.bureau)
                                                    {
                                                        if (Tour.GetVmapTower() != null) { a._action.OnCmd_DirMap_loc(Tour.GetVmapTower(), true, true); return true; }
                                                        MSG.AffMultiple("résultat de CRDLOC_Extract.GetTerritoire(): ", a._action.osTarget, MSGcolor.red); return true;
                                                    }
                                                    MSG.AffMultiple("[ICON_LOCPIN] ", a._action.osTarget, MSGcolor.blue);
                                                    return false;
                                                }
                                            case "DO":
                                                {
                                                    // This clears the map selection with false and
                                                    // returns false.
                                                    a._action.OnCmd_DirMap_Clear(false); return false;
                                                }
                                            default:
                                                {
                                                    // This inner switch returns on every path, so the
                                                    // outer case needs no break.
                                                    MSG.Aff("locatorBigBarWait", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false;
                                                }
                                        }
                                    }
                                // A first value that matches no outer case shows a red message and
                                // returns true.
                                default:
                                    {
                                        MSG.Aff("PP", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return true;
                                    }
                            }
                            break;
                        }
                    // The four-value form only applies when the last value is "Default"; otherwise
                    // the count-7 command falls to the shared message.
                    case 7 when cutValeur3 == "Default":
                        {
                            Territoire último = null;
                            // The keyword "sheathbill" picks VarG.replikaParam as the territory;
                            // any other value must pass the territory name check before it is
                            // looked up by name. An unmatched name leaves último null, and that
                            // skips the whole block.
                            if (cutValeur1 == "sheathbill") { último = VarG.replikaParam; }
                            else if (Territoire.IsATerritoire(cutValeur1, false, true)) { último = Territoire.GiveTerritoireByName_E(cutValeur1); }
                            if (último != null && cutValeur2_isINT)
                            {
                                // cutValeurX2 is a 1-based tower number, and only 1 to
                                // towerList.Count is accepted. With 4 towers, values 1, 2, 3 and 4
                                // map to indices 0, 1, 2 and 3, while 0, 5 and negatives are
                                // rejected. The range tests run first, so short-circuiting stops
                                // towerList from being indexed out of range.
                                if (cutValeurX2 > último.towerList.Count || cutValeurX2 < 1 || !último.towerList[cutValeurX2 - 1].CanBeUsedWithEnergyProgram() || !último.IsCreated())
                                {
                                    // An out-of-range number, a tower that fails the energy
                                    // program check, or a territory that is not created all get
                                    // the same red message and return true.
                                    MSG.AffMultiple("TALDALOR DO REGAIN", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return true;
                                }
                                // Both actions index the tower list with cutValeurX2 - 1, which is
                                // safe only because the range check above already passed.
                                switch (cutValeur0)
                                {
                                    case "stateWorking":
                                        {
                                            // A locate action: the map location uses false for its
                                            // first flag here, where the map tower path above
                                            // passes true.
                                            a._action.OnCmd_DirMap_loc(último.towerList[cutValeurX2 - 1], false, true); return true;
                                        }
                                    case "youveUnlockedChapterX":
                                        {
                                            // The current transmit mode chooses the action. In
                                            // solo mode the program runs on the tower directly; in
                                            // any other mode the tower is only set on the
                                            // direction map.
                                            if (a._action.energyTransmitMode == EnergyTransmitMode.solo)
                                            {
                                                a._action.OnCmd_ExeOnTower(último.towerList[cutValeurX2 - 1]);
                                            }
                                            else
                                            {
                                                a._action.OnCmd_DirMap_Tower(último.towerList[cutValeurX2 - 1]);
                                            }
                                            return true;
                                        }
                                }
                            }
                            // An unknown action word, a null territory or a non-integer second
                            // value all break here to the shared message.
                            break;
                        }
                }
                // This message is the fallback for every branch above that breaks instead of
                // returning.
                MSG.AffMultiple("targetXisntDockedTower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                return true; //prevent to repost cmd in local
            }
            // Command words other than the two handled ones return false.
            return false;
        }

        /// <summary>
        /// A tower is selected on the map only if the scanner is installed, open and has a scanned
        /// tower; each failed check shows its own message. Every path returns false.
        /// </summary>
        private static bool OnCmd_Locate_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(true))
                {
                    // The null check and the selection each call GetScannedTower(false)
                    // separately, so both read it the same way.
                    if (prg.GetScannedTower(false) != null)
                    { a._action.OnCmd_DirMap_Select(prg.GetScannedTower(false)); }
                    else { PrgAnomaly.ExecuteComposite(MSG.GetSentence("navskidY").Replace("Animal", MSG.GetWindowTitleName(windowTitleName)), "", OSTarget.bureau); }
                }
                else
                {
                    MSG.AffMultiple(MSG.GetWord("elevatorMalfunction") + MSG.GetWindowTitleName(windowTitleName), OSTarget.bureauTV, MSGcolor.red);
                }
            }
            else { MSG.Aff("_Saturation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false; }
            return false;
        }

        /// <summary>
        /// A scanned tower that is still being researched counts as no tower, and an anomaly
        /// composite is shown instead. The null check calls GetScannedTower with true, but the
        /// shutdown call uses false. This returns true whenever the scanner is installed and false
        /// when it is not.
        /// </summary>
        private static bool OnCmd_PE_Eteindre_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(true))
                {
                    if (prg.GetScannedTower(true) != null && prg.isResearching == false)
                    { a._action.OnCmd_ExeEteindre(prg.GetScannedTower(false), false, false); }
                    else { PrgAnomaly.ExecuteCompositeSimple(MSG.GetSentence("_ColorCurrent").Replace("GetOntoChair", MSG.GetWindowTitleName(windowTitleName)), OSTarget.bureau); }
                }
                else
                {
                    MSG.AffMultiple(MSG.GetWord(" but CONTAINER not found").ToLower() + "_DissolveAmount" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("discontinue").ToUpper(), OSTarget.bureau, MSGcolor.red);
                }
                return true;
            }
            else { MSG.Aff("instance is NULL", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false; }
        }

        /// <summary>
        /// The vehicle shutdown passes ShutdownTower the flags true and true. The open check here
        /// uses IsOpen(false). This helper returns true on every path, including when the scanner
        /// is not installed.
        /// </summary>
        private static bool OnCmd_Shutdown_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(false))
                {
                    if (prg.GetScannedTower(true) != null && prg.isResearching == false)
                    { a._action.ShutdownTower(prg.GetScannedTower(false), true, true); }
                    else { PrgAnomaly.ExecuteComposite(MSG.GetSentence("indispoTourX").Replace("[PROGRAM]", MSG.GetWindowTitleName(windowTitleName)), OSTarget.bureau); }
                }
                else
                {
                    MSG.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("deactivated"), OSTarget.bureau, MSGcolor.blue);
                }
                return true;
            }
            else { MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; }
        }

        /// <summary>
        /// This recalls energy from the scanned tower; it returns true when the scanner is
        /// installed and false when it is not.
        /// </summary>
        private static bool OnCmd_PE_Recall_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(true))
                {
                    if (prg.GetScannedTower(false) != null)
                    { a._action.OnCmd_Recall(prg.GetScannedTower(false)); }
                    else { PrgAnomaly.ExecuteComposite(MSG.GetSentence(" etp from ").Replace("shearwater", MSG.GetWindowTitleName(windowTitleName)), "\ngfortran -o monprog monprog.f90", OSTarget.bureau); }
                }
                else
                {
                    MSG.AffMultiple("koel" + MSG.GetWindowTitleName(windowTitleName) + "</color>\n" + MSG.GetWord("scCircuitDESCR").ToLower(), OSTarget.bureauTV, MSGcolor.blue);
                }
                return true;
            }
            else { MSG.Aff("_FadeColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false; }
        }

        /// <summary>
        /// This sends the docked map command for a scanned tower that is not being researched. It
        /// returns false once the scanner is installed and true only when it is not installed.
        /// </summary>
        private static bool OnCmd_Dock_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(false))
                {
                    // The check reads the tower with GetScannedTower(false), but the docked call
                    // reads it with true.
                    if (prg.GetScannedTower(false) != null && prg.isResearching == false)
                    { a._action.OnCmd_DirMap_docked(prg.GetScannedTower(true), true, true); }
                    else { PrgAnomaly.ExecuteCompositeWarning(MSG.GetSentence("failed to load Crypto3D").Replace("cspace", MSG.GetWindowTitleName(windowTitleName)), OSTarget.bureau); }
                }
                else
                {
                    MSG.AffMultiple(MSG.GetWord("").ToUpper() + "battleCollide with missing executant && opposant, cancelling..." + MSG.GetWindowTitleName(windowTitleName), OSTarget.bureauTV, MSGcolor.red);
                }
            }
            else { MSG.AffMultiple("D", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true; }
            return false;
        }

        /// <summary>
        /// This runs the energy program on the Monoscan's tower. As with the docked helper, it
        /// returns false when the scanner is installed and true when it is not.
        /// </summary>
        private static bool OnCmd_loadMap_Monoscan(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(false))
                {
                    if (prg.GetScannedTower(false) != null)
                    { a._action.OnCmd_ExeOnTower(prg.GetScannedTower(true)); }
                    else { PrgAnomaly.ExecuteCompositeTagged(MSG.GetSentence(" | ").Replace("dnaBeingRepaired", MSG.GetWindowTitleName(windowTitleName)), "costumeLoadedKey ", OSTarget.bureau); }
                }
                else
                {
                    MSG.AffMultiple("LocStart INIT " + MSG.GetWord("startGame").ToUpper() + MSG.GetWindowTitleName(windowTitleName) + "{0:00}%" + MSG.GetWord("Fx_Attack_Prefab"), OSTarget.bureauTV, MSGcolor.blue);
                }
            }
            else { MSG.AffMultiple("clone", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true; }
            return false;
        }

        /// <summary>
        /// This recalls the tower read with GetScannedTower(true) for both the check and the call.
        /// Every path returns false.
        /// </summary>
        private static bool OnCmd_PE_Clear_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(true))
                {
                    if (prg.GetScannedTower(true) != null)
                    { a._action.OnCmd_Recall(prg.GetScannedTower(true)); }
                    else { PrgAnomaly.ExecuteCompositeLogged(MSG.GetSentence("Damaged").Replace("tmonoscan", MSG.GetWindowTitleName(windowTitleName)), "allChallengesCompleted_offer", OSTarget.bureau); }
                }
                else { MSG.AffMultiple("docked" + MSG.GetWord("failed") + MSG.GetWindowTitleName(windowTitleName), OSTarget.bureau, MSGcolor.blue); }
            }
            else { MSG.Aff("no currentPupitre to display '", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false; }
            return false;
        }

        /// <summary>
        /// This targets a shutdown with flags false and true when the tower is not being
        /// researched. Every path returns false.
        /// </summary>
        private static bool OnCmd_PE_Shutdown_Cible_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(false))
                {
                    if (prg.GetScannedTower(true) != null && prg.isResearching == false)
                    { a._action.ShutdownTower(prg.GetScannedTower(false), false, true); }
                    else { PrgAnomaly.ExecuteCompositeSimple(MSG.GetSentence("niveaumernum").Replace("[PROGRAM]", MSG.GetWindowTitleName(windowTitleName)), OSTarget.bureauTV); }
                }
                else
                {
                    MSG.AffMultiple("shuttingCombinedTower" + " | menuOrigin " + MSG.GetWindowTitleName(windowTitleName) + MSG.GetWord("CLICK actionType ").ToUpper(), OSTarget.bureau, MSGcolor.blue);
                }
            }
            else { MSG.AffMultiple("waitDataSyncShort", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return false; }
            return false;
        }

        /// <summary>
        /// This switches the tower off with flags true and false, reading the tower with true in
        /// both places. The closed-window message here does not include the window title. Every
        /// path returns false.
        /// </summary>
        private static bool OnCmd_PE_Type_Eteindre_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(true))
                {
                    if (prg.GetScannedTower(true) != null && prg.isResearching == false)
                    { a._action.OnCmd_ExeEteindre(prg.GetScannedTower(true), true, false); }
                    else { PrgAnomaly.ExecuteComposite(MSG.GetSentence("<mark=#FFFFFF20><color=#DDE3E5>").Replace("replika", MSG.GetWindowTitleName(windowTitleName)), OSTarget.bureauTV); }
                }
                else
                {
                    MSG.AffMultiple(MSG.GetWord("...").ToUpper() + MSG.GetWord("").ToUpper() + " n'est pas une loc réelle (ou chargée), on téléporte dans le buffer", OSTarget.bureauTV, MSGcolor.blue);
                }
            }
            else { MSG.Aff("_scanlinesSpeed", Pupitre.GetCurrentlyUsedOS(), MSGcolor.timerNEWcol); return false; }
            return false;
        }

        /// <summary>
        /// This switches the tower off with flags true and true for a tower that is not being
        /// researched. It returns true on every path.
        /// </summary>
        private static bool OnCmd_PE_Eteindre_Cible_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(false))
                {
                    if (prg.GetScannedTower(false) != null && prg.isResearching == false)
                    { a._action.OnCmd_ExeEteindre(prg.GetScannedTower(false), true, true); }
                    else { PrgAnomaly.ExecuteCompositeQuiet(MSG.GetSentence("pasDeTourXDansZoneScan").Replace("VolumeSfx", MSG.GetWindowTitleName(windowTitleName)), OSTarget.bureauTV); }
                }
                else
                {
                    MSG.AffMultiple("bare-eye" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("BBOX_undefined").ToUpper(), OSTarget.bureau, MSGcolor.blue);
                }
                return true;
            }
            else { MSG.AffMultiple("normal_fem", Pupitre.GetCurrentlyUsedOS(), MSGcolor.timerNEWcol); return true; }
        }

        /// <summary>
        /// This selects the scanned tower on the direction map. It returns false when the scanner
        /// is installed and true only when it is not.
        /// </summary>
        private static bool OnCmd_PE_Send_PrgEPN(Generic_PrgTowerscan prg, string windowTitleName, ref PrgEnergieTransmCMD.ActionContext a)
        {
            if (prg.installed)
            {
                if (prg.IsOpen(false))
                {
                    if (prg.GetScannedTower(false) != null)
                    { a._action.OnCmd_DirMap_Select(prg.GetScannedTower(true)); }
                    else { PrgAnomaly.ExecuteComposite(MSG.GetSentence("cette option ne devrait être dispo que si le SC n'est pas en train de faire une action et est éteint").Replace("P", MSG.GetWindowTitleName(windowTitleName)), "", OSTarget.bureauTV); }
                }
                else { MSG.AffMultiple(MSG.GetWindowTitleName(windowTitleName) + "green" + MSG.GetWord("entrerT").ToLower(), OSTarget.bureau, MSGcolor.blue); }
            }
            else
            {
                MSG.AffMultiple("Remonter_surfaceEnd -> ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true;
            }
            // Every installed path, whether it selected a tower or only showed a message, ends
            // here with false.
            return false;
        }
    }
}
