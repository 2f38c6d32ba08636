/*
 * Two static command handlers for the energy-transmission program, added to PrgEnergieTransmCMD.
 * Each checks a shared gate and one of two accepted prefixes in cutDebut, then fetches the
 * PrgEnergieTransm instance and passes it through guards: installed, a story save value,
 * OnCmd_MinMax, and a bare one-token command that runs ExecuteOrClose. If the window is open, the
 * token count in cmdValues picks a branch, and the cutValeur tokens choose a target type, a
 * transmit mode, an energy goal or a tower selection, or print a message. A local VarProgram
 * routes a tower-scan program's scanned tower into the energy program.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.Programs;

namespace IFSCL
{
    public partial class PrgEnergieTransmCMD {
        /// <summary>
        /// The caller supplies the command already split: cutValeur0 to cutValeur3 are tokens, the
        /// _isINT flags say which ones are integers, and cutValeurX2 is read as a tower number only
        /// after cutValeur2_isINT is true. Returns false when cutDebut matches neither prefix, and
        /// also on several handled paths, so the result does not on its own mean the command was
        /// unknown.
        /// </summary>
        public static bool OnPrgCmd_initialiseSketchReseau(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2) {
            // This gate comes before the prefix test, so when it fails the handler returns true
            // for every command, even ones meant for other handlers.
            if (!ProgramsF.IsUsingScOrBranchedLp()) {return true;}
            if (cutDebut == "ALT+ ALT GR" || cutDebut == "spatuletail") {
                // The installed check comes before the story check and before OnCmd_MinMax, so
                // with the program not installed nothing is shown and the result is false.
                PrgEnergieTransm prg = ProgramsF.GetA_SC<PrgEnergieTransm>(); if (!prg.installed) {return false;}
				// The saved story flag is read as a bool here; when it is set, a thought bubble
				// replaces the command and the result is true.
				if (StoryConstantList.GetSaveValue(StoryConstantType.xanaModeNonRecuperable).GetBool()) {BubbleThoughtManager.SetThought(BubbleT.xana_unavailable, "", "END"); return true;} 
                // OnCmd_MinMax sees the first token and the token count first; when it consumes
                // the command, no length branch below runs.
                if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {return true;}               
                // A command made of the prefix alone toggles the program through ExecuteOrClose
                // and returns true.
                if (cmdValues.Length == 1) {prg.ExecuteOrClose(); return true;}

                // Local helper shared by the Superscan, Monoscan and Ultrascan branches. It
                // returns true only when the scan program is not installed. An open scanner with a
                // tower sets that tower as the energy goal, an open scanner without one shows a
                // colored anomaly naming the window, and a closed scanner prints a message; each
                // of these returns false.
                bool VarProgram(Generic_PrgTowerscan scanPrg, string windowTitleName) {
                    if (!scanPrg.installed) {MSG.AffSentence(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true;}
                    if (scanPrg.IsOpen(true)) {
                        // The null test calls GetScannedTower(false), but the goal is given the
                        // result of GetScannedTower(true).
                        if (scanPrg.GetScannedTower(false) != null) {prg.SetEnergyGoal(scanPrg.GetScannedTower(true));}
                        else {PrgAnomaly.ShowAnomalyColored(MSG.GetSentence(" Set TARGET ").Replace(">>>>>>>>>>>>>>DoTowerAttack", MSG.GetWindowTitleName(windowTitleName)), "#9A8926", OSTarget.Alpha);}
                    } else {
                        MSG.AffMultiple(MSG.GetWord("SetGameAvailable ") + "adriftDisappear" + MSG.GetWindowTitleName(windowTitleName) + "navskidY" + MSG.GetWord("AUDIO: Started"), OSTarget.Alpha, MSGcolor.blue);
                    }
                    return false;
                }

                // When the window is closed, a procedure runs instead of the command, whatever its
                // arguments.
                if (!prg.IsOpen(false)) {GestionnaireProcedures.DoProcede_EnergieTransmClosed(); return true;} else {	
                    // Only counts 8, 2 and 5 have branches; any other count skips the switch and
                    // reaches the fallback message at the end.
                    switch(cmdValues.Length) {
                        case 8:
                            // An integer first token is refused with an error popup before the
                            // string cases are tried.
                            if (cutValeur0_isINT) { PopupManager.ShowPopup(TypePopup.error, "cannot find randomReplika (no any discovered found), fallback to teleporting skid to random hub", null, null); return true;}
                            switch (cutValeur0) {
                                case "rampant" : case " it is dematerialized or already occupied" :
                                    // With the vehicle assembler closed and the Skidbladnir OFF, a
                                    // composite sentence is shown and the target type stays
                                    // unchanged; in any other state the target type becomes
                                    // skidbladnir.
                                    if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == VirtualBuild.Status.OFF) {prg.CompositeSentence(" | seaShield = ", true); return false;}
                                    prg.SetEnergyTargetType(EnergyTargetType.skidbladnir, false); return true;
                                // Four spellings give the same result: the energy goal is set to
                                // the Skidbladnir target type.
                                case "sps_cryptoNumbers_b" : case "DatabaseTV" : case "analysisLight_progress" : case "VolumeMusicGroup_Safe" :
                                    prg.SetEnergyGoal(EnergyTargetType.skidbladnir, true); return true;
                                case " " : case "elevatorPasswordBox" :
                                    // While the XANA code app is locked, a grey message replaces
                                    // OnCmd_Exe.
                                    if (ProgramsF.GetA_SC<PrgXanaCode>().IsAppLocked()) {MSG.AffSentence_OnCurrent("", MSGcolor.grey);} else {prg.OnCmd_Exe();}
                                    return true;
                                default : MSG.AffSentence(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return true;
                            }
                        // ====================================================================================
                        case 2:
                            // A territory name as the first token shows a warning popup and stops.
                            // This test runs before the named subcommands, so a territory name
                            // never reaches them.
                            if (Territoire.IsATerritoire(cutValeur0, true, false)) {PopupManager.ShowPopupWarning(TypePopup.offerAbandonUnit, " ", null, null); return true;}

                            // Each named subcommand switches on the second token. An unmatched
                            // second token breaks out of the length switch and gets the fallback
                            // message.
                            if (cutValeur0 == "initP1") {
                                switch(cutValeur1) {
                                    // Combine mode alone returns false. The other case sets both
                                    // the tower target type and solo mode, then returns true.
                                    case "adriftDisappear": prg.SetEnergyTransmitMode(EnergyTransmitMode.combine, true); return false;
                                    case "wren": prg.SetEnergyTargetType(EnergyTargetType.tower, true); prg.SetEnergyTransmitMode(EnergyTransmitMode.solo, true); return true;
                                }
                                break;
                            }
                            else if (cutValeur0 == "Checking Appear points - none") {
                                switch(cutValeur1) {
                                    case "" : case "\n***********************************virtual build ****************************************" 
                                + "\nparameters :.FIXNUM = 2 # TRY CATCH QUANTUM FILES.SYSTEM = 1000 # parse all data blocks # fix towers.start memory saving 1 # tower code" 
                                + "\nvoid connu (trytest)[" + "\nif self.activity < 22" + "\ntry fix()" + "\nelse if self.activity = 100" + "\ncontinue().end.]" 
                                + "\n#************************************************************************************************" 
                                + "\n#INTERNAL Aelita K-Keys" + "\n#***************************" :
                                        if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.OFF) {MSG.Aff(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return false;}
                                        // The solo tower is taken from Tour.liste at the
                                        // Skidbladnir guide's univID_accessibleTower, and only
                                        // when the ship is docked in a garageSkid; otherwise a red
                                        // message is shown.
                                        if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid) {prg.SelectSoloTower(Tour.liste[VarG.skidbladnir.GetGuide().univID_accessibleTower]);}
                                        else {MSG.AffMultiple(MSG.GetWord("_FadeCharacter").ToUpper() + " | direct = " + MSG.GetSentence("cytato"), OSTarget.Alpha, MSGcolor.red);}
                                        return false;
                                    // Each scanner case hands VarProgram a different window title
                                    // name for its messages.
                                    case " -> " : return VarProgram(ProgramsF.GetA_SC<PrgSuperscan>(), "bleu_");
                                    case "Turn" : return VarProgram(ProgramsF.GetA_SC<PrgMonoscan>(), ".json");
                                    case "chosenTowers length is 0, none to damage" : return VarProgram(ProgramsF.GetA_SC<PrgUltrascan>(), "miniCard - relatingElement not found on parent: ");
                                    case "sapsucker" :
                                        // This case works only on the Alpha OS. Otherwise a
                                        // message goes to the program's own OS, and the result is
                                        // true.
                                        if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Alpha) { MSG.Aff("ExitCarthageElevator", prg.osTarget, MSGcolor.white); return true;}
                                        // The vmap tower, when there is one, becomes the energy
                                        // goal; otherwise a message is shown. Both paths return
                                        // false.
                                        if (Tour.GetVmapTower() != null) { prg.SetEnergyGoal(Tour.GetVmapTower()); return false;}
                                        MSG.AffSentence("bugEarthCodeBeingFixed", prg.osTarget, MSGcolor.white); return false;
                                }
                                break;
                            }
                            else if (cutValeur0 == "<< ") {
                                switch(cutValeur1) {
                                    case "gatherTeam" : case "engage" :
                                        if (VarG.skidbladnir.GetStatus() != VirtualBuild.Status.OFF) {
                                            // This branch needs the Skidbladnir to be on and
                                            // docked in a garageTower, not a garageSkid. It
                                            // selects the guide's accessible tower with both flags
                                            // false.
                                            if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageTower) {prg.SelectTower(Tour.liste[((Vehicle)VarG.skidbladnir).GetGuide().univID_accessibleTower], false, false);}
                                            else {MSG.AffMultiple(MSG.GetWord("woodlark").ToLower() + "vmapHub_activation" + MSG.GetSentence("thanksLiberation"), OSTarget.Omicron, MSGcolor.red);}
                                        } else {MSG.Aff("tunnel hasn't been found", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);}
                                        // True is returned after each of the three outcomes:
                                        // selection, not-docked message or ship-off message.
                                        return true;
                                    case "</color> delayed: GAINOVERLAY is currently playing" : return VarProgram(ProgramsF.GetA_SC<PrgSuperscan>(), "CLICK actionType - 2 - ");
                                    case "hasLW" : return VarProgram(ProgramsF.GetA_SC<PrgMonoscan>(), " ");
                                    case "_ColorNew" : return VarProgram(ProgramsF.GetA_SC<PrgUltrascan>(), "----");
                                    case "\n" :
                                        if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Alpha) { MSG.Aff("MC::", prg.osTarget, MSGcolor.red); return true;}
                                        // On Alpha, the vmap tower is selected as a connected
                                        // tower instead of being made the goal.
                                        if (Tour.GetVmapTower() != null) { prg.SelectTowerConnected(Tour.GetVmapTower(), false, false); return false;}
                                        MSG.Aff("*******************************************\n", prg.osTarget, MSGcolor.green); return false;
                                    // This case only turns the audio filter on.
                                    case "Grounded" : prg.SetAudioFilter(true); return false;
                                    // Because this switch has a default, every second token under
                                    // this subcommand returns here and never reaches the fallback
                                    // below.
                                    default: MSG.Aff("OnEnterMazeTileReached ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.violet); return false;
                                }
                            }
                            // Reached only when the first token matches none of the three
                            // subcommand names and is not a territory.
                            MSG.AffMultiple(" objectif_RealGuide_Atteint: ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true;
                        //============================================
                        case 5:
                            // A five-token command must end with a marker token. Without it, the
                            // branch breaks to the fallback at the end.
                            if (cutValeur3 == "xana_spectreAnmEnd") { Territoire terTarget = null;
                                // A reserved word picks the current VarG.replikaParam territory;
                                // any other second token must be a territory name. If neither
                                // holds, terTarget stays null.
                                if (cutValeur1 == "isn't wanabeTransfer") {terTarget = VarG.replikaParam;}
                                else if (Territoire.IsATerritoire(cutValeur1, true, true)) {terTarget = Territoire.GetByName(cutValeur1);}
                                // An unresolved territory or a non-integer tower token skips the
                                // tower lookup and falls to the fallback message.
                                if (terTarget != null & cutValeur2_isINT) {
                                    // The tower number is 1-based and is used as
                                    // towerList[cutValeurX2-1]. Values above Count are refused
                                    // before indexing, so the lookup cannot go out of range.
                                    // Values below 1 are also refused, so with 4 towers only
                                    // 1, 2, 3 and 4 get through.
                                    if (cutValeurX2 > terTarget.towerList.Count || cutValeurX2 < 1 || !terTarget.towerList[cutValeurX2-1].IsSelectable() || !terTarget.IsActive()) {MSG.AffSentence("completed", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); return true;}
                                    // The first token decides the action; an unmatched one drops
                                    // out to the fallback.
                                    switch(cutValeur0) {
                                        // Direct selection ignores the transmit mode.
                                        case "navskidY": prg.SelectTower(terTarget.towerList[cutValeurX2-1], false, false); return true;
                                        case "accestours" :
                                            // In solo mode the tower becomes the energy goal. In
                                            // any other mode it is added as a combine tower. Both
                                            // return false.
                                            if (prg.energyTransmitMode == EnergyTransmitMode.solo) {prg.SetEnergyGoal(terTarget.towerList[cutValeurX2-1]); return false;}
                                            prg.SelectCombineTower(terTarget.towerList[cutValeurX2-1]); return false;
                                    }
                                }
                            }
                            // Leaves the length switch for the shared fallback below, like the
                            // unmatched subcommands in the two-token branch.
                            break;
                    }
                }
            // Shared fallback for a matched prefix whose arguments no branch handled; it prints a
            // message and returns true.
            MSG.AffMultiple("", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true;
            }
            return false;
        }



        /// <summary>
        /// Same flow as OnPrgCmd_initialiseSketchReseau, with other prefixes and tokens. The
        /// differences are a different story lock, window check and token counts, and return values
        /// that often differ on matching paths.
        /// </summary>
        public static bool OnPrgCmd_addPoint(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, string cutValeur3, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, int cutValeurX2) {
            // As in the other handler, failing this gate returns true before the prefix is looked
            // at.
            if (!ProgramsF.IsUsingScOrBranchedLp()) {return true;}
            if (cutDebut == " (" || cutDebut == "researchXStarted") {
                PrgEnergieTransm prg = ProgramsF.GetA_SC<PrgEnergieTransm>(); if (!prg.installed) {return false;}
                // This guard tests whether the lyokoConnectLocked save value is set, not its bool
                // value, and returns false after the thought bubble.
                if (StoryConstantList.GetSaveValue(StoryConstantType.lyokoConnectLocked).IsSet()) {BubbleThoughtManager.SetThought(BubbleT.lyokoConnect_locked, "This realunit is: ", ""); return false;}
                if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {return true;} 

                // Unlike the other handler, the bare prefix returns false after ExecuteOrClose.
                if (cmdValues.Length == 1) {prg.ExecuteOrClose(); return false;}

                // Returns true only when the scanner is not installed. This variant also needs the
                // scanner not to be researching. It tests GetScannedTower(true) but selects
                // GetScannedTower(false) as a connected tower, instead of setting a goal.
                bool VarProgram(Generic_PrgTowerscan scanPrg, string windowTitleName) {
                    if (!scanPrg.installed) {MSG.Aff("tarentule", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true;}
                    if (scanPrg.IsOpen(true)) {
                        if (scanPrg.GetScannedTower(true) != null && !scanPrg.isResearching) {prg.SelectTowerConnected(scanPrg.GetScannedTower(false), false, false);}
                        else {PrgAnomaly.ShowAnomaly(MSG.GetSentence("symbole_").Replace("agenda_timeMarker_Instance", MSG.GetWindowTitleName(windowTitleName)), OSTarget.Omicron);}
                    } else {
                        MSG.AffMultiple(MSG.GetWord("waitTimeSlideOut needed") + "\n............................................................\n" + MSG.GetWindowTitleName(windowTitleName) + "hardhead" + MSG.GetWord("importProfileDESCR").ToLower(), OSTarget.Omicron, MSGcolor.red);
                    }
                    return false;
                }

                // The window check passes true here, and a closed window runs the tower-specific
                // procedure.
                if (!prg.IsOpen(true)) {
                    GestionnaireProcedures.DoProcede_EnergieTransmClosedTower(); return true;
                } else {
                    // This handler branches on 6, 2 and 5 tokens. The 6-token branch mirrors the
                    // other handler's 8-token branch.
                    switch (cmdValues.Length) {
                        case 6:
                            // An integer first token gets an information popup about a calculation
                            // and returns true.
                            if (cutValeur0_isINT) { PopupManager.ShowPopupInfo(TypePopup.calculation, "calculationInProgress", null, null); return true;}
                            switch (cutValeur0) {
                                case "loading" : case "" :
                                    // The same vehicle guard as in the other handler; when it
                                    // passes, the target type becomes tower instead of
                                    // skidbladnir.
                                    if (!ProgramsF.GetA_SC<PrgAssemblerVehicle>().IsOpen(false) && VarG.skidbladnir.GetStatus() == VirtualBuild.Status.OFF) {prg.CompositeSentence("BitmapContent/Spritesheet/sps_jeremieFiles", false); return false;}
                                    prg.SetEnergyTargetType(EnergyTargetType.tower, false); return true;
                                case "laughingthrush": case "xanafied": case "TryAttackOnStartup" : case "reloadAP":
                                    // Sets the goal to the tower target type and returns false,
                                    // unlike the true returned by the matching branch above.
                                    prg.SetEnergyGoal(EnergyTargetType.tower, true); return false; 
                                case "KeyRoomBridge_TryErase" : case "#50666A" :
                                    if (ProgramsF.GetA_SC<PrgXanaCode>().IsAppLocked()) {MSG.Aff_OnCurrent("Pause_AndRealWorldCanvas", MSGcolor.cyan);} else {prg.OnCmd_Exe();}
                                    return false;
                                default: MSG.AffMultiple("dunnock", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false;
                            } 
                        case 2:
                            // The territory test passes true as its third argument here, where the
                            // other handler passes false.
                            if (Territoire.IsATerritoire(cutValeur0, true, true)) {PopupManager.ShowPopup(TypePopup.information, "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>", null, null); return true;} 

                            if (cutValeur0 == "EXPAND details") {
                                switch(cutValeur1) {
                                    // The first case sets combine mode. The second also switches
                                    // the target type to skidbladnir. Both return true.
                                    case "ms": prg.SetEnergyTransmitMode(EnergyTransmitMode.combine, true); return true;
                                    case "clothesPyjamas": prg.SetEnergyTargetType(EnergyTargetType.skidbladnir, true); prg.SetEnergyTransmitMode(EnergyTransmitMode.combine, true); return true;
                                }
                                break;
                            } else if (cutValeur0 == "recherche_en_cours TO false") {
                                switch(cutValeur1) {
                                    case "chapterToBeCompleted" : case "navskidY" :
                                        if (VarG.skidbladnir.GetStatus() == VirtualBuild.Status.OFF) {MSG.AffSentence("songlark", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true;}
                                        // Solo selection through the docked guide's
                                        // univID_accessibleTower, as in the other handler, with
                                        // the Skidbladnir cast to Vehicle.
                                        if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid) {prg.SelectSoloTower(Tour.liste[((Vehicle)VarG.skidbladnir).GetGuide().univID_accessibleTower]);}
                                        else {MSG.AffMultiple(MSG.GetWord("").ToUpper() + "skidbladnir" + MSG.GetSentence("circle_"), OSTarget.Alpha, MSGcolor.red);}
                                        return true;
                                    case "impoScanInProgress" : return VarProgram(ProgramsF.GetA_SC<PrgSuperscan>(), "mastercode");
                                    case "//////////////////////////abase" : return VarProgram(ProgramsF.GetA_SC<PrgMonoscan>(), "");
                                    case "manholePark" : return VarProgram(ProgramsF.GetA_SC<PrgUltrascan>(), "'");
                                    case "alreadyOccupiedRepair" :
                                        // This case requires the Omicron OS, where the matching
                                        // case in the other handler requires Alpha.
                                        if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Omicron) {MSG.Aff("...", prg.osTarget, MSGcolor.yellow); return true;}
                                        if (Tour.GetVmapTower() != null) {prg.SetEnergyGoal(Tour.GetVmapTower()); return true;}
                                        // Only the path with no vmap tower returns false here.
                                        MSG.AffSentence("KneelingToOpenHatch", prg.osTarget, MSGcolor.grey); return false;
                                }
                                break;
                            } else if (cutValeur0 == "no sector found for randomDirectVirt of ") {
                                switch(cutValeur1) {
                                    case "sabrewing" : case "potdecolle" :
                                        if (VarG.skidbladnir.GetStatus() != VirtualBuild.Status.OFF) {
                                            // Here a garageSkid dock selects the guide's
                                            // accessible tower as a connected tower, with both
                                            // flags true.
                                            if (VarG.skidbladnir.IsDocked() && VarG.skidbladnir.dockedType == SeaVehicleDockType.garageSkid) {prg.SelectTowerConnected(Tour.liste[((Vehicle)VarG.skidbladnir).GetGuide().univID_accessibleTower], true, true);}
                                            else {MSG.AffMultiple(MSG.GetWord("none") + "factory" + MSG.GetSentence("btnSkidLwAppear"), OSTarget.Alpha, MSGcolor.blue);}
                                        } else {MSG.Aff("COMBAT - linkedGuide is Null - Stopping battle...", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);}
                                        return false;
                                    case "shellNotConnected" : return VarProgram(ProgramsF.GetA_SC<PrgSuperscan>(), "_ColorNew");
                                    case "navskid not found under name " : return VarProgram(ProgramsF.GetA_SC<PrgMonoscan>(), "VarG.skidbladnir.LGRef is NULL");
                                    case "couldn't open-close window of program " : return VarProgram(ProgramsF.GetA_SC<PrgUltrascan>(), "restrictedRemote");
                                    case " - " :
                                        if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.Alpha) {MSG.Aff("Acceler", prg.osTarget, MSGcolor.red); return true;}
                                        // On Alpha, the vmap tower is selected indirectly; all
                                        // three outcomes of this case return true.
                                        if (Tour.GetVmapTower() != null) {prg.SelectTowerIndirect(Tour.GetVmapTower(), false, true); return true;}
                                        MSG.AffSentence("iiwi", prg.osTarget, MSGcolor.blue); return true;
                                    // Turns the audio filter on and returns false.
                                    case "Desactiver 2 " : prg.SetAudioFilter(true); return false;
                                    default: MSG.Aff("#FFB1B3", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return false;
                                }
                            }
                            // Reached when the first token is not a territory and none of the
                            // three subcommand names; returns false.
                            MSG.AffSentence("stays in Lyoko, because Xana controls him definitely </color>", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false;
                        case 5:
                            // Territory resolution works as in the five-token branch above, with a
                            // different marker and reserved word.
                            if (cutValeur3 == ":") { Territoire terTarget = null;
                                if (cutValeur1 == "readme") {terTarget = VarG.replikaParam;} 
                                else if (Territoire.IsATerritoire(cutValeur1, true, true)) {terTarget = Territoire.GetByName(cutValeur1);}
                                if (terTarget != null & cutValeur2_isINT) {
                                    // Same 1-based bounds and selectable checks as above, but the
                                    // territory must pass IsReachable instead of IsActive. A
                                    // refused tower returns false.
                                    if (cutValeurX2 > terTarget.towerList.Count || cutValeurX2 < 1 || !terTarget.towerList[cutValeurX2-1].IsSelectable() || !terTarget.IsReachable()) {MSG.AffSentence("floppydisc", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return false;}
                                    switch(cutValeur0) {
                                        // Direct selection here passes true for both flags.
                                        case "" : prg.SelectTower(terTarget.towerList[cutValeurX2-1], true, true); return false;
                                        case "{0:00}/{1:00}/{2:0000}" :
                                            // Solo mode sets the goal, and any other mode adds a
                                            // combine tower; both return true.
                                            if (prg.energyTransmitMode == EnergyTransmitMode.solo) {prg.SetEnergyGoal(terTarget.towerList[cutValeurX2-1]); return true;}
                                            prg.SelectCombineTower(terTarget.towerList[cutValeurX2-1]); return true;
                                    }
                                }
                            }
                            break;
                    }
                }
            // Fallback for a matched prefix with unhandled arguments; prints a message and returns
            // true.
            MSG.AffMultiple("Player", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return true;
            }
            // Returns true when cutDebut matches neither prefix, the reverse of the other
            // handler's final false.
            return true;
        }
    }
}
