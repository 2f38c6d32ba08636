/*
 * Handles console commands whose first word is "sktrans"/"sktransf" (the transfer program) or
 * "skidbladnir"/"skid" (the ship itself). It returns false for any other first word, when neither
 * the SC nor a branched LP is in use, or when PrgSkidControl isn't installed. The caller passes
 * the split words along with pre-cut copies of the arguments, and isINT flags that pair with
 * cutValeurX1 and cutValeurX2 to give integer forms. Each branch first narrows on the word count,
 * then checks ship or program state before acting, and reports refusals through MSG. A refusal
 * shown to the player still returns true, so true means the command was consumed rather than that
 * the action succeeded.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    /// <summary>
    /// Parses the console commands that control the Skidbladnir and its transfer program.
    /// </summary>
    public partial class SkidbladnirCMD
    {
        /// <summary>
        /// Handles a multi-part console command. Returns true when the command was recognized.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut,
            string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // si nous ne contrôlons pas le systeme, le pupitre, on sort
            if (!ProgramsF.IsUsingScOrBranchedLp()) //regarder si l'on utilise un systeme
                return false;

            // si le programme n'est pas encore installé on sort
            if (!ProgramsF.GetA_SC<PrgSkidControl>().installed)
                return false;


            // Only the transfer branch assigns this, after the two install and desk checks above
            // have passed.
            PrgSkidTrans skTrans;


            // cutDebut selects the command family, and every case that leaves through break ends
            // at the final return true.
            switch (cutDebut)
            {
                case "sktrans":
                case "sktransf":
                    skTrans = ProgramsF.GetA_SC<PrgSkidTrans>();

                    // Minimize and maximize arguments go to the program first, from the first
                    // argument and the word count; when OnCmd_MinMax claims the command, nothing
                    // below runs.
                    if (skTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return true;

                    // The bare command toggles the program window, and it works before a mission
                    // starts because the open and mission checks come after it.
                    if (cmdValues.Length == 1)
                    {
                        skTrans.ExecuteOrClose();
                        return true;
                    }

                    // Every argument form below needs the program window open; otherwise a "not
                    // initialized" message is shown and the command still counts as handled.
                    if (!skTrans.IsOpen(true))
                    {
                        GestionnaireProcedures.Msg_pas_init_sansNom();
                        return true;
                    }

                    // Selection and mode changes are refused until MissionManager reports a
                    // started mission.
                    if (!MissionManager.started)
                    {
                        MSG.Aff_OnCurrent("blocNeedsMission", MSGcolor.grey);
                        return true;
                    }

                    // Only two-word forms act. With three or more words this block is skipped and
                    // the break returns true without any action.
                    if (cmdValues.Length == 2)
                    {
                        // A warrior name toggles that warrior in the transfer selection: the first
                        // "sktrans <name>" selects, and repeating it deselects.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                        {
                            LyokoGuerrier warrior = LyokoGuerrier.GetByName(cutValeur0);

                            // The warrior must be known from the SC, available in the game, and be
                            // neither VarG.jeremie nor VarG.taldalor; failing any of these leads
                            // to the incorrectValue message below.
                            if (warrior.isKnownFromSC && warrior.IsGameAvailable() &&
                                warrior != VarG.jeremie && warrior != VarG.taldalor)
                            {
                                // In embarquement mode the selection is made automatically, so
                                // manual toggling is refused with a notice and the selection is
                                // left as it is.
                                if (skTrans.skidTransMode == SkidTransMode.embarquement)
                                {
                                    skTrans.AffSentence("selectionAutoForEBQ", MSGcolor.grey);
                                }
                                else if (skTrans.IsLwSelected(warrior))
                                {
                                    skTrans.DeselectLW(warrior);
                                    // The translated warrior name replaces the "[X]" placeholder
                                    // in the sentence.
                                    skTrans.AffMultiple(
                                        MSG.GetSentence("deselectXForSkTrans").Replace("[X]", warrior.nomTraduit),
                                        MSGcolor.blue);
                                }
                                else
                                {
                                    skTrans.SelectLw(warrior);
                                    skTrans.AffMultiple(
                                        MSG.GetSentence("selectXForSkTrans").Replace("[X]", warrior.nomTraduit),
                                        MSGcolor.blue);
                                }

                                return true;
                            }

                            // Reached only by a recognized warrior name that fails the eligibility
                            // checks above.
                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                            return true;
                        }

                        // Arguments that aren't warrior names are keywords, and several spellings
                        // map to each action.
                        switch (cutValeur0)
                        {
                            case "clear":
                            case "reset":
                                // Clearing and selecting everyone follow the same embarquement
                                // rule as selecting one warrior.
                                if (skTrans.skidTransMode == SkidTransMode.embarquement)
                                    skTrans.AffSentence("selectionAutoForEBQ", MSGcolor.grey);
                                else
                                    skTrans.UnSelectAll();
                                break;
                            case "all":
                                if (skTrans.skidTransMode == SkidTransMode.embarquement)
                                    skTrans.AffSentence("selectionAutoForEBQ", MSGcolor.grey);
                                else
                                    skTrans.SelectAll();
                                break;
                            case "exe":
                                skTrans.OnCmd_Exe();
                                break;
                            // The four mode keywords switch the transfer direction; SetMode gets
                            // true as its second argument in every case.
                            case "ebq":
                            case "embarquement":
                            case "ein":
                            case "energizein":
                                Debug.Log("ebq command recognized");
                                skTrans.SetMode(SkidTransMode.embarquement, true);
                                break;
                            case "dbq":
                            case "debarquement":
                            case "eout":
                            case "energizeout":
                                skTrans.SetMode(SkidTransMode.debarquement, true);
                                break;
                            case "tsl":
                            case "translation":
                            case "tpin":
                            case "teleportin":
                                // Translation and detranslation need the ship inside a Replika;
                                // elsewhere a composite anomaly about the Skidbladnir's Replika
                                // position is raised and the mode stays as it was.
                                if (VarG.skidbladnir.IsInReplika())
                                    skTrans.SetMode(SkidTransMode.translation, true);
                                else
                                    skTrans.CompositeAnomaly(AnomalyString.query_SkidReplika_Pos);
                                break;
                            case "dtl":
                            case "dtsl":
                            case "detranslation":
                            case "tpout":
                            case "teleportout":
                                if (VarG.skidbladnir.IsInReplika())
                                    skTrans.SetMode(SkidTransMode.detranslation, true);
                                else
                                    skTrans.CompositeAnomaly(AnomalyString.query_SkidReplika_Pos);
                                break;
                            default:
                                // An unrecognized keyword shows incorrectValue but still returns
                                // true, because the case ends in break.
                                MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                break;
                        }
                    }
                    
                    break;

                case "skidbladnir":
                case "skid":

                    #region FAST exe on close branched programs

                    // With no argument "skid" acts as a toggle: an open control window closes
                    // together with the docking field window, otherwise windows open according to
                    // the ship's build status.
                    if (cmdValues.Length == 1)
                    {
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen())
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin();
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin();
                            return true;
                        }
                        else
                        {
                            // Once the ship is fully created, both windows open together when the
                            // control graph allows it.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                            {
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
                                }
                                else
                                {
                                    // When the graph can't open, the anomaly query names the shell
                                    // the ship last registered in: the Replika shell if that
                                    // sector's superc is a Replika, otherwise the fifth sector.
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>()
                                            .CompositeAnomalyQuery("query_ReplikaShell_Co");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>()
                                            .CompositeAnomalyQuery("query_FifthSector_Co");
                                    }
                                }
                            }
                            //si le monde virtuel est en train de se créer
                            else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation)
                            {
                                // While the ship is still being built, only the docking field
                                // window opens and the control window stays closed.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else
                                {
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>()
                                            .CompositeAnomalyQuery("query_ReplikaShell_Co");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>()
                                            .CompositeAnomalyQuery("query_FifthSector_Co");
                                    }
                                }
                            }
                            //si le systeme n'as pas démaré le monde virtuel
                            else
                            {
                                // Any other status means the ship hasn't been built, so only the
                                // "unavailable" word is shown on the SC.
                                MSG.AffMultiple(MSG.GetWord("indispo"), OSTarget.SC, MSGcolor.blue);
                            }

                            // Every one-word path returns here, so the code below always sees at
                            // least two words.
                            return true;
                        }
                    }

                    #endregion

                    #region skid modules

                    // The else-if chain that follows hangs on the module check, so it is tried
                    // only when the first argument is not a module name or shortcut.
                    if (cmdValues.Length >= 2)
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule module = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                            // A module name alone scrolls the panel view to that module. With more
                            // words a module name still matches, but nothing happens and the break
                            // returns true.
                            if (cmdValues.Length == 2)
                                SkidPanelManager.instance.ScrollToPanel(module);                                
                        }

                        #region manual operations

                        else if (cmdValues.Length == 2)
                        {
                            // Manual operations need a created ship; otherwise false is returned
                            // and the two words count as unhandled.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created)
                            {
                                // A non-zero lgTransition means the ship is moving between states,
                                // so operations are refused and a "manoeuvering" notice is shown
                                // instead.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == 0)
                                {
                                    switch (cutValeur0)
                                    {
                                        case "demater":
                                            // The manual origin type tells Devirtualiser that the
                                            // player asked for it.
                                            VarG.skidbladnir.Devirtualiser(VirtualWorld.DematerOriginType.MANUAL);
                                            break;
                                        case "checkup":
                                            VarG.skidbladnir.DoOverallCheckup();
                                            break;
                                        default:
                                            // An unknown word returns false here, unlike the
                                            // maneuvering notice, which returns true.
                                            return false;
                                    }
                                }
                                else
                                {
                                    MSG.AffMultiple(
                                        MSG.GetWord("indispo") + ":" +
                                        MSG.GetSentence("skidIsManoeuvering"),
                                        OSTarget.SC, MSGcolor.blue);
                                }

                                return true;
                            }

                            return false;
                        }

                        #endregion

                        #endregion

                        else if (cmdValues.Length == 3)
                        {
                            // Three-word commands need a created ship that is receiving raw power;
                            // in any other state only "order"/"ordre" is accepted.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created &&
                                VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
                            {
                                #region autopilot

                                if ((cutValeur0 == "autopilot" || cutValeur0 == "autopilotage") &&
                                    cutValeur1 == "on")
                                {
                                    // Turning the autopilot on does nothing when it is already
                                    // engaged; otherwise CanAutoPilot decides between engaging it
                                    // and showing the unavailable message.
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        if (!VarG.skidbladnir.CanAutoPilot())
                                        {
                                            MSG.AffSentence("autopilotUnavailable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                        else
                                        {
                                            Skidbladnir.instance.SetAutoPilot(true);
                                        }
                                    }

                                    return true;
                                }
                                else if ((cutValeur0 == "autopilot" || cutValeur0 == "autopilotage") &&
                                         cutValeur1 == "off")
                                {
                                    // Turning it off acts only when it is engaged, so repeating
                                    // the command is silent.
                                    if (VarG.skidbladnir.autopilot)
                                    {
                                        Skidbladnir.instance.SetAutoPilot(false);
                                    }

                                    return true;
                                }

                                #endregion

                                #region maneuvering commands

                                else if (cutValeur0 == "cap" && cutValeur1_isINT)
                                {
                                    // Heading changes are refused during a battle, while one is
                                    // starting, or when the ship has no driver.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                                        VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }
                                    else
                                    {
                                        // The accepted range is -360 to 360 inclusive: "skid cap
                                        // -90" sets a target of -90, while "skid cap 400" shows
                                        // valuesError and leaves the target unchanged.
                                        if (cutValeurX1 > 360 || cutValeurX1 < -360)
                                        {
                                            MSG.AffMultiple(MSG.GetWord("valuesError"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.SetCapTarget(cutValeurX1);
                                        }
                                    }

                                    return true;
                                }
                                else if (cutValeur0 == "hspeed" && cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                                        VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }
                                    else
                                    {
                                        // The integer is a percentage of
                                        // SkidTurbohelix.maxTargetSpeed: 50 asks for half the
                                        // maximum and 0 for none. No bound is applied here, so 150
                                        // passes 1.5 times the maximum.
                                        VarG.skidbladnir.turboHelix.SetSpeedTarget(cutValeurX1 / 100f *
                                            SkidTurbohelix.maxTargetSpeed, true);
                                    }

                                    return true;
                                }

                                #endregion

                                #region actions

                                else if (cutValeur0 == "do")
                                {
                                    // "do" actions are blocked during a battle or while one
                                    // starts. Docking and undocking need no driver, and the other
                                    // actions do.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                                        VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }

                                    switch (cutValeur1)
                                    {
                                        case "dock":
                                        case "arrimer":
                                        case "arrim":
                                            // Each Try method that returns false turns into a
                                            // failedOperation message, and the command still
                                            // counts as handled.
                                            if (!VarG.skidbladnir.TryDock())
                                            {
                                                MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            }

                                            break;
                                        case "undock":
                                        case "desarrim":
                                        case "desarrimer":
                                            if (!VarG.skidbladnir.UnDock(true))
                                            {
                                                MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            }

                                            break;
                                        default:
                                            #region if it's an action also available on the joystick

                                            // The driver check sits inside default, so it applies
                                            // only to the joystick-style actions that follow.
                                            if (!VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                return true;
                                            }

                                            switch (cutValeur1)
                                            {
                                                case "entrer":
                                                case "enter":
                                                    if (!VarG.skidbladnir.TryEnterCurrent())
                                                    {
                                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                    }

                                                    break;
                                                case "leave":
                                                case "desengager":
                                                    if (!VarG.skidbladnir.TryLeaveCurrent())
                                                    {
                                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                    }

                                                    break;
                                                case "align":
                                                case "aligner":
                                                    if (!VarG.skidbladnir.TryAlignCurrent())
                                                    {
                                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                    }

                                                    break;
                                                case "dive":
                                                case "plonger":
                                                    if (!VarG.skidbladnir.TryDive())
                                                    {
                                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                    }

                                                    break;
                                                default:
                                                    // An unknown action returns false, even after the
                                                    // driver check has passed.
                                                    return false;
                                            }

                                            #endregion

                                            break;
                                    }
                                }
                                else if (cutValeur0 == "to")
                                {
                                    // Navigation targets need the same conditions as cap and
                                    // hspeed: no battle, no battle starting, and a driver aboard.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                                        VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }


                                    Debug.Log("SKID TO");

                                    // An integer target is read as a tower number; when
                                    // TryGoToTower fails, cannotFindTower is shown.
                                    if (cutValeur1_isINT)
                                    {
                                        if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                        {
                                            MSG.AffSentence("cannotFindTower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        }
                                    }
                                    else if (VirtualWorld.Territoire.GetByName(cutValeur1) != null &&
                                             VirtualWorld.Territoire.GetByName(cutValeur1).GetSuperc() ==
                                             VarG.scLyoko)
                                    {
                                        // A non-integer target is first looked up as a territory
                                        // whose superc is VarG.scLyoko. Carthage leads to the
                                        // passage, and any other such territory leads to its
                                        // tunnel.
                                        if (VirtualWorld.Territoire.GetByName(cutValeur1) ==
                                            VarG.carthage)
                                        {
                                            VarG.skidbladnir.TryGoToPassage();
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.TryGoToTunnel(
                                                VirtualWorld.Territoire.GetByName(cutValeur1));
                                        }
                                    }
                                    else
                                    {
                                        // Remaining targets are fixed keywords. "passage" and
                                        // "core" both call TryGoToPassage, the same as naming
                                        // Carthage.
                                        switch (cutValeur1)
                                        {
                                            case "garage":
                                                VarG.skidbladnir.TryGoToGarage();
                                                break;
                                            case "passage":
                                            case "core":
                                                VarG.skidbladnir.TryGoToPassage();
                                                break;
                                            case "sea":
                                            case "mer":
                                                VarG.skidbladnir.TryGoToSea();
                                                break;
                                            default:
                                                // An unknown destination word returns false, leaving
                                                // the command unhandled.
                                                return false;
                                        }
                                    }
                                }

                                #endregion
                                else
                                {
                                    return false;
                                }
                            }
                            else if (cutValeur0 == "order" || cutValeur0 == "ordre")
                            {
                                // "order" reaches this branch only when the ship isn't created or
                                // isn't powered. Its value goes to PrgVirtualBuilder as a
                                // skidbladnirCommand, together with cutDebut. With the ship
                                // created and powered, "order" matches nothing above and returns
                                // false.
                                ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut,
                                    VirtualBuildValue.skidbladnirCommand, cutValeur1);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (cmdValues.Length == 4)
                        {
                            // Four-word forms cover only "to tower N", and this log prints the
                            // parsed pieces that the match depends on.
                            Debug.Log($"SKID cmdLength 4 : cutValeur0= {cutValeur0} | cutValeur1= {cutValeur1} | cutValeur2_isINT= {cutValeur2_isINT}");

                            // If the ship isn't created and powered, no branch runs and the
                            // command returns true through the break.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created &&
                                       VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived) 
                            {
                                #region lineXZ

                                // The tower keyword may be "tour", "tower" or the translated word,
                                // and the number comes from the isINT/X pair for the third
                                // argument.
                                if ((cutValeur0 == "to") && (cutValeur1 == "tour" || cutValeur1 == "tower" || cutValeur1 == MSG.GetWord("tour")) &&
                                         cutValeur2_isINT)
                                {
                                    // Unlike the three-word "to", this form checks IsFullyEmpty
                                    // rather than whether there is a driver.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle ||
                                             VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.Aff("failedOperation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                        return true;
                                    }

                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                    {
                                        MSG.AffSentence("cannotFindTower", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    }
                                } 
                                else
                                {
                                    return false;
                                }

                                #endregion
                            }
                        }
                        else
                        {
                            // Five or more words never form a skid command.
                            return false;
                        }

                    break;
                default:
                    return false;
            }

            // Reached by every case that ends in break, including those where a message took the
            // place of the action.
            return true;
            
        }
    }
}
