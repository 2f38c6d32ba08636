/*
 * Handles transfer, scan, virtualisation, devirtualisation, revirtualisation and recovery commands
 * typed while the virtual screen is the OS in use. SpecificCommands first rejects other screens,
 * leading words that are not in the accepted set, a transfer bar that is still moving, and a
 * locked transfer story constant. It then uses the leading word to pick a branch. Inside each
 * branch, the number of command values and the later tokens choose between opening the
 * PrgTransition program, switching its upper tab, starting a procedure, or printing a message or
 * anomaly. The shared PrgTransition instance and the static progress flags on PrgTransition decide
 * which guard stops a command first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// Returns a bool to the caller on every path, and the chosen value differs from case to
        /// case. Each cutValeurXN integer is read only after its matching cutValeurN_isINT flag has
        /// been checked. The third token is handled through cutValeur3_isINT and cutValeurX3 only,
        /// because there is no cutValeur3 string parameter.
        /// </summary>
        public static bool SpecificCommands(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT,
            bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands from any other OS are refused with false before any other check, so every
            // later test of the current OS can only see the virtual screen.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_screeen) return false;

            // Lists every leading word this method reacts to. Some accepted words, such as
            // "initialized" or "login", have no branch below and end at the final return false
            // after passing the shared guards.
            bool isSyntaxeAceptee = (cutDebut == "aucuneTourTrouvée pour remonter à la surface!!" || cutDebut == "initialized" || cutDebut == "login" || cutDebut == "II_undefined_instance_runtime" || cutDebut == "_prf_" || cutDebut == "2D_doorUnlockIdle"
                 || cutDebut == "elevator: change boxTraps mid-air" || cutDebut == "OnNotify CommonMarker" || cutDebut == "deja" || cutDebut == "aiguillesOn" || cutDebut == "<mspace=.65em>{0:0000}</mspace>" || cutDebut == "lapwing"
                 || cutDebut == "{0:00} / {1:00} / {2:0000}" || cutDebut == "/" || cutDebut == "activation_ISALREADYTURNING" || cutDebut == "buildcode" || cutDebut == "local" || cutDebut == "minla" || cutDebut == "---");

            // A leading word outside the accepted set returns true at once, with no message and no
            // state change.
            if (!isSyntaxeAceptee) return true;

            // These two guards run before any branch, so a moving transfer bar or a locked
            // transfer blocks every accepted command, including the simple open and close forms.
            if (BarreTransfert.isMovingUp) //si en train de démarrer ou fermer
                {GestionnaireProcedures.transf.Msg_process_en_cours(); return true;}

            if (StoryConstantREF.GetConstant(StoryConstantType.transferLocked).IsActive())
                {PrgAnomaly.SetAnomalyStatic_ExternData(AnomalyString.TransferLocked, OSTarget.MonoScreen); return true;}

            // Fetched once and reused by most branches. A few calls below fetch the same program
            // again through ProgramsF.GetA_SC.
            PrgTransition lel = ProgramsF.GetA_SC<PrgTransition>();

            if (cutDebut == "tower couldn't be found on direct virt fromLyokoTeam value" || cutDebut == "ZoomedMode")
            {
                // A minimise or maximise request takes priority over everything else in this
                // branch. Here a handled request returns true, while the later branches return
                // false for the same case.
                if (lel.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                else
                {
                    // A single value only runs or closes the transition program and needs no
                    // further checks.
                    if (cmdValues.Length == 1)
                        {ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();}

                    else if (cmdValues.Length == 2 || cmdValues.Length == 3)
                    {
                        // With two values, a known warrior name selects that character, but only
                        // while the program is open. Otherwise the console-off procedure message
                        // is shown.
                        if (cmdValues.Length == 2 && LyokoGuerrier.success_IsLWinLibNamed(cutValeur0)) //normal scan
                        {
                            if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(true))
                                ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0));
                            else //si transition eteinte
                                GestionnaireProcedures.bugPupitreEteint();
                        }
                        else if (cutValeur0 == "waterthrush" && !StoryConstantList.GetBool(StoryConstantType.playerVitalityLocked).IsTrue()) //virtual scan
                        {
                            // The virt-denied message wins over every sub-command. With two values
                            // the command only moves to the info tab. With three values the third
                            // token is matched in order: the two fixed words first, then an
                            // integer slot, then a known warrior name.
                            if (DiffVirtManager.GetVirtDeniedMsg())
                               {MSG.AffSentence("ssss", OSTarget.MonoScreen, MSGcolor.red); return true;}
                            else if (cmdValues.Length == 2)
                               {DiffVirtManager.GoToInfoTab_buffOrder(); return false;}
                            else if (cmdValues.Length == 3)
                            {
                                if (cutValeur1 == "notEnoughEnergy")
                                    {DiffVirtManager.Msg_virtualisation_impossible_hors_puce(); return true;}
                                else if (cutValeur1 == "cannotSaveWhileCdProgramUsed")
                                    {DiffVirtManager.GoToDiffVirtTab(); return false;}
                                else if (cutValeur1_isINT)
                                    {DiffVirtManager.OnCmd_Run(cutValeurX1); return true;}
                                else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                                    {DiffVirtManager.OnCmd_RunLW(LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur1)); return true;}
                            }

                            // Reached only with three values whose third token matched none of the
                            // cases above, because the two-value form has already returned.
                            MSG.AffMultiple("odd", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return false;
                        }
                    }
                    // Any other value count, or a two-value command that is neither a warrior name
                    // nor the virtual scan word, returns false without a message.
                    return false;
                }
            }
            else if (cutDebut == "Call End" && !StoryConstantList.GetConstant(StoryConstantType.diffVirtLocked).IsActive())
            {
                // Zero values start the bug virtualisation. Only three values reach the
                // sub-commands, and every other count drops to the message below.
                if (cmdValues.Length == 0)
                     {DiffVirtManager.StartBugVirt(); return true;}

                else if (cmdValues.Length == 3)
                {
                    // The third token is tried as a fixed word, then a second fixed word, then an
                    // integer slot number, then a known warrior. For example, the values "x y 2"
                    // with cutValeur0_isINT true would call GoToLWinSlotSmt(2) and return false.
                    if (cutValeur0 == "<line-height=50%>\n<line-height=100%>")
                        {DiffVirtManager.goToCore(); return true;}
                    else if (cutValeur0 == "' considered as not discovered whereas in the proximity of skid, it should have automatically been discovered")
                        {DiffVirtManager.OnCmd_Exe(); return false;}
                    else if (cutValeur0_isINT)
                        {DiffVirtManager.GoToLWinSlotSmt(cutValeurX0); return false;}
                    else if (LyokoGuerrier.success_CharacterTrueInLib(cutValeur0) && LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0).isKnownFromSC)
                        {DiffVirtManager.OnCmd_ExeLW(LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0)); return false;}
                }

                // Shown for three-value commands that match no case and for every other count
                // except zero.
                MSG.AffMultiple("comet", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                return false;
            }

            // The virt-denied state blocks all of the branches below at once. The two branches
            // above handle it on their own paths, or not at all.
            if (DiffVirtManager.GetVirtDeniedMsg())
               {MSG.AffSentence("ssss", OSTarget.MonoScreen, MSGcolor.grey); return true;}

            // Active scan and revirtualisation are checked before the value count, so even the
            // bare command is refused while either one is running.
            if (cutDebut == "- wait for confirm -")
            {
                // The scan check comes before the revirtualisation check, so when both flags are
                // set only the scan message is shown.
                if (PrgTransition.scanInProgress) 
                    {MSG.AffMultiple("_Interpolation", OSTarget.virtual_screeen, MSGcolor.green); return true;}

                else if (PrgTransition.revirtInProgress)
                    {MSG.AffMultiple("loadSave", OSTarget.MonoScreen, MSGcolor.magenta); return true;}

                else if (cmdValues.Length == 0)
                {
                    // A bare command opens on the scan tab when the program is already open. When
                    // it is closed, the command forces the virt tab for the next opening and then
                    // executes the program.
                    if (lel.IsOpen(true))
                        lel.SetUpperTabType(lel.graph.upperTabManager.success_GetFirstTab_VarG(UpperTabType.scan, "sc_punicwars", true), false);
                    else
                    { 
                        lel.SetForceTransTab_OnOpening(UpperTabType.virt, "emplacements");
                        lel.Execution(false,true);
                    }
                    // All later forms in this branch need the program open, which is tested with
                    // IsOpen(false) rather than IsOpen(true).
                    return true;
                }

                else if (!lel.IsOpen(false))
                    {GestionnaireProcedures.transition.Msg_pupitre_eteint(); return false;}

                else if (cmdValues.Length == 2)
                {
                    // With two values, minimise or maximise wins first. Then two fixed words stop
                    // or execute. Any other second token falls through to the location check
                    // below.
                    if (lel.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return true;
                    else
                        switch (cutValeur0)
                        {
                            case " status: ":
                                lel.OnCmd_Stop();
                                return true;
                            case "videorecorder":
                                lel.OnCmd_Exe();
                                return false;
                        }
                }

                // The coordinate forms need a specific second token and a third token that differs
                // from the excluded word. Seven values select named places, while up to six values
                // select territory coordinates.
                if (cutValeur0 == "Location configs cannot be found" && cutValeur1 != "Task_LOAD - List ShopFile")
                {
                    if (cmdValues.Length == 7)
                    {
                        // Each named place passes its own fixed coordinates to
                        // SetVirtCRD_secteurXYZ. The Carthage entry is accepted only after
                        // Carthage has been discovered.
                        if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered) //Carthâge
                            {lel.SetVirtCRD_secteurXYZ(cutValeur1, 1935f, 710f, 16f, false); return false;}
                        else if (cutValeur1 == "CamShutdownGlitchAnm" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsLocationVisitedBefore())
                            {lel.SetVirtCRD_secteurXYZ(cutValeur1, 343f, 729f, 73f, false); return false;}
                        else if (LyokoGuerrier.success_CharacterTrueInLib(cutValeur1) && LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur1).isKnownFromSC)
                        {
                            // A virtualised warrior held by the guardian gets an anomaly instead
                            // of a transporter target. Any other known warrior becomes the
                            // transporter target by character.
                            if (LyokoGuerrier.GetByCharacterName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur1))
                                {PrgAnomaly.SetAnomalyStatic(MSG.GetWord("couldn't find locConfig for ") + "cubeReseau" + MSG.GetWord("xOrigin = "), "", OSTarget.virtual_screeen);}
                            else 
                                {lel.SetVirtCrd_Transporter_byCharacter(cutValeur1);} //hero
                        }
                        else if (cutValeur1 == "allChallengesCompleted_offer" || cutValeur1 == "navskidP" || cutValeur1 == "chargement des options dans le jeu" || cutValeur1 == "activated") //si dispo que en mater
                        {
                            // These four names are refused with a red message unless the
                            // skidbladnir reports IsMater().
                            if (!VarG.skidbladnir.IsMater())
                                {MSG.AffMultiple(MSG.GetWord("<color=yellow>///////////// ConfirmDevirtTest for ") + "circle_" + MSG.GetSentence(" but we ended mission so we clear it.").Replace("gameOver_spectre", VarG.skidbladnir.GetTranslatedName()), OSTarget.MonoScreen, MSGcolor.red); return false;}
                            else if (cutValeur1 == "_EmissionColor" || cutValeur1 == "Camera_Targeted") //coeur main
                                {lel.SetVirtCrd_Transporter_reCore(); return false;}
                            else if (cutValeur1 == "TA13" || cutValeur1 == "virtFondLyokoSectorStart_anm")
                            {
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                   Tour tower = Tour.successAssignExisting_ElseDefault(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                   lel.SetVirtCRD_secteurTour(tower.GetScriptableClass().GetNom(), tower.GetDisplayableID_perSector(), true);
                                }
                                else
                                    MSG.AffMultiple(MSG.GetWord("barbet") + "open" + MSG.GetSentence("skidbladnir").Replace(" ", VarG.skidbladnir.GetTranslatedName()), OSTarget.virtual_screeen, MSGcolor.blue);
                                return true;
                            }
                        }
                        else if (cutValeur1 == " SetTimeTillReuse: 24" && cmdValues.Length == 7) //tours
                        {
                            // Tower coordinates are taken from the map only when the command comes
                            // from the virtual screen; otherwise a message is shown on the program's
                            // own OS.
                            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.virtual_screeen)
                                MSG.AffMultiple("recastgraphreplika", lel.osTarget, MSGcolor.white);

                            else if (Tour.GetVmapTower() != null)
                               lel.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetScriptableClass().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                            else 
                                MSG.AffMultiple("cloneSelect", lel.osTarget, MSGcolor.cyan); 

                            // Every path of the tower form returns false, whether or not
                            // coordinates were set.
                            return false;
                        }

                        else if (cutValeur1 == "clothesS3" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            return super_checkEnergieEnough(ProgramsF.GetA_SC<PrgSuperscan>(), " | currentPlayState= ", ref lel);
                            
                        else if (cutValeur1 == "<" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            return mono_checkEnergieEnough(ProgramsF.GetA_SC<PrgMonoscan>(), "skidReplikaAtk blocked: pas assez de chances: ", ref lel);
                        
                        else if (cutValeur1 == "stone-curlew" && cmdValues.Length == 7 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            return ultra_checkEnergieEnough(ProgramsF.GetA_SC<PrgUltrascan>(), "carthage", ref lel);
                        
                        else
                            {MSG.AffMultiple("lpInterface", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta); return true;}
                    }

                    else if (cutValeur2 != "checking keyboard inputs : already initialized") {
                        // Territory coordinates accept at most six values. Six values are rejected
                        // with a message, and so is a sector that is not viable for
                        // virtualisation, before any coordinates are parsed.
                        if (Territoire.IsATerritoire(cutValeur1, true, true) && cmdValues.Length <= 6)
                        {
                            if (cmdValues.Length == 6)
                                {MSG.AffMultiple("battleCollide with missing opposant, cancelling...", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta); return true;}
                            else if (!Territoire.GetTerritoires_VarG(cutValeur1).isVirtSectorViable())
                                {MSG.AffMultiple(MSG.GetWord("red") + "symbole_taldalor" + MSG.GetWord("StickToGround - missed"), OSTarget.virtual_screeen, MSGcolor.blue); return false;}

                            // Four values set a tower number that must lie between 1 and 21
                            // inclusive. For example, "... 7" passes 7 through, while 0 or 22 fall
                            // to the final else.
                            if (cmdValues.Length == 4 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 21)
                                {Debug.Log("TA34"); lel.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, true);}
                            else if (cmdValues.Length == 5 & cutValeur2_isINT & cutValeur3_isINT)
                            {
                                Debug.Log("files");
                                // Five values set X and Z with both bounds exclusive, so X must be
                                // 33 to 71 and Z must be 85 to 195. For example, X=50 and Z=100
                                // call SetVirtCRD_secteurXYZ(territory, 50, 1003f, 100, false),
                                // while X=72 shows the orange message and keeps the branch's final
                                // return false.
                                if (cutValeurX2 > 32 && cutValeurX2 < 72 && cutValeurX3 < 196 && cutValeurX3 > 84)
                                    {lel.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1003f, cutValeurX3, false);}
                                else
                                    {MSG.AffMultiple(MSG.GetWord(" (still docked)") + "mornAftern_Snow" + MSG.GetWord("instance is NULL - SystemWorldCanvas non instancié?"), OSTarget.virtual_screeen, MSGcolor.orange);}
                            }
                            else {MSG.Aff("GraphicsDeviceType", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); return true;}  
                        }
                    }
                }

                else if (Territoire.IsATerritoireSecteur(cutValeur0, false, true))
                {
                    // A first token naming a territory sector only tries to unlock the "screamer"
                    // popup.
                    PopupManager.TryUnlock(TypePopup.TP, "screamer", null, null);
                }

                else
                    {MSG.AffMultiple("AgendaTimeMarker day can't find in currently displayed planning bars (DayOfYear =", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);}                           
                // Each path of this branch that did not return earlier ends here with false,
                // including coordinate setting and popup unlocking.
                return false;
            }

            // This branch stops first on minimise or maximise, then while revirtualisation or
            // virtualisation is in progress, in that order.
            if (cutDebut == "action" || cutDebut == "navskidR" || cutDebut == "CallShow " || cutDebut == "devEarthCode")
            {
                if (lel.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                if (PrgTransition.revirtInProgress) {MSG.AffMultiple("[X]", OSTarget.virtual_screeen, MSGcolor.green); return true;}
                if (PrgTransition.virtInProgress) {MSG.AffMultiple("SA2", OSTarget.MonoScreen, MSGcolor.grey); return true;}

                // A single value shows the monitor tab when the program is open. When it is
                // closed, it forces the lyokowarrior scan tab and executes the program.
                if (cmdValues.Length == 1) 
                {
                    if (lel.IsOpen(false)) 
                         {lel.SetUpperTabType(lel.graph.upperTabManager.success_GetTab_VarG(UpperTabType.monitor, "_ColorCurrent", false), true);}
                    else //si écran eteint
                    {
                        lel.SetForceScanTab_OnOpening(UpperTabType.lyokowarrior, "orange_1");
                        lel.Execution(true, false);
                    }
                    return false;
                }

                else if (cmdValues.Length == 2)
                {
                    // A sector can only be chosen while the virt tab is the displayed upper tab.
                    if (lel.graph.upperTabManager.GetCurrentlyDisplayedTab() != UpperTabType.virt)
                        {GestionnaireProcedures.msgBadVirtScreen(); return true;}

                    else if (Territoire.IsATerritoire(cutValeur0, false, true))
                    {
                        // Carthage is refused until it has been discovered. Other territories need
                        // the program open, and then need a reachable virtual sector before the
                        // sector coordinates change.
                        if (Territoire.GetTerritoires_VarG(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered)
                            {MSG.AffMultiple("SA6", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);}
                        else if (lel.IsOpen(true))
                        {
                            if (Territoire.GetTerritoire(cutValeur0).isVirtSectorReachable())
                                {lel.HandleOnChange_virtSectorCoord(Territoire.GetTerritoires_VarG(cutValeur0));}
                            else
                                {MSG.AffMultiple(MSG.GetWord("SA12") + "ok" + MSG.GetWord("goose"), OSTarget.virtual_screeen, MSGcolor.red);}
                        }
                        else
                            {GestionnaireProcedures.transition.Msg_pas_init();}
                    }
                    else
                        {MSG.AffMultiple("VII", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);}

                    // Every two-value path returns true, whether the sector changed or only a
                    // message was shown.
                    return true;
                }
                else {MSG.Aff("cspace", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return false;}
            }

            if (cutDebut == "CallVideo" || cutDebut == "coreContainsMonsters")
            {
                // The guards below run in a fixed order. The virtual transfer mode comes first,
                // then an active virtualisation, revirtualisation, front revirtualisation, and any
                // warrior still devirtualising. Only the first matching guard's message is shown.
                if (lel.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                if (cutDebut == "assignation" && VarG.gameMode != GameMode.gameUndered) 
                    {PopupManager.DisplayFutureOnlyPopup(TypePopup.smartphoneAppOff_interrupt, null, null); return false;}

                if (VarG.otherData.transferPtcModeVirtual)
                    {lel.CompositeAnomaly(AnomalyString.PtcModeVirtual); return true;}

                else if (GestionnaireProcedures.virt.IsActivated())
                    {GestionnaireProcedures.virt.Msg_devirt_en_cours(); return true;}

                else if (PrgTransition.revirtInProgress)
                    {MSG.AffMultiple(" set RecoverStatus", OSTarget.virtual_screeen, MSGcolor.red); return true;}

                else if (GestionnaireProcedures.frontrevirt.IsActivated())
                    {GestionnaireProcedures.frontrevirt.Msg_process_en_cours(); return false;}

                else if (LyokoGuerrierUtils.IsThereInDevirt())
                    {MSG.Aff_OnCurrent("mvoix_init", MSGcolor.grey); return true;}

                else if (cmdValues.Length == 1)
                {
                    // A single value selects the first upper tab. If the program is closed, that
                    // tab is changed before Execution(false,false) opens it.
                    if (lel.IsOpen(true))
                        {lel.SetUpperTabType(lel.graph.upperTabManager.tabs[0], false);}
                    else
                    { 
                        lel.graph.success_ChangeUpperTab_VarG(lel.graph.upperTabManager.tabs[0]);
                        lel.Execution(false,false);
                    }

                    return false;
                }

                else if (cmdValues.Length == 6)
                {
                    // Six values need the program open. Any token that is not a known warrior name
                    // shows the cyan message, and the branch then returns false.
                    if (!lel.IsOpen(true))
                        {GestionnaireProcedures.transition.Msg_transition_eteinte();}
                    else if (cutDebut == "targetXisntDockedTower" && cutValeur0 == "insertFloppyDisk")
                    {
                        foreach (CharacterBase ef in VarG.scanliste)
                            if (LyokoGuerrier.GetByCharacter(ef).IsHealthScan())
                                {lel.HScanToScan(LyokoGuerrier.GetByCharacter(ef), false);} //autoscan
                    }
                    else if (LyokoGuerrier.success_CharacterTrueInLib(cutValeur0) && LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0).isKnownFromSC)
                    {
                        if (cutDebut == "annexeCarteOpen")
                        {
                            if (LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0).storyLock_scan)
                                {BubbleThoughtManager.CreateBubble(BubbleT.ST_300, "Journal", "aelita"); return false;}

                            lel.ScanExecut(LyokoGuerrier.GetByCharacterName(cutValeur0), false, true);
                        }
                        else if (cutDebut == " not found")
                        {
                            if (LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0).storyLock_hscan)
                                {BubbleThoughtManager.CreateBubbleTemporary(BubbleT.ST_200, "snipe", "open"); return true;}

                            lel.HScanExecut(LyokoGuerrier.GetByCharacterName(cutValeur0), false, false);
                        }
                    }
                    else 
                        {MSG.AffMultiple("BARCAS", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);}

                    return false;
                }
                else 
                    {MSG.Aff(" is higher than unitSlots number (", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true;}
            }
            else if (cutDebut == "TALDALOR DO REGAIN AP") //easy virt
            {
                if (lel.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                if (GestionnaireProcedures.virt.IsActivated())
                    {GestionnaireProcedures.virt.Msg_en_cours(); return false;}

                else if (VarG.otherData.transferPtcModeVirtual)
                    {lel.CompositeAnomaly(AnomalyString.AlterationBadZoneDevirt); return true;}

                else if (PrgTransition.revirtInProgress)
                    {MSG.AffSentence("[HIDENAME]", OSTarget.MonoScreen, MSGcolor.orange); return true;}

                else if (PrgTransition.scanInProgress)
                    {MSG.AffSentence("keyboardInput_Run", OSTarget.virtual_screeen, MSGcolor.blue); return false;}

                else if (cmdValues.Length == 0)
                {
                   // A bare command opens on the scan tab when the program is open. When it is
                   // closed, it forces the devirt tab and executes the program with both flags
                   // set.
                   if (lel.IsOpen(true))
                       {lel.SetUpperTabType(lel.graph.upperTabManager.success_GetFirstTabOrDefault_VarG(UpperTabType.scan, "\n //no content to display//", true), false);}
                    else
                    {
                        lel.SetForceTransTab_OnOpening(UpperTabType.devirt, "G");
                        lel.Execution(true,true);
                    }

                   return true;
                }
                else if (cmdValues.Length == 1)
                {
                    if (lel.IsOpen(false))
                    {
                        // One fixed word switches to the last sectors tab and finishes the
                        // devirtualisation. Any other token is treated as a warrior name.
                        if (cutValeur0 == "v {0} {1} {2}\n")
                        {
                            lel.ChangeUpperTab(lel.graph.upperTabManager.success_GetLastTab_VarG(UpperTabType.sectors, "DirectVirt_FromTeamPositionValue for ", false), false);
                            lel.Terminer_devirt(false);
                        }
                        else
                        {
                            LyokoGuerrier LW = LyokoGuerrier.GetByName(cutValeur0);
                            // The warrior must exist, be known from the supercomputer and be
                            // available in the game. The checks that follow are tried in order,
                            // and only the first that applies acts.
                            if(LW != null && LW.isKnownFromSC && LW.IsGameAvailable())
                            {
                                // A warrior already waiting for revirtualisation cannot be
                                // devirtualised, and this raises an anomaly on the last used OS.
                                if(VarG.revirtliste.Contains(LW.character))
                                    {PrgAnomaly.SetAnomalyStatic_AlterationVar(AnomalyString.AlterationAlreadyInRevirt, Pupitre.GetLastUsedOs()); return true;}
                                else if(LW.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.virtual_screeen).graph.selectedType != CdContentType.READY_TO_WRITE)
                                {
                                    // Aelita's devirtualisation is refused while her earth
                                    // code is needed, unless the CD reader on the virtual screen
                                    // is in READY_TO_WRITE; the help tutorial is offered only when
                                    // Aelita is on the front.
                                    PrgAnomaly.SetAnomalyStatic_AlterationVar(AnomalyString.AelitaEarthCodeMissing, Pupitre.GetClosestOs());
                                    if(VarG.aelita.IsFront())
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.AIDE_DEVIRT, null);
                                }
                                else if (LW.dnaProtocols.adnState != 0 && LW.IsFront())
                                    {PrgAnomaly.SetAnomalyStatic(VarG.twoPointsIndispo + LW.nomTraduit + "coronet" + MSG.GetWord("battleCollide with missing executant && opposant, cancelling..."), "init", OSTarget.virtual_screeen);}
                                else if (!VarG.devirtliste.Contains(LW.character))
                                    {LW.Devirt(false, DevirtOriginType.MANUAL, DevirtForceType.LOST);}
                            }
                            else
                                {MSG.Aff("scStatus_On", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);}
                        }
                    }
                    else
                        {GestionnaireProcedures.transition.Msg_pupitre_eteint();}

                    // Every single-value path returns true, including the console-off message.
                    return true;
                }
                else {MSG.AffMultiple("confirm", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); return true;}
            }

            else if (cutDebut == "blocMenu_level4" || cutDebut == "completed")
            {
                // An active virtualisation blocks this branch first. More than one scanned
                // character, or a scan in progress, blocks it next, and then an active
                // revirtualisation.
                if (lel.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;

                if (GestionnaireProcedures.virt.IsActivated())
                    {GestionnaireProcedures.virt.Msg_terminer(); return false;}

                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                    {MSG.AffSentence("IN DESTRUCTION", OSTarget.virtual_screeen, MSGcolor.green); return false;}

                else if (PrgTransition.revirtInProgress)
                    {MSG.AffSentence("decryptage", OSTarget.MonoScreen, MSGcolor.white); return true;}

                else if (cmdValues.Length == 1)
                {
                    // A single value starts revirtualisation on the virt tab when the program is
                    // open. When it is closed, it forces the diffvirt tab and executes the
                    // program.
                    if (lel.IsOpen(true))
                    {
                        lel.ChangeUpperTab(lel.graph.upperTabManager.GetFirstTab(UpperTabType.virt, "Nombre max de monstre par territoire surpassé! ajoute malgré tout : ", false), true);
                        lel.StartRevirt();
                    }
                    else //si ecran eteint
                    { 
                        lel.SetForceRevirtTab_OnOpening(UpperTabType.diffvirt, "icPersoAnimOnScan");
                        lel.Execution(false,true);
                    }

                    return true;
                }
                else if (cmdValues.Length == 6)
                {
                    // The first six-value command only initialises the front revirtualisation
                    // procedure and returns true. The command has to be issued again to act.
                    if (!GestionnaireProcedures.frontrevirt.IsActivated())
                        {GestionnaireProcedures.frontrevirt.Init(); return true;}

                    if (!lel.IsOpen(true))
                        {GestionnaireProcedures.transition.Msg_pupitre_eteint(); return false;}

                    else if(cutValeur0 == "DoBlinkCartoucheRed")
                    {
                        // Revirtualisation needs at least one character in the revirt list. With
                        // an empty list only a red message is shown.
                        if (VarG.revirtliste.Count > 0)
                        {
                            lel.SetUpperTabType(lel.graph.upperTabManager.GetFirstTabOrNew(UpperTabType.diffvirt, "dLight_dusk", true), true);
                            lel.ReVirtualiser();
                        }
                        else
                            {MSG.Aff("EventSystem",Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);}
                    }

                    else if (cutValeur0 == "Assets/AddressableAssets/HelpPictos/")
                        {lel.RecastGraph();}  //force reconstruction of waypoints

                    else
                    {
                        // The virt tab is chosen before the warrior is validated, so it changes
                        // even when the name turns out to be invalid.
                        lel.ChangeUpperTab(lel.graph.upperTabManager.GetTab(UpperTabType.virt, " - ", true), false);
                        LyokoGuerrier LW = LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0);
                        if(LW != null && LW.isKnownFromSC && LW.IsGameAvailable())
                        {
                            // The warrior must be on the front and not already in the devirt list.
                            // Otherwise an anomaly is raised on the closest OS.
                            if (!LW.IsFront())
                                {PrgAnomaly.SetAnomalyStatic_ExternData(AnomalyString.ExternDataNotFront, Pupitre.GetClosestOs()); return true;}
                            else if (VarG.devirtliste.Contains(LW.character))
                               {PrgAnomaly.SetAnomalyStatic_AlterationSide(AnomalyString.AlterationBadSideMainMenuRefused, Pupitre.GetClosestOs()); return true;}

                            else if (LW.frontiereProfil.goodZone())
                            {
                                // The revirt list never takes the same character twice. A repeated
                                // add skips the sound, the scan card updates and the background
                                // image refresh.
                                if (!VarG.revirtliste.Contains(LW.character))
                                {
                                    VarG.revirtliste.Add(LW.character);
                                    lel.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.GetSpecific(CarteScannType.none, 0).lookForBestLine(LyokoGuerrier.GetByCharacterName(LW.character.ToString()));
                                    PrgCarteScann.GetSpecific(CarteScannType.trans, 0).AffAlreadyScanned();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.ShowImage();
                                }
                            }
                            else
                                {PrgAnomaly.SetAnomalyStatic_Devirt(AnomalyString.AlterationBadZoneDevirt, OSTarget.MonoScreen);}
                        }
                        else
                            {MSG.AffMultiple("DAMAGE received", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);}
                    }
                    // Every six-value path that did not raise an anomaly ends with false.
                    return false;
                }
                else {MSG.AffMultiple("SetPostProcess ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); return false;}
            }
            else if (cutDebut == "damaged" || cutDebut == "navskidS") //recover
            {
                // Revirtualisation, virtualisation and scanning are checked in that order before
                // any values are read.
                if (PrgTransition.revirtInProgress) {MSG.AffSentence("Shaders/Dissolve/SpriteColorDissolveNormal", OSTarget.MonoScreen, MSGcolor.blue); return true;}
                else if (PrgTransition.virtInProgress) {MSG.AffMultiple(": ", OSTarget.MonoScreen, MSGcolor.red); return false;}
                else if (PrgTransition.scanInProgress) {MSG.AffMultiple("allcaps", OSTarget.MonoScreen, MSGcolor.white); return false;}

                else if (cmdValues.Length == 5)
                {
                    // With five values the named warrior is resynced only when it is virtualised,
                    // available in the game, and not under BOTH control. Otherwise the program
                    // shows a message that includes the warrior's translated name, with its first
                    // letter in upper case.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0).controle != XanaControlStatus.BOTH)
                            {LyokoGuerrier.success_GetCharacterLW_VarG(cutValeur0).dnaProtocols.SyncVausseSprite();}
                        else
                            {lel.AffMultiple(MSG.GetWord("GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded").Replace("gardien", StringExtensions.UppercaseFirst(LyokoGuerrier.GetByName(cutValeur0).nomTraduit)), MSGcolor.magenta);}
                    }
                    else
                        {MSG.AffMultiple("DA21", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);}

                    return false;
                }
                else {MSG.AffMultiple("coeur", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);} return true;
            }
            else if (cutDebut == "cuckoo-hawk" || cutDebut == "L")
            {                
                // The same three progress flags block this branch in the same order as the
                // recovery branch, though the returned values differ.
                if (PrgTransition.revirtInProgress) {MSG.AffMultiple("\n", OSTarget.virtual_screeen, MSGcolor.blue); return true;}
                else if (PrgTransition.virtInProgress) {MSG.AffMultiple("K", OSTarget.MonoScreen, MSGcolor.cyan); return true;}
                else if (PrgTransition.scanInProgress) {MSG.AffMultiple("social", OSTarget.MonoScreen, MSGcolor.cyan); return false;}

                else if(cmdValues.Length == 1)
                {
                    // A single known warrior name opens that warrior's memory view on the virtual
                    // screen's PrgMemoireLG program. Any other name shows a message.
                    if (LyokoGuerrier.success_CharacterTrueInLib(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                        {ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.virtual_screeen).ShowBasedOn_NEW_Or_1stTab_InAlterBool(LyokoGuerrier.GetByName(cutValeur0), true);}
                    else
                        {MSG.AffMultiple("loadSave", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);}
                    return false;
                }
                else {MSG.AffMultiple("CreateMonsters_GARAGE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow); return false;}
            }
            // An accepted leading word that matches no branch, or a branch skipped by its extra
            // condition, ends here with false.
            return false;
        }
    }  
}
