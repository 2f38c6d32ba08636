/*
 * Routes one console command, already split by the caller into a leading token (cutDebut), up to
 * three value tokens and their integer parses, to the transition program's actions. The leading
 * token picks a branch, then the token count (cmdValues.Length) and the value tokens pick a
 * sub-case. Branches check shared state before acting: the transfer bar, story constants, the
 * static scan/virt/revirt flags on PrgTransition, activation of GestionnaireProcedures procedures,
 * and the VarG lists of characters. Each case then calls the PrgTransition instance fetched once
 * into action, DiffVirtManager or LyokoGuerrier, or prints a message through MSG. Every path
 * returns a bool, and the value differs from case to case.
 */
using IFSCL;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Cinemachine;
namespace IFSCL.Programs
{
	public partial class PrgTransitionCMD
	{
        /// <summary>
        /// cutValeurX0 to cutValeurX3 are only read after the matching cutValeurN_isINT flag has
        /// been tested, so their contents only matter when that flag is true. No string for a
        /// fourth value is passed, only its integer form and flag. cmdValues is used only for its
        /// Length; all token text comes from the cut parameters.
        /// </summary>
        public static bool LaunchCommandLine(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT, int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Commands are refused with false whenever the current OS value is anything but the
            // enum's zero value, before any token is looked at.
            if ((Pupitre.GetCurrentlyUsedOS() != 0))
            { return false; }
            // Exact, case-sensitive string equality with no trimming, so entries with trailing or
            // leading spaces, such as "updating " or " isn't VIRT !", must match character for
            // character. The empty string is in the list, so a blank leading token passes this
            // gate.
            if (
                !(cutDebut == "FutureTree")
                && !(cutDebut == "quality")
                && !(cutDebut == "lapwing")
                && !(cutDebut == "connexionLyoko")
                && !(cutDebut == "SetCameraBrain")
                && !(cutDebut == "_")
                && !(cutDebut == "virtV")
                && !(cutDebut == "_Interpolation")
                && !(cutDebut == "locID_None")
                && !(cutDebut == "")
                && !(cutDebut == "updating ")
                && !(cutDebut == " - 0 slot left in battle, too much monsters, we don't add more to the battle for now")
                && !(cutDebut == "name")
                && !(cutDebut == " isn't VIRT !")
                && !(cutDebut == "confirmed over domeBridge")
                && !(cutDebut == "Memory.TotalUnusedReservedMemoryInBytes")
                && !(cutDebut == "xana - veut prendre Controle de la Tour (ID universel):  ")
                && !(cutDebut == " isKnownFromSC = false")
                && !(cutDebut == "failed"))
            {
                // Any leading token outside the list ends here with true, before the transfer-bar
                // and story checks below are reached.
                return true;
            }
            // While the transfer bar is moving up, every command that passed the gate is answered
            // with the transfer procedure's "already activated" response and false.
            if (BarreTransfert.isMovingUp)
            {
                GestionnaireProcedures.transf.Nop_already_activated();
                return false; }
            // When this story constant's Check() passes, every remaining command is blocked with
            // an access anomaly shown on the SuperCalc OS, and true is returned.
            if (StoryConstantREF.GetByType(StoryConstantType.virt_BoosterLockedUntilAlphaMissionStarted).Check())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.anomalyAccess_virtBoosterNotAllowed, OSTarget.eSuperCalc);
                return true;
            }
            // Most branches below act on this instance. A few call
            // ProgramsF.GetA_SC<PrgTransition>() again instead of using action.
            PrgTransition action = ProgramsF.GetA_SC<PrgTransition>();

