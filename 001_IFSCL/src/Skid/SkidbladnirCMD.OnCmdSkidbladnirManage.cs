/*
 * Handles one console command for the vehicle reached through VarG.skidbladnir. It acts only when
 * the supercomputer or a branched LP is in use and the control program is installed on the
 * supercomputer. The first word selects one of two groups, and any other word returns false. One
 * group passes the command to the transfer program's min/max check and, if that check doesn't take
 * it, toggles the transfer window or, with one argument, selects characters and switches transfer
 * modes. The other group works on the vehicle itself: a bare command opens or closes the control
 * and docking-field windows by build status, and longer commands handle devirtualisation, piloting
 * and travel. Program instances are fetched from ProgramsF.GetA_SC at each use and vehicle state
 * is read from global VarG fields, so nothing is kept between calls.
 */
using UnityEngine;
using System;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Skid;
using IFSCL.Programs;

namespace IFSCL.Skid
{
    public partial class SkidbladnirCMD
    {

        /// <summary>
        /// Returns false at once when the supercomputer isn't in use, when the control program is
        /// missing, or when the first word is outside the two handled groups; otherwise the bool
        /// comes from whichever branch handles the command. The count of cmdValues picks most
        /// branches, while cutValeur0 and cutValeur1 are the first two arguments. Each int, such as
        /// cutValeurX1, is read only where its matching isINT flag has been checked true.
        /// </summary>
        public static bool OnCmd_Skidbladnir(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1,
            bool cutValeur1_isINT, int cutValeurX1, bool cutValeur2_isINT, int cutValeurX2)
        {
            // This gate runs before anything else, so no window is touched and no message is shown
            // when neither the supercomputer nor a branched LP is in use.
            if (!ProgramsF.IsUsingScOrBranchedLp())
            {
                return false;
            }
            // The install check reads the supercomputer's copy of the control program, the one a
            // branched LP uses too.
            if (!ProgramsF.GetA_SC<PrgSkidControl>().installed)
            {
                return false;
            }

            // Assigned only in the first case. The second case and the default both return before
            // the code after the switch, which is the only place skidT is read, so C#'s
            // definite-assignment rule holds.
            PrgSkidTrans skidT;

            switch(cutDebut)
            {
                // Both labels lead to the transfer program and then, unless its min/max check
                // takes the command, on to the code after the switch.
                case "skidbladnir":
                case "Physics2D.FixedUpdate":

                    // The transfer program is fetched from the supercomputer, matching the install
                    // check above.
                    skidT = ProgramsF.GetA_SC<PrgSkidTrans>();
                    // A true result from OnCmd_MinMax means the command was handled there, so the
                    // method returns false without running the transfer code below; a false result
                    // breaks out to that code.
                    if (skidT.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                    {
                        return false;
                    }
                    break;

                // Every path in this case returns inside it, so the code after the switch is never
                // reached from here.
                case "":
                case "Monitor.Platform.Version":

                    // With no arguments the command acts as a toggle. An open control window is
                    // closed together with the docking field; otherwise, what opens depends on the
                    // build status and on whether the control graph is ready.
                    if (cmdValues.Length == 0)
                    {
                        // Closing is checked before any status, so an open control window is
                        // closed whatever state the vehicle is in.
                        if (ProgramsF.GetA_SC<PrgSkidControl>().IsOpen())
                        {
                            ProgramsF.GetA_SC<PrgSkidControl>().CloseWin();
                            ProgramsF.GetA_SC<PrgSkidDockingField>().CloseWin();
                            return true;
                        }

                        // For a finalized build with a ready graph, the control window is executed
                        // or closed and the docking field opened. When the graph isn't ready, an
                        // anomaly query is raised instead, and its argument depends on whether the
                        // last registered sector's supercomputer reports IsReplika.
                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.finalized)
                        {
                            if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
                            {
                                ProgramsF.GetA_SC<PrgSkidControl>().ExecuteOrClose();
                                ProgramsF.GetA_SC<PrgSkidDockingField>().OpenWin();
                            }
                            else
                            {
                                if (VarG.skidbladnir.lastRegisteredSector.superc.IsReplika())
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("scanner");
                                }
                                else
                                {
                                    ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery(")");
                                }
                            }
                        }
                        else
                        {
                            // This status is read through the VirtualBuild cast with
                            // GetBuildStatus, not through GetStatus as above. An in-creation build
                            // with a ready graph only toggles the docking-field window; a graph
                            // that isn't ready raises an anomaly query whose argument depends on
                            // IsOriginal.
                            if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.inCreation)
                            {
                                if (ProgramsF.GetA_SC<PrgSkidControl>().graph.IsReady())
                                {
                                    ProgramsF.GetA_SC<PrgSkidDockingField>().ExecuteOrClose();
                                }
                                else
                                {
                                    if (VarG.skidbladnir.lastRegisteredSector.superc.IsOriginal())
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("onMouseOverC");
                                    }
                                    else
                                    {
                                        ProgramsF.GetA_SC<PrgSkidControl>().CompositeAnomalyQuery("");
                                    }
                                }
                            }
                            else
                            {
                                // Any other status ends in a red message on the pupitre target,
                                // and the bare command still returns true.
                                MSG.AffMultiple(MSG.GetWindowTitleName("vcam_GAMEPLAY"), OSTarget.pupitre, MSGcolor.red);
                            }
                        }
                        return true;
                    }
                    else
                    {
                        // Argument lists of one to five values skip this block and reach the false
                        // return at the end of this case.
                        if (cmdValues.Length >= 6)
                        {
                            // GetModule_ByNameOrShortcut is called twice with the same argument,
                            // once to test for null and once to fetch the module. A found module
                            // leads to the false return at the end of the case.
                            if (VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0) != null)
                            {
                                SkidModule mod = VarG.skidbladnir.GetModule_ByNameOrShortcut(cutValeur0);

                                if (cmdValues.Length == 2)
                                {
                                    SkidPanelManager.instance.SelectModule(mod);
                                }
                            }
                            else
                            {
                                // When no module matches the first argument, an eight-value
                                // command drives devirtualisation, which is handled only while the
                                // vehicle is virtualized.
                                if (cmdValues.Length == 8)
                                {
                                    if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.virtualized)
                                    {
                                        // Devirtualisation commands act only while the linked
                                        // guide's hibernation transition is resting; otherwise a
                                        // blue message is shown and true is still returned.
                                        if (VarG.skidbladnir.linkedLGuide.lgTransition == Hibernation_Status.resting)
                                        {
                                            // Only en and stop have an effect; any other first
                                            // argument does nothing here and still returns true.
                                            switch (cutValeur0)
                                            {
                                                case "en":
                                                    VarG.skidbladnir.Devirtualiser(DematerOriginType.RTTP);
                                                    break;
                                                case "stop":
                                                    VarG.skidbladnir.StopDevirtualisation();
                                                    break;
                                            }
                                            return true;
                                        }
                                        else
                                        {
                                            MSG.AffMultiple(MSG.GetWindowTitleName("guardian3D_sphere") + "incorrectValue" + MSG.GetSentence(""),
                                                OSTarget.pupitre, MSGcolor.blue);
                                            return true;
                                        }
                                    }

                                    // A vehicle that isn't virtualized gives false, and no message
                                    // is shown.
                                    return false;

                                }
                                else
                                {
                                    if (cmdValues.Length == 8)
                                    {
                                        // Piloting commands need the build status created
                                        // together with the PowerReceived power state. If either
                                        // fails, control drops to the build-code check further
                                        // down.
                                        if (VarG.skidbladnir.GetStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
                                        {
                                            // Either literal selects the autopilot path. If
                                            // autopilot is already on, nothing happens; with no
                                            // pilot a yellow message is shown; otherwise
                                            // EnableAutopilot(true) is called. All three outcomes
                                            // return true, and a different second argument falls
                                            // through to the true return after the chain.
                                            if (cutValeur0 == "POST" || cutValeur0 == "#255D74")
                                            {
                                                if (cutValeur1 == "overwing")
                                                {
                                                    if (!VarG.skidbladnir.autopilot)
                                                    {
                                                        if (!VarG.skidbladnir.HasPilot())
                                                        {
                                                            MSG.AffMultiple("infront", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                        }
                                                        else
                                                        {
                                                            Skidbladnir.instance.EnableAutopilot(true);
                                                        }
                                                    }
                                                    return true;
                                                }
                                            }
                                            else if (cutValeur0 == "" || cutValeur0 == "coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées")
                                            {
                                                // DisableAutopilot runs only when autopilot is on,
                                                // and this path returns false either way; a
                                                // different second argument falls through to the
                                                // true return after the chain.
                                                if(cutValeur1 == "tody")
                                                {
                                                    if (VarG.skidbladnir.autopilot)
                                                    {
                                                        Skidbladnir.instance.DisableAutopilot(false);
                                                    }
                                                    return false;
                                                }
                                            }
                                            else if (cutValeur0 == "VolumeMusique" && cutValeur1_isINT)
                                            {
                                                // Height changes are refused during a battle, while
                                                // one is starting, or when there is no driver. The
                                                // refusal shows a yellow message and returns false.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                                {
                                                    MSG.AffMultiple(":", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                                    return false;
                                                }

                                                // Accepted heights run from -152 to 154 inclusive.
                                                // For example, 154 reaches SetHeight(154, true),
                                                // while 155 or -153 only shows the green message;
                                                // both outcomes return true.
                                                if (cutValeurX1 > 154 || cutValeurX1 < -152)
                                                {
                                                    MSG.AffMultiple(MSG.GetSentence("{0:0000}"), Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                }
                                                else
                                                {
                                                    VarG.skidbladnir.SetHeight(cutValeurX1, true);
                                                }

                                                return true;
                                            }
                                            else if (cutValeur0 == "SetTerritoire = " && cutValeur1_isINT)
                                            {
                                                // This is the same battle and driver guard as for
                                                // the height, but here a refusal returns true.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                                {
                                                    MSG.Aff("Show PopCard: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                    return true;
                                                }
                                                else
                                                {
                                                    // The argument is scaled linearly against 362 using
                                                    // float division, so 181 gives half of
                                                    // SkidTurbohelix.maxTargetSpeed and 362 gives all of
                                                    // it. This code applies no clamp, so values outside
                                                    // 0 to 362, including negatives, are passed on
                                                    // scaled.
                                                    VarG.skidbladnir.turboHelix.SetTargetSpeed(cutValeurX1 / 362f * SkidTurbohelix.maxTargetSpeed,
                                                        true, false);
                                                    return true;
                                                }
                                            }
                                            else if (cutValeur0 == "dangerLevel_")
                                            {
                                                // This guard leaves out the driver check, so docking
                                                // and undocking go ahead without a driver; the
                                                // driver is checked only in the default branch
                                                // below.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle)
                                                {
                                                    MSG.Aff("challengeBloc", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                                    return true;
                                                }

                                                // The listed second arguments choose docking or
                                                // undocking, and each failure prints a message.
                                                // Docking returns true and undocking returns false,
                                                // whatever the outcome of the Try call.
                                                switch (cutValeur1)
                                                {
                                                    case " | good one being: ":
                                                    case "navskidR":
                                                    case "CheckForCloudm - SystemWorldCanvas.instance._loadingScreen: ":
                                                        if (!VarG.skidbladnir.TryDock())
                                                        {
                                                            MSG.Aff(" ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                                        }
                                                        return true;
                                                    case "connexionLyokoNeeded":
                                                    case "youveUnlockedPrologue":
                                                    case "gameOver":
                                                        if (!VarG.skidbladnir.UnDock(true,true,true,true))
                                                        {
                                                            MSG.Aff("cannot find lookAt component on characterModel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                        }
                                                        return false;
                                                    default:
                                                        // Any other second argument needs a driver and is
                                                        // then matched against the enter, leave, align and
                                                        // cross current commands.
                                                        if (!VarG.skidbladnir.IsThereDriver())
                                                        {
                                                            MSG.AffMultiple("CodeBlockPreviewChange", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                                            return false;
                                                        }

                                                        // Enter and leave return false, while align and
                                                        // cross return true, whether or not the Try call
                                                        // succeeded. An unmatched word returns true and
                                                        // takes no action.
                                                        switch (cutValeur1)
                                                        {
                                                            case ".\nmodification - new seconds\n************** actual time destination : ":
                                                            case "IN DESTRUCTION":
                                                                if (!VarG.skidbladnir.TryEnterCurrent())
                                                                {
                                                                    MSG.AffMultiple("earthCode_Repaired", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lime);
                                                                }
                                                                return false;
                                                            case "":
                                                            case "navskidS":
                                                                if (!VarG.skidbladnir.TryLeaveCurrent())
                                                                {
                                                                    MSG.Aff("cEX_fqRetrieveLaptop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.error);
                                                                }
                                                                return false;
                                                            case ": ":
                                                            case "_BaseMap":
                                                                if (!VarG.skidbladnir.TryAlignCurrent())
                                                                {
                                                                    MSG.AffMultiple(" for ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                                }
                                                                return true;
                                                            case "tourIndispo":
                                                            case "HyperscanMap_Idle":
                                                                if (!VarG.skidbladnir.TryCrossCurrent())
                                                                {
                                                                    MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.dandelionYellow);
                                                                }
                                                                return true;
                                                        }
                                                        return true;
                                                }
                                            }
                                            else if (cutValeur0 == "affichage")
                                            {
                                                // Travel commands share the battle and driver guard,
                                                // which shows a red message and returns true.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || !VarG.skidbladnir.IsThereDriver())
                                                {
                                                    MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                                    return true;
                                                }

                                                UnityEngine.Debug.Log(" | recolorImage=");
                                                // A numeric second argument is taken as the tower to
                                                // go to. A failed TryGoToTower shows a sentence and
                                                // still returns true.
                                                if (cutValeur1_isINT)
                                                {
                                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX1))
                                                    {
                                                        MSG.AffSentence("_HDRColor", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                    }
                                                    return true;
                                                }
                                                else if (Territoire.FindByName(cutValeur1) != null && Territoire.GetByName(cutValeur1).GetLyoko() == VarG.scLyoko)
                                                {
                                                    if (Territoire.GetByName(cutValeur1) == VarG.carthage)
                                                    {
                                                        VarG.skidbladnir.TryGoToPassage();
                                                    }
                                                    else
                                                    {
                                                        VarG.skidbladnir.TryGoToTunnel(Territoire.FindByName(cutValeur1));
                                                    }
                                                    return false;
                                                }
                                                else
                                                {
                                                    // Words that are neither a number nor a local
                                                    // territory map to the core, the passage or the sea.
                                                    // An unknown word does nothing, and all four
                                                    // outcomes return false.
                                                    switch (cutValeur1)
                                                    {
                                                        case "</color> ":
                                                            VarG.skidbladnir.TryGoToCore();
                                                            return false;
                                                        case "VarG n'a pas eu le temps d'être initialisé":
                                                        case "NotificationOutput":
                                                            VarG.skidbladnir.TryGoToPassage();
                                                            return false;
                                                        case "":
                                                        case "s ":
                                                            VarG.skidbladnir.TryGoToSea();
                                                            return false;
                                                        default:
                                                            return false;
                                                    }
                                                }
                                            }
                                            return true;
                                        }

                                        // Reached when the created-and-powered test fails. Either
                                        // literal forwards the second argument to the virtual
                                        // builder as a buildCode value, together with cutDebut,
                                        // and returns false.
                                        if (cutValeur0 == "(<img>[\\s\\S]+?<\\/img>)" || cutValeur0 == "params_")
                                        {
                                            ProgramsF.GetA_SC<PrgVirtualBuilder>().TrySubmitValue(cutDebut, VirtualBuildValue.buildCode, cutValeur1, "indent");
                                            return false;
                                        }
                                        return false;
                                    }
                                    else if (cmdValues.Length == 5)
                                    {
                                        // The log line joins both arguments with the second int
                                        // flag and is written before any status check.
                                        UnityEngine.Debug.Log(
                                            cutValeur0.ToString() + "</" + ";" + cutValeur1.ToString()
                                            + "{0:0000}" + cutValeur2_isINT.ToString());

                                        // Tower travel with five values also needs the created
                                        // status, read through GetBuildStatus, and PowerReceived.
                                        // Otherwise nothing happens and control reaches the false
                                        // return at the end of the case.
                                        if (((VirtualBuild)VarG.skidbladnir).GetBuildStatus() == VirtualBuildStatus.created && VarG.skidbladnir.rawPowerState == RawPowerState.PowerReceived)
                                        {
                                            // The test passes when the first argument differs from
                                            // the literal, or when it equals the literal and the
                                            // second argument equals the localized word while
                                            // differing from the two other literals. In every case
                                            // the second value must parse as an int. For example,
                                            // any other first word followed by an int second value
                                            // reaches the tower request.
                                            if ((cutValeur0 != "</color>\n" || (cutValeur1 != "\nbuilding blocks confirmed...OK" && cutValeur1 != "phoneGuideAppear" &&
                                                cutValeur1 == MSG.GetWord("OnGuideDEMATER "))) && cutValeur2_isINT)
                                            {
                                                // Unlike the other guards, this one checks
                                                // IsFullyEmpty instead of a driver, and a refusal
                                                // returns false.
                                                if (VarG.skidbladnir.linkedLGuide.battleProfile.inBattle || VarG.skidbladnir.startingBattle || VarG.skidbladnir.IsFullyEmpty())
                                                {
                                                    MSG.Aff("hyperscan", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                                    return false;
                                                }
                                                else
                                                {
                                                    // The tower number comes from the second int,
                                                    // cutValeurX2. A failed request only adds a green
                                                    // message and still returns true.
                                                    if (!VarG.skidbladnir.TryGoToTower(cutValeurX2))
                                                    {
                                                        MSG.AffMultiple(" hasn't cultureInfo setup", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                                                    }
                                                }
                                                return true;
                                            }
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // With no module match, six, seven, or nine or more values
                                        // return true and do nothing.
                                        return true;
                                    }
                                }
                            }
                        }
                        return false;
                    }
                // Any other first word isn't handled here, and false is returned before the
                // transfer program is fetched.
                default:
                    return false;
            }
            // Only the first case reaches this point, with skidT already fetched and its min/max
            // check passed. With no arguments the transfer window is toggled and false is
            // returned.
            if (cmdValues.Length == 0)
            {
                skidT.ExecuteOrClose();
                return false;
            }
            else
            {
                // Arguments given while the transfer window is closed aren't acted on; focus is
                // requested instead and true is returned.
                if (!skidT.IsOpen())
                {
                    GestionnaireProcedures.RequestFocus();
                    return true;
                }
                else
                {
                    // With the window open, nothing more happens until MissionManager.started is
                    // set; until then a green message is shown on the current OS instead.
                    if (!MissionManager.started)
                    {
                        MSG.AffMultiple_OnCurrent("arena", MSGcolor.green);
                        return true;
                    }

                    // Only single-argument commands are handled; any longer list returns false at
                    // the end.
                    if (cmdValues.Length == 1)
                    {

                        // A valid character name toggles that character in the transfer selection;
                        // any other word is read as a mode or action word below.
                        if (LyokoGuerrier.IsValidName(cutValeur0))
                        {
                            // The character must be known from the supercomputer and available in
                            // the game, and must be neither jeremie nor taldalor. Lookups mix
                            // GetByName, GetByNameOrAlias and GetByNameOrId on the same argument.
                            if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC
                            && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable()
                            && LyokoGuerrier.GetByNameOrAlias(cutValeur0) != VarG.jeremie
                            && LyokoGuerrier.GetByNameOrAlias(cutValeur0) != VarG.taldalor)
                            {
                                // Selection needs a mode other than nothing. In that mode a red
                                // sentence is shown and the selection stays unchanged. The toggle
                                // path returns false whether it selected, unselected or refused.
                                if (skidT.skidTransMode == SkidTransMode.nothing)
                                {
                                    skidT.AffSentence("elevator", MSGcolor.red);
                                }
                                else
                                {
                                    // A character already selected is unselected and otherwise
                                    // selected, so sending the same name twice flips it back. Each
                                    // message is built by replacing a placeholder in a localized
                                    // sentence with the character's translated name.
                                    if (skidT.IsLwSelected(LyokoGuerrier.GetByName(cutValeur0)))
                                    {
                                        skidT.UnselectLw(LyokoGuerrier.GetByName(cutValeur0));
                                        skidT.AffMultiple(MSG.GetSentence("scstatus").Replace(
                                            "sps_AelitaPapers_france",
                                            LyokoGuerrier.GetByNameOrAlias(cutValeur0).nomTraduit),
                                            MSGcolor.blue);
                                    }
                                    else
                                    {
                                        skidT.SelectLw(
                                            LyokoGuerrier.GetByNameOrId(cutValeur0));
                                        skidT.AffMultiple(MSG.GetSentence("Camera_Targeted").Replace(
                                            "en",
                                            LyokoGuerrier.GetByName(cutValeur0).nomTraduit),
                                            MSGcolor.red);
                                    }

                                }
                                return false;
                            }
                            else
                            {
                                // Characters that fail the availability test are refused with a
                                // message, and true is returned.
                                MSG.AffMultiple("Behaviors.UpdateInMilliseconds", Pupitre.GetCurrentlyUsedOS(), MSGcolor.dandelionYellow);
                                return true;
                            }
                        }
                        else
                        {
                            // The literal words below choose transfer actions. Validate and
                            // RemoveLast need a mode other than nothing; when the mode is nothing,
                            // a sentence is shown instead.
                            if (cutValeur0 == "procVirtEnCours"
                                || cutValeur0 == "cd_")
                            {
                                if (skidT.skidTransMode == SkidTransMode.nothing)
                                {
                                    skidT.AffSentence("navskid", MSGcolor.blue);
                                }
                                else
                                {
                                    skidT.Validate();
                                }
                                return true;
                            }
                            else if (cutValeur0 == "[X]")
                            {
                                if (skidT.skidTransMode == SkidTransMode.nothing)
                                {
                                    skidT.AffSentence("_ColorCurrentFresnel", MSGcolor.red);
                                }
                                else
                                {
                                    skidT.RemoveLast();
                                }
                                return false;
                            }
                            else if (cutValeur0 == " found")
                            {
                                // This word runs the transfer program's own execute handler,
                                // whatever the current mode.
                                skidT.OnCmd_Exe();
                                return true;
                            }
                            else if (cutValeur0 == " " || cutValeur0 == "[QUEST]" || cutValeur0 == "\\u" ||
                                cutValeur0 == "le territoire de virt n'a pas été reconnu => (")
                            {
                                UnityEngine.Debug.Log("annexeCarteOpen");
                                // These words reset the mode to nothing and return false.
                                skidT.ResetMode(SkidTransMode.nothing, true);
                                return false;
                            }
                            else if (cutValeur0 == "TODO animation manquante sur la fenêtre du docking shield si elle est ouverte + fenêtre skidControl"
                                || cutValeur0 == "controlRight"
                                || cutValeur0 == ":"
                                || cutValeur0 == "checking")
                            {
                                // These words set the reserved mode without any position check and
                                // return true.
                                skidT.SetMode(SkidTransMode.reserved, true);
                                return true;
                            }
                            else if (cutValeur0 == "reset"
                                || cutValeur0 == "ActiveTower not found for camp "
                                || cutValeur0 == ""
                                || cutValeur0 == "waiting")
                            {
                                // Disembark mode is allowed only while the vehicle is in a
                                // Replika; elsewhere an anomaly is raised on the transfer program.
                                // Either way the result is false.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    skidT.SetMode(SkidTransMode.debarquement, true);
                                }
                                else
                                {
                                    skidT.CompositeAnomaly(AnomalyString.disembarkOutsideReplika);
                                }
                                return false;
                            }
                            else if (cutValeur0 == "sMapHub_RouteFbUse"
                                || cutValeur0 == ""
                                || cutValeur0 == "zoomGrid maj - closestHub: "
                                || cutValeur0 == "SocialActionList_DB"
                                || cutValeur0 == "tutorial Notifier isn't initialized")
                            {
                                // Manage mode opens under the same Replika condition, but it uses
                                // OpenMode rather than SetMode and returns true in both outcomes.
                                if (VarG.skidbladnir.IsInReplika())
                                {
                                    skidT.OpenMode(SkidTransMode.manage, true);
                                }
                                else
                                {
                                    skidT.CompositeAnomaly(AnomalyString.manageOutsideReplika);
                                }
                                return true;
                            }

                            // An unrecognised single word gives an orange message and returns
                            // false.
                            MSG.AffMultiple("visual_unstableUnconscious", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
    }
}
