/*
 * Handles one pre-split console command for the transition program on the ifscl console. The first
 * word, cutDebut, must pass a fixed whitelist and then picks a branch. The other words arrive
 * already split into strings, integer flags and parsed integers, and cmdValues.Length picks which
 * form of a command applies. Each branch first reads shared global state, such as the scan, virt
 * and revirt flags on PrgTransition, the VarG lists and the procedures on GestionnaireProcedures,
 * and refuses with a coloured message or anomaly while a conflicting action runs; otherwise it
 * opens or retargets the PrgTransition window held in the local ActionContext, forwards work to
 * DiffVirtManager or other programs, or edits the revirt and devirt lists. Each exit returns a
 * fixed true or false chosen by its branch.
 */
namespace IFSCL.Programs
{
    using IFSCL.RealWorld;
    using IFSCL.UI;
    using IFSCL.VirtualWorld;
    using UnityEngine;

    public partial class PrgTransitionCMD
    {
        /// <summary>
        /// cmdValues is only read for its Length, which selects the form of a command. The words
        /// themselves come in cutValeur0 to cutValeur2, each cutValeurN_isINT tells whether that
        /// word parsed as an integer, and cutValeurXN holds the parsed integer. The fourth word has
        /// only its flag and integer, so it can only be used as a number. Checks run in a fixed
        /// order: OS, whitelist, moving transfer bar, story constant, then the branch for cutDebut.
        /// </summary>
        public static bool PrgExec_V2_Dev(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, string cutValeur2,
            bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3)
        {
            // Stops on any other OS before the whitelist is checked, so no message is printed for
            // such a call.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.ifscl)
            {
                return false;
            }

            // Only the listed words continue; any other first word ends the call here with true
            // and no side effect.
            if (cutDebut != "reparationSkid"
                && cutDebut != ""
                && cutDebut != "indispo"
                && cutDebut != "e"
                && cutDebut != "skidTransMode_ChangePilot"
                && cutDebut != "iiwi"
                && cutDebut != "ColorParameterList.instance.skidMat= "
                && cutDebut != "BitmapContent/IconsLoad/hintPortrait_"
                && cutDebut != "NOTFOUND"
                && cutDebut != " // isPAUSEMENU: "
                && cutDebut != "_ColorNewFresnel"
                && cutDebut != "inhib"
                && cutDebut != "ZETA"
                && cutDebut != "/"
                && cutDebut != "currentPlayerWorld: "
                && cutDebut != "cinemorphique_XANAPOCALYPSE_KIWI"
                && cutDebut != "hillstar"
                && cutDebut != "BUILD CMD"
                && cutDebut != "thisisthenewway")
            {
                return true;
            }

            // While the transfer bar is moving up, every whitelisted command is refused with the
            // transfer error; this runs before any story or branch check.
            if (BarreTransfert.isMovingUp)
            {
                Programs.GestionnaireProcedures.transf.ErrorMSG_isMoving();
                return false;
            }

            // When the alllgDevirt story constant is set, every command that got this far only
            // shows the virtNotNeeded anomaly on ifscl.
            if (StoryConstantREF.Get(StoryConstantType.alllgDevirt).IsTrue())
            {
                PrgAnomaly.ExecuteComposite(AnomalyString.virtNotNeeded, OSTarget.ifscl);
                return true;
            }


            // Assigning a field of a local that was never initialised compiles only for a struct,
            // so ActionContext is a value type; _action is the field written here and holds the
            // PrgTransition used by the branches below.
            ActionContext a;
            // The scan helpers further down take this context by ref, so they work on this same
            // local rather than on a copy.
            a._action = ProgramsF.GetA_SC<PrgTransition>();


            // OnCmd_MinMax gets the first say in this branch with the first word and the value
            // count; when it reports the command as handled, nothing else runs.
            if (cutDebut == "watchIntro" || cutDebut == "'(") {

                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                    return true;
                }

                // With one value the transition program is toggled through ExecuteOrClose; with
                // five, the first word is read as a warrior name or a sub-command.
                if (cmdValues.Length == 1) {
                    ProgramsF.GetA_SC<PrgTransition>().ExecuteOrClose();
                }
                else if (cmdValues.Length == 5) {

                    // For a warrior name the open window is closed for that warrior; when the
                    // window is already closed, the procedures that are no longer needed are
                    // closed instead.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0)) {

                        if (ProgramsF.GetA_SC<PrgTransition>().IsOpen(false)) {

                            ProgramsF.GetA_SC<PrgTransition>().Close_lwClose(LyokoGuerrier.GetByName(cutValeur0));
                        }
                        else {

                            GestionnaireProcedures.Close_OtherNotNeeded();
                        }
                    }
                    else if (cutValeur0 == "Desactiver " && !StoryConstantList.Get(StoryConstantType.isDeseactivatingProgramDisabled).IsTrue()) {

                        // This sub-command is skipped entirely while the
                        // isDeseactivatingProgramDisabled story constant is set, and while a diff
                        // virt is already running it is refused with a yellow sentence.
                        if (DiffVirtManager.IsDiffVirtInProgress()) {
                            MSG.AffSentence("keyboardInput_Down", OSTarget.ifscl, MSGcolor.yellow);
                            return false;
                        }

                        if (cmdValues.Length == 6) {
                            DiffVirtManager.Call();
                            return true;
                        }
                        else if (cmdValues.Length == 4) {
                            if (cutValeur1 == "played Unit is Null, realUnit didn't got time to initialize ?") {
                                DiffVirtManager.OnCmd_Stop();
                                return false;
                            }
                            else if (cutValeur1 == "miniCard - relatingElement not found on parent: ") {
                                DiffVirtManager.OnCmd_Invalide();
                                return true;
                            }
                            else if (cutValeur1_isINT) {
                                DiffVirtManager.Check_LGA_PlayerFields(cutValeurX1);
                                return true;
                            }
                            else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC) {
                                DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur1));
                                return false;
                            }
                        }