            // The branches that follow form one if/else-if chain on cutDebut, and only the first
            // match runs. The stage-transition check sits in the middle of that chain, so it only
            // blocks the branches that come after it.
            if (
                ((cutDebut == "obj_superc_shaft") || (cutDebut == "symbole_"))
                )
            {
                // OnCmd_MinMax gets the first value token and the token count. When it reports
                // true the command counts as consumed and nothing else in this branch runs.
                if (
                    action.OnCmd_MinMax(cutValeur0, cmdValues.Length)
                    )
                { return true; }
                // A single token toggles the program through ExecuteOrClose. With two or three
                // tokens the first value is treated as a warrior name or as the keyword handled
                // below.
                if ((cmdValues.Length == 1))
                {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if ((cmdValues.Length == 2) || (cmdValues.Length == 3))
                {
                    if ((LyokoGuerrier.IsLyokoGuerrier(cutValeur0)))
                    {
                        // A named warrior can only be selected while the program is open;
                        // otherwise the "not initialised" message is shown and the branch ends
                        // with false.
                        if ((ProgramsF.GetA_SC<PrgTransition>().IsOpen(false)))
                        {
                            ProgramsF.GetA_SC<PrgTransition>().SelectFromCommand(LyokoGuerrier.FindByName(cutValeur0));
                        }
                        else
                        {
                            GestionnaireProcedures.Msg_pas_init();
                        }
                    }
                    else if ((cutValeur0 == " | activeSelf = ") && !(StoryConstantList.GetConstant(StoryConstantType.menuWaitTimeLocked).IsTrue()))
                    {
                        // Reached only when the keyword matches and the menuWaitTimeLocked
                        // constant is not true. In dangerless mode nothing is attempted: a pink
                        // message is printed and false is returned.
                        if ((DiffVirtManager.CheckDangerlessMode()))
                        {
                            MSG.Aff("toile non complétée, on n'essaie donc pas de la vider", OSTarget.eSuperCalc, MSGcolor.pink);
                            return false;
                        }
                        // Two tokens just toggle the eradication window. Three tokens choose a
                        // target from the second value.
                        if ((cmdValues.Length == 2))
                        {
                            DiffVirtManager.ToggleEradicationWindow();
                            return false;
                        }
                        if ((cmdValues.Length == 3))
                        {
                            // The order matters. The two literal keywords step to the next or
                            // previous monster before the integer test is tried, and a warrior
                            // name is only accepted if the SuperCalc already knows that warrior.
                            // Example: a third token "3" parses as an integer, so
                            // ContargetAtTravelIndex(3) runs and the method returns false.
                            if ((cutValeur1 == "NOTFOUND"))
                            {
                                DiffVirtManager.ContargetNextMonster();
                                return true;
                            }
                            else if ((cutValeur1 == "[Readme_CMD/monoscan]"))
                            {
                                DiffVirtManager.ContargetPreviousMonster();
                                return true;
                            }
                            else if ((cutValeur1_isINT))
                            {
                                DiffVirtManager.ContargetAtTravelIndex(cutValeurX1);
                                return false;
                            }
                            else if ((LyokoGuerrier.IsLyokoGuerrierName(cutValeur1)) && (LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC))
                            {
                                DiffVirtManager.ContargetSpecificMonster(LyokoGuerrier.FindByName(cutValeur1));
                                return true;
                            }
                        }
                        // Only reached with three tokens when the second value matched none of the
                        // cases above. A red multi-line message is printed on the current OS.
                        MSG.AffMultiple(" has been loaded", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return true;
                    }
                }
                // Reached for one token, and for two or three tokens when the first value was a
                // warrior name or was not the keyword above. The result is false either way.
                return false;
            }
            else if ((cutDebut == "- ") && (!(StoryConstantList.Find(StoryConstantType.virt_deaths_decell_lockedUntilMonoSimulationStarted).IsLocked())))
            {
                // This branch also needs the story constant for deaths/decell to be unlocked. One
                // token toggles the eradication window and returns true.
                if ((cmdValues.Length == 1))
                {
                    DiffVirtManager.ToggleEradicationWindow();
                    return true;
                }
                else if ((cmdValues.Length == 0))
                {
                    // With no extra tokens the first value picks the action, tested in this order:
                    // an empty string starts PS04, a fixed keyword reads the kill-target flag, an
                    // integer sets movement speed per second, and a warrior name the SuperCalc
                    // knows becomes the target.
                    if ((cutValeur0 == ""))
                    {
                        DiffVirtManager.StartPS04();
                        return false;
                    }
                    else if ((cutValeur0 == "tour random définie pour la virtualisation du monstre : "))
                    {
                        DiffVirtManager.GetKillTargetFlag(); return false;
                    }
                    else if ((cutValeur0_isINT))
                    {
                        DiffVirtManager.MovementSpeed_PerSec(cutValeurX0);
                        return true;
                    }
                    else if ((LyokoGuerrier.IsLyokoGuerrierName(cutValeur0)) && (LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC))
                    {
                        DiffVirtManager.TargetSpecificMonster(LyokoGuerrier.GetByNameOrAlias(cutValeur0));
                        return false;
                    }
                }
                // Every combination not handled above falls through to this pink message and
                // false.
                MSG.Aff("moveToTunnel_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.pink);
                return false;
            }
            else if ((DiffVirtManager.IsStageTransiting()))
            {
                // A stage transition in progress blocks every later branch, whatever the leading
                // token, with a blue sentence on the Lyoko OS and true.
                MSG.AffSentence("openCloseX", OSTarget.eLyoko, MSGcolor.blue);
                return true;
            }
            else if ((cutDebut == " load started"))
            {
                // A running scan refuses with false and a running re-virtualisation refuses with
                // true, so these two refusals can be told apart by the return value.
                if ((PrgTransition.scanInProgress))
                {
                    MSG.Aff("QuickRigCharacter_Reference", OSTarget.eSuperCalc, MSGcolor.teal);
                    return false;
                }
                else if ((PrgTransition.revirtInProgress))
                {
                    MSG.AffSentence("vcam_FPS_CAM", OSTarget.eLyoko, MSGcolor.red);
                    return true;
                }
                else if ((cmdValues.Length == 0))
                {
                    // With no extra tokens, an open program has its OS target switched to the
                    // monitor context component. A closed program is preset to the cockpit tab and
                    // started; this path ends with false.
                    if ((action.IsOpen(false)))
                    {
                        action.SetOSTarget(action.graph.upperTabManager.GetBottomComponentToShowContext(UpperTabType.monitor, "vcam_TempleMain", true), true);
                    }
                    else
                    {
                        action.PresetUpperTabType(UpperTabType.cockpit, "Init");
                        action.Execution(true, true);
                    }
                    return false;
                }
                else if (!(action.IsOpen(false)))
                {
                    // Any longer command while the program is closed only starts the transition
                    // procedure. From here on the program is known to be open.
                    GestionnaireProcedures.transition.Start_ON();
                    return true;
                }
                if ((cmdValues.Length == 4))
                {
                    // Four-token commands may be stop or execute keywords. Anything else in the
                    // switch falls through to the targeting checks below, and OnCmd_MinMax
                    // consuming the command returns false in this branch.
                    if (action.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    { return false; }
                    switch (cutValeur0)
                    {
                        case "virtualBuilder_Sim":
                            action.OnCmd_Stop();
                            return true;
                        case "UNLOAD SCENE ":
                            action.OnCmd_Exe();
                            return true;
                    }
                }
                // Targeting form: the first value is the fixed keyword and the second value is
                // non-empty. Five tokens name a destination; other counts are read as sector
                // coordinates or a tower in the else-if below.
                if ((cutValeur0 == "EndPower") && (cutValeur1 != ""))
                {
                    if ((cmdValues.Length == 5))
                    {
                        // A named, already discovered Carthage is targeted at fixed coordinates
                        // (499, 1424, 863) with the final flag false.
                        if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered)
                        {
                            action.SetVirtCRD_secteurXYZ(cutValeur1, 499f, 1424f, 863f, false);
                            return true;
                        }
                        if (cutValeur1 == "" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.IsAvailable())
                        {
                            action.SetVirtCRD_secteurXYZ(cutValeur1, 1175f, 1883f, 649f, false);
                            return true;
                        }
                        // A known warrior is normally targeted directly. The exception is a
                        // warrior who is virtualised and is also the one recorded as captured by
                        // the guardian: that case shows a custom anomaly on the Lyoko OS, and the
                        // chain then ends at the shared return true.
                        if ((LyokoGuerrier.IsLyokoGuerrier(cutValeur1)) && (LyokoGuerrier.GetByNameOrAlias(cutValeur1).isKnownFromSC))
                        {
                            if (LyokoGuerrier.GetByNameOrAlias(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                            {
                                PrgAnomaly.ExecuteCustom(MSG.GetWord("NOTFOUND") + " " + MSG.GetWord(""), "obj_", OSTarget.eLyoko);
                            }
                            else
                            {
                                action.SetVirtCRD_lyokoguerrier(cutValeur1);
                            }
                        }
                        else if (cutValeur1 == "transBarreAlphaInOut" || cutValeur1 == "BillancourtHub3D" || cutValeur1 == "_BorderTex" || cutValeur1 == "mozart")
                        {
                            // These four destination names require the Skidbladnir to be
                            // materialised. Otherwise the sentence has the vessel's translated
                            // name substituted in, is printed in red on the Lyoko OS, and false is
                            // returned.
                            if (!(VarG.skidbladnir.IsMater()))
                            {
                                MSG.AffMultiple(MSG.GetWord("rampant") + "ConfirmLoc - accelerated=" + MSG.GetSentence("crake").Replace("SetRequiredConfig ", VarG.skidbladnir.GetTranslatedName()), OSTarget.eLyoko, MSGcolor.red);
                                return false;
                            }
                            if (cutValeur1 == "dunnock" || cutValeur1 == " ")
                            {
                                action.SetVirtCRD_skid();
                                return true;
                            }
                            if (cutValeur1 == "dna_" || cutValeur1 == "")
                            {
                                // A docked vessel is reached through the tower its linked guide
                                // can access: that tower's sector name and per-sector display ID
                                // become the target. An undocked vessel only gets an error
                                // message, and false is returned in both cases.
                                if (VarG.skidbladnir.IsDockedToTower())
                                {
                                    Tour tower = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, false);
                                    action.SetVirtCRD_secteurTour(tower.GetTerritoire().GetNom(), tower.GetDisplayableID_perSector(), true);
                                }
                                else
                                {
                                    MSG.AffMultiple(MSG.GetWord("limoges") + "carthage" + MSG.GetSentence("grassquit").Replace("\n||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||", VarG.skidbladnir.GetTranslatedName()), OSTarget.eSuperCalc, MSGcolor.red);
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // Targeting the tower currently shown on the vmap only works from the
                            // SuperCalc OS and only when such a tower exists. Each of the three
                            // outcomes returns true.
                            if (cutValeur1 == "goldenthroat" && cmdValues.Length == 5)
                            {
                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.eSuperCalc)
                                {
                                    MSG.Aff("CombatScenePrefab", action.osTarget, MSGcolor.orange);
                                }
                                else if (Tour.GetVmapTower() != null)
                                {
                                    action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetParentTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), false);
                                }
                                else
                                {
                                    MSG.Aff("Asset for ", action.osTarget, MSGcolor.grey);
                                }
                                return true;
                            }
                            // Each scanner keyword needs its program installed. The method returns
                            // whatever the matching VirtFromSuperscan, VirtFromMonoscan or
                            // VirtFromUltrascan helper returns, given that program, a fixed string
                            // and action.
                            if (cutValeur1 == "deja" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgSuperscan>().installed)
                            {
                                return VirtFromSuperscan(ProgramsF.GetA_SC<PrgSuperscan>(), "--", action);
                            }
                            if (cutValeur1 == "timeScale should be at 0 (currently=" && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgMonoscan>().installed)
                            {
                                return VirtFromMonoscan(ProgramsF.GetA_SC<PrgMonoscan>(), "</color> | ", action);
                            }
                            if (cutValeur1 == " " && cmdValues.Length == 5 && ProgramsF.GetA_SC<PrgUltrascan>().installed)
                            {
                                return VirtFromUltrascan(ProgramsF.GetA_SC<PrgUltrascan>(), " | good one being: ", action);
                            }
                            // A five-token destination that matched no keyword prints this blue
                            // message and returns true.
                            MSG.Aff("subtitleManager error : _cineExchange is empty", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            return true;
                        }
                    }
                    else if (cutValeur2 != "scimitarbill" && Territoire.Exists(cutValeur1, true, true) && cmdValues.Length <= 5)
                    {
                        // This form applies when the second value is an existing sector, the third
                        // value is not the excluded literal, and there are at most five tokens.
                        // Sectors that refuse virtualisation targeting are rejected on the
                        // SuperCalc with false.
                        if ((cmdValues.Length == 1))
                        {
                            MSG.AffMultiple("ReadmeScene", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                            return false;
                        }
                        else if (!(Territoire.Find(cutValeur1).CanBeTargetedForVirt()))
                        {
                            MSG.AffMultiple(MSG.GetWord("high_fem") + "no ground collider found" + MSG.GetSentence("current locationBoundingBox found is NONE"), OSTarget.eSuperCalc, MSGcolor.blue);
                            return false;
                        }
                        else if ((cmdValues.Length == 4 & cutValeur2_isINT && cutValeurX2 >= 0 && cutValeurX2 <= 49))
                        {
                            UnityEngine.Debug.Log("indispo");
                            action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                        }
                        else if ((cmdValues.Length == 6 & cutValeur2_isINT & cutValeur3_isINT))
                        {
                            UnityEngine.Debug.Log("autobus");
                            // Both bounds are strict, so X2 must be in -119..-13 and X3 in
                            // -36..-34. The height is fixed at 1472 and the ints are widened to
                            // float for SetVirtCRD_secteurXYZ.
                            if ((cutValeurX2 > -120 && cutValeurX2 < -12 && cutValeurX3 < -33 && cutValeurX3 > -37))
                            {
                                action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 1472f, cutValeurX3, false);
                            }
                            else
                            {
                                MSG.AffMultiple(
                                    MSG.GetSentence(" bloc desafficher")
                                    + ""
                                    + MSG.GetWord("transferV"), OSTarget.eLyoko, MSGcolor.yellow);
                            }
                        }
                        else
                        {
                            // Unsupported coordinate forms print an orange message and return
                            // true. The accepted tower and coordinate forms fall through to the
                            // return true at the end of this branch.
                            MSG.AffMultiple("CT2D_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return true;
                        }
                    }
                }
                else if ((Territoire.IsKnown(cutValeur0, false, false)))
                {
                    // If the first value is a known sector name rather than the targeting keyword,
                    // only the return-to-Kadic popup is shown.
                    PopupManager.ShowPopupWithText(TypePopup.returnToKadic, "", null, null);
                }
                else
                {
                    MSG.AffMultiple("transportpublic", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                }
                return true;
            }
            else if ((cutDebut == " on ") || (cutDebut == "GenerateStepAndCTList") || (cutDebut == "goToPodsEntrance") || (cutDebut == "add"))
            {
                // OnCmd_MinMax is given first chance at the command. After that, a running
                // re-virtualisation or virtualisation blocks this branch with true.
                if (
                    action.OnCmd_MinMax(cutValeur0, cmdValues.Length)
                    )
                { return true; }
                else if ((PrgTransition.revirtInProgress))
                {
                    MSG.AffSentence("_RimColor", OSTarget.eLyoko, MSGcolor.orange);
                    return true;
                }
                else if ((PrgTransition.virtInProgress))
                {
                    MSG.Aff("..demater.materialisation ", OSTarget.eLyoko, MSGcolor.green);
                    return true;
                }
                if (
                    (cmdValues.Length == 1)
                    )
                {
                    // One token opens the program on the monitor tab, or switches the tab if it is
                    // already open, and returns false.
                    if ((action.IsOpen(false)))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetTabForContext(UpperTabType.none, " STARTED-----------------------", false), false);
                    }
                    else
                    {
                        action.PresetUpperTabType(UpperTabType.monitor, "taldalor");
                        action.Execution(false, true);
                    }
                    return false;
                }
                else if ((cmdValues.Length == 0))
                {
                    // Zero extra tokens need the monitor tab to be the active tab. Otherwise the
                    // unnamed "not initialised" message is shown.
                    if ((action.graph.upperTabManager.GetActivatedTab() != UpperTabType.monitor))
                    {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return false;
                    }
                    else if ((Territoire.IsKnown(cutValeur0, false, true)))
                    {
                        // An undiscovered Carthage is reported as unknown and false is returned,
                        // even though the sector is known to the lookup.
                        if (Territoire.GetSector(cutValeur0) == VarG.carthage && !(VarG.otherData.carthageDiscovered))
                        {
                            MSG.AffMultiple("Asset for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); return false;
                        }
                        if (
                            (action.IsOpen(true))
                            )
                        {
                            // The transition to a sector starts only if the sector still has a
                            // living tower. Otherwise a blue composite message is printed on the
                            // SuperCalc.
                            if (Territoire.GetByName(cutValeur0).HasAliveTower())
                            {
                                action.StartTransitionizingTarget(Territoire.GetByName(cutValeur0));
                            }
                            else
                            {
                                MSG.AffMultiple(MSG.GetWord("meduse") + " should attack core but is too far" + MSG.GetSentence("Scenes/"), OSTarget.eSuperCalc, MSGcolor.blue);
                            }
                        }
                        else
                        {
                            GestionnaireProcedures.transition.Msg_pas_init();
                        }
                    }
                    else
                    {
                        // Names that are not known sectors print this magenta message. This
                        // zero-token path ends with true whichever case ran.
                        MSG.AffMultiple("LOC START: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    }
                    return true;
                }
                else
                {
                    MSG.Aff(" MoveToCombo", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                    return false;
                }
            }
            else if ((cutDebut == "1" || cutDebut == "berrypecker"))
            {
                // Here a consumed OnCmd_MinMax returns true.
                if ((action.OnCmd_MinMax(cutValeur0, cmdValues.Length)))
                { return true; }
                else if ((cutDebut == "KillAndResetTo0" && VarG.gameMode != GameMode.Story))
                {
                    PopupManager.ShowPopup(TypePopup.ask_runTimePassWinCondition, null, null);
                    return true; }
                else if ((VarG.otherData.transferPtcModeVirtual))
                {
                    action.CompositeAnomaly(AnomalyString.virtPausedByTransfer); return false; }
                else if ((GestionnaireProcedures.virt.IsActivated()))
                {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return false; }
                else if ((PrgTransition.revirtInProgress))
                {
                    MSG.AffSentence("lyoko", OSTarget.eSuperCalc, MSGcolor.yellow);
                    return true; }
                else if ((GestionnaireProcedures.frontrevirt.IsActivated()))
                {
                    GestionnaireProcedures.frontrevirt.Nop_already_activated();
                    return false;
                }
                else if ((IFSCL.VirtualWorld.LyokoGuerrierUtils.IsThereInDevirt()))
                {
                    MSG.Aff_OnCurrent("DelayedLaunch END", MSGcolor.grey);

                    return true;
                }
                else if (
                    (cmdValues.Length == 1)
                    )
                {
                    // One token activates upper tab index 1, so the tabs collection needs at least
                    // two entries. A closed program has that tab forced active before
                    // Execution(true, true) opens it.
                    if ((action.IsOpen(true)))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.tabs[1], true);
                    }
                    else
                    {
                        action.graph.OverrideActivateTab(action.graph.upperTabManager.tabs[1]);
                        action.Execution(true, true);
                    }
                    return false;
                }
                else if ((cmdValues.Length == 3))
                {
                    // Three-token commands need the program open. Either the "%" value selects
                    // every health-scanned character, or the first value must be a warrior the
                    // SuperCalc knows.
                    if (!(action.IsOpen(false)))
                    {
                        GestionnaireProcedures.transition.Msg_not_open();
                    }
                    else if ((cutDebut == "leftKey" && cutValeur0 == "%"))
                    {
                        // Each character in the scan list is mapped back to its warrior. Only
                        // those whose health scan is set are selected, each with false passed as
                        // the second argument.
                        foreach (CharacterBase character in VarG.scanliste)
                        {
                            if ((LyokoGuerrier.GetByCharacter(character).IsHealthScan()))
                            {
                                action.SelectTarget(LyokoGuerrier.GetByCharacter(character), false);
                            }
                        }
                    }
                    else if ((LyokoGuerrier.IsLyokoGuerrierName(cutValeur0)) && (LyokoGuerrier.GetByNameOrAlias(cutValeur0).isKnownFromSC))
                    {
                        if ((cutDebut == "GraphicsDeviceVersion"))
                        {
                            // A story lock on scanning stops the selection and shows a thought
                            // bubble instead, returning false. The health-scan case below works
                            // the same way with its own lock.
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan)
                            {
                                BubbleThoughtManager.Call(BubbleT.scanLocked, "Awake", "'");
                                return false;
                            }
                            action.SelectTargetForScan(LyokoGuerrier.GetByName(cutValeur0), false, true);
                        }
                        else if ((cutDebut == "kadik"))
                        {
                            if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan)
                            {
                                BubbleThoughtManager.CallOnce(BubbleT.hscanLocked, "doDefendTower - start", "");
                                return false;
                            }
                            action.SelectTargetForHScan(LyokoGuerrier.GetByName(cutValeur0), false, false);
                        }
                    }
                    else
                    {
                        // An unknown or not-yet-known warrior name gets a magenta message. The
                        // three-token path returns false in every case.
                        MSG.Aff("quetzal", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    }
                    return false;
                }
                else
                {
                    MSG.Aff("commande d'activation incomplète..", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    return false;
                }
            }
            else if (cutDebut == "DeadPosTransitoire")
            {
                // A consumed OnCmd_MinMax returns false in this branch. An active virtualisation
                // procedure takes the command through its Fonction() and true is returned.
                if ((action.OnCmd_MinMax(cutValeur0, cmdValues.Length)))
                { return false; }
                else if ((GestionnaireProcedures.virt.IsActivated()))
                {
                    GestionnaireProcedures.virt.Fonction();
                    return true;
                }
                else if ((VarG.otherData.transferPtcModeVirtual))
                {
                    // A transfer pause is reported as a devirtualisation anomaly. After that,
                    // re-virtualisation in progress returns false and scan in progress returns
                    // true.
                    action.CompositeAnomaly(AnomalyString.devirtPausedByTransfer);
                    return true;
                }
                else if ((PrgTransition.revirtInProgress))
                {
                    MSG.Aff("doDefendTower - aucun monstre dispo pour défendre de la tour, mais on évite d'en créer de nouveaux", OSTarget.eSuperCalc, MSGcolor.grey);
                    return false; }
                else if ((PrgTransition.scanInProgress))
                {
                    MSG.AffSentence("aelita", OSTarget.eLyoko, MSGcolor.orange);
                    return true;
                }
                else if ((cmdValues.Length == 0))
                {
                    // Zero extra tokens show the sectors context tab on an open program. A closed
                    // program is preset to no tab and started with Execution(false, false).
                    if (
                        (action.IsOpen(true))
                        )
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetTabToShowContext(UpperTabType.sectors, " inTowerRoom now", true), false);
                    }
                    else
                    {
                        action.PresetUpperTabType(UpperTabType.none, "O");
                        action.Execution(false, false);
                    }
                    return true;
                }
                else if ((cmdValues.Length == 5))
                {
                    if (
                        (action.IsOpen(true))
                        )
                    {
                        // The keyword switches to the cockpit side tab first and then finishes the
                        // devirtualisation; the tab is changed before Terminer_devirt runs.
                        if ((cutValeur0 == " BECAUSE PLAY ON AWAKE ACTIVATED"))
                        {
                            action.SetUpperTabType(action.graph.upperTabManager.GetSideTabForContext(UpperTabType.cockpit, "localImpo", false), false);
                            action.Terminer_devirt(false);
                        }
                        else
                        {
                            LyokoGuerrier LG = LyokoGuerrier.GetByName(cutValeur0);
                            // A name must resolve to a non-null warrior that is known to the
                            // SuperCalc and available in game. Any other name falls to the grey
                            // message.
                            if ((LG != null) && (LG.isKnownFromSC) && (LG.IsGameAvailable()))
                            {
                                // A warrior already waiting for re-virtualisation is refused with
                                // an anomaly on the active OS, and false is returned at once.
                                if ((VarG.revirtliste.Contains(LG.character)))
                                {
                                    PrgAnomaly.ExecuteSingle(AnomalyString.revirtErrorDejaListe, Pupitre.GetActiveOS()); return false;
                                }
                                else if (LG.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.eLyoko).graph.selectedType != CdContentType.materAelita)
                                { PrgAnomaly.ExecuteWithTuto(AnomalyString.anomalyAccess_virtBoosterNotAllowed, Pupitre.GetActiveOS()); if (VarG.aelita.IsFront()) { ReadmeOverlay.TryShowTuto(ReadmeCat.cmd, null); } }
                                else if (LG.dnaProtocols.adnState != 0 && LG.IsFront())
                                {
                                    // A non-zero DNA state on a warrior in front blocks the action
                                    // with a custom anomaly. Otherwise a warrior not already in
                                    // the devirtualisation list is virtualised with MANUAL origin
                                    // and LOST force; one already in that list is skipped without
                                    // a message.
                                    PrgAnomaly.ExecuteCustom(VarG.twoPointsIndispo + LG.nomTraduit + "_RepairPulse" + MSG.GetWord("<color=#28FF00FF>"), "", OSTarget.eLyoko);
                                }
                                else if (!(VarG.devirtliste.Contains(LG.character)))
                                { LG.Virtualize_unified(true, DevirtOriginType.MANUAL, DevirtForceType.LOST); }
                            }
                            else
                            {
                                MSG.AffMultiple("Case Write", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            }
                        }
                    }
                    else
                    {
                        // With the program closed, five tokens only run the transition procedure's
                        // Devirt. The five-token path returns false.
                        GestionnaireProcedures.transition.Devirt();
                    }

                    return false;
                }
                else
                {
                    MSG.AffMultiple("e", Pupitre.GetCurrentlyUsedOS(), MSGcolor.teal);
                    return false;
                }
            }
            else if (cutDebut == "DATIPUT" || cutDebut == "")
            {
                // An active virtualisation procedure is interrupted rather than extended. More
                // than one character in the scan list, or a scan in progress, blocks
                // re-virtualisation with true.
                if ((action.OnCmd_MinMax(cutValeur0, cmdValues.Length)))
                { return false; }
                else if ((GestionnaireProcedures.virt.IsActivated()))
                {
                    GestionnaireProcedures.virt.Interrupt();
                    return false;
                }
                else if (VarG.scanliste.Count > 1 || PrgTransition.scanInProgress)
                {
                    MSG.AffSentence("territoireVmap", OSTarget.eSuperCalc, MSGcolor.pink);
                    return true;
                }
                else if ((PrgTransition.revirtInProgress))
                {
                    MSG.Aff(" / direct = ", OSTarget.eLyoko, MSGcolor.pink);
                    return true; }
                else if ((cmdValues.Length == 0))
                {
                    // Zero tokens on an open program show the devirt top tab and then prepare
                    // re-virtualisation. A closed program queues the monitor tab and is started.
                    if ((action.IsOpen(true)))
                    {
                        action.SetUpperTabType(action.graph.upperTabManager.GetTopTabForContext(UpperTabType.devirt, "--", true), false);
                        action.ReVirtualiser_Setup();
                    }
                    else
                    {
                        action.QueueUpperTabType(UpperTabType.monitor, " | good one being: ");
                        action.Execution(false, true);
                    }
                    return true;
                }
                else if ((cmdValues.Length == 6))
                {
                    // With six tokens the first command only starts the front re-virtualisation
                    // procedure and returns true. A second six-token command, sent while it is
                    // active, reaches the cases below.
                    if ((!(GestionnaireProcedures.frontrevirt.IsActivated())))
                    {
                        GestionnaireProcedures.frontrevirt.Start_ON();
                        return true;
                    }
                    else if ((!(action.IsOpen(false))))
                    {
                        GestionnaireProcedures.transition.Msg_pas_init();
                        return false;
                    }
                    else if ((cutValeur0 == "ALPHA"))
                    {
                        // "ALPHA" runs the re-virtualisation only when at least one character is
                        // queued in the revirt list. An empty list prints a red message instead.
                        if (VarG.revirtliste.Count > 0)
                        {
                            action.SetUpperTabType(action.graph.upperTabManager.GetMainTabForContext(UpperTabType.frontrevirt, " /// ", false), true);
                            action.ReVirtualiser();
                        }
                        else
                        {
                            MSG.AffMultiple("currentPlayerWorld: "
                                , Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        }
                    }
                    else if ((cutValeur0 == "eagle"))
                    {
                        action.ReVirtualiser_AutoFusion();
                    }
                    else
                    {
                        // Any other value first retargets the program's OS to the sectors context.
                        // The value is then treated as the name of a warrior to add to the
                        // re-virtualisation group.
                        action.SetOSTarget(action.graph.upperTabManager.GetTabToShowContext(UpperTabType.sectors, "<line-indent=29>fragmentauto</line-indent>\n", false), false);

                        LyokoGuerrier LWADDREMO = LyokoGuerrier.GetByName(cutValeur0);
                        if ((LWADDREMO != null) && (LWADDREMO.isKnownFromSC) && (LWADDREMO.IsGameAvailable()))
                        {
                            // Warriors not in front are refused on the active OS. Warriors already
                            // being devirtualised are refused on the last used OS, and both cases
                            // return false.
                            if ((!LWADDREMO.IsFront()))
                            {
                                PrgAnomaly.ExecuteSingle(AnomalyString.anomalyAccess_rescueWhileBehind, Pupitre.GetActiveOS());
                                return false;
                            }
                            else if ((VarG.devirtliste.Contains(LWADDREMO.character)))
                            {
                                PrgAnomaly.ExecuteSingle(AnomalyString.revirt_NotPartOfGroup, Pupitre.GetLastUsedOS()); return false; }
                            else if (LWADDREMO.frontiereProfil.VirtCheck())
                            {
                                // The frontier profile's VirtCheck must pass. A duplicate add is
                                // ignored without a message, while a new add updates the list, the
                                // sound, scan card slots 0 and 1, and the cycling background. A
                                // failing check raises the "too far away" anomaly on the
                                // SuperCalc.
                                if (!(VarG.revirtliste.Contains(LWADDREMO.character)))
                                {
                                    VarG.revirtliste.Add(LWADDREMO.character);
                                    action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.GetAno_Content_perSo(CarteScannType.trans, 0).Aff_Perso_Stat(LyokoGuerrier.GetByName(LWADDREMO.character.ToString()));
                                    PrgCarteScann.GetAno_SetColliderInteractor(CarteScannType.trans, 1).AffectationDunBouton();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.ArbitraryCyclingStart();
                                }
                            }
                            else
                            {
                                PrgAnomaly.ExecuteOnOS(AnomalyString.frv_tree_tooFarAway, OSTarget.eSuperCalc);
                            }
                        }
                        else {
                            MSG.AffMultiple("key-in", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        }
                    }
                    // The six-token path returns false whichever sub-case ran. Other token counts
                    // print a yellow message and return true.
                    return false;
                }
                else
                {
                    MSG.AffMultiple("ERR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    return true;
                }
            }
            else if (cutDebut == "bouvier"
                || cutDebut == "couldn't find FVirtualShellPrefab component in parent: ")
            {
                // Running re-virtualisation and scan both return true, while a running
                // virtualisation returns false, each after its own message.
                if (PrgTransition.revirtInProgress)
                {
                    MSG.Aff("_Interpolation", OSTarget.eSuperCalc, MSGcolor.teal);
                    return true; 
                }
                else if (PrgTransition.virtInProgress)
                {
                    MSG.Aff("megatank", OSTarget.eLyoko, MSGcolor.green);
                    return false; 
                }
                else if ((PrgTransition.scanInProgress))
                {
                    MSG.AffSentence("couldn't instantiate object: ", OSTarget.eSuperCalc, MSGcolor.orange); return true; }
                else if ((cmdValues.Length == 0))
                {
                    // The value must be a warrior alias the SuperCalc knows. Some later lookups
                    // use GetByName and others GetByNameOrAlias on the same string.
                    if (
                        (LyokoGuerrier.IsLyokoGuerrierAlias(cutValeur0)) && (LyokoGuerrier.GetByNameOrAlias(cutValeur0).isKnownFromSC)
                        )
                    {
                        // The position interaction is ended only for a warrior who is virtualised,
                        // available in game, and whose control status is not dead. Otherwise the
                        // program prints a green sentence with the warrior's translated name,
                        // capitalised, put in by Replace.
                        if ((LyokoGuerrier.GetByName(cutValeur0).IsVirt()) && (LyokoGuerrier.GetByNameOrAlias(cutValeur0).IsGameAvailable()) && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.dead)
                        {
                            LyokoGuerrier.GetByNameOrAlias(cutValeur0).dnaProtocols.FinInteractionPosiPerso();
                        }
                        else
                        {
                            action.AffMultiple(MSG.GetSentence("IntroVideoScene").Replace("<color=#82AFD9>// ", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.green);
                        }
                    }
                    else
                    {
                        MSG.Aff("perteLGfusion", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    }
                    return false;
                }
                else
                {
                    // Any non-zero token count gets this magenta message. Every path in this
                    // branch after the refusals returns false.
                    MSG.AffMultiple(" la commande est optionnelle, et ne joue aucun effet.", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta);
                    return false;
                }
            }
            else if ((cutDebut == "ImpoSkidLwInSea") || (cutDebut == "couldn't find replika transform "))
            {
                // Unlike the previous branch, all three refusals here (re-virtualisation,
                // virtualisation and scan) return false.
                if ((PrgTransition.revirtInProgress))
                { MSG.Aff("subtitleManager error : _cineExchange is empty", OSTarget.eLyoko, MSGcolor.orange); return false; }
                else if ((PrgTransition.virtInProgress))
                {
                    MSG.AffSentence("prevMethod", OSTarget.eLyoko, MSGcolor.yellow);
                    return false;
                }
                else if ((PrgTransition.scanInProgress))
                {
                    MSG.AffSentence(" that is higher than lineCount: ", OSTarget.eLyoko, MSGcolor.red); return false; }
                else if ((cmdValues.Length == 3))
                {
                    // Three tokens naming an existing warrior the SuperCalc knows show that
                    // warrior's stats in the Lyoko OS memory program, with true passed as the
                    // second argument.
                    if ((LyokoGuerrier.ExistsByName(cutValeur0)) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                    {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.eLyoko).Aff_Perso_Stat(LyokoGuerrier.GetByNameOrAlias(cutValeur0), true);
                    }
                    else
                    {
                        MSG.AffMultiple("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    return false;
                }
                else
                {
                    // Wrong token counts print this red message. Every outcome of this branch
                    // returns false.
                    MSG.AffMultiple("#8ADDE3", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                    return false;
                }
            }
            else
                return true;
        }
	}
}
