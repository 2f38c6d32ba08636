/*
 * Handles one split console command for the transition program while the virtual-world console is
 * in use. The caller passes the raw values and pre-cut pieces: a leading token, up to three
 * following tokens, flags saying whether tokens 0 to 3 parsed as integers, and their parsed
 * values. First the method screens the leading token against a fixed set of literals and checks
 * the transfer bar and the vitality lock. It then fetches the PrgTransition instance once into a
 * context and branches on the leading token, then on the value count and the following tokens. The
 * branches open tabs, set virtualization coordinates, run scans, add or remove warriors from
 * lists, or show messages. Each branch ends by returning a bool, and the context is passed by
 * reference to three scan helpers.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using UnityEngine;
namespace IFSCL.Programs {
    public partial class PrgTransitionCMD {
        /// <summary>
        /// cutValeur0 to cutValeur2 are strings, while token 3 arrives only as its int flag and
        /// value. cmdValues.Length is the count every branch tests, so the same leading token does
        /// different things with different counts. The returned bool is chosen per branch and is
        /// not consistent across branches for the same kind of outcome.
        /// </summary>
        public static bool __BB_OBFUSCATOR_7(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // When any other OS is the one in use, the method stops at once with true, before it
            // reads any program state or token.
            if (RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.virtualworld) { return true; }
            // Screening step: a leading token that is not one of these literals returns true
            // without touching the transition program. String inequality in C# is ordinal and
            // case-sensitive, so a token that differs only in case is screened out.
            if (cutDebut != " must be ONE since we sometimes test collider scale inside box"
             && cutDebut != "initialized"
             && cutDebut != "noTime"
             && cutDebut != "tarentule"
             && cutDebut != "astrapia"
             && cutDebut != "graphNodeCheck: "
             && cutDebut != "meduse"
             && cutDebut != "------------------RAZ 020-------------------"
             && cutDebut != "cezanne"
             && cutDebut != "navskidY"
             && cutDebut != "snr"
             && cutDebut != "mastercode"
             && cutDebut != "newQualityLevel: "
             && cutDebut != "burnAcederom"
             && cutDebut != "DESCR"
             && cutDebut != "   vbv: "
             && cutDebut != "navskidP"
             && cutDebut != "Y"
             && cutDebut != "_AlbedoColor"
            ) { return true; }
            // While the transfer bar is moving up, the transfer procedure is called and false is
            // returned, so no command below runs during that movement.
            if (BarreTransfert.isMovingUp) { GestionnaireProcedures.transf.__BB_OBFUSCATOR_25(); return false; }
            // When the vitality-lock story constant is on, every command past this point is
            // blocked. The anomaly goes to the real-world OS, not to the OS in use.
            if (StoryConstantREF.__BB_OBFUSCATOR_35(StoryConstantType.playerVitalityLocked).IsOn() == true) { PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString._8_vitalityLocked, OSTarget.realworld); return true; }
            // Only the _action field of context is set here. It holds the PrgTransition instance
            // that most branches below read. context is later passed by ref to the scan helpers,
            // so they work on this same variable.
            PrgTransitionCMD.xi context;
            context._action = ProgramsF.GetA_SC<PrgTransition>();
            if (cutDebut == "carthage"
             || cutDebut == ""
            ) {
                // When OnCmd_MinMax, given the first token and the count, returns true, this
                // branch stops with true. Several other branches return false on the same result.
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return true; }
                // A count of one toggles the transition program through ExecuteOrClose, without
                // reading any token.
                if (cmdValues.Length == 1) { ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose(); }
                else if (cmdValues.Length == 5) {
                    // With five values, a first token recognized as a warrior is selected in the
                    // program only when the program is open. When it is closed, a procedure is
                    // called instead of opening it.
                    if (LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0))
                    {
                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true) == true) { ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0)); }
                        else {
                            GestionnaireProcedures.__BB_OBFUSCATOR_41(); }
                    }
                    else if(cutValeur0=="taldalor" && StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.damagedRoomsOverride).__BB_OBFUSCATOR_18()==false)
                    {
                        // This check runs before any count test. When it is true, a yellow message
                        // goes to the real-world OS and the command ends with false.
                        if (DiffVirtManager.__BB_OBFUSCATOR_31()) { MSG.__BB_OBFUSCATOR_90("noFarClip", OSTarget.realworld, MSGcolor.yellow); return false; }
                        if (cmdValues.Length == 4) { DiffVirtManager.__BB_OBFUSCATOR_57(); return false; }
                        else if (cmdValues.Length == 8) {
                            // With eight values, the second token is tested in a fixed order: two
                            // literals, then any integer (passed as its parsed value), then a
                            // warrior known from SC. A warrior name is only tried when the token
                            // did not parse as an integer.
                            if (cutValeur1 == "currentBattleActionSelected is none"
                            ) { DiffVirtManager.OnCmd_Stop(); return true; }
                            else if (cutValeur1=="vcam_GAMEPLAY"
                            ) { DiffVirtManager.__BB_OBFUSCATOR_35(); return false; }
                            else if (cutValeur1_isINT) { DiffVirtManager.__BB_OBFUSCATOR_24(cutValeurX1); return true; }
                            else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC) { DiffVirtManager.__BB_OBFUSCATOR_22(LyokoGuerrier.GetByName(cutValeur1)); return false; }
                        }
                        // Any path above that did not return lands on this grey message.
                        MSG.Aff("battleActionDisplay_Hide", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        return false;
                    }
                }
                // Counts other than one and five reach here with false.
                return false;
            }
            // This block runs only when the token matches and the story constant is off. Otherwise
            // the else below asks the manager and may stop with false before the later branches.
            if(cutDebut=="Shrink" && StoryConstantList.__BB_OBFUSCATOR_54(StoryConstantType.xanaIADisabled).__BB_OBFUSCATOR_28()==false) {
                // With no values, the manager is called directly and false is returned.
                if(cmdValues.Length==0) { DiffVirtManager.Call(); return false; }
                else if(cmdValues.Length==3) {
                    // With three values, the first token is tested in this order: two literals,
                    // then an integer value, then a warrior known from SC. Anything else reaches
                    // the green message and true.
                    if(cutValeur0=="{0:00}:{1:00}:{2:00}") { DiffVirtManager.__BB_OBFUSCATOR_66(); return true; }
                    else if(cutValeur0=="green") { DiffVirtManager.__BB_OBFUSCATOR_35(); return false; }
                    else if(cutValeur0_isINT) { DiffVirtManager.__BB_OBFUSCATOR_8(cutValeurX0); return false; }
                    else if(LyokoGuerrier.__BB_OBFUSCATOR_109(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC) { DiffVirtManager.__BB_OBFUSCATOR_33(LyokoGuerrier.GetByName(cutValeur0)); return false; }
                }
                MSG.Aff("_BaseMap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                return true;
            }
            else { if (DiffVirtManager.__BB_OBFUSCATOR_46()) { MSG.__BB_OBFUSCATOR_18(" was in navskid, will be devirt by OnNavskid demater", OSTarget.realworld, MSGcolor.blue); return false; } }



            // This branch covers tab switching, program start and stop, and coordinate targets
            // built from the first and second tokens.
            if (cutDebut=="TowerInterface_Disappear")
            {
                // The scan flag is tested before the revirt flag. When both are set, the grey
                // message and true win over the yellow message.
                if (PrgTransition.scanInProgress) { MSG.__BB_OBFUSCATOR_18("Turn to lock without pointer", OSTarget.virtualworld, MSGcolor.grey); return true; }
                if (PrgTransition.revirtInProgress) { MSG.__BB_OBFUSCATOR_18("scStatus3D_Above", OSTarget.virtualworld, MSGcolor.yellow); return false; }
                // A count of one needs no open program. When the program is open, the front-revirt
                // tab is selected. When it is closed, that tab is forced for opening and Execution
                // follows, so the program opens directly on it.
                if (cmdValues.Length == 1) {
                    if (context._action.IsOpen(true) == true) { context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_30(UpperTabType.frontrevirt, "_replika", false), false); }
                    else
                    {
                        context._action.SetForceTransTab_OnOpening(UpperTabType.frontrevirt, "#"); context._action.Execution(false, false);
                    }
                    return true;
                }
                else if (!context._action.IsOpen(true)) { GestionnaireProcedures.transition.Msg_pas_init(); return true; }
                else if (cmdValues.Length == 6) {

                    // With six values and an open program, three options are tried in turn:
                    // OnCmd_MinMax, a literal that calls OnCmd_Stop, and a literal that calls
                    // OnCmd_Exe. Each one returns false.
                    if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }
                    if (cutValeur0 == " envoyé : ") { context._action.OnCmd_Stop(); return false; }
                    if (cutValeur0 == ".json") { context._action.OnCmd_Exe(); return false; }
                }
                // The coordinate path needs the first token to match the literal and the second
                // token to differ from the excluded one.
                if(cutValeur0=="------------------RAZ 010-------------------" && cutValeur1!="FULL SCREEN TO FALSE")
                {
                    if (cmdValues.Length == 2) {
                        // The Carthage target is used only after it has been discovered, with the
                        // fixed triple 575, 358, 1216 passed after the token.
                        if (VarG.carthage.__BB_OBFUSCATOR_15(cutValeur1) && VarG.otherData.carthageDiscovered) {
                            context._action.SetVirtCRD_secteurXYZ(cutValeur1, 575, 358, 1216, false);
                            return true;
                        }
                        // This target needs the skidbladnir to be materialized and to pass the
                        // second check. It uses the fixed triple 1254, 1741, 834.
                        if (cutValeur1 == "Awake" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.__BB_OBFUSCATOR_92())
                        {
                            context._action.SetVirtCRD_secteurXYZ(cutValeur1, 1254, 1741, 834, false);
                            return true;
                        }
                        if (LyokoGuerrier.__BB_OBFUSCATOR_99(cutValeur1) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur1).isKnownFromSC)
                        {
                            // The object casts make this a reference comparison: it is true only
                            // when the captured warrior is the very instance returned for this
                            // name, whatever equality operator the types define.
                            if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1).IsVirt() && (object)VarG.gardienFonction.capturedLw == (object)LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur1))
                            {
                                PrgAnomaly.ExecuteComposite(MSG.GetWord("indispo") + "_ColorNewFresnel" + MSG.__BB_OBFUSCATOR_43("IFSCL"), "simulation", OSTarget.virtualworld);
                            }
                            else
                            {
                                context._action.SetVirtCRD_lyokoguerrier(cutValeur1);
                            }
                        }
                        else if (cutValeur1 == "year={0:0000}, month={1}, day={2}, timeUnit={3}"
                         || cutValeur1 == "milly"
                         || cutValeur1 == "energieCase2AnmReverse"
                         || cutValeur1 == "_Origin")
                        {
                            // When the skid is not materialized, the message, with the skid's
                            // translated name put in by Replace, ends the command with false
                            // before any later literal is tested.
                            if (!VarG.skidbladnir.IsMater()) { MSG.AffMultiple(MSG.__BB_OBFUSCATOR_43("2146sr48a8ez6") + "junglefowl" + MSG.GetSentence("arms").Replace("icPersoAnimOff", VarG.skidbladnir.GetTranslatedName()), OSTarget.realworld, MSGcolor.blue); return false; }
                            else if (cutValeur1 == " " || cutValeur1 == "hspeed") { context._action.SetVirtCRD_skid(); return false; }
                            else if (cutValeur1 == "save and load previous camera Type to do" || cutValeur1 == "") {
                                // When the check passes, the tower is looked up from the linked
                                // guide's accessible tower ID. That tower's territory name and
                                // per-sector ID become the target.
                                if (VarG.skidbladnir.__BB_OBFUSCATOR_21()) {
                                    Tour t = Tour.__BB_OBFUSCATOR_40(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                    context._action.SetVirtCRD_secteurTour(t.GetTerritoire().GetNom(), t.GetDisplayableID_perSector(), true);
                                }
                                else { MSG.__BB_OBFUSCATOR_32(MSG.__BB_OBFUSCATOR_11("president") + "agendaOnlyCustomGame" + MSG.GetSentence("superscanBoxGoDown").Replace("toursacces", VarG.skidbladnir.GetTranslatedName()), OSTarget.realworld, MSGcolor.blue); }
                                return false;
                            }
                        }
                        else
                        {
                            // This branch runs only when the program is used from the real-world
                            // OS. Otherwise a yellow message goes to the program's own OS. When no
                            // vmap tower exists, a different message is shown.
                            if (cutValeur1 == "Assets/Scenes/LOC_Bayroom.unity" && cmdValues.Length == 0)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.realworld) { MSG.__BB_OBFUSCATOR_18("bluebill", context._action.osTarget, MSGcolor.yellow); }
                                else if (Tour.GetVmapTower() != null) { context._action.SetVirtCRD_secteurTour(((LyokoElement)Tour.GetVmapTower()).__BB_OBFUSCATOR_78().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true); }
                                else { MSG.__BB_OBFUSCATOR_59("_AlbedoColor", context._action.osTarget, MSGcolor.yellow); }
                                return true;
                            }
                            // Each of the three scan helpers runs only when its program is
                            // installed and the count matches. It receives its constant string and
                            // the shared context by ref, and its bool is returned unchanged.
                            if (cutValeur1 == "_quickInfo" && cmdValues.Length == 0 && ProgramsF.GetA_SC<PrgSuperscan>().installed == true)
                            {
                                const string v = "cEX_fqRetrieveLaptop";
                                return __BB_OBFUSCATOR_35(ProgramsF.GetA_SC<PrgSuperscan>(), v, ref context);
                            }
                            if (cutValeur1 == "initCompleted" && cmdValues.Length == 3 && ProgramsF.GetA_SC<PrgMonoscan>().installed == true)
                            {
                                const string v = "teleportTrigger";
                                return __BB_OBFUSCATOR_50(ProgramsF.GetA_SC<PrgMonoscan>(), v, ref context);
                            }
                            if (cutValeur1 == "error acting CallSelect " && cmdValues.Length == 4 && ProgramsF.GetA_SC<PrgUltrascan>().installed == true)
                            {
                                const string v = "to";
                                return __BB_OBFUSCATOR_6(ProgramsF.GetA_SC<PrgUltrascan>(), v, ref context);
                            }
                            // Any second token not handled above ends with this message and true.
                            MSG.__BB_OBFUSCATOR_17("<color=red>", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return true;
                        }
                    }
                    else if (cutValeur2 != "|" && Territoire.__BB_OBFUSCATOR_113(cutValeur1, true, true) && cmdValues.Length <= 5)
                    {
                        // After a matching territory name with a third token other than the
                        // excluded one, counts up to five are handled here. A count of exactly
                        // three is refused with a red message.
                        if (cmdValues.Length == 3) { MSG.Aff("preset %1A", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false; }
                        else if (Territoire.__BB_OBFUSCATOR_57(cutValeur1).__BB_OBFUSCATOR_52() == false) { MSG.__BB_OBFUSCATOR_32(MSG.GetWord("creation de monstres par Xana annulée: territoire en destruction") + "DESCR" + MSG.__BB_OBFUSCATOR_11("alreadySyncingData"), OSTarget.virtualworld, MSGcolor.red); return true; }
                        else if (cmdValues.Length == 8 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 101) { Debug.Log("sps_telephoneMvoices_empty"); context._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true); }
                        else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT) { Debug.Log("J"); if (cutValeurX2 < 113 && cutValeurX2 > -84 && cutValeurX3 > -10 && cutValeurX3 < 152) { context._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 511, cutValeurX3, false); } else { MSG.__BB_OBFUSCATOR_32(MSG.GetWord("impoTowerKo") + "AffNotFilledBlue_AndSet" + MSG.GetWord(""), OSTarget.virtualworld, MSGcolor.grey); } }
                        else { MSG.__BB_OBFUSCATOR_17("fq", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.black); return true; }

                    }
                }
                else if (Territoire.__BB_OBFUSCATOR_113(cutValeur0, false, true))
                {
                    // A first token that names a territory by itself opens the survol graphs popup
                    // instead of setting coordinates.
                    PopupManager.__BB_OBFUSCATOR_49(TypePopup.survolGraphsAll, "TAG_aerianPaths All SURVOL Graphs", null, null);
                }
                else
                {
                    MSG.Aff("carthage", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                }
                // Paths that did not return above, including successful coordinate targets from
                // the integer forms, end with false.
                return false;
            }
            else if(cutDebut=="SET FALSE | enm=" || cutDebut == "UnlockFromCommand / isMoving: " || cutDebut == "Remove overv CreatureUnique" || cutDebut == "usinechimique")
            {
                // Guards run in order: OnCmd_MinMax, then the revirt flag (false), then the virt
                // flag (true). So a running revirt masks a running virt.
                if(context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }
                if(PrgTransition.revirtInProgress) { MSG.__BB_OBFUSCATOR_90("interruptionInterface", OSTarget.realworld, MSGcolor.cyan); return false; }
                if(PrgTransition.virtInProgress) { MSG.AffSentence("", OSTarget.virtualworld, MSGcolor.green); return true; }
                // With a count of one, an open program switches to the warrior tab. A closed one
                // is forced to open on the sectors tab and is then executed.
                if (cmdValues.Length == 1) { if (context._action.IsOpen(true)) { context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_30(UpperTabType.lyokowarrior, "",false), false); } else { context._action.SetForceTransTab_OnOpening(UpperTabType.sectors, "couldn't spawn FContentPrefab/F"); context._action.Execution(true, true); } return true; }
                else if (cmdValues.Length == 0) {
                    // With no values, the territory tab must be the current upper tab. Otherwise a
                    // procedure is called and the method returns true.
                    if (context._action.graph.upperTabManager.__BB_OBFUSCATOR_19() != UpperTabType.territory) { GestionnaireProcedures.__BB_OBFUSCATOR_35(); return true; }
                    if (Territoire.IsATerritoire(cutValeur0, true, false))
                    {
                        // An undiscovered Carthage is refused before the open check, even when the
                        // program is open.
                        if (Territoire.__BB_OBFUSCATOR_46(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered) { MSG.__BB_OBFUSCATOR_59("locatorBigBarConfirm", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.black); return true; }
                        else if (context._action.IsOpen(false))
                        {
                            // When the territory passes this check, its sector is shown. Otherwise
                            // the message below is shown, and the return true after the
                            // closed-program else still runs.
                            if (Territoire.GetByName(cutValeur0).__BB_OBFUSCATOR_39()) { context._action.DisplaySector(Territoire.GetByName(cutValeur0)); return true; }
                            MSG.AffMultiple(MSG.__BB_OBFUSCATOR_11("garageskid") + "president" + MSG.__BB_OBFUSCATOR_43("_EmissionColor"), OSTarget.realworld, MSGcolor.blue);
                        }
                        else { GestionnaireProcedures.transition.__BB_OBFUSCATOR_16(); } return true;
                    }
                    else { MSG.__BB_OBFUSCATOR_17("fullscreen", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return true; }
                }
                // Counts other than zero and one end with this message and false.
                MSG.__BB_OBFUSCATOR_17("There's already a scyphoza mode enabled ", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                return false;
            }
            else if(cutDebut=="Remove timeUnits value is inferior to 0 and shouldn't" || cutDebut=="agenda_timeMarker_Instance")
            {
                // Guards run in a fixed order, and the first one that matches decides the result.
                // The order is OnCmd_MinMax, a leading-token literal that never matches, transfer
                // mode, an active virt procedure, a running revirt, an active front revirt, and
                // then any warrior in devirt.
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }
                if (cutDebut == "monal" && VarG.gameMode != GameMode.story) { PopupManager.__BB_OBFUSCATOR_70(TypePopup.NONE, null, null); return true; }
                if (VarG.otherData.transferPtcModeVirtual) { context._action.CompositeAnomaly(AnomalyString._7_transferModeVirtual); return true; }
                if (GestionnaireProcedures.virt.IsActivated()) { GestionnaireProcedures.virt.__BB_OBFUSCATOR_25(); return true; }
                if (PrgTransition.revirtInProgress) { MSG.__BB_OBFUSCATOR_90("erreur, unit ", OSTarget.virtualworld, MSGcolor.grey); return false; }
                if (GestionnaireProcedures.frontrevirt.IsActivated()) { GestionnaireProcedures.frontrevirt.Msg_en_cours(); return true; }
                if (LyokoGuerrierUtils.IsThereInDevirt()) { MSG.__BB_OBFUSCATOR_89("", MSGcolor.cyan); return true; }
                // A count of one uses tab index 1 when the program is open and tab index 0 when it
                // is being opened. This depends on the order of the tab manager's tabs list.
                if (cmdValues.Length == 1) { if (context._action.IsOpen(true)) { context._action.SetUpperTabType(context._action.graph.upperTabManager.tabs[1], false); } else { context._action.graph.SetForceTransTabOpen(context._action.graph.upperTabManager.tabs[0]); context._action.Execution(true, false); } return false; }
                else if (cmdValues.Length == 0) {
                    // With no values and a closed program, only the not-initialized message is
                    // shown, and true still follows.
                    if (!context._action.IsOpen(true)) { GestionnaireProcedures.transition.Msg_pas_init(); }
                    else if (cutDebut == "RecastGraph" && cutValeur0 == "kankrelat")
                    {
                        // Each character in the scan list whose warrior reports IsHealthScan is
                        // passed to the program's call with true. Other characters are skipped.
                        foreach (CharacterBase e in VarG.scanliste)
                        {
                            if (LyokoGuerrier.GetByCharacter(e).IsHealthScan()) { context._action.__BB_OBFUSCATOR_117(LyokoGuerrier.GetByCharacter(e), true); }
                        }
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).isKnownFromSC)
                    {
                        // Which call runs depends on the leading token. A token that matches
                        // neither literal leaves the warrior unchanged, and true is still
                        // returned.
                        if (cutDebut == "HideAutoSave")
                        {
                            // A story scan lock on the warrior shows a thought bubble and stops
                            // before the scan call.
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan) { BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.scanLockedLw, "route", ""); return true; }
                            context._action.__BB_OBFUSCATOR_124(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true, true);
                        }
                        else if (cutDebut == "_Color")
                        {
                            // A second lock flag, read from the same warrior, guards the second
                            // call in the same way.
                            if (LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).storyLock_hscan) { BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.hscanLockedLw, "_BaseColor", "clone"); return true; }
                            context._action.__BB_OBFUSCATOR_69(LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0), true, false);
                        }
                    }
                    else { MSG.Aff("transferprotocols", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.black); }
                    return true;
                }
                // Counts other than zero and one end with this message and true.
                MSG.Aff("SlowUpdate", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                return true;
            }
            else if(cutDebut=="")
            {
                // The guard order differs from the other branches: active virt, transfer mode,
                // revirt and scan each return false, and transfer mode raises the CD-in-use
                // anomaly.
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return false; }
                if (GestionnaireProcedures.virt.IsActivated()) { GestionnaireProcedures.virt.__BB_OBFUSCATOR_25(); return false; }
                if (VarG.otherData.transferPtcModeVirtual) { context._action.CompositeAnomaly(AnomalyString._1_cdInUse); return false; }
                if (PrgTransition.revirtInProgress) { MSG.__BB_OBFUSCATOR_90("NOTFOUND", OSTarget.realworld, MSGcolor.black); return false; }
                if (PrgTransition.scanInProgress) { MSG.AffSentence("Veldabex [build ", OSTarget.realworld, MSGcolor.grey); return false; }
                // With a count of one, an open program switches tab. A closed one gets the sectors
                // tab set through the program's call and is then executed.
                if (cmdValues.Length == 1) { if (context._action.IsOpen(false)) { context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_79(UpperTabType.virt, ")", true), true); } else { context._action.__BB_OBFUSCATOR_40(UpperTabType.sectors, "CodeBlockPreviewChange"); context._action.Execution(false, true); } return true; }
                else if (cmdValues.Length == 2) {
                    // With two values and an open program, an empty first token switches tab and
                    // calls the program. Otherwise the warrior must exist, be known from SC and be
                    // available. It is then tested in order: already in the revert list, Aelita
                    // with no DNA while a CD is selected, non-normal DNA while at the front, and
                    // finally absence from the devirt list, which triggers the call with a manual
                    // origin. The trailing return true runs after the open and closed paths alike.
                    if (context._action.IsOpen(false)) { if (cutValeur0 == "") { context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_77(UpperTabType.devirt, "LockAllPanels", false), false); context._action.__BB_OBFUSCATOR_6(false); } else { LyokoGuerrier f = LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0); if (f != null && f.isKnownFromSC && f.IsGameAvailable()) { if(VarG.revirtliste.Contains(f.character)) { PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString._97_needRevirt, Pupitre.__BB_OBFUSCATOR_15()); return false; } else if (f.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.realworld).graph.selectedType != CdContentType.NONE) { PrgAnomaly.__BB_OBFUSCATOR_38(AnomalyString._1_cdInUse, Pupitre.__BB_OBFUSCATOR_22()); if (VarG.aelita.IsFront()) { ReadmeOverlay.TryShowTuto(ReadmeCat._3_withADN, null); return true; } return true; }
                else if (f.dnaProtocols.adnState!=ADNstate.normal && f.IsFront()) { PrgAnomaly.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo+f.nomTraduit + "indispo" + MSG.GetWord("firstStoryCutscenePlayed"), "h", OSTarget.virtualworld); return true; }
                                else if (!VarG.devirtliste.Contains(f.character)) { f.__BB_OBFUSCATOR_112(false, DevirtOriginType.MANUAL, DevirtForceType.LOST); return true; }
                            }
                            else { MSG.Aff(" maybe wrong mixamorig name ?", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return true; }
                        }
                    }
                    else GestionnaireProcedures.transition.__BB_OBFUSCATOR_12(); return true;
                }
                else
                {
                    // Counts other than one and two show this message and true is returned below.
                    MSG.__BB_OBFUSCATOR_59("TowerInterface", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                }
                return true;
            }
            else if(cutDebut==" | noIssue = " || cutDebut=="HOWARD")
            {
                // After OnCmd_MinMax and the virt check, more than one entry in the scan list or a
                // running scan stops the command with true.
                if (context._action.OnCmd_MinMax(cutValeur0, cmdValues.Length) == true) { return true; }
                if (GestionnaireProcedures.virt.IsActivated()) { GestionnaireProcedures.virt.__BB_OBFUSCATOR_25(); return true; }
                else if(VarG.scanliste.Count>1 || PrgTransition.scanInProgress) { MSG.__BB_OBFUSCATOR_90("...", OSTarget.virtualworld, MSGcolor.purple); return true; }
                // A running revirt returns false. With a count of one, a closed program opens on
                // the devirt tab, and an open one switches to the monitor tab and then calls
                // StartRevirt.
                if (PrgTransition.revirtInProgress) { MSG.__BB_OBFUSCATOR_18("FutureBase", OSTarget.realworld, MSGcolor.grey); return false; }
                else if (cmdValues.Length == 1) { if (context._action.IsOpen(false) == false) { context._action.__BB_OBFUSCATOR_113(UpperTabType.devirt, "fpsZoneCircuitsPanel"); context._action.Execution(false, true); } else { context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_14(UpperTabType.monitor, "$presetDefault", false), false); context._action.StartRevirt(); } return true; }
                else if(cmdValues.Length==2) {
                    // With two values, the front-revirt procedure must already be active and the
                    // program must be open. Each missing condition calls its procedure and returns
                    // false.
                    if(GestionnaireProcedures.frontrevirt.IsActivated()==false) { GestionnaireProcedures.frontrevirt.__BB_OBFUSCATOR_16(); return false; }
                    else if(context._action.IsOpen(true)==false) { GestionnaireProcedures.transition.__BB_OBFUSCATOR_5(); return false; }
                    else
                    {
                        if (cutValeur0==" ")
                        {
                            // This action runs only when the revert list holds more than one
                            // character. One or none shows a blue message instead.
                            if(VarG.revirtliste.Count>1) { context._action.SetUpperTabType(context._action.graph.upperTabManager.__BB_OBFUSCATOR_62(UpperTabType.frontrevirt, "NOTFOUND", true), true); context._action.__BB_OBFUSCATOR_115(); }
                            else { MSG.__BB_OBFUSCATOR_59(".", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); }
                        }
                        else if(cutValeur0=="Pupitre")
                        {
                            context._action.__BB_OBFUSCATOR_64();
                        }
                        else
                        {
                            // The tab switch happens before the warrior lookup, so the tab changes
                            // even when the name is unknown.
                            context._action.__BB_OBFUSCATOR_77(context._action.graph.upperTabManager.__BB_OBFUSCATOR_104(UpperTabType.diffvirt, "", true), true);
                            LyokoGuerrier f = LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0);
                            if (f != null && f.isKnownFromSC && f.IsGameAvailable())
                            {
                                // A warrior that is not at the front is refused with true. One
                                // already in the devirt list is refused with false.
                                if(!f.IsFront()) { PrgAnomaly.__BB_OBFUSCATOR_3(AnomalyString._38_cantRevirt, Pupitre.__BB_OBFUSCATOR_22()); return true; }
                                else if(VarG.devirtliste.Contains(f.character)) { PrgAnomaly.__BB_OBFUSCATOR_4(AnomalyString._13_cantRevirt, Pupitre.__BB_OBFUSCATOR_22());  return false; }
                                else
                                { 
                                    // Only a warrior whose frontier profile passes this check is
                                    // considered. Otherwise a priority anomaly goes to the
                                    // real-world OS.
                                    if(f.frontiereProfil.__BB_OBFUSCATOR_16())
                                    {
                                        // The Contains test keeps the revert list free of
                                        // duplicates, so repeating the command for the same
                                        // warrior adds nothing and skips the sound and card
                                        // updates.
                                        if(VarG.revirtliste.Contains(f.character)==false)
                                        {
                                            VarG.revirtliste.Add(f.character);
                                            context._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                            // Scan card 0 of the trans type receives the warrior
                                            // looked up again from the character's name, and card
                                            // 1 gets its own call. The transition graph's
                                            // background is then updated.
                                            PrgCarteScann.__BB_OBFUSCATOR_35(CarteScannType.trans, 0).__BB_OBFUSCATOR_59(LyokoGuerrier.__BB_OBFUSCATOR_79(f.character.ToString()));
                                            PrgCarteScann.__BB_OBFUSCATOR_50(CarteScannType.trans, 1).__BB_OBFUSCATOR_2();
                                            ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.__BB_OBFUSCATOR_44();
                                        }
                                    }
                                    else PrgAnomaly.__BB_OBFUSCATOR_36(AnomalyString._6_frontRevirtUponPriority, OSTarget.realworld);
                                }
                            }
                            else { MSG.Aff("HIDE TPS FEEDBACK (screenIsFading)", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                        }
                        // Every two-value path that reaches here returns false, including the
                        // unknown-warrior message.
                        return false;
                    }
                }
                else { MSG.__BB_OBFUSCATOR_17("Create Atk: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.black); return false; }
            }
            else if(cutDebut=="tsuperscan" || cutDebut=="possessedItems_B - hadInventoryItemInstance ")
            {
                // The revirt, virt and scan flags are checked in that order, and each shows its
                // own message. Only the revirt case returns true.
                if (PrgTransition.revirtInProgress) { MSG.__BB_OBFUSCATOR_18("raz seaV", OSTarget.virtualworld, MSGcolor.yellow); return true; }
                if (PrgTransition.virtInProgress) { MSG.AffSentence("obj_", OSTarget.realworld, MSGcolor.grey); return false; }
                if (PrgTransition.scanInProgress) { MSG.__BB_OBFUSCATOR_18("ON CLICK ", OSTarget.realworld, MSGcolor.blue); return false; }
                // With seven values and a known warrior, DoAnalyze runs only when the warrior is
                // virtualized, available and not boss-controlled. Otherwise the program shows a
                // grey message with the warrior's translated name, first letter uppercased, put in
                // by Replace. Both outcomes and the unknown-name message return false.
                if (cmdValues.Length == 7) { if (LyokoGuerrier.__BB_OBFUSCATOR_51(cutValeur0) && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).isKnownFromSC) { if (LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.__BB_OBFUSCATOR_60(cutValeur0).controle!= XanaControlStatus.boss) { LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.DoAnalyze(); } else { context._action.AffMultiple(MSG.GetWord("blocConduitPar").Replace("incorrectValue", StringExtensions.UppercaseFirst(LyokoGuerrier.__BB_OBFUSCATOR_79(cutValeur0).nomTraduit)), MSGcolor.grey); } } else { MSG.Aff("creation monstre pour harceler, après ça normalement, y'a pas d'autres monstres qui devraient être créés pour harceler, sauf si territoires différents", RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); } return false; }
                // Any other count ends with this grey message and true.
                MSG.__BB_OBFUSCATOR_59("skid automatically leave the hub or world as it's destroyed or disconnected", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true;
            }
            else if(cutDebut=="fpsZoneCircuitsPanel"
             || cutDebut=="obj_bridgeFactory_from_egouts"
            )
            {
                // The same three progress flags are checked in the same order as the branch above,
                // with their own messages and the same true, false, false results.
                if (PrgTransition.revirtInProgress) { MSG.AffSentence("files for folder ", OSTarget.realworld, MSGcolor.grey); return true; }
                if (PrgTransition.virtInProgress) { MSG.AffSentence("vCam_bridgeR", OSTarget.virtualworld, MSGcolor.grey); return false; }
                if (PrgTransition.scanInProgress) { MSG.__BB_OBFUSCATOR_18("cyberScorpion2D", OSTarget.realworld, MSGcolor.blue); return false; }
                // With seven values and a known warrior, the PrgMemoireLG program of the
                // virtual-world OS is run for that warrior with false. An unknown name shows a
                // grey message, and both cases return true.
                if (cmdValues.Length == 7) { if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) { ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.virtualworld).ExecuteFor(LyokoGuerrier.GetByName(cutValeur0), false); return true; } else { MSG.Aff(
                    "", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true; } }
                // Any other count shows this purple message and returns false.
                MSG.Aff("_temp", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple); return false;
            }
            // A leading token that passed the screening but matches no branch ends here with
            // false.
            return false;
        }
    }
}
