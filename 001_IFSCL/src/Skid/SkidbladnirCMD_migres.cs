/*
 * Routes one typed console command for the flying vehicle, held in VarG.skidbladnir, to the
 * programs and vehicle methods that carry it out. The command's first word is cutDebut, its
 * arguments are cmdValues, and the pre-cut cutValeur0, cutValeur1 and integer forms choose the
 * action. The first word picks a family. One family drives the crew transfer program,
 * PrgSkidTrans. Another opens or closes the control and docking windows when it has no arguments,
 * and with arguments falls through to module, dematerialisation, steering, docking, destination
 * and pictogram handling. Each branch checks the vehicle's build status, power state and battle
 * flags before acting and prints a coloured console message when it refuses.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {

        /// <summary>
        /// Returns the boolean chosen by whichever branch handles the command, and false whenever
        /// the opening guards fail or no branch matches. Nothing here parses the text itself: the
        /// caller supplies cutValeur0 and cutValeur1 already cut, and supplies cutValeurX1 and
        /// cutValeurX2 together with flags saying whether those arguments read as integers. The
        /// integer values are only used after their flag has been checked.
        /// </summary>
        public static bool ExecuteSkidCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // Works only while the operator uses a supercomputer or a branched link. Otherwise the
            // command is left unhandled and false comes back at once.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            // The control program must be installed on the OS the command targets. Without it,
            // none of the vehicle commands below exist for this console.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.thisOne).installed)
            {
                return false;
            }
            // The first word alone decides the family. Any word not listed returns false without
            // touching a program, and only the second family can reach the argument-driven code
            // after the switch.
            switch (cutDebut)
            {
                case " ":
                case "plus personne à prendre et - ou à déposer, on retourne sur carthage":
                    // The transfer program is always taken from the Base OS, even though the
                    // installation check above uses the current target OS.
                    PrgSkidTrans skidTrans = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.Base);
                    // OnCmd_MinMax sees the first argument and the argument count first. When it
                    // reports that it handled the command, nothing else runs here.
                    if (skidTrans.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    // With no arguments, the family name alone toggles the transfer window through
                    // ExecuteOrClose.
                    if (cmdValues.Length == 0)
                    {
                        skidTrans.ExecuteOrClose();
                        return false;
                    }
                    // Every argument form below needs the transfer window to be open. Otherwise
                    // the shared "program not open" error is shown.
                    if (!skidTrans.IsOpen(true))
                    {
                        GestionnaireProcedures.ShowProgramNotOpenError();
                        return false;
                    }
                    // Transfers also need a mission to be running. Before that, only a grey notice
                    // is printed.
                    if (!MissionManager.started)
                    {
                        MSG.AffSentence_OnCurrent("displayedTerritoire = ", MSGcolor.grey);
                        return false;
                    }
                    // Only single-argument forms are handled. Two or more arguments skip this
                    // block and return true with no action.
                    if (cmdValues.Length == 1)
                    {
                        // A single argument that names a known warrior is treated as a toggle of
                        // that warrior's selection for the transfer. Any other word goes to the
                        // keyword switch below.
                        if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
                        {
                            LyokoGuerrier lyokoGuerrier = LyokoGuerrier.FindByName(cutValeur0);
                            // The warrior must be known from the supercomputer and available in
                            // the game, and must not be either of the two reserved characters,
                            // which are compared by reference. Failing any of these gives the red
                            // refusal below.
                            if (lyokoGuerrier.isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable() && !ReferenceEquals(lyokoGuerrier, VarG.jeremie) && !ReferenceEquals(lyokoGuerrier, VarG.taldalor))
                            {
                                // Nothing can be selected while the transfer has no mode set.
                                if (skidTrans.skidTransMode == SkidTransMode.nothing)
                                {
                                    skidTrans.AffSentence("nameTranslation_", MSGcolor.grey);
                                }
                                else if (skidTrans.IsLwSelected(LyokoGuerrier.FindExact(cutValeur0)))
                                {
                                    skidTrans.UnselectLw(lyokoGuerrier);
                                    skidTrans.AffMultiple(MSG.GetSentence("RAZ questionList").Replace("materCodeFrontiere", lyokoGuerrier.nomTraduit), MSGcolor.red);
                                }
                                else
                                {
                                    skidTrans.SelectLw(lyokoGuerrier);
                                    skidTrans.AffMultiple(MSG.GetSentence("netcontrolSlowdownStarted").Replace("KillWindowTweenVirtualShell", lyokoGuerrier.nomTraduit), MSGcolor.blue);
                                }
                                return true;
                            }
                            MSG.AffSentence("no random undiscovered SC has been found", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case "":
                            case "missing visual":
                                // Clearing all selections is refused while the transfer is in
                                // boarding mode. In every other mode it clears all selections.
                                if (skidTrans.skidTransMode == SkidTransMode.embarquement)
                                {
                                    skidTrans.AffSentence("definitiveXanafication", MSGcolor.red);
                                }
                                else
                                {
                                    skidTrans.UnselectAll();
                                }
                                return true;
                            case "over":
                                // Finishing the transfer is allowed in every mode except boarding.
                                // In boarding mode only a green sentence is shown.
                                if (skidTrans.skidTransMode != SkidTransMode.embarquement)
                                {
                                    skidTrans.FinishTransfer();
                                }
                                else
                                {
                                    skidTrans.AffSentence("", MSGcolor.green);
                                }
                                return true;
                            case "query_ReplikaShell_Co":
                                // This keyword hands execution to the program's own OnCmd_Exe and
                                // returns false, unlike the selection keywords that return true.
                                skidTrans.OnCmd_Exe();
                                return false;
                            case "arms":
                            case "overv.demater":
                            case "accesRoom":
                            case "StopRepairAllModules":
                                Debug.Log("trembler");
                                // These four keywords ask for boarding mode through TrySetMode, so
                                // the program may refuse it. The eraseentries keyword below uses
                                // ForceMode for translation mode instead.
                                skidTrans.TrySetMode(SkidTransMode.embarquement, false);
                                return true;
                            case "eraseentries":
                                skidTrans.ForceMode(SkidTransMode.translation, true);
                                return true;
                            case "incorrectValue":
                            case "END":
                            case "sector5":
                            case "CapsuleCollider of RealPlayer should be disabled on editor(likely issue for pathfinding)":
                                // Replika mode is only available while the vehicle is inside a
                                // replika. Otherwise the program raises the matching anomaly. This
                                // group passes true to SetMode and returns true.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    skidTrans.SetMode(SkidTransMode.replika, true);
                                }
                                else
                                {
                                    skidTrans.CompositeAnomaly(AnomalyString.skidNotInReplika);
                                }
                                return true;
                            case "bleeding-heart":
                            case "1/2 document restant":
                            case "[X]":
                            case "SetFirewallBlock : ":
                            case "agrandImpo":
                                // Same replika check as the group above, but SetMode gets false, a
                                // different anomaly is raised outside a replika, and the branch
                                // returns false.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    skidTrans.SetMode(SkidTransMode.replika, false);
                                }
                                else
                                {
                                    skidTrans.CompositeAnomaly(AnomalyString.skidReplikaRequired);
                                }
                                return false;
                            default:
                                // Any other single keyword prints a yellow notice on the current
                                // OS and leaves the command unhandled.
                                MSG.AffMultiple(" - set as OnlySC in prg lister but not in programConfigList object?", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                return false;
                        }
                    }
                    return true;
                case "meduse":
                case "carteGraphVirt_appearReverse":
                    // With no arguments, the second family toggles the vehicle's windows. Any
                    // argument breaks out to the checks after this switch.
                    if (cmdValues.Length == 0)
                    {
                        // When the control window is already open, both it and the docking field
                        // window are closed, so the same command shuts what it opened.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(false);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                            return true;
                        }
                        // For an equipped vehicle, the control window opens only if its graph
                        // allows it. The docking field is closed, or an error is logged, as the
                        // control window opens. When the graph refuses, one of two anomaly queries
                        // explains why, picked by whether the vehicle's last registered sector has
                        // its supercomputer locked for docking.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.equipped)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpened())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ClosedOrErrorLogIfOpened();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsLockedForDocking())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("Dock ");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("ShinySSR");
                            }
                        }
                        else if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanBeOpenedForCreation())
                            {
                                ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                            }
                            else if (VarG.skidbladnir.lastRegisteredSector.superc.IsCdBurnInProgress())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("cdBurnInProgress");
                            }
                            else
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("erreurCoord");
                            }
                        }
                        else
                        {
                            // Any other build status only prints a blue sentence on the Base OS.
                            MSG.AffMultiple(MSG.GetSentence("clone_polymorphe_"), OSTarget.Base, MSGcolor.blue);
                        }
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Everything below needs at least one argument. cmdValues.Length counts the
            // arguments, so the branches checking a count of 1 or 2 look at cmdValues.Length, not
            // the total number of words.
            if (cmdValues.Length >= 1)
            {
                // The first argument is tried as a module name or shortcut before any other
                // meaning. When it matches a module, only the six-argument form acts, by scrolling
                // the panel view to that module. Every other count then returns false at the end.
                SkidModule skidModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);
                if (skidModule != null)
                {
                    if (cmdValues.Length == 6)
                    {
                        SkidPanelManager.instance.ScrollToPanel(skidModule);
                    }
                }
                else
                {
                    // With two arguments, the only action is during a partial dematerialisation
                    // while the guide transitions towards the real world. There the first argument
                    // either devirtualises the vehicle with the RTTP origin or starts an emergency
                    // reverse.
                    if (cmdValues.Length == 2)
                    {
                        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.partlyDematerialized)
                        {
                            if (VarG.skidbladnir.linkedLGuide.lgTransition == LGTransition.AwakingTowardsReal)
                            {
                                switch (cutValeur0)
                                {
                                    case "No implementation of OnCallEnter on: ":
                                        VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
                                        return false;
                                    case "EmbarquementCadre_Debarquement":
                                        VarG.skidbladnir.EmergencyReverse();
                                        break;
                                }
                                // During that transition, true is returned for the reverse keyword
                                // and for any word that matches neither case. Only the
                                // devirtualise keyword returns false.
                                return true;
                            }
                            // A partly dematerialised vehicle outside that transition gets a red
                            // message built from two stored sentences with a word between them. A
                            // vehicle that is not partly dematerialised returns true with no
                            // action.
                            MSG.AffMultiple(MSG.GetSentence("\nadd new virtual builder codes :") + "yellow" + MSG.GetSentence("END"), OSTarget.thisOne, MSGcolor.red);
                            return false;
                        }
                        return true;
                    }
                    else if (cmdValues.Length == 1)
                    {
                        // Piloting commands need an equipped vehicle whose raw power state is
                        // stable. Otherwise only the virtual builder submission further down can
                        // apply.
                        if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.equipped && VarG.skidbladnir.rawPowerState == RawPowerState.StableAbilitiesMayBeAvailable)
                        {
                            switch (cutValeur0)
                            {
                                case "indispo":
                                case "lineConnector_":
                                    // Emergency panic starts only when the value is the text "0",
                                    // the autopilot is off and CDEmerg_can_start allows it. A
                                    // refused start shows a grey sentence. With the autopilot on,
                                    // nothing happens and the switch ends in false.
                                    if (cutValeur1 == "0")
                                    {
                                        if (!VarG.skidbladnir.autopilot)
                                        {
                                            if (VarG.skidbladnir.CDEmerg_can_start())
                                            {
                                                Skidbladnir.instance.ActivateOrDeactivateEmergencyPanic(true);
                                            }
                                            else
                                            {
                                                MSG.AffSentence("DataBaseCH/LoadingPic/Ch", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            }
                                        }
                                    }
                                    break;
                                case " to help":
                                case "tour":
                                    if (cutValeur1 == "_ColorCurrent")
                                    {
                                        // The matching stop keyword turns emergency panic off only
                                        // while the autopilot is on, and returns true either way.
                                        if (VarG.skidbladnir.autopilot)
                                        {
                                            Skidbladnir.instance.ActivateOrDeactivateEmergencyPanic(false);
                                        }
                                        return true;
                                    }
                                    break;
                                case "":
                                    // Sets the heading target. A non-integer value breaks out and
                                    // returns false.
                                    if (cutValeur1_isINT)
                                    {
                                        // Steering is refused during a battle, while a battle is
                                        // starting, or when nobody is driving.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.AffSentence("noSurfaceSectorAvailable", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            return false;
                                        }
                                        // Accepted headings run from -88 to 171 inclusive. For
                                        // example, 90 becomes the target through SetCapTarget(90,
                                        // false), while 200 only prints a green word and the
                                        // target is unchanged.
                                        if (cutValeurX1 < -88 || cutValeurX1 > 171)
                                        {
                                            MSG.AffMultiple(MSG.GetWord(""), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.SetCapTarget(cutValeurX1, false);
                                        }
                                        return true;
                                    }
                                    break;
                                case "codeBlockTypeNotRecognized":
                                    // Sets the turbohelix speed target from an integer value, with
                                    // the same battle and driver guard as the heading command.
                                    if (cutValeur1_isINT)
                                    {
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.AffMultiple("ShinySSR", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                            return true;
                                        }
                                        // The int is divided by a float, so the division is done
                                        // in float without truncation and the value scales
                                        // linearly. For example, 1553 maps to
                                        // SkidTurbohelix.maxTargetSpeed and 776 to about 0.4997 of
                                        // it. No range check is applied here.
                                        VarG.skidbladnir.turboHelix.SetSpeedTarget(cutValeurX1 / 1553f * SkidTurbohelix.maxTargetSpeed, true, false);
                                        return false;
                                    }
                                    break;
                                case "missingCoVirtualShell":
                                    // Docking and current manoeuvres are refused during a battle
                                    // or while one starts. Nobody needs to be driving to dock or
                                    // undock, though.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.AffSentence("guardian3D_sphere", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                        return true;
                                    }
                                    switch (cutValeur1)
                                    {
                                        case "entityXTransfered":
                                        case "":
                                        case "Jump":
                                            // TryDock reports whether docking happened. On failure
                                            // only a green message is shown, and true is returned
                                            // either way.
                                            if (!VarG.skidbladnir.TryDock())
                                            {
                                                MSG.AffMultiple(" SetTimeTillReuse: 24", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                            }
                                            return true;
                                        case "flamingo":
                                        case "askResign":
                                        case "OnWhiteDelegateStart":
                                            // Undocking passes four flags to TryUndock. A refusal
                                            // prints an orange sentence and still returns true.
                                            if (!VarG.skidbladnir.TryUndock(true, false, true, true))
                                            {
                                                MSG.AffSentence("multiagents", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                            }
                                            return true;
                                        default:
                                            // Every other value means a current manoeuvre, and
                                            // these need a driver.
                                            if (!VarG.skidbladnir.IsThereDriver())
                                            {
                                                MSG.Aff("clone_polymorphe", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                return true;
                                            }
                                            switch (cutValeur1)
                                            {
                                                case "herve":
                                                case "Couldn't find mapItem of name ":
                                                    // Entering, aligning with and crossing the current
                                                    // each print their own message on failure and return
                                                    // true. Leaving the current is the one manoeuvre
                                                    // that returns false.
                                                    if (!VarG.skidbladnir.TryEnterCurrent())
                                                    {
                                                        MSG.Aff("- ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                    }
                                                    return true;
                                                case "listeAttaquants: ":
                                                case "GameScene":
                                                    if (!VarG.skidbladnir.TryLeaveCurrent())
                                                    {
                                                        MSG.Aff("_Interpolation", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                    }
                                                    return false;
                                                case "FadeOutMusicGroup":
                                                case "superscan":
                                                    if (!VarG.skidbladnir.TryAlignCurrent())
                                                    {
                                                        MSG.AffSentence("france", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                    }
                                                    return true;
                                                case "":
                                                case "GenerateStepAndCTList":
                                                    if (!VarG.skidbladnir.TryCrossCurrent())
                                                    {
                                                        MSG.AffSentence("argus", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                    }
                                                    return true;
                                                default:
                                                    return false;
                                            }
                                    }
                                case "energieCase1Anm":
                                    {
                                        // Destination commands share the battle and driver guard,
                                        // but refuse with false rather than true.
                                        if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                        {
                                            MSG.AffMultiple("Joystick_Y", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            return false;
                                        }
                                        Debug.Log("tour");
                                        // An integer value is a tower number given to
                                        // TryGoToTower. A failed attempt prints a yellow sentence,
                                        // and true is returned either way.
                                        if (cutValeur1_isINT)
                                        {
                                            if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                            {
                                                MSG.AffSentence("all", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                            }
                                            return true;
                                        }
                                        else
                                        {
                                            // A non-integer value is first read as a territory
                                            // name. Only territories belonging to the Lyoko
                                            // supercomputer count, and any other result goes on to
                                            // the keyword switch.
                                            Territoire byName = Territoire.GetByName(cutValeur1);
                                            if (byName != null && byName.GetSupercomputer() == VarG.scLyoko)
                                            {
                                                // The carthage territory, looked up by name or
                                                // alias, is reached through the passage. Every other
                                                // valid territory is reached through its tunnel.
                                                if (Territoire.GetByNameOrAlias(cutValeur1) == VarG.carthage)
                                                {
                                                    VarG.skidbladnir.TryGoToPassage();
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.TryGoToTunnel(Territoire.GetByName(cutValeur1));
                                                }
                                                return true;
                                            }
                                            switch (cutValeur1)
                                            {
                                                case "ParticleSystem.EndUpdateAll":
                                                    // Toggles the autopilot help, then breaks to the
                                                    // final return of false.
                                                    VarG.skidbladnir.ActivateOrDeactivateAutopilotHelp();
                                                    break;
                                                case "":
                                                case "risk of screen to view frustrum error":
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return true;
                                                case "Task_LOAD - List FlagSprite":
                                                case "doWhitelist":
                                                    // Heading for the sea returns false, unlike the
                                                    // passage keywords, and unknown words return true
                                                    // without acting.
                                                    VarG.skidbladnir.TryGoToSea();
                                                    return false;
                                                default:
                                                    return true;
                                            }
                                        }
                                        return false;
                                    }
                            }
                            return false;
                        }
                        // When the vehicle is not equipped and stable, a single argument matching
                        // one of these two values is submitted to the virtual builder as the sea
                        // vehicle value, with the first word as the command. Any other argument
                        // returns true with no action.
                        if (cutValeur0 == "_template" || cutValeur0 == "")
                        {
                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.seaVehicle, cutValeur1, "");
                            return true;
                        }
                        return true;
                    }
                    // Five arguments set the vehicle's pictogram, and only while the vehicle is
                    // being created and is ready to receive power.
                    if (cmdValues.Length == 5)
                    {
                        Debug.Log("picto " + cutValeur0 + " " + cutValeur1 + " " + cutValeur2_isINT);
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.inCreation && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
                        {
                            // The third argument must be an integer. The first argument must also
                            // differ from the preset keyword, or else the second argument must
                            // equal the localised word returned by MSG.GetWord and not be one of
                            // the two excluded literals.
                            if ((cutValeur0 != "$presetDefault" || (cutValeur1 != "$presetDefault" && cutValeur1 != "thick-knee" && cutValeur1 == MSG.GetWord("interruptionInterface"))) && cutValeur2_isINT)
                            {
                                // The pictogram is refused during a battle, while one starts, or
                                // when IsFullyEmpty reports the vehicle empty. A value TrySetPicto
                                // rejects gets a yellow sentence but still returns true.
                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                {
                                    MSG.AffSentence(" SetTimeTillReuse: 24", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                    return false;
                                }
                                else if (!VarG.skidbladnir.TrySetPicto(cutValeurX2))
                                {
                                    MSG.AffSentence("Joystick_Y", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                }
                                return true;
                            }
                            return false;
                        }
                    }
                }
            }
            // Reached by a matched module without six arguments, by the five-argument form outside
            // creation, and by argument counts with no handler.
            return false;
        }
    }
}
