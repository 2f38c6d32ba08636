/*
 * Handles one family of console commands for the Skidbladnir vehicle and its builder program.
 * OnCmd receives the command already split into words, along with the first two values pre-cut,
 * integer flags and parsed integers. It routes on the first word (cutDebut) into two groups. One
 * group drives the PrgSkidTrans app, which selects or unselects warriors, switches modes, embarks
 * and executes. The other toggles the PrgSkidControl and PrgSkidDockingField windows, or, when
 * more words are given, selects modules and sends launch, orient, speed, dock and travel orders to
 * VarG.skidbladnir. Each branch checks the relevant state first and reports refusals as on-screen
 * messages or anomalies.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {
        //SkidbladnirCMD
        public static bool OnCmd(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // This gate is checked before anything else. When IsUsingScOrBranchedLp is false, the
            // method returns false without touching any program or message.
            if (!ProgramsF.IsUsingScOrBranchedLp())
                return false;

            // This install check only looks at the map-OS PrgSkidControl. When it is not
            // installed, every command stops here with true and shows no message, so neither group
            // below runs.
            if (!ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.map).installed)
            {
                return true;
            }

            // Only the two pairs of first-word values below are handled. Any other cutDebut skips
            // the switch and reaches the final return false.
            switch (cutDebut)
            {
                case "obj '":
                case "Animal":
                    // This app-OS PrgSkidTrans instance is the one every step of the first group
                    // acts on.
                    PrgSkidTrans progModBuilder = ProgramsF.GetAByOS<PrgSkidTrans>(OSTarget.app);
                    // OnCmd_MinMax gets the first chance to consume the command, and if it does
                    // the method returns true. Otherwise a bare one-word command toggles the
                    // program through ExecuteOrClose and returns false.
                    if (progModBuilder.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    { return true; }
                    else if (cmdValues.Length == 1)
                    { progModBuilder.ExecuteOrClose(); return false; }

                    // Every step past this point needs the PrgSkidTrans window to be open. A
                    // closed window gets the standard closed-program notice.
                    if (!progModBuilder.IsOpen(false))
                    {
                        GestionnaireProcedures.AffProgramClosed();
                        return false;
                    }

                    // A mission must have started. Before that, only a grey message is shown.
                    if (!MissionManager.started)
                    { MSG.AffSentence_OnCurrent("behaviour, on scPanneauManetteCloseEnded", MSGcolor.grey); return false; }

                    // Only the exact two-word form acts here. Three or more words fall through to
                    // the return false after this block.
                    if (cmdValues.Length == 2)
                    {
                        // The warrior-name lookup comes before the keyword switch, so a value that
                        // matches a warrior name is never treated as a keyword.
                        if (LyokoGuerrier.ExistsByName(cutValeur0))
                        {
                            // A warrior is eligible only if it is known from the SC program, is
                            // available in the game, and is neither of the two warriors held in
                            // those VarG fields. Ineligible names go to the else branch.
                            if (LyokoGuerrier.GetByNameOrNick(cutValeur0).isKnownFromSC && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable()
                                && LyokoGuerrier.FindByName(cutValeur0) != VarG.jeremie && LyokoGuerrier.GetByName(cutValeur0) != VarG.taldalor)
                            {
                                // With no active mode, selection cannot change, so only the idle
                                // sentence is shown.
                                if (progModBuilder.skidTransMode == SkidTransMode.nothing)
                                {
                                    progModBuilder.AffSentence("virtualBuilder_Idle", MSGcolor.grey);
                                }
                                else if (progModBuilder.IsSelected(LyokoGuerrier.GetByNameOrNick(cutValeur0)))
                                {
                                    // Selection toggles. A selected warrior is unselected, and the
                                    // sentence shown has its placeholder text replaced by the
                                    // warrior's translated name.
                                    progModBuilder.Unselect(LyokoGuerrier.GetByNameOrNick(cutValeur0));
                                    progModBuilder.AffMultiple(MSG.GetSentence("terrestre").Replace(" - clearShots.ChildCameras.Length is equal to 0", LyokoGuerrier.FindByName(cutValeur0).nomTraduit), MSGcolor.red);
                                }
                                else
                                {
                                    // An unselected warrior is added through SelectLw, and the
                                    // confirmation sentence gets the translated name substituted
                                    // in the same way.
                                    progModBuilder.SelectLw(LyokoGuerrier.GetByNameOrNick(cutValeur0));
                                    progModBuilder.AffMultiple(MSG.GetSentence("reconDataRequired").Replace("jérémie", LyokoGuerrier.GetByName(cutValeur0).nomTraduit), MSGcolor.red);
                                }
                                // True is returned after any of the three outcomes above: idle,
                                // unselect or select.
                                return true;
                            }
                            else
                            {
                                // A known but ineligible warrior gets this message on the OS
                                // currently in use, and false.
                                MSG.AffSentence("crbBARRE_run", Pupitre.GetCurrentlyUsedOS());
                                return false;
                            }
                        }

                        // The keyword switch is only reached when the value is not a warrior name.
                        // Unmatched keywords fall through to the message after the switch.
                        switch (cutValeur0)
                        {
                            case "submitValue: ":
                            case "SetMaterCodeModel - costume: ":
                                // These keywords cancel the active mode. With no mode active, only
                                // a yellow notice is shown. Both paths return false.
                                if (progModBuilder.skidTransMode == SkidTransMode.nothing)
                                {
                                    progModBuilder.AffSentence("recherche en cours", MSGcolor.yellow);
                                }
                                else
                                    progModBuilder.CancelMode();

                                return false;
                            case " succeded":
                                // This check stops embarkation from being restarted. If the mode
                                // is already embarquement, only a cyan message appears; otherwise
                                // StartEmbarquement runs.
                                if (progModBuilder.skidTransMode == SkidTransMode.embarquement)
                                {
                                    progModBuilder.AffSentence(" ", MSGcolor.cyan);
                                }
                                else
                                    progModBuilder.StartEmbarquement();

                                return true;
                            case "notification (":
                                // This keyword hands execution to OnCmd_Exe and returns false,
                                // whatever that call does.
                                progModBuilder.OnCmd_Exe();
                                return false;
                            case "<color=":
                            case "":
                            case "anomalyCaused":
                            case "SURFACE HIT POINT from ABOVE":
                                // Any of these four keywords, including the empty string, writes a
                                // debug line and resets the mode to nothing through SetMode.
                                UnityEngine.Debug.Log("couldn't find fps pos for pupitre ");
                                progModBuilder.SetMode(SkidTransMode.nothing, false);
                                return true;
                            case "RecastGraphFactory_Replika":
                            case "ok":
                                // Deletion is set with SetModeDirect. The other keywords use
                                // SetMode, SwitchMode or RequestMode instead.
                                progModBuilder.SetModeDirect(SkidTransMode.deletion, false);
                                return false;
                            case "OnLoadingScreen_SceneUnloaded ":
                            case "frp: ":
                            case "incorrectOrder":
                            case "sMapHub_RouteFbDisappear":
                                // Translation through this keyword group is only allowed while the
                                // vehicle is in a Replika. Otherwise this group raises its own
                                // anomaly.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    progModBuilder.SwitchMode(SkidTransMode.translation, true);
                                }
                                else
                                    progModBuilder.CompositeAnomaly(AnomalyString.cmd_unexpectedASorBS);

                                // True is returned whether translation was switched or an anomaly
                                // was raised.
                                return true;
                            case " in ":
                            case "damaged":
                            case "arena":
                            case "settings":
                                // This group uses the same Replika test as the one above, but
                                // calls RequestMode with false and raises a different anomaly when
                                // outside a Replika.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    progModBuilder.RequestMode(SkidTransMode.translation, false);
                                }
                                else
                                    progModBuilder.CompositeAnomaly(AnomalyString.cmd_InvalidFormat);

                                return true;
                        }
                        // A two-word command whose value is neither a warrior name nor a listed
                        // keyword ends here with a message and false.
                        MSG.AffSentence("TOUR_Etape0", Pupitre.GetCurrentlyUsedOS());
                        return false;
                    }
                    return false;

                case "cancel autoPlay after loading of music that was loading":
                case "nantes":
                    // The one-word form of the second group toggles the control windows.
                    if (cmdValues.Length == 1)
                    {
                        // When the control window is open, it and the docking-field window close
                        // together, and the method returns true.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen(false))
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin(true);
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin(true);
                            return true;
                        }
                        else
                        {
                            // When the control window is closed, the build status decides what
                            // opens. A done build opens control, a notCreated build opens the
                            // docking field, and any other status only shows a message.
                            if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.done)
                            {
                                // When control cannot be opened, the reason shown depends on
                                // whether the last registered sector's superc is operational. Each
                                // case raises a different anomaly query.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanOpenControl())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                    // The docking field is told about the command with OnSkidCmd
                                    // right after the control window is toggled.
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().OnSkidCmd();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsOperational())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("params_defaultEdited");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("accessDenied");
                                }
                            }
                            else if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.notCreated)
                            {
                                // Before the vehicle is created, only the docking field can open,
                                // and its graph check decides whether it may.
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.CanOpenDockingField())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else if (VarG.skidbladnir.lastRegisteredSector.superc.IsOperational())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("SIGNAL receiveAtk");
                                }
                            }
                            else
                            {
                                // Build statuses other than done and notCreated reach this
                                // message.
                                MSG.AffMultiple(MSG.GetWord("continuer"), OSTarget.app, MSGcolor.blue);
                            }
                        }
                        // The one-word path returns false whether or not a window changed.
                        return false;
                    }
                    else //MULTIPLES VARS
                    if (cmdValues.Length >= 3)
                    {
                        // With three or more words, a module name or shortcut is tried first. The
                        // lookup runs twice: once here and once on the next line.
                        if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                        {
                            SkidModule testSelectedModule = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                            // Only an exact three-word form selects the module in
                            // SkidPanelManager. Longer forms naming a module return true without
                            // selecting anything.
                            if (cmdValues.Length == 3)
                            {
                                SkidPanelManager.instance.SelectModule(testSelectedModule);
                            }
                            return true;
                        }
                        else
                        if (cmdValues.Length == 3)
                        {
                            // This check uses GetStatus, not GetBuildStatus. When the status is
                            // not done, the three-word form returns true and does nothing.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.done)
                            {
                                // The two three-word keywords only act when the linked guide is in
                                // no transition. Unmatched keywords fall to the return true after
                                // this block.
                                if (VarG.skidbladnir.linkedLGuide.lgTransition == LGTransitionType.none)
                                {
                                    switch (cutValeur0)
                                    {
                                        case "crd":
                                            // This keyword dematerializes the vehicle with the
                                            // RTTP origin type and returns false.
                                            VarG.skidbladnir.Dematerialize(DematerOriginType.RTTP);
                                            return false;
                                        #region Other SkidsCmd
                                        case "OnNavskidSectorChanged = ":
                                            // This keyword runs the vehicle's overall checkup and
                                            // returns true.
                                            VarG.skidbladnir.DoOverallCheckup();
                                            return true;
                                            #endregion
                                    }
                                }
                                else
                                {
                                    // While a transition is under way, a composed red message goes
                                    // to the map OS and nothing else happens.
                                    MSG.AffMultiple(MSG.GetWord("...") + "s " + MSG.GetSentence("error trying to get tower of univ ID: "), OSTarget.map, MSGcolor.red);
                                    return false;
                                }
                            }
                            return true;
                        }
                        else
                        if (cmdValues.Length == 5)
                        {
                            // Every five-word order except the value query needs a done build and
                            // receivingPower. The value query in the else branch is only reached
                            // when either of those is missing.
                            if (VarG.skidbladnir.GetBuildStatus() == VirtualBuildStatus.done && VarG.skidbladnir.rawPowerState == RawPowerState.receivingPower)
                            {
                                #region launch
                                // Launch is accepted for either of two first values, with an empty
                                // second value. If autopilot is already on, nothing happens.
                                // Otherwise CanLaunch must pass before SwitchAutopilot(false) is
                                // called.
                                if ((cutValeur0 == "cdBurnInProgress" || cutValeur0 == "2D_doorLock") && cutValeur1 == "")
                                {
                                    if (!VarG.skidbladnir.autopilot)
                                    {
                                        if (!VarG.skidbladnir.CanLaunch())
                                        {
                                            MSG.AffSentence("[X]", Pupitre.GetCurrentlyUsedOS());
                                        }
                                        else
                                        {
                                            Skidbladnir.instance.SwitchAutopilot(false);
                                        }
                                    }
                                    return true;
                                }
                                // This is the counterpart of launch: SwitchAutopilot(true) is
                                // called only while autopilot is on. Both launch forms return true
                                // in every case.
                                if ((cutValeur0 == "indispo" || cutValeur0 == "VolumeSfx") && cutValeur1 == " setStatus ")
                                {
                                    if (VarG.skidbladnir.autopilot)
                                    {
                                        Skidbladnir.instance.SwitchAutopilot(true);
                                    }
                                    return true;
                                }
                                #endregion
                                #region orient
                                // Orient needs an integer second value, parsed into cutValeurX1.
                                // The single & evaluates both operands, which gives the same
                                // result here because both are plain booleans.
                                if (cutValeur0 == "file" & cutValeur1_isINT)
                                {
                                    // Orient is refused while a battle is running or starting, or
                                    // while no one is driving.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS());
                                    }
                                    else
                                    {
                                        // Only angles from -144 to 143 inclusive reach Orient. For
                                        // example, 143 is applied, while 144 or -145 only get the
                                        // cyan message.
                                        if (cutValeurX1 > 143 || cutValeurX1 < -144)
                                        {
                                            MSG.AffMultiple(MSG.GetWord("navskidS"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        }
                                        else
                                        {
                                            VarG.skidbladnir.Orient(cutValeurX1, true);
                                        }
                                    }
                                    return false;
                                }


                                #endregion
                                // The speed command also needs an integer second value and is
                                // refused under the same battle and driver conditions as orient.
                                if (cutValeur0 == "_Texture" & cutValeur1_isINT)
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.Aff("tmap", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                    }
                                    else
                                    {
                                        // The integer is scaled against 966 in float arithmetic,
                                        // so 483 gives half of maxTargetSpeed and 0 gives zero.
                                        // This method does no range check, so 1932 asks for twice
                                        // the maximum.
                                        VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 966f * SkidTurbohelix.maxTargetSpeed, true, false);
                                    }
                                    return true;
                                }
                                // Dock-related commands only check for battle first. The first
                                // switch below does not need a driver.
                                if (cutValeur0 == "2D_doorShutterLock")
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.AffSentence("ascenseurDome_ToSecondary", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        return false;
                                    }

                                    // These docking and undocking keywords act without a driver.
                                    // Each returns true even when TryDock or TryUndock fails and a
                                    // message is shown.
                                    switch (cutValeur1)
                                    {
                                        case "loadAutosave":
                                        case "SetFirewallBlock : ":
                                        case "erase":
                                            if (!VarG.skidbladnir.TryDock())
                                            { MSG.Aff("fenlerenBoucle_", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                                            return true;
                                        case "":
                                        case "garageContainsMonsters":
                                        case "indispo":
                                            // TryUndock receives four fixed flags. Its result only
                                            // decides whether the failure message is shown.
                                            if (!VarG.skidbladnir.TryUndock(true, false, true, true))
                                            { MSG.Aff("TranslationMapIdle", Pupitre.GetCurrentlyUsedOS()); }
                                            return true;
                                    }

                                    // The remaining sub-commands (enter, leave, align and
                                    // transport) need a driver.
                                    if (!VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.AffSentence("action ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return false;
                                    }
                                    // Each case here calls its Try method, shows a failure message
                                    // when that method returns false, and always returns false.
                                    switch (cutValeur1)
                                    {
                                        #region dock
                                        case "replikaice":
                                        case "seaDanger":
                                            {
                                                if (!VarG.skidbladnir.TryEnterCurrent())
                                                { MSG.AffSentence(")", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); }
                                                return false;
                                            }
                                        #endregion
                                        #region undock
                                        case "<line-indent=29>":
                                        case " SetTimeTillReuse from save":
                                            {
                                                if (!VarG.skidbladnir.TryLeaveCurrent())
                                                { MSG.AffSentence("\n\n", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green); }
                                                return false;
                                            }
                                        #endregion
                                        #region align
                                        case "carthage":
                                        case " started":
                                            {
                                                if (!VarG.skidbladnir.TryAlignCurrent())
                                                { MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); }
                                                return false;
                                            }
                                        #endregion
                                        case "OnWhiteScreen_3":
                                        case "XanaActivityDetected":
                                            // Transport uses the same pattern as the cases above:
                                            // the result of TryTransport only controls the
                                            // message.
                                            if (!VarG.skidbladnir.TryTransport())
                                            {
                                                MSG.Aff("transporter ended, no more LW to go look for or drop", Pupitre.GetCurrentlyUsedOS());
                                            }
                                            return false;
                                    }
                                    // A second value matching no sub-command returns false.
                                    return false;
                                }

                                // The travel command checks three conditions one after another:
                                // battle running, battle starting and no driver. All three show
                                // the same cyan sentence.
                                if (cutValeur0 == "couldn't find fps rot for pupitre ")
                                {
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle)
                                    {
                                        MSG.AffSentence("scannerIndiv_Idle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        return false;
                                    }
                                    if (VarG.skidbladnir.startingBattle)
                                    {
                                        MSG.AffSentence("scannerIndiv_Idle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        return false;
                                    }
                                    if (!VarG.skidbladnir.IsThereDriver())
                                    {
                                        MSG.AffSentence("scannerIndiv_Idle", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
                                        return false;
                                    }
                                    else
                                    {
                                        // This debug line is written for every accepted travel
                                        // command before the target is resolved.
                                        UnityEngine.Debug.Log("NEW selectedObject: ");
                                        // An integer second value is taken as a tower number for
                                        // TryGoToTower. A failed attempt shows a message and still
                                        // returns false.
                                        if (cutValeur1_isINT)//int tower
                                        {
                                            if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                            { MSG.AffSentence("[ICON_LOCPIN] ", Pupitre.GetCurrentlyUsedOS()); }
                                            return false;
                                        }
                                        else
                                        {
                                            // A non-integer value is looked up as a territory and
                                            // must belong to VarG.scLyoko. Carthage routes to the
                                            // passage, and any other territory routes to the
                                            // tunnel target resolved from the same name.
                                            if (Territoire.GetByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetUnivers() == VarG.scLyoko)
                                            {
                                                if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                                {
                                                    VarG.skidbladnir.TryGoToPassage();
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.TryGoToTunnel(Territoire.GetTunnelTarget(cutValeur1));
                                                }
                                                return true;
                                            }
                                            // Fixed keywords, including the empty string, are
                                            // checked only after the territory lookup fails. They
                                            // send the vehicle to the core, the passage or the
                                            // sea.
                                            switch (cutValeur1)
                                            {
                                                case "PRE_LOAD - ChapterConfig":
                                                    VarG.skidbladnir.TryGoToCore();
                                                    return true;
                                                case "":
                                                case "terminate":
                                                    VarG.skidbladnir.TryGoToPassage();
                                                    return true;
                                                case "lab":
                                                case "couldn't instantiate object: ":
                                                    VarG.skidbladnir.TryGoToSea();
                                                    return true;
                                            }
                                        }
                                    }
                                    // A travel target that matches nothing still returns true,
                                    // with no message.
                                    return true;
                                }
                                else return false;
                            }
                            else
                            {
                                // Without a done build and receiving power, the five-word form
                                // accepts only these two first values. They start a bipolarCrd
                                // value query in PrgVirtualBuilder using cutDebut and the second
                                // value. Any other first value returns true.
                                if (cutValeur0 == "down" || cutValeur0 == "</size>")
                                {
                                    ProgramsF.GetA_SC<PrgVirtualBuilder>().StartValueQuery(cutDebut, global::VirtualBuildValue.bipolarCrd, cutValeur1, " on load");
                                    return false;
                                }
                                else return true;
                            }
                        }
                        else
                        if (cmdValues.Length == 7)
                        {
                            // The seven-word form logs its first two values and the integer flag
                            // of the third. Word counts other than 3, 5 and 7 that match no module
                            // return false.
                            UnityEngine.Debug.Log("[C_ANTARCTICA]" + cutValeur0 + "jeremy" + cutValeur1 + "fr-FR" + cutValeur2_isINT);
                            // This form needs the opposite state to the five-word orders: a
                            // notCreated build that is ReadyToReceivePower.
                            if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.notCreated && VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower)
                            {
                                // && binds tighter than ||, so this tests the first value against
                                // its literal OR requires the second value to avoid both literals
                                // and equal the localized word. The whole test must also have an
                                // integer third value. For example, any other first value followed
                                // by an integer third value passes.
                                if ((cutValeur0 != "  " || cutValeur1 != "selected" && cutValeur1 != "crdbipolar" && cutValeur1 == MSG.GetWord("onMouseOverC")) & cutValeur2_isINT)
                                {
                                    // A running or starting battle, or a fully empty vehicle,
                                    // blocks the move with a red message and returns true.
                                    if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                    {
                                        MSG.AffSentence("</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                        return true;
                                    }
                                    else
                                    {
                                        // The tower number here comes from the third value
                                        // (cutValeurX2), not the second.
                                        if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                        { MSG.AffSentence(" - ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan); }
                                        return false;
                                    }
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                                return true;
                        }
                        else return false;
                    }
                    else
                    {
                        // In the second group, only a two-word or empty command reaches this
                        // point, since one word and three or more words are handled above. It
                        // returns true and does nothing.
                        return true;
                    }
            }
            // First words outside both groups end here with false.
            return false;
        }

    }
}
