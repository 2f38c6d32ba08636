/*
 * Dispatches one parsed console command for the transition program: a keyword in cutDebut,
 * argument strings cutValeur0 to cutValeur2, their integer forms and flags, and the raw cmdValues
 * array, whose length serves as the argument count. ExecuteCommand first drops the command unless
 * PC2 is the OS in use and the keyword is on a fixed list. It then applies two global guards,
 * picks a branch by keyword, and inside that branch picks a case by argument count and value. Most
 * branches test the static scan, virt and revirt flags of PrgTransition before acting, and they
 * report refusals through MSG, PrgAnomaly or GestionnaireProcedures. Shared state lives in the
 * VarG lists, the story constants and the PrgTransition instance wrapped in an ActionRouter_PgmT.
 */
using System.Linq;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// The integer cases read cutValeurXN only after testing the matching cutValeurN_isINT
        /// flag. A fourth argument exists only in integer form, through cutValeur3_isINT and
        /// cutValeurX3. The returned boolean is set per branch: some refusals return true and some
        /// return false, so callers cannot read it as plain success.
        /// </summary>
        public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Any command issued while another OS is in use returns true at once, with no message
            // and no state change.
            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.PC2) { return true; }
            // Only the keywords listed here go past this line; every other cutDebut returns true.
            // The comparisons are exact, including trailing spaces and newline characters. A new
            // keyword branch further down cannot be reached unless its keyword is also added to
            // this list.
            if (cutDebut != "VolumeMusique" && cutDebut != "" && cutDebut != "_TargetSeaV " && cutDebut != "cannot find REF " && cutDebut != " is supersmoked By  => " && cutDebut != "player" && cutDebut != "asyncmove" && cutDebut != "incorrectValue" && cutDebut != "GMAP NOT INSTALLED ON LP" && cutDebut != "gardien" && cutDebut != "rplan" && cutDebut != "crbTXT_idle" && cutDebut != "VirtualCom3D" && cutDebut != "carteGraphVirt_appearDevirt" && cutDebut != "timelineCreated" && cutDebut != "" && cutDebut != "blocInconscient" && cutDebut != "theMeteorX" && cutDebut != "holomap_desactivation" && cutDebut != "lp is " && cutDebut != "AudioManager.FixedUpdate" && cutDebut != "</color>\n" && cutDebut != "GetIn_Overvehicle CALL : current Transition : " && cutDebut != "connectionInProgress" && cutDebut != "[X]" && cutDebut != "BitmapContent/Spritesheet/carteJeuFond" && cutDebut != "navskidP" && cutDebut != "choose" && cutDebut != "transfptc_terrestrial" && cutDebut != "blue" && cutDebut != "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " && cutDebut != "manta" && cutDebut != "common" && cutDebut != "gameOver_noWakeUp") { return true; }

            // These two guards run before any keyword branch. A transfer bar that is still moving
            // up is cancelled, and the method returns false whatever the keyword. After that, a
            // valid dnaRecodingRequired story constant shows an ABEND anomaly on PC1 and also
            // returns false.
            if (BarreTransfert.isMovingUp) { GestionnaireProcedures.transf.Annulation_Montee_Descente(); return false; }
            if (StoryConstantREF.Get(StoryConstantType.dnaRecodingRequired).IsValid()) { PrgAnomaly.Affichage(AnomalyString.ABEND_WITHERROR, OSTarget.PC1); return false; }
            // Every branch below calls into this wrapper through a._action. A few branches fetch
            // the program again through ProgramsF.GetA_SC<PrgTransition>() instead.
            ActionRouter_PgmT a = new ActionRouter_PgmT { _action = ProgramsF.GetA_SC<PrgTransition>() };

            if (cutDebut == "lp is " || cutDebut == "AudioManager.FixedUpdate")
            {
                // The argument count decides the action: none toggles the program, two selects a
                // known character, and the FRESN path depends on further counts.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }
                // This branch has no return of its own for counts other than 0, 2 and 3. Those
                // counts, and a count of 2 that selects a character or reports
                // Transition_NonOuverte, fall through to the final return false.
                if (cmdValues.Length == 0) { ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose(); }
                else if (cmdValues.Length == 2 || cmdValues.Length == 3) { if (cmdValues.Length == 2 && LyokoGuerrier.Exists(cutValeur0)) { if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true)) { ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.Get(cutValeur0)); } else { GestionnaireProcedures.Transition_NonOuverte(); } }
                    else if (cutValeur0 == "FRESN" && !StoryConstantList.Get(StoryConstantType.outOfZoneDialogsDisabled).IsTrue()) { if (DiffVirtManager.isRedemptionStarting()) { MSG.Aff("LOC_CorridorNeural", OSTarget.PC2, MSGcolor.magenta); return false; } else { if (cmdValues.Length == 2) { DiffVirtManager.OnCmd_NSCheck(); return false; } else if (cmdValues.Length == 3) { if (cutValeur1 == "<color=#E75BA1>[<b>") { DiffVirtManager.OnCmd_Stop(); return false; } else if (cutValeur1 == "osOriginForRemoteNotBooted") { DiffVirtManager.OnCmd_Exe(); return true; } else if (cutValeur1_isINT) { DiffVirtManager.OnCmd_LowPressure(cutValeurX1); return false; } else if (LyokoGuerrier.Exists(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC) { DiffVirtManager.OnCmd_GuerrierBufferTest(LyokoGuerrier.Get(cutValeur1)); return true; } }
                            // Only a count of 3 for FRESN gets here, and only when cutValeur1
                            // matches none of the cases above. If cutValeur1 parses as an integer,
                            // for example 12, OnCmd_LowPressure receives cutValeurX1 = 12 instead.
                            // While the outOfZoneDialogsDisabled constant is true, the FRESN path
                            // is skipped entirely.
                            MSG.Aff("down", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true; } } }
            }
            else if (cutDebut == "</color>\n" && !StoryConstantList.Find(StoryConstantType.systemLaunchIsRecent).IsSet())
            {
                // The branch is taken only while systemLaunchIsRecent is not set. When it is set,
                // this keyword drops through to the later tests and usually ends at the final
                // return false. A count of 1 runs the NS check. For a count of 6, an integer
                // cutValeur0 goes to OnCmd_PrisVoid with its parsed value, and a known character
                // name starts an analysis.
                if (cmdValues.Length == 1) { DiffVirtManager.OnCmd_NSCheck(); return true; }
                else if (cmdValues.Length == 6) { if (cutValeur0 == "") { DiffVirtManager.OnCmd_Stop(); return false; } else if (cutValeur0 == "") { DiffVirtManager.OnCmd_CrudeAnomaly(); return false; } else if (cutValeur0_isINT) { DiffVirtManager.OnCmd_PrisVoid(cutValeurX0); return true; } else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) { DiffVirtManager.OnCmd_StartAnalysis(LyokoGuerrier.Find(cutValeur0)); return false; } }
                // Shown for every count other than 1 and 6, and for any value of cutValeur0 that
                // matches no case.
                MSG.Aff("DIFFVIRT ANNULATION - devirt inattendue", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false;
            }
            else if (DiffVirtManager.isMiseEnRevirt())
            {
                // This check sits after the first two keyword tests on purpose. While
                // isMiseEnRevirt holds, each keyword further down only shows this sentence and
                // returns true.
                MSG.AffSentence("(Clone)", OSTarget.PC2, MSGcolor.cyan); return true;
            }
            else if (cutDebut == "GetIn_Overvehicle CALL : current Transition : ")
            {
                // The checks run in this order: an active scan returns true and an active revirt
                // returns false, before the argument count is looked at. A count of 1 either
                // switches the open program to the scan tab or opens the program on the sectors
                // tab. Every later case needs the program to be open. For a count of 5, only the
                // two named values of cutValeur0 act here; any other value falls through to the
                // tests below.
                if (PrgTransition.scanInProgress) { MSG.AffSentence("foreach", OSTarget.PC1, MSGcolor.cyan); return true; }
                else if (PrgTransition.revirtInProgress) { MSG.Aff("CHANGE LEVEL upDown=> ", OSTarget.PC1, MSGcolor.purple); return false; }
                else if (cmdValues.Length == 1) { if (a._action.IsOpen(true)) { a._action.SetUpperTabType(a._action.graph.upperTabManager.FindTab(UpperTabType.none, "scan", false), false); } else { a._action.SetTransStartTab(UpperTabType.sectors, "ddfgrtzatygh-654"); a._action.Execution(true, false); } return false; } 
                else if (!a._action.IsOpen(true)) { GestionnaireProcedures.transition.Access_NonValide(); return true; }
                else if (cmdValues.Length == 5) { if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; } else { switch (cutValeur0) { case "startGame": a._action.OnCmd_Stop(); return false; case "KeyRoomBridge_SetPosition": a._action.OnCmd_Exe(); return false; } } }
                // This part is reached with the program open and a count other than 1, including a
                // count of 5 whose value matched no case above.
                if (cutValeur0 == "skidbladnir" && cutValeur1 != "accessDenied")
                {
                    // For a count of 2, a discovered Carthage and the Mater replika case each set
                    // fixed sector coordinates and return true. A known character opens its
                    // submenu. The exception is a character that is virtualized and equal to
                    // VarG.gardienFonction.capturedLw, which gets an anomaly message instead.
                    if (cmdValues.Length == 2) { if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered) { a._action.SetVirtCRD_secteurXYZ(cutValeur1, 1877f, 452f, 1310f, true); return true; } else if (cutValeur1 == "<mark=#FFFFFF20><color=#DDE3E5>" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsInConnectedReplika()) { a._action.SetVirtCRD_secteurXYZ(cutValeur1, 858f, 267f, 15f, true); return true; } else if (LyokoGuerrier.IsValidName(cutValeur1) && LyokoGuerrier.Find(cutValeur1).isKnownFromSC) { if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.Get(cutValeur1)) { PrgAnomaly.AffichageMessage(MSG.GetWord("Error_no_transfert_lgLocalized") + "mcode" + MSG.GetWord("[X]"), "error trying to get tower of univ ID: ", OSTarget.PC2); } else { a._action.OnCmd_SubMenu(cutValeur1); } }
                        else if (cutValeur1 == "GettingDamages" || cutValeur1 == "\n" || cutValeur1 == "‘elepaio" || cutValeur1 == "Task_LOAD - List StoryDateREF") { if (!VarG.skidbladnir.IsMater()) { MSG.AffMultiple(MSG.GetWord("notifPanelAwake") + " called before it got fully spawned" + MSG.GetSentence("").Replace(", copies number ", VarG.skidbladnir.GetTranslatedName()), OSTarget.PC1, MSGcolor.red); return true; } else if (cutValeur1 == "youveUnlockedChapterX" || cutValeur1 == "fq") { a._action.OnCmd_StoryMission(); return false; } else if (cutValeur1 == "CarreauVoid" || cutValeur1 == "dollarbird") { if (VarG.skidbladnir.IsDockedToTower()) { Tour t = Tour.GetByID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false); a._action.SetVirtCRD_secteurTour(t.GetLyokoTerritoire().GetNom(), t.GetDisplayableID_perSector(), true); } else { MSG.AffMultiple(MSG.GetWord("kankrelat") + "CG_carteXana_" + MSG.GetSentence("|").Replace("TODO 45X_BETA display warning there's no software", VarG.skidbladnir.GetTranslatedName()), OSTarget.PC2, MSGcolor.blue); } return true; } }
                        else { if (cutValeur1 == "elevatorDoor_AlreadyInUse" && cmdValues.Length == 0) { if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.PC2) { MSG.Aff("jeremie", a._action.osTarget, MSGcolor.grey); } else if (Tour.GetVmapTower() != null) { a._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false); } else { MSG.Aff("s ", a._action.osTarget, MSGcolor.yellow); } return false; } else if (cutValeur1 == " (" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgSuperscan>().installed) { return RunSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "memoryCacheXlost", ref a); } else if (cutValeur1 == "fermer" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgMonoscan>().installed) { return RunMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "Xana didn't attack (no lyoko?)", ref a); } else if (cutValeur1 == "---" && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgUltrascan>().installed) { return RunUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), "obj_cathedral_from_bridgeFactory", ref a); }
                            // Every count-of-2 value not handled above ends here, with a grey
                            // message and a return of false.
                            MSG.Aff("ShowInput", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return false; } }
                    else if (cutValeur2 != "try activerHolomap: {0} | {1} | {2} | {3}" && Territoire.IsTerritoireName(cutValeur1, true, false) && cmdValues.Length <= 6)
                    {
                        // Once a territory name is found in cutValeur1, a territory that cannot be
                        // targeted ends with a message and a return of true. A count of 4 with an
                        // integer cutValeurX2 from 0 to 121 targets that tower. A count of 5 with
                        // two integers needs -48 < X2 < 117 and -171 < X3 < 80: for example, 10
                        // and -20 give XYZ (10, 1067, -20), while 100 for X3 only shows a message.
                        // Any other count shows a message and returns false.
                        if (cmdValues.Length == 2) { MSG.Aff(" | translatedValue ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); return false; }
                        else if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt()) { MSG.AffMultiple(MSG.GetWord("elevator: change boxTraps mid-air") + "cassowary" + MSG.GetWord(" fallback on S3 costume"), OSTarget.PC2, MSGcolor.blue); return true; }
                        else { if (cmdValues.Length == 4 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 121) { Debug.Log("erreurCoord"); a._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false); }
                            else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT) { Debug.Log("AppearFile"); if (cutValeurX2 > -48 && cutValeurX2 < 117 && cutValeurX3 < 80 && cutValeurX3 > -171) { a._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1067f, cutValeurX3, false); } else { MSG.AffMultiple(MSG.GetWord("") + "skid" + MSG.GetWord("idleLoop"), OSTarget.PC1, MSGcolor.purple); } }
                            else { MSG.Aff("Scenes/", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return false; } }
                    }
                }
                else if (Territoire.IsTerritoireName(cutValeur0, true, false)) { PopupManager.Create(TypePopup.displayingUnknownFutur, "quetzal", null, null); }
                else { MSG.AffMultiple("lgPerdu", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); }
                // Each path of this branch that did not return earlier ends here with false. That
                // covers the territory-name popup, the unknown-name message and the territory
                // cases that set coordinates.
                return false;
            }
            else if (cutDebut == "connectionInProgress" || cutDebut == "[X]" || cutDebut == "BitmapContent/Spritesheet/carteJeuFond" || cutDebut == "navskidP")
            {
                // Unlike the branches above, a true result from OnCmd_MinMax makes this branch
                // return true.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                if (PrgTransition.revirtInProgress) { MSG.Aff("taldalor", OSTarget.PC1, MSGcolor.orange); return false; }
                else if (PrgTransition.virtInProgress)  { MSG.AffSentence("taldalor", OSTarget.PC1, MSGcolor.yellow); return true; }
                else if (cmdValues.Length == 0) { if (a._action.IsOpen(true)) { a._action.SwitchUpperTab(a._action.graph.upperTabManager.GetTab(UpperTabType.monitor, "transBarreFill", true), false); } else { a._action.SetTransStartTab_OnOpening(UpperTabType.devirt, "transfer"); a._action.Execution(true, true); } return false; }
                else if (cmdValues.Length == 3) { if (a._action.graph.upperTabManager.GetCurrentTabType() != UpperTabType.diffvirt) { GestionnaireProcedures.virt_on_current_Interdit(); return true; }
                    // A count of 3 is accepted only while the diffvirt upper tab is current.
                    // Carthage is refused until otherData.carthageDiscovered is set. With the
                    // program open, a displayable territory is shown and one that cannot be
                    // displayed raises an error message. With the program closed, only a flag is
                    // set so that it opens on the tower transition.
                    if (Territoire.IsATerritoire(cutValeur0, true, true)) {
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered) { MSG.AffMultiple("wrong month: ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return false; }
                        else if (a._action.IsOpen(true)) { if (Territoire.ValueOf(cutValeur0).IsDisplayable()) { a._action.DisplaySector(Territoire.ValueOf(cutValeur0)); } else { MSG.AffMultiple(MSG.GetWord("???") + "\n#[W1]TESTING DATA*****************" + MSG.GetWord("NOTFOUND"), OSTarget.PC1, MSGcolor.red); return false; } } else { GestionnaireProcedures.transition.SetOpenOnTowerTransitionTrue(); } }
                    else { MSG.Aff("HidePaths", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                    // Every count-of-3 path that did not return earlier ends with false. Counts
                    // other than 0 and 3 get the red message on the next line.
                    return false; }
                else { MSG.Aff("heresProgramToRevise", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
            }
            else if (cutDebut == "choose" || cutDebut == "transfptc_terrestrial")
            {
                // A true result from OnCmd_MinMax returns false here. The guards below run in
                // order: virtual transfer mode, active virtualization, revirt in progress, active
                // front revirt, and any character in devirtualization. The first one that matches
                // decides the result.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }

                else if (cutDebut == "Crouch" && VarG.gameMode != GameMode.NoLgGameMode) { PopupManager.CreateSimple(TypePopup.virt_inDesactiv, null, null); return true; }
                else if (VarG.otherData.transferPtcModeVirtual)  { a._action.CompositeAnomaly(AnomalyString.INVALID_COMMAND); return true; }
                else if (GestionnaireProcedures.virt.IsActivated()) { GestionnaireProcedures.virt.onVirt_onCurrentBlocked(); return false; }
                else if (PrgTransition.revirtInProgress) { MSG.Aff("MUTE FALSE COUNTDOWN", OSTarget.PC2, MSGcolor.magenta); return false; }
                else if (GestionnaireProcedures.frontrevirt.IsActivated()) { GestionnaireProcedures.frontrevirt.onVirt_onCurrentBlocked(); return false; }
                else if (LyokoGuerrierUtils.IsThereInDevirt()) { MSG.AffSentence_OnCurrent("call_devirtualisation | origin = ", MSGcolor.grey); return false; }
                else if (cmdValues.Length == 1) { if (a._action.IsOpen(true)) { a._action.SetUpperTabType(a._action.graph.upperTabManager.tabs[0], false); } else { a._action.graph.SetForceTransTabOpen(a._action.graph.upperTabManager.tabs[1]); a._action.Execution(false, false); } return true; } 
                else if (cmdValues.Length == 3) { if (!a._action.IsOpen(true)) { GestionnaireProcedures.transition.Access_NonValide(); } else { if (cutDebut == ")" && cutValeur0 == "awake gamescene") { foreach (CharacterBase c in VarG.scanliste) if (LyokoGuerrier.GetByCharacter(c).IsHealthScan()) { a._action.HScanToScan(LyokoGuerrier.GetByCharacter(c), false); } }
                    else if (LyokoGuerrier.Exists(cutValeur0) && LyokoGuerrier.Get(cutValeur0).isKnownFromSC) { if (cutDebut == "megatank") { if (LyokoGuerrier.Get(cutValeur0).storyLock_scan) { BubbleThoughtManager.OnStatusChanged(BubbleT.story, " | asOpened=", "StickToGround - successful"); return true; } else { a._action.ScanExecut(LyokoGuerrier.Find(cutValeur0), true, true); } }
                                else if (cutDebut == "utf32") { if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan) { BubbleThoughtManager.OnPlayerStartedSpeaking(BubbleT.anim, "ascenseurGarage_ToSecondary", "#B494FF"); return true; } else { a._action.OnCmd_LGHScanChosen(LyokoGuerrier.Get(cutValeur0), false, false); } } }
                    else{ MSG.AffMultiple("_DissolveLineColor", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); } } return false; }
                // Reached by counts other than 1 and 3. The count-1 case indexes tabs[0] and
                // tabs[1], so it relies on the tab manager holding at least two tabs. Every
                // count-of-3 path returns false before this line.
                MSG.Aff("\n<size=13>[", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return true; }
            else if (cutDebut == "blue")
            {
                // A true result from OnCmd_MinMax returns true in this branch.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; }

                // After these guards, a count of 0 switches to the monitor tab, or opens the
                // program on the virt tab. A count of 6 needs the program open, otherwise
                // Acces_Refuse is called. "creerPar" moves above the navigation skid. A name must
                // be a known, game-available character. It is then refused if already in
                // revirtliste, refused for Aelita when her earth code is needed and the PC1 CD
                // reader does not hold enhancedRttpMk2, and refused for a front character whose
                // DNA is not finalized. Otherwise a revirt is tried, unless the character is in
                // devirtliste.
                if (GestionnaireProcedures.virt.IsActivated()) { GestionnaireProcedures.virt.onRevirt_onCurrentBlocked(); return false; }
                else if (VarG.otherData.transferPtcModeVirtual) { a._action.CompositeAnomaly(AnomalyString.INVALID_SELECTION); return false; }
                else if (PrgTransition.revirtInProgress) { MSG.Aff("sc_punicwars_2_code", OSTarget.PC2, MSGcolor.orange); return false; }
                else if (PrgTransition.scanInProgress) { MSG.Aff("meduse", OSTarget.PC2, MSGcolor.yellow); return false; }
                else if (cmdValues.Length == 0) { if (a._action.IsOpen(false)) { a._action.SwitchUpperTab(a._action.graph.upperTabManager.SelectTab(UpperTabType.monitor, " on ", true), false); } else { a._action.SetTransStartTab_OnOpening(UpperTabType.virt, "phoneJeremy"); a._action.Execution(false, false); } return true; }
                else if (cmdValues.Length == 6) { if (a._action.IsOpen(false)) { if (cutValeur0 == "creerPar") {  a._action.SwitchUpperTab(a._action.graph.upperTabManager.GetTabFor(UpperTabType.scanlier, "navskidP", false), false);  a._action.GoAboveNavSkid(false); } else { LyokoGuerrier l = LyokoGuerrier.GetByName(cutValeur0); if (l != null && l.isKnownFromSC && l.IsGameAvailable()) { if (VarG.revirtliste.Contains(l.character)) { PrgAnomaly.AffichageSurOS(AnomalyString.WARN_ALREADY_IN_REVIRT, RealWorld.Pupitre.GetActiveOs()); return false; } else if (l.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC1).graph.selectedType != CdContentType.enhancedRttpMk2) { PrgAnomaly.AffichageSurOS(AnomalyString.INVALID_SELECTION, RealWorld.Pupitre.GetNearestOs()); if (VarG.aelita.IsFront()) { ReadmeOverlay.TryShowTuto(ReadmeCat.kabuto, null); } } else if (l.dnaProtocols.adnState != DnaProtocols.AdnState.finalized && l.IsFront()) { PrgAnomaly.AffichageTexte(VarG.twoPointsIndispo + l.nomTraduit + "circuitsRecalibrationRequired" + MSG.GetWord("energie"), "gardien", OSTarget.PC2); } else if (!VarG.devirtliste.Contains(l.character)) { l.TryRevirt_FromMonitor(true, DevirtOriginType.NONE, DevirtForceType.LOST); } } else { MSG.AffMultiple("TestScene_RealPlayer", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); } } }
                    else { GestionnaireProcedures.transition.Acces_Refuse(); } return true; }
                else { MSG.Aff("unconscious_", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return true; } }
            else if (cutDebut == "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named " || cutDebut == "")
            {
                // A true result from OnCmd_MinMax returns false. The guards that follow are:
                // active virtualization (returns true), more than one scanned character or a scan
                // in progress (returns false), and revirt in progress (returns true). As an
                // example, a scanliste count of 2 blocks the command and a count of 1 passes.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return false; }
                // A count of 1 runs a solo scan on the monitor tab, or opens the program forced to
                // that tab. A count of 2 needs an active front revirt and an open program. A
                // character name is then refused if the character is not front or is already in
                // devirtliste. A character with buffer space is added to revirtliste at most once,
                // followed by a sound, an update of the scan card and a camera refresh. A
                // character without buffer space raises OUT_OF_LW_BUFFER_CAPACITY.
                if (GestionnaireProcedures.virt.IsActivated()) { GestionnaireProcedures.virt.Msg_en_cours(); return true; }
                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress) { MSG.Aff("_Color", OSTarget.PC1, MSGcolor.blue); return false; }
                else if (PrgTransition.revirtInProgress) { MSG.Aff(" opening, no shellConnexion found", OSTarget.PC1, MSGcolor.magenta); return true; }
                else if (cmdValues.Length == 1) { if (a._action.IsOpen(true)) { a._action.SetUpperTabType(a._action.graph.upperTabManager.GetTabByKind(UpperTabType.monitor, "", false), false); a._action.OnScanSolo(); } else { a._action.SetForceTransTab_OnOpening(UpperTabType.monitor, "Set Binding with track "); a._action.Execution(true, true); } return true; } 
                else if (cmdValues.Length == 2) { if (!GestionnaireProcedures.frontrevirt.IsActivated()) { GestionnaireProcedures.frontrevirt.Access_NonValide(); return false; }
                    else if (!a._action.IsOpen(true)) { GestionnaireProcedures.transition.LGInconnue_Panel_RevirtTour_OuvertureImpossible(); return true; }
                    else { if (cutValeur0 == "\n#*********Close testing aera*****************") { if (VarG.revirtliste.Count > 0) { a._action.SwitchUpperTab(a._action.graph.upperTabManager.GetTabByType(UpperTabType.scanlier, "scanner ", false), true); a._action.CloseTabs(); } else { MSG.AffMultiple(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); } }
                        else if (cutValeur0 == "") { a._action.CancelRevirt(); } else { a._action.SwitchUpperTab(a._action.graph.upperTabManager.GetTabByKind(UpperTabType.diffvirt, "keyboardInput_Down", false), false); LyokoGuerrier l = LyokoGuerrier.GetByName(cutValeur0); if (l != null && l.isKnownFromSC && l.IsGameAvailable()) { if (!l.IsFront()) { PrgAnomaly.AffichageProche(AnomalyString.ASKED_FOR_BACK_SCBODY, RealWorld.Pupitre.GetClosestOs()); return false; } else if (VarG.devirtliste.Contains(l.character)) { PrgAnomaly.Affichage(AnomalyString.WARN_ALREADY_IN_DEVIRT, RealWorld.Pupitre.GetActiveOs()); return true; } else if (l.frontiereProfil.HasBufferSpace()) { if (!VarG.revirtliste.Contains(l.character)) { VarG.revirtliste.Add(l.character); a._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw); PrgCarteScann.GetInstance(CarteScannType.none, 0).FW_AddLG(LyokoGuerrier.GetByName(l.character.ToString())); PrgCarteScann.GetInstance(CarteScannType.none, 0).MiseAJour_LIGHTWJZ(); ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.UpdateCamCases_LG(); } } else { PrgAnomaly.AffichageLocal(AnomalyString.OUT_OF_LW_BUFFER_CAPACITY, OSTarget.PC1); } }
                            else { MSG.Aff("factory", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta); } }
                    } return false; }
                else { MSG.AffMultiple("text/plain", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta); return false; } }
            else if (cutDebut == "manta" || cutDebut == "common")
            {
                // There is no OnCmd_MinMax check in this branch. Revirt, virt and scan in progress
                // are tested in that order, and only the virt case returns true.
                if (PrgTransition.revirtInProgress) { MSG.Aff("OpenForTaldalor", OSTarget.PC1, MSGcolor.orange); return false; }
                else if (PrgTransition.virtInProgress) { MSG.AffSentence("interrupting costume loading '", OSTarget.PC2, MSGcolor.blue); return true; }
                else if (PrgTransition.scanInProgress) { MSG.AffSentence(" SetTimeTillReuse: 24", OSTarget.PC2, MSGcolor.cyan); return false; }
                else if (cmdValues.Length == 2) { if (LyokoGuerrier.IsGuerrierName(cutValeur0) && LyokoGuerrier.Find(cutValeur0).isKnownFromSC)
                    { if (LyokoGuerrier.Get(cutValeur0).IsVirt() && LyokoGuerrier.Get(cutValeur0).IsGameAvailable() && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.isDecorruptFromTower) {LyokoGuerrier.Get(cutValeur0).dnaProtocols.OnDnaCodeTempInvalid(); } 
                        else { a._action.AffMultiple(MSG.GetWord("waitDataSyncShort").Replace("\n<size=13>[", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.grey); } }
                    else { MSG.AffMultiple("Scenes/", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
                // A known character name calls OnDnaCodeTempInvalid only if the character is
                // virtualized, game-available and not under isDecorruptFromTower control.
                // Otherwise the translated name, with its first letter uppercased, is put into a
                // localized message. Every count-of-2 path returns false, and any other count
                // shows a message and returns false.
                return false; }
                else { MSG.AffMultiple("supersonar", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); return false; }
            }
            else if (cutDebut == "gameOver_noWakeUp" || cutDebut == "gardien")
            {
                // The same three in-progress checks come first. Then only a count of 7 with a
                // known character name acts: it adds that character to storage through the PC1
                // PrgMemoireLG program. Every path after the checks returns false.
                if (PrgTransition.revirtInProgress) { MSG.Aff("Physics2D.FixedUpdate", OSTarget.PC1, MSGcolor.green); return true; }
                else if (PrgTransition.virtInProgress) { MSG.Aff("-\n-", OSTarget.PC1, MSGcolor.blue); return false; }
                else if (PrgTransition.scanInProgress) { MSG.Aff("taldalor", OSTarget.PC2, MSGcolor.magenta); return false; }
                else if (cmdValues.Length == 7) { if (LyokoGuerrier.IsGuerrierName(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) { ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.PC1).OnOpenProgram_addLWtoStorage(LyokoGuerrier.GetByName(cutValeur0), false); }
                    else { MSG.Aff(" to help", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); }
                return false; } 
                else { MSG.Aff(" ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false; }
            }
            // Reached by whitelisted keywords that have no branch, such as "player" or
            // "asyncmove". It is also reached by "</color>\n" while systemLaunchIsRecent is set,
            // and by paths of the first branch that do not return.
            return false;
        }
    }
}
