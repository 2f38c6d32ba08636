/*
 * Parses the "clone" console command and routes it to the PrgVirtualCloning instance of the SC OS.
 * It answers only when the console in use is the Virtual OS. OnCmd_Basic settles the bare command
 * and the story lock. One-argument forms either select a character or trigger evirt, analyse, stop
 * or demater. "to" forms set the target through SetCRD from an overvehicle, a character, a scan
 * program's tower, the map tower, the Skid, a territory tower number or raw coordinates. False
 * means the command was not handled; true means it was used, even if only an error appeared.
 */
using IFSCL.AbstractWorld;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs {
    /// <summary>
    /// Cloning-related commands (VirtualWorld -> PrgVirtualCloning).
    /// </summary>
    public class PrgVirtualCloningCMD : MonoBehaviour {
        private static readonly string[] cmdNames = { "clone" };

        /// <summary>
        /// Commands for the virtual cloning.
        /// </summary>
        public static bool CheckMultiple(string[] cmdValues, string cutDebut, string cutValeur0,
            string cutValeur1, string cutValeur2, bool cutValeur0_isINT, bool cutValeur1_isINT, bool cutValeur2_isINT, bool cutValeur3_isINT,
            int cutValeurX0, int cutValeurX1, int cutValeurX2, int cutValeurX3) {
            //command only available on virtual
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Virtual)
                return false;

            // The command is typed on the Virtual OS but acts on the cloning program of the SC OS.
            PrgVirtualCloning _action = ProgramsF.GetAByOS<PrgVirtualCloning>(OSTarget.SC);

            //TARGET
            bool TargetGenericTowerscan(Generic_PrgTowerscan prg, string windowTitleName) {
                if (prg.IsOpen(false)) {
                    if (prg.GetScannedTower(false) != null) {
                        _action.SetCRD(CRDManager.C(prg.GetScannedTower(false), false));
                    }
                    else {
                        PrgAnomaly.ExecuteComposite(MSG.GetSentence("indispoTourX").Replace("[PROGRAM]", MSG.GetWindowTitleName(windowTitleName)));
                    }
                }
                else { //if not available
                    _action.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetWindowTitleName(windowTitleName) + " " + MSG.GetWord("disabled"), MSGcolor.blue);
                }
                return true;
            }

            // In story mode the prgClonesLocked constant blocks the command; the lambda shows a
            // thought bubble in that case.
            bool disabledInStory = VarG.gameMode == GameMode.Story &&
                                   StoryConstantList.GetREF(StoryConstantType.prgClonesLocked).IsOn();

            var cmdState = _action.OnCmd_Basic(cmdNames, cutDebut, cutValeur0, cmdValues.Length, disabledInStory,
                () => { BubbleThoughtManager.Call(BubbleT.apres_prgClonesBloquees); });
            // Any state other than False or True falls through to argument parsing below.
            switch (cmdState)
            {
                case CmdState.False: return false;
                case CmdState.True: return true;
            }

            // cmdValues counts the command word too: "clone stop" has length 2, "clone to
            // <territory> 2" has length 4 and "clone to <territory> 100 -50" has length 5.
            if (cmdValues.Length >= 2) {
                // While a clone is being materialised, every argument form is refused but still
                // reported as handled.
                if (_action.cloneStatus == VirtualBuildStatus.inCreation){ //elapsing creation!!!!!!!
                    _action.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("cloneBeingMater"), MSGcolor.blue);
                    return true;
                }
                Debug.Log("cutValeur0: " + cutValeur0);
                //commands without target
                if (cmdValues.Length == 2) { //no target
                    Debug.Log("-----cutValeur0: " + cutValeur0);
                    // A character name selects that character. An unknown-to-SC character shows
                    // incorrectValue and returns false, unlike the other errors here.
                    if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0)) { //CLONE DIRECTLY based on a characters
                        if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC) {
                            _action.SetCloneLW(LyokoGuerrier.GetByName(cutValeur0));
                            return true;
                        }
                        _action.Aff("incorrectValue", MSGcolor.yellow);
                        return false;
                    }
                    switch (cutValeur0) {
                        case "evirt":
                            // Needs the same transferPtcModeVirtual flag that PreSelectAndExecute
                            // checks.
                            if (!VarG.otherData.transferPtcModeVirtual) {
                                _action.CompAnomaly(AnomalyString.virtCloning_aelitaInterditeSupra);
                            }
                            else {
                                _action.VirtClone();
                            }
                            break;
                        case "analyse":
                        case "analyser":
                        case "analysis":
                        case "analyze":
                            _action.DoAnalysis();
                            break;
                        case "stop":
                            _action.StopMove();
                            break;
                        case "demater":
                            // Called with the default false, so ending the clone also closes the
                            // cloning window.
                            _action.EndClone();
                            break;
                        default:
                            _action.Aff("incorrectValue", MSGcolor.yellow);
                            break;
                    }

                    return true;
                }
                //Commands with target
                if (cmdValues.Length > 2 && cutValeur0 == "to") { //have target
                    //ORDER LIST
                    if (OverVehicle.IsOverV(cutValeur1) &&
                        ProgramsF.GetA_SC<PrgOvervehicule>().installed) { //CLONE HARD INDIQUER SOIT COORD COMPLETE SOIT (DIMENSION ET OVERVEHICULE)
                        _action.SetCRD(CRDManager.C(cutValeur1, false));
                    }
                    else if (LyokoGuerrier.IsLyokoGuerrier(cutValeur1) && LyokoGuerrier.GetByName(cutValeur1).isKnownFromSC) {
                        _action.SetCRD(CRDManager.C(cutValeur1, false));
                    }
                    else {
                        switch (cutValeur1) {
                            case "tmap" when Pupitre.GetCurrentlyUsedOS() != OSTarget.Virtual:
                                _action.AffSentence("notAvailableViaRemote", MSGcolor.yellow);
                                break;
                            // Each scan keyword applies only when its program is installed;
                            // otherwise it falls to the default branch.
                            case "tsuperscan" when ProgramsF.GetA_SC<PrgSuperscan>().installed:
                                ProgramsF.GetA_SC<PrgSuperscan>().DoLightSyncFeedback();
                                TargetGenericTowerscan(ProgramsF.GetA_SC<PrgSuperscan>(), "superscan");
                                break;
                            case "tmonoscan" when ProgramsF.GetA_SC<PrgMonoscan>().installed:
                                ProgramsF.GetA_SC<PrgMonoscan>().DoLightSyncFeedback();
                                TargetGenericTowerscan(ProgramsF.GetA_SC<PrgMonoscan>(), "monoscan");
                                break;
                            case "tultrascan" when ProgramsF.GetA_SC<PrgUltrascan>().installed:
                                ProgramsF.GetA_SC<PrgUltrascan>().DoLightSyncFeedback();
                                TargetGenericTowerscan(ProgramsF.GetA_SC<PrgUltrascan>(), "ultrascan");
                                break;
                            case "tmap":
                                // Targets the tower currently selected on the VMap; with none, a
                                // no-tower message is shown.
                                if (Tour.GetVmapTower() != null) {
                                    _action.SetCRD(CRDManager.C(Tour.GetVmapTower(), false));
                                    ProgramsF.GetA_SC<PrgVMap>().DoLightSyncFeedback();
                                    return true;
                                }

                                _action.Aff("noTowerSelected", MSGcolor.yellow);
                                return true;
                            // These guarded cases come first, so the plain "skid" and "tskid"
                            // cases below run only when the Skid is materialised.
                            case "skid" when !VarG.skidbladnir.IsMater():
                            case "tskid" when !VarG.skidbladnir.IsMater():
                                _action.AffMultiple(MSG.GetWord("indispo") + ":" + MSG.GetSentence("cannotFoundTargetX").Replace("[X]", VarG.skidbladnir.GetTranslatedName()),
                                    MSGcolor.blue);
                                return true;
                            case "skid":
                                _action.SetCRD(CRDManager.C(VarG.skidbladnir, false));
                                return true;
                            case "tskid": {
                                // Targets the tower the Skid is docked to, found through its
                                // linked guide's UnivIDAccessibleTower.
                                if (VarG.skidbladnir.IsDockedToTower()) {
                                    Tour linkedTour = Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.UnivIDAccessibleTower);
                                    ProgramsF.GetA_SC<PrgSkidControl>().DoLightSyncFeedback();
                                    _action.SetCRD(CRDManager.C(linkedTour, false));
                                }
                                else {
                                    _action.AffMultiple(
                                        MSG.GetWord("indispo") + ":" + MSG.GetSentence("targetXisntDockedTower").Replace("[X]", VarG.skidbladnir.GetTranslatedName()),
                                        MSGcolor.blue);
                                }

                                return true;
                            }
                            default:
                                if (Territoire.IsATerritoire(cutValeur1) &
                                    cutValeur2_isINT && cmdValues.Length == 4) { //is a tower
                                    // Tower numbers run from 1 to the territory's towerList count.
                                    // With 3 towers, 0 and 4 are rejected and 1 to 3 are accepted.
                                    if (cutValeurX2 > Territoire.GetByName(cutValeur1).towerList.Count || cutValeurX2 <= 0) {
                                        _action.Aff("incorrectValue", MSGcolor.yellow);
                                        break;
                                    }
                                    Debug.Log("is a tower " + cutValeur2);
                                    _action.SetCRD(CRDManager.C(cutValeur1, cutValeurX2, false));
                                }
                                else if (Territoire.IsATerritoire(cutValeur1) &
                                         cutValeur2_isINT & cutValeur3_isINT && cmdValues.Length == 5) { //is raw coordinates
                                    Debug.Log("is raw coordinates + sector");
                                    // cutValeurX2 must lie strictly between -1000 and 1000 and
                                    // becomes x, cutValeurX3 becomes z, and y is 0.
                                    if (cutValeurX2 < 1000 && cutValeurX2 > -1000) {
                                        _action.SetCRD(CRDManager.C(Territoire.GetByName(cutValeur1), new Vector3(cutValeurX2, 0, cutValeurX3), false));
                                    }
                                    else {
                                        _action.AffMultiple(MSG.GetWord("erreurCoord") + " " + MSG.GetWord("valuesError"), MSGcolor.yellow);
                                    }
                                }
                                else {
                                    _action.Aff("incorrectValue", MSGcolor.yellow);
                                }
                                break;
                        }
                    }

                    return true;
                }

                // Reached when there are more than two values and the first argument is not "to".
                _action.Aff("incorrectValue", MSGcolor.yellow);
                return true;
            }

            return false;
        }
    }
}