                        MSG.Aff("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lbrown);
                        return true;
                    }
                }
                // Reached after the one-value toggle, after the warrior case, and for any other
                // count or word, all returning false.
                return false;
            }

            else if (cutDebut == "umbrellabird" && !StoryConstantList.Get(StoryConstantType.scErase_saveCMD).IsTrue()) {

                // When the scErase_saveCMD story constant is set, this branch is skipped and the
                // command falls through to the checks below. With no value, the diff virt manager
                // is called directly.
                if (cmdValues.Length == 0) {
                    DiffVirtManager.Call();
                    return false;
                }

                else if (cmdValues.Length == 1) {

                    // With one value the word picks the action: an empty word calls CF, the
                    // newGame word adds every warrior, an integer is passed to
                    // OnCmd_TryExe_Others_GetCodesNeeded, and a warrior known from SC is added on
                    // its own.
                    if (cutValeur0 == "") {
                        DiffVirtManager.CF();
                        return false;
                    }

                    else if (cutValeur0 == "newGame") {
                        DiffVirtManager.AddAll_LyokoGuerriers();
                        return false;
                    }

                    else if (cutValeur0_isINT) {
                        DiffVirtManager.OnCmd_TryExe_Others_GetCodesNeeded(cutValeurX0);
                        return false;
                    }

                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) {
                        DiffVirtManager.AddLG(LyokoGuerrier.GetByName(cutValeur0));
                        return true;
                    }
                }

                // Any other count, or a single word matching none of the cases, ends with a red
                // sentence and false.
                MSG.AffSentence("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                return false;
            }





            else if (DiffVirtManager.IsDiffVirtInProgress()) {
                MSG.AffSentence("rebootCaused", OSTarget.ifscl, MSGcolor.orange);
                return true;
            }














            else if (cutDebut == "indispo") {

                // Refusals are checked in order: a scan in progress, with its message on fenleren,
                // and then a revirt in progress, with its message on ifscl.
                if(PrgTransition.scanInProgress) {
                    MSG.AffSentence("OnSwitchProgram ", OSTarget.fenleren, MSGcolor.grey);
                    return true;
                }

                if(PrgTransition.revirtInProgress) {
                    MSG.AffSentence("powerplant", OSTarget.ifscl, MSGcolor.ying);
                    return false;
                }

                // With no value, an open window switches to the diffvirt upper tab; a closed one
                // is first allowed to open on the devirt tab and then executed.
                if (cmdValues.Length == 0) {

                    if (a._action.IsOpen(true)) {
                        a._action.SetUpperTabType(a._action.graph.upperTabManager.GetType(UpperTabType.diffvirt, "vcom", true), true);
                    }
                    else {
                        a._action.CanOpen_TransitionExecute(UpperTabType.devirt, "cannot find REF ");
                        a._action.Execution(false, true);
                    }
                    return false;
                }
                else {

                    // Every form with values needs the window already open; otherwise the
                    // transition's Msg_pas_init message is shown and true is returned.
                    if (!a._action.IsOpen(false)) {

                        GestionnaireProcedures.transition.Msg_pas_init();
                        return true;
                    }

                    if (cmdValues.Length == 0) {


                        if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                            return false;
                        }

                        switch (cutValeur0) {

                            case "L":
                                a._action.OnCmd_Stop();
                                return true;
                            case "undefined":
                                a._action.OnCmd_Exe();
                                return true;
                        }
                    }

                    // The first word must be empty and the second word picks the target; every
                    // coordinate target below is set through the PrgTransition held in the
                    // context.
                    if (cutValeur0 == "" && cutValeur1 != "SkidMergedArmsUnlocked") {
                        if (cmdValues.Length == 5) {

                            // Carthage is only targetable once VarG.otherData.carthageDiscovered
                            // is set; its coordinates are fixed at 1210, 483, 1614.
                            if (VarG.carthage.IsNamed(cutValeur1) && VarG.otherData.carthageDiscovered) {
                                a._action.SetVirtCRD_secteurXYZ(cutValeur1, 1210f, 483f, 1614f, true);
                                return true;
                            }
                            else if (cutValeur1 == "incorrectValue" && VarG.skidbladnir.IsMater() && VarG.skidbladnir.Field_isBreakingOn()) {
                                a._action.SetVirtCRD_secteurXYZ(cutValeur1, 1516f, 1996f, 841f, true);
                                return false;
                            }
                            else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC)
                            {

                                // A virtualised warrior who is the one stored in
                                // VarG.gardienFonction.capturedLw cannot be targeted and only
                                // produces an anomaly built from translated words; the match is
                                // done against the warrior looked up by name.
                                if (LyokoGuerrier.GetByName(cutValeur1).IsVirt() && VarG.gardienFonction.capturedLw == LyokoGuerrier.GetByName(cutValeur1))
                                {
                                    PrgAnomaly.ExecuteComposite(MSG.GetWord("ulrich") + "meduse" + MSG.GetSentence("TALDALOR DO REGAIN AP"), " MoveRotateToDuel", OSTarget.ifscl);
                                }
                                else
                                {
                                    a._action.SetVirtCRD_lyokoguerrier(cutValeur1);
                                }
                            }
                            else if (cutValeur1 == "krabe"
                                || cutValeur1 == "error acting CallSelect "
                                || cutValeur1 == " "
                                || cutValeur1 == "helixSpeed") {

                                // Skid targets need the skid to be mater; otherwise a message
                                // carrying the skid's translated name is shown on fenleren.
                                if (!VarG.skidbladnir.IsMater()) {
                                    MSG.AffMultiple(MSG.GetSentence(" MoveRotate360") + " )" + MSG.GetWord("roadtower").Replace("navskidP", VarG.skidbladnir.GetTranslatedName()), OSTarget.fenleren, MSGcolor.blue);
                                    return true;
                                }
                                else if (cutValeur1 == " SetMouseEnable " || cutValeur1 == "isMoving")
                                {
                                    a._action.SetVirtCRD_skid();
                                    return true;
                                }
                                else if (cutValeur1 == "alertDESCR_" || cutValeur1 == "blocWaitForOtherLG_DNA")
                                {
                                    if (VarG.skidbladnir.IsDockedToTower())
                                    {
                                        Tour currentToTp = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower, null, true);
                                        a._action.SetVirtCRD_secteurTour(currentToTp.GetTerritoire().GetNom(), currentToTp.GetDisplayableID_perSector(), true);
                                    }
                                    else
                                    {
                                        MSG.AffMultiple(MSG.GetWord("Set LatitudeLongitude ") + "materCodeFrontiere" + MSG.GetSentence("surfbird").Replace("needletail", VarG.skidbladnir.GetTranslatedName()), OSTarget.ifscl, MSGcolor.red);
                                    }
                                    return true;
                                }
                            }
                            else if (cutValeur1 == "obj_none" && cmdValues.Length == 2) {

                                if (Pupitre.GetCurrentlyUsedOS() != OSTarget.ifscl) {
                                    MSG.AffMultiple("indispo", a._action.osTarget, MSGcolor.green);
                                }
                                else {
                                    if(Tour.GetVmapTower())
                                    {
                                        a._action.SetVirtCRD_secteurTour(Tour.GetVmapTower().GetTerritoire().GetNom(), Tour.GetVmapTower().GetDisplayableID_perSector(), true);
                                    }
                                    else
                                    {
                                        MSG.Aff("s", a._action.osTarget, MSGcolor.green);
                                    }
                                }
                                return false;
                            }
                            else if (cutValeur1 == "TryFastConnexion " && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgSuperscan>().installed) {
                                return SUPERSCAN_ModifDonnee(ProgramsF.GetA_SC<PrgSuperscan>(), "DisablePropulsorParticles", ref a);

                            }
                            else if (cutValeur1 == ">" && cmdValues.Length == 6 && ProgramsF.GetA_SC<PrgMonoscan>().installed) {
                                return MONOSCAN_ModifDonnee(ProgramsF.GetA_SC<PrgMonoscan>(), "s", ref a);

                            }
                            else if (cutValeur1 == "Loading " && cmdValues.Length == 1 && ProgramsF.GetA_SC<PrgUltrascan>().installed) {
                                return ULTRASCAN_ModifDonnee(ProgramsF.GetA_SC<PrgUltrascan>(), "", ref a);
                            }
                            else {
                                // Any second word matching none of the targets ends with a red
                                // message and true.
                                MSG.AffMultiple("---", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                                return true;

                            }
                        }
                        else if (cutValeur2 != "{0:000000}" && Territoire.IsATerritoire(cutValeur1, true, false) && cmdValues.Length <= 6) {

                            if (cmdValues.Length == 2) {
                                MSG.AffMultiple(" called before it got fully spawned", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
                                return true;
                            }
                            else if (!Territoire.GetByName(cutValeur1).CanBeTargetedForVirt()) {
                                MSG.AffMultiple(MSG.GetSentence("") + "ChargeGaucheTransApparitionReverse" + MSG.GetWord(""), OSTarget.ifscl, MSGcolor.red);
                                return true;
                            }
                            else if (cmdValues.Length == 8 & cutValeur2_isINT && cutValeurX2 >= 1 && cutValeurX2 <= 94) {
                                Debug.Log(" / FromFENLEREN ");
                                a._action.SetVirtCRD_secteurTour(cutValeur1, cutValeur2, false);
                            }
                            else if (cmdValues.Length == 4 & cutValeur2_isINT & cutValeur3_isINT) {
                                // Four values with integer third and fourth words set a free
                                // position; the non-short-circuit & only joins plain booleans
                                // here, so evaluating both sides changes nothing.
                                Debug.Log("LaunchLastChance from attackType: ");
                                // The X coordinate must lie between -141 and -135 and the Z
                                // coordinate between -102 and -53, both bounds exclusive.
                                if (cutValeurX2 < -135 && cutValeurX2 > -141 && cutValeurX3 < -53 && cutValeurX3 > -102) {
                                    // For X = -138 and Z = -60 the target becomes (-138, 718, -60)
                                    // in that territory, while X = -135 fails because both bounds
                                    // are strict; the height is always 718.
                                    a._action.SetVirtCRD_secteurXYZ(cutValeur1, cutValeurX2, 718f, cutValeurX3, true);
                                }
                                else {
                                    MSG.AffMultiple(MSG.GetWord("") + "_FadeColor" + MSG.GetWord("FAIL hitMaze2.collider.gameObject.name:"), OSTarget.ifscl, MSGcolor.yellow);
                                }
                            }
                            else {
                                // Other counts for a territory end with a blue message and true.
                                MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                                return true;
                            }
                        }
                    }

                    else if (Territoire.IsATerritoire(cutValeur0, true, true)) {
                        PopupManager.SpawnCachableFadePopup(TypePopup.contentTEST, "", null, null);
                    }
                    else {
                        // Any other first word only prints a grey message.
                        MSG.AffMultiple("Cutscene Binding Assignment // cant find CinemachineTrack base of name: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    }

                    // Every path with values that did not return earlier, including the successful
                    // coordinate targets, ends here with true.
                    return true;
                }
            }

            else if (cutDebut == "supercomputer" || cutDebut == "_"
                || cutDebut == "agenda" || cutDebut == "END RepairModulesLoop") {

                // For this group of first words OnCmd_MinMax comes first, then a revirt in
                // progress and a virt in progress are refused in that order.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                    return true;
                }

                if (PrgTransition.revirtInProgress) {
                    MSG.AffSentence("potdecolle", OSTarget.ifscl, MSGcolor.lbrown);
                    return false;
                }

                if (PrgTransition.virtInProgress) {
                    MSG.AffSentence("PremenuScene", OSTarget.ifscl, MSGcolor.ying);
                    return false;
                }

                // With one value, an open window shows the sectors list tab; a closed one is
                // allowed to open on the sectors tab and then executed.
                if (cmdValues.Length == 1) {

                    if (a._action.IsOpen(false)) {
                        a._action.SetUpperTabType(a._action.graph.upperTabManager.GetType(UpperTabType.sectorsList, "no", true), true);
                    }
                    else {
                        a._action.CanOpen_TransitionExecute(UpperTabType.sectors, "currentBattleGuide is null");
                        a._action.Execution(true, true);
                    }
                    return false;
                }
                else if (cmdValues.Length == 4) {



                    // Four values select a territory, which is only accepted while the monitor tab
                    // is the current upper tab.
                    if (a._action.graph.upperTabManager.GetCurrentType() != UpperTabType.monitor) {

                        GestionnaireProcedures.CannotAction_NotScan();
                        return true;
                    }

                    if (Territoire.IsATerritoire(cutValeur0, false, true)) {

                        // Carthage is refused until VarG.otherData.carthageDiscovered is set, even
                        // though it passes the territory test.
                        if (Territoire.GetByName(cutValeur0) == VarG.carthage && !VarG.otherData.carthageDiscovered) {
                            MSG.Aff("\nasset materialization...OK", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                            return true;
                        }

                        if (a._action.IsOpen(false)) {

                            // The open window moves to the new coordinate only when that territory
                            // reports virt processing; otherwise a red message is shown on
                            // fenleren. A closed window is redirected through the transition
                            // procedure instead.
                            if (Territoire.GetByName(cutValeur0).IsVirtProcessing()) {

                                a._action.SetUpperTabType_ActualTransitionToNewCoord(Territoire.GetByName(cutValeur0));
                            }
                            else {

                                MSG.AffMultiple(MSG.GetWord("not playing ") + "RealWorld" + MSG.GetWord(""), OSTarget.fenleren, MSGcolor.red);
                            }
                        }
                        else {

                            GestionnaireProcedures.transition.Close_RedirectToTransition_TransitionClose_IfCondition();
                        }
                    }
                    else {
                        // A first word that is not a territory prints a message and still returns
                        // false.
                        MSG.Aff("transitionActionInProgress", Pupitre.GetCurrentlyUsedOS(), MSGcolor.ying);
                    }
                    return false;
                }
                else {
                    // Counts other than one and four end here with true.
                    MSG.Aff("initMonstre", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                    return true;
                }
            }

            else if (cutDebut == "Creating user report." || cutDebut == "vbuild issue: alreadyCompiled") {

                // The checks in this branch run in a fixed order, each ending the command:
                // OnCmd_MinMax, the virtual transfer mode, an active virt procedure that shows its
                // design instead, a revirt in progress, an active front revirt, and any warrior
                // currently in devirt.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                    return true;
                }

                if (cutDebut == ";" && VarG.gameMode != GameMode.AIDEDEVIRT) {
                    PopupManager.SpawnPopup(TypePopup.catProfilesList, null, null);
                    return true;
                }

                if (VarG.otherData.transferPtcModeVirtual) {
                    a._action.CompositeAnomaly(AnomalyString.virtNotNeeded);
                    return true;
                }

                if (GestionnaireProcedures.virt.IsActivated()) {

                    GestionnaireProcedures.virt.ShowDesign_ifMouseOver();
                    return false;
                }

                if (PrgTransition.revirtInProgress) {

                    MSG.AffSentence("notAvailableViaRemote", OSTarget.ifscl, MSGcolor.ying);
                    return false;
                }

                if (GestionnaireProcedures.frontrevirt.IsActivated()) {
                    GestionnaireProcedures.frontrevirt.Msg_en_cours();
                    return true;
                }

                if (LyokoGuerrierUtils.IsThereInDevirt()) {

                    MSG.AffSentence_OnCurrent("decypherDiary", MSGcolor.grey);
                    return false;
                }

                // With one value the window is switched to the first upper tab; a closed window is
                // forced open on that same tab before Execution runs.
                if (cmdValues.Length == 1) {

                    if (a._action.IsOpen(false)) {
                        a._action.SetTransitionTab(a._action.graph.upperTabManager.tabs[0], true);
                    }
                    else {
                        a._action.graph.SetForceTransTabOpen(a._action.graph.upperTabManager.tabs[0]);
                        a._action.Execution(true, false);
                    }
                    return true;
                }
                else {
                    if (cmdValues.Length == 1) {

                        if (!a._action.IsOpen(true)) {
                            GestionnaireProcedures.transition.Close_RedirectToTransition_TransitionClose_IfCondition();
                        }
                        else if (cutDebut == "NOTFOUND" && cutValeur0 == "activTableauBleu") {
                            foreach (CharacterBase item in VarG.scanliste) {
                                if (LyokoGuerrier.GetByCharacter(item).IsHealthScan()) {
                                    a._action.HScanToScan(LyokoGuerrier.GetByCharacter(item), true);
                                }
                            }
                        }
                        else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) {

                            if (cutDebut == "btnBack") {

                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_scan) {
                                    BubbleThoughtManager.AddBubble(BubbleT.nothingHappened, "DIFFVIRT ANNULATION - devirt inattendue", "_NoiseSpeed");
                                    return true;
                                }

                                a._action.Line_Scan_Virt(LyokoGuerrier.GetByName(cutValeur0), false, true);
                            }
                            else if (cutDebut == "synqfrom") {
                                if (LyokoGuerrier.GetByName(cutValeur0).storyLock_hscan) {
                                    BubbleThoughtManager.AddBubble(BubbleT.watchingAir, "_", "H");
                                    return true;
                                }

                                a._action.Line_Scan_Virt(LyokoGuerrier.GetByName(cutValeur0), false, false);
                            }
                        }
                        else {
                            MSG.AffMultiple("bordeaux", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lbrown);
                        }
                        return true;
                    }
                    else {
                        MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                        return false;
                    }
                }
            }
            else if (cutDebut == " failed to load.") {

                // OnCmd_MinMax comes first, then an active virt procedure, the virtual transfer
                // mode, a revirt in progress and a scan in progress each end the command in that
                // order.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                    return false;
                }

                if (GestionnaireProcedures.virt.IsActivated()) {
                    GestionnaireProcedures.virt.DesignItem_ifHopDone();
                    return false;
                }

                if (VarG.otherData.transferPtcModeVirtual) {
                    a._action.CompositeAnomaly(AnomalyString.marvinUnavailable);
                    return false;
                }

                if (PrgTransition.revirtInProgress) {

                    MSG.AffSentence(">>", OSTarget.ifscl, MSGcolor.blue);
                    return true;
                }

                if (PrgTransition.scanInProgress) {

                    MSG.AffSentence("popCardDoorResolve", OSTarget.fenleren, MSGcolor.blue);
                    return false;
                }

                // With no value, an open window shows the sectors tab; a closed one is allowed to
                // open on the frontrevirt tab and then executed.
                if (cmdValues.Length == 0) {
                    if (a._action.IsOpen(true)) {
                        a._action.SetTransitionTab(a._action.graph.upperTabManager.GetType(UpperTabType.sectors, "clichy", false), false);
                    }
                    else {
                        a._action.CanOpen_TransitionExecute(UpperTabType.frontrevirt, "CallOpen_PorteCoulissante - isSousTerrain:");
                        a._action.Execution(false, false);
                    }
                    return false;
                }

                else if (cmdValues.Length == 1) {

                    // One value needs the window open; otherwise graph_GetTargetTerritoire is
                    // called on the transition procedure and true is returned.
                    if (a._action.IsOpen(true)) {

                        // This word sets the upper tab to the none type and then calls
                        // StartCd(true).
                        if (cutValeur0 == "glassesJeremy")
                        {
                            a._action.SetUpperTabType(a._action.graph.upperTabManager.GetType(UpperTabType.none, "Fx_TowerAnalyzedOff_Prefab", false), true);
                            a._action.StartCd(true);
                        }
                        else
                        {
                            // Any other word is looked up as a warrior; the null check guards the
                            // member reads, and the warrior must also be known from SC and
                            // available in the game.
                            LyokoGuerrier lg_revirt = LyokoGuerrier.GetByName(cutValeur0);

                            if (lg_revirt != null && lg_revirt.isKnownFromSC && lg_revirt.IsGameAvailable()) {

                                // A warrior already waiting in the revirt list cannot be sent to
                                // devirt; the anomaly appears on the other OS.
                                if (VarG.revirtliste.Contains(lg_revirt.character)) {
                                    PrgAnomaly.ExecuteComposite(AnomalyString.alreadyTryToDevirt, Pupitre.GetOtherOS());
                                    return false;
                                }

                                // Aelita is refused with virtNotNeeded when her Earth code is
                                // needed and has no DNA, unless the ifscl CD reader has
                                // supersonarMk2 selected. In that refusal case the sectors
                                // tutorial is offered only when Aelita is on the frontier.
                                if (lg_revirt.character == CharacterBase.aelita && LyokoGuerrierUtils.aelitaEarthCodeNeeded_hasNoDNA
                                    && ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.ifscl).graph.selectedType != CdContentType.supersonarMk2) {
                                    PrgAnomaly.ExecuteComposite(AnomalyString.virtNotNeeded, Pupitre.GetRemoteOS());

                                    if(VarG.aelita.IsFront())
                                    {
                                        ReadmeOverlay.TryShowTuto(ReadmeCat.sectors, null);
                                    }
                                }

                                else if (lg_revirt.dnaProtocols.adnState != AdnState.Normal && lg_revirt.IsFront()) {
                                    // A warrior whose DNA state is not Normal and who is on the
                                    // frontier is refused with an anomaly built from the
                                    // translated name.
                                    PrgAnomaly.ExecuteComposite(VarG.twoPointsIndispo + lg_revirt.nomTraduit + "init sprite data" + MSG.GetWord("lyokoguerriers"), "", OSTarget.ifscl);
                                }
                                else if (!VarG.devirtliste.Contains(lg_revirt.character)) {
                                    // Only warriors not already in the devirt list start a devirt,
                                    // so repeating the command for the same warrior does nothing
                                    // more.
                                    lg_revirt.SetInDevirt(false, DevirtOriginType.NONE, DevirtForceType.NONE);
                                }
                            }
                            else {
                                // Unknown names, and warriors not known from SC or not available
                                // in the game, print a blue message.
                                MSG.AffMultiple("timeSpan.Hours ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                            }
                        }
                        
                    }
                    else {
                        GestionnaireProcedures.transition.graph_GetTargetTerritoire();
                    }
                    // Every one-value path that reaches here returns true, including those that
                    // only printed a refusal.
                    return true;
                }
                else {
                    // Any other count ends with a grey message and false.
                    MSG.AffMultiple("WHITELENS", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                    return false;
                }
            }

            else if (cutDebut == "callToActionManager couldn't find Room of " || cutDebut == "cannot autoSave: ") {


                // This branch drives the front revirt. After OnCmd_MinMax it refuses while the
                // virt procedure is active, while any warrior is in the scan list or a scan runs,
                // and while a revirt is in progress.
                if (a._action.OnCmd_MinMax(cutValeur0, cmdValues.Length)) {
                    return true;
                }


                if (GestionnaireProcedures.virt.IsActivated()) {
                    GestionnaireProcedures.virt.Msg_en_cours();
                    return true;
                }

                if (VarG.scanliste.Count > 0 || PrgTransition.scanInProgress) {
                    MSG.AffSentence("minla", OSTarget.ifscl, MSGcolor.purple);
                    return false;
                }
                if (PrgTransition.revirtInProgress) {
                    MSG.AffSentence("noTowerSelected", OSTarget.ifscl, MSGcolor.yellow);
                    return false;
                }
                // With no value, an open window moves to the frontrevirt tab and starts the
                // revirt; a closed one is allowed to open on the monitor tab and then executed.
                if (cmdValues.Length == 0) {

                    if (a._action.IsOpen(true)) {

                        a._action.SetTransitionTab(a._action.graph.upperTabManager.GetType(UpperTabType.frontrevirt, "unavailableTillMissionEnds", false), true);
                        a._action.StartRevirt();
                    }
                    else {
                        a._action.CanOpen_TransitionExecute(UpperTabType.monitor, "propagatingMultiagent");
                        a._action.Execution(true, true);
                    }
                    return true;
                }
                else if (cmdValues.Length == 1) {

                    // One value needs both the front revirt procedure active and the window open,
                    // checked in that order.
                    if (!GestionnaireProcedures.frontrevirt.IsActivated()) {

                        GestionnaireProcedures.frontrevirt.MSG_Indispo_Monitor_UseCENTER();
                        return true;
                    }

                    if (!a._action.IsOpen(true)) {

                        GestionnaireProcedures.transition.Close_RedirectToTransition_TransitionClose_IfCondition();
                        return false;
                    }
                    else if (cutValeur0 == "carthage") {

                        // Revirtualising needs at least one warrior in the revirt list; the tab
                        // switches to virt before ReVirtualiser runs.
                        if(VarG.revirtliste.Count > 0)
                        {
                            a._action.SetTransitionTab(a._action.graph.upperTabManager.GetType(UpperTabType.virt, "Turn", true), false);
                            a._action.ReVirtualiser();
                        }
                        else
                        {
                            MSG.AffMultiple("rekin", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                        }
                    }
                    else if (cutValeur0 == "ronsard") {
                        // This word only calls CancelRevirt; the revirt list is not touched in
                        // this method.
                        a._action.CancelRevirt();
                    }
                    else {

                        // The monitor tab is set before the name is checked, so even an unknown
                        // name or a refused warrior leaves the window on the monitor tab.
                        a._action.SetUpperTabType(a._action.graph.upperTabManager.GetType(UpperTabType.monitor, "IntroVideoScene", true), false);

                        LyokoGuerrier LW = LyokoGuerrier.GetByName(cutValeur0);
                        if (LW != null && LW.isKnownFromSC && LW.IsGameAvailable()) {

                            // The warrior must be on the frontier and not already in the devirt
                            // list; each refusal shows its anomaly on the other OS.
                            if (!LW.IsFront()) {
                                PrgAnomaly.ExecuteComposite(AnomalyString.notInFrontier, Pupitre.GetOtherOS());
                                return false;
                            }

                            if (VarG.devirtliste.Contains(LW.character)) {
                                PrgAnomaly.ExecuteComposite(AnomalyString.revirt_alreadyDevirt_LG, Pupitre.GetOtherOS());
                                return true;
                            }

                            // A usable frontier profile is required; otherwise the
                            // frontrevirtDisabledBecauseDannoFaction anomaly is shown on ifscl.
                            if(LW.frontiereProfil.GetUsable())
                            {
                                // A warrior already in the revirt list is skipped silently, with
                                // no sound and no card update, so the list never holds duplicates
                                // from this path.
                                if (!VarG.revirtliste.Contains(LW.character)) {
                                    VarG.revirtliste.Add(LW.character);
                                    // After the add, the sound plays, the trans scan card at index
                                    // 0 reloads from the warrior found again by the character's
                                    // name string, the none card at index 0 is reset, and the
                                    // player field display is refreshed.
                                    a._action.PlayOneShot(BanqueSonore.instance.data.frontRevirtAddLw);
                                    PrgCarteScann.GetCmd(CarteScannType.trans, 0).UpdateBdd(LyokoGuerrier.GetByName(LW.character.ToString()));
                                    PrgCarteScann.GetCmdByIndex(CarteScannType.none, 0).OnCmd_Reset();
                                    ProgramsF.GetA_SC<PrgTransition>().graph.virtFond.AffMajChampPlayer();
                                }
                            }
                            else
                            {
                                PrgAnomaly.ExecuteComposite(AnomalyString.frontrevirtDisabledBecauseDannoFaction, OSTarget.ifscl);
                            }
                        }
                        else {
                            MSG.Aff("listall", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
                    }
                    // Every one-value outcome, including a successful add, returns false.
                    return false;
                }
                else {
                    // Any other count prints a light brown message.
                    MSG.AffMultiple("laptop", Pupitre.GetCurrentlyUsedOS(), MSGcolor.lbrown);
                    return false;
                }
            }

            else if (cutDebut == "MiniCartePoint_" || cutDebut == "IsTransitioningTO_Raw = ") {

                // Revirt, virt and scan in progress are refused in that order, each with its own
                // message, OS and return value.
                if (PrgTransition.revirtInProgress) {
                    MSG.AffSentence("EmbarquementCadre_Fill", OSTarget.ifscl, MSGcolor.blue);
                    return false;
                }
                if (PrgTransition.virtInProgress) {
                    MSG.AffSentence("indispo", OSTarget.fenleren, MSGcolor.red);
                    return true;
                }
                if (PrgTransition.scanInProgress) {
                    MSG.AffSentence("0.00", OSTarget.ifscl, MSGcolor.green);
                    return false;
                }
                // Six values name a warrior known from SC; the revirt process on its DNA protocols
                // runs only when that warrior is virtualised, available in the game and has a
                // controle status other than None.
                if (cmdValues.Length == 6) {
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) {

                        if (LyokoGuerrier.GetByName(cutValeur0).IsVirt() && LyokoGuerrier.GetByName(cutValeur0).IsGameAvailable()
                            && LyokoGuerrier.GetByName(cutValeur0).controle != XanaControlStatus.None) {
                            LyokoGuerrier.GetByName(cutValeur0).dnaProtocols.LW_RevirtProcess();
                        }
                        else {
                            // Otherwise the warrior's translated name, with its first letter
                            // uppercased, is put into a purple message on the transition program.
                            a._action.AffMultiple(MSG.GetWord(".").Replace("white", LyokoGuerrier.GetByName(cutValeur0).nomTraduit.UppercaseFirst()), MSGcolor.purple);
                        }
                    }
                    else {
                        // Names that are not warriors known from SC print a yellow message.
                        MSG.AffMultiple("sortirC", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                    }
                    return false;
                }
                else {
                    // Counts other than six end here with true.
                    MSG.AffMultiple("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.ying);
                    return true;
                }
            }

            else if (cutDebut == "virtTotal" || cutDebut == "mark") {

                // The same three refusals as in the previous branch, in the same order.
                if (PrgTransition.revirtInProgress) {
                    MSG.AffSentence("", OSTarget.ifscl, MSGcolor.lbrown);
                    return false;
                }
                if (PrgTransition.virtInProgress) {
                    MSG.AffSentence("_Interpolation", OSTarget.ifscl, MSGcolor.red);
                    return true;
                }
                if (PrgTransition.scanInProgress) {
                    MSG.AffSentence("HOPPER MAINTIEN", OSTarget.ifscl, MSGcolor.yellow);
                    return false;
                }
                // Six values with a warrior known from SC show that warrior's icon in the memory
                // program of the ifscl console.
                if (cmdValues.Length == 6) {

                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) {
                        ProgramsF.GetAByOS<PrgMemoireLG>(OSTarget.ifscl).AffIcone_LW(LyokoGuerrier.GetByName(cutValeur0), true);
                    }
                    else {
                        MSG.Aff("DMG", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
                    }
                    return false;
                }
                else {
                    MSG.AffMultiple("RecastGraphReseau", Pupitre.GetCurrentlyUsedOS(), MSGcolor.ying);
                    return true;
                }
            }
            // A whitelisted first word that matches no branch ends here with true and no effect.
            return true;
        }
    }
}
