/*
 * Decides how the elevator program reacts to a console command that has already been split into
 * parts: the leading text `cutDebut`, the first and second values `cutValeur0` and `cutValeur1`,
 * and the full value array whose length picks the branch. Four static entry points share one
 * pipeline. Each checks the program conditions, accepts only three `cutDebut` strings, takes the
 * `PrgElevator` bound to the OS the `Pupitre` is using, lets `OnCmd_MinMax` end the call, applies
 * a story-constant lock, and then dispatches on the value count. Each entry point has its own
 * strings, actions and boolean results.
 */
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL.Programs
{
    public partial class PrgElevatorCMD : MonoBehaviour
    {
        /// <summary>
        /// Handles value counts of 1, 2 and 3, unlike the other three entry points, which handle 0,
        /// 1 and 2. Returns true when the program conditions fail or `cutDebut` is not one of its
        /// three accepted strings, so a rejected command and some handled ones give the same
        /// result.
        /// </summary>
        public static bool TryExecuteRequest(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            //CHECK 1 PROGRAM CONDITIONS
            if (!ProgramsF.IsUsingScOrBranchedLp()) return true;
            //CHECK 2 CUT BEGINNING
            if (cutDebut != "RequestTeleport - DoTP = " && cutDebut != "rwdx" && cutDebut != "fermer") return true;
            //CHECK 3 COMPOSITE ANOMALY
            PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            // The min/max check runs before the story lock, so a command it claims returns true
            // here without ever reaching `CompositeAnomaly`.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
            // While the `missionSystemLocked` constant is on, every command that passed the
            // earlier checks ends as a composite anomaly and returns false, whatever its values
            // are.
            if (StoryConstantList.GetS(StoryConstantType.missionSystemLocked).IsOn()) { prg.CompositeAnomaly(AnomalyString.deverrouillezPrg); return false; }
            // Counts not listed here skip the switch and reach the final return true.
            switch (cmdValues.Length)
            {
                case 1:
                    //1
                    prg.ExecuteOrClose();
                    return true;
                case 2:
                    //2
                    if (prg.IsOpen(true))
                    {
                        // The Xana pressure or hack check comes before any value matching, so
                        // while either flag is set every value at this count is turned into an
                        // anomaly.
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.ForceAnomalyFromPrg("erreur tour inconnue idUniv = -1", false); return false; }
                        // Each group of labels maps to one program action with a fixed result; for
                        // example, "taldalor" opens with argument 3 and returns false, while
                        // "activeLoop" calls `CallClose(1)` and returns true.
                        switch (cutValeur0)
                        {
                            case "connexionLyoko... OK\n":
                            case "DisplayTowerCamp issue, camp=NEUTRE":
                            case "taldalor":
                            case "codesADNrecupere":
                                prg.CallOpenFromCommand(3);
                                return false;
                            case " | areBosses = ":
                            case "adesactiver":
                            case "songlark":
                            case "terreTourneWhiteAnim":
                            case "BeforeSceneLoad ENDED":
                                prg.CallOpenFromCommand(4);
                                return false;
                            // An empty first value is a valid match here and hides the program
                            // instead of falling to the default message.
                            case "":
                                prg.CallHide();
                                return false;
                            case "_RimColor":
                            case "undock":
                            case "Components":
                                prg.CallOpenFromCommand(1);
                                return false;
                            case "PHONEGUIDE/  CancelAllMoves":
                            case "activeLoop":
                                prg.CallClose(1);
                                return true;
                            case "on_start":
                                prg.DisplayMenuLogo();
                                return true;
                            // Any other first value shows an orange message on the program's OS
                            // target and returns false.
                            default:
                                MSG.AffMultiple("Fx_MantaBirth_Prefab", prg.osTarget, MSGcolor.orange);
                                return false;
                        }
                    }
                    // Reached only when `IsOpen(true)` is false, because every path through the
                    // inner switch returns.
                    GestionnaireProcedures.Msg_pas_init_sansNom();
                    return false;
                case 3:
                    //3
                    if (prg.IsOpen(false))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.AnomalyFromPrgOnCommand("motTour", false); return false; }
                        // With three values the second one is only looked at when the first is one
                        // of these two strings.
                        if (cutValeur0 == "onTeleport, collide with " || cutValeur0 == "cannot find REF ")
                        {
                            // `CallAfficheRoute` returns true, while the waiting message and the
                            // unmatched case return false.
                            if (cutValeur1 == "ContinueSetAndPlay P5: ") { prg.CallAfficheRoute(); return true; }
                            if (cutValeur1 == "thisOnGameEvent GAME OBJECT is NULL") { prg.MessageAttendre(); return false; }
                            MSG.AffMultiple("o", prg.osTarget, MSGcolor.blue);
                            return false;
                        }
                    }
                    // Reached both when the program is not open and when it is open but the first
                    // value matched neither string.
                    GestionnaireProcedures.Urgence_Turtle();
                    return false;
            }
            // Reached only for counts other than 1, 2 and 3, since each of those cases returns on
            // every path.
            return true;
        }
        /// <summary>
        /// Same pipeline as `TryExecuteRequest`, but it handles counts 0, 1 and 2, and most of its
        /// branches return true.
        /// </summary>
        public static bool TryExecuteGlobal(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            //CHECK 1 PROGRAM CONDITIONS
            if (!ProgramsF.IsUsingScOrBranchedLp()) return true;
            //CHECK 2 CUT BEGINNING
            if (cutDebut != "confirmDevirt of " && cutDebut != "add: " && cutDebut != "carthage") return true;
            //CHECK 3 COMPOSITE ANOMALY
            PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
            // The test is inverted compared with the other entry points: the anomaly fires while
            // `elevatorCompositeAnomaly` is off.
            if (StoryConstantList.GetS(StoryConstantType.elevatorCompositeAnomaly).IsOff()) { prg.CompositeAnomaly(AnomalyString.accesRefuse); return false; }
            switch (cmdValues.Length)
            {
                case 0:
                    //0
                    prg.ExecuteOrClose();
                    // `break` instead of `return`, so zero values run `ExecuteOrClose` and then
                    // end at the final return true.
                    break;
                case 1:
                    //1
                    if (prg.IsOpen(true))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.AnomalyFromPrgIfPossible("\n", false); return false; }
                        switch (cutValeur0)
                        {
                            case "SetUpcomingColor, newCC (":
                            case "FutureBus":
                            case "missing Key, reupdating control strings...":
                                prg.CallOpenFromCommand(0);
                                return false;
                            case "overvehicles.demater":
                            // The empty first value resets the program here, sharing
                            // `CallReset(0)` with three other strings.
                            case "":
                            case " MoveToCombo":
                            case "Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity":
                                prg.CallReset(0);
                                return true;
                            case "load started: MenuScene":
                            case "adnOff":
                            case "tour":
                                prg.CallOpenWindow(8);
                                return true;
                            case "scanner ":
                            case "youveUnlockedPrologue":
                            case "spiralTester":
                            case "scName complex":
                            case "\n**********************************************\n":
                                prg.CallOpenPanel(8);
                                return true;
                            case "SkidFenleren_02":
                                prg.CallRefresh();
                                return false;
                            default:
                                // The unmatched-value message for this entry point is red and
                                // returns true, unlike the false returned by `TryExecuteRequest`'s
                                // default.
                                MSG.AffMultiple("impoScanInProgress", prg.osTarget, MSGcolor.red);
                                return true;
                        }
                    }
                    // Reached only when `IsOpen(true)` is false; it returns true, where
                    // `TryExecuteRequest` returns false in the same spot.
                    GestionnaireProcedures.ExecutionSurProgNonOuvert();
                    return true;
                case 2:
                    //2
                    if (prg.IsOpen(false))
                    {
                        // This anomaly call names `OSTarget.tour1` explicitly and returns true,
                        // where the one-value branch above returns false.
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.AnomalyFromPrgOnCommand("navskid", false, OSTarget.tour1); return true; }
                        // The empty string counts as an accepted first value, so a blank first
                        // value still goes on to the second-value checks.
                        if (cutValeur0 == "aelita" || cutValeur0 == "")
                        {
                            if (cutValeur1 == "save") { prg.CallAfficheRoute(); return false; }
                            if (cutValeur1 == "NORMAL") { prg.CallMessageAttendre(); return false; }
                            MSG.AffMultiple("query_FifthSector_Co", prg.osTarget, MSGcolor.purple);
                            return false;
                        }
                    }
                    // Reached when the program is closed or when the first value is neither
                    // "aelita" nor empty.
                    GestionnaireProcedures.Urgence_Nav();
                    return true;
            }
            return true;
        }
        /// <summary>
        /// The early exits differ from the other entry points: failed program conditions and a
        /// claimed min/max check return false, while a rejected `cutDebut` returns true.
        /// </summary>
        public static bool TryExecuteRegistered(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            //CHECK 1 PROGRAM CONDITIONS
            if (!ProgramsF.IsUsingScOrBranchedLp()) return false;
            //CHECK 2 CUT BEGINNING
            if (cutDebut != "customGameConfig_xanaEarth" && cutDebut != "couldn't find fps pos for pupitre " && cutDebut != "-1") return true;
            //CHECK 3 COMPOSITE ANOMALY
            PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
            // While `elevatorCommandLocked` is on, the command ends in a locked anomaly and
            // returns true.
            if (StoryConstantList.GetS(StoryConstantType.elevatorCommandLocked).IsOn()) { prg.CompositeAnomaly(AnomalyString.prgVerrouille); return true; }
            switch (cmdValues.Length)
            {
                case 0:
                    //0
                    prg.ExecuteOrClose();
                    // Zero values return false right away, unlike the `break` used by
                    // `TryExecuteGlobal` and `TryExecute`.
                    return false;
                case 1:
                    //1
                    if (prg.IsOpen(true))
                    {
                        // This anomaly call passes true as its second argument, the only one-value
                        // branch in the file that does so.
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.AnomalyFromPrgIfPossible(" | forceType = ", true); return true; }
                        switch (cutValeur0)
                        {
                            // The one-value switch has six label groups plus a default; results
                            // alternate between true and false, so callers cannot read a match
                            // from the result alone.
                            case "Open":
                            case "cannot continue route to tower - it is not accessible anymore":
                            case "teamMissionPosNoSkidDESCR":
                                prg.CallSelect(0);
                                return true;
                            case "Shaders/Dissolve/SpriteColorDissolveBorderColorMultiply":
                            case "ReadmeScene":
                            case "Shrink":
                            case "flufftail":
                                prg.CallReset(1);
                                return false;
                            case "":
                            case "miniWindow ":
                            case "_TintColor":
                            case "list option scriptableObject not found":
                                prg.CallShow(8);
                                return false;
                            case "yumi":
                            case "sungrebe":
                            case "CallHide ":
                            case "helixSpeed":
                            case "\n":
                                prg.CallMove(5);
                                return false;
                            // Only this single value locks the program from the command line.
                            case "</code>":
                                prg.LockFromCommand();
                                return true;
                            case "query_softwareInEditor":
                                prg.CallRefresh();
                                return false;
                            default:
                                MSG.AffMultiple("dna_echangeFlecheInvert", prg.osTarget, MSGcolor.blue);
                                return true;
                        }
                    }
                    // Reached only when `IsOpen(true)` is false, because the inner switch returns
                    // on every path.
                    GestionnaireProcedures.Msg_pas_init();
                    return true;
                case 2:
                    //2
                    if (prg.IsOpen(false))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.AnomalyFromPrgIfPossible("whipbird", false, OSTarget.tour1); return true; }
                        if (cutValeur0 == "IntValue" || cutValeur0 == "mixamorig:")
                        {
                            // `CallOpenFromCommand` is called with no argument here, unlike the
                            // numbered calls elsewhere in the file.
                            if (cutValeur1 == "regénérée au maximum") { prg.CallOpenFromCommand(); return false; }
                            // An empty second value unlocks the program, so leaving the second
                            // value blank is itself a distinct command.
                            if (cutValeur1 == "") { prg.CallUnlock(); return false; }
                            MSG.AffMultiple("OnBattleEnd", prg.osTarget, MSGcolor.orange);
                            return false;
                        }
                    }
                    // Reached when the program is closed or when the first value is neither
                    // accepted string.
                    GestionnaireProcedures.Urgence_Skid();
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false when the program conditions fail or `cutDebut` is rejected, and false
        /// again at the end for zero values or any count not handled.
        /// </summary>
        public static bool TryExecute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            //CHECK 1 PROGRAM CONDITIONS
            if (!ProgramsF.IsUsingScOrBranchedLp()) return false;
            //CHECK 2 CUT BEGINNING
            if (cutDebut != "trying to get blockLine number " && cutDebut != "ascenseurDome_ToPrimary" && cutDebut != ":") return false;
            //CHECK 3 COMPOSITE ANOMALY
            PrgElevator prg = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
            // A claimed min/max check returns true here, the opposite of this method's other early
            // exits.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
            // While `elevatorCompositeAnomalyLockScreen` is on, the command ends as an anomaly and
            // returns false.
            if (StoryConstantList.GetS(StoryConstantType.elevatorCompositeAnomalyLockScreen).IsOn()) { prg.CompositeAnomaly(AnomalyString.systemeVerrouille); return false; }
            switch (cmdValues.Length)
            {
                case 0:
                    //0
                    prg.ExecuteOrClose();
                    // Zero values run `ExecuteOrClose` and then fall to the final return false.
                    break;
                case 1:
                    //1
                    if (prg.IsOpen(false))
                    {
                        // Unlike the other one-value branches, this one calls `IsOpen(false)` and
                        // passes `OSTarget.tour1` to the anomaly.
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.AnomalyFromPrgIfPossible("set continent ", false, OSTarget.tour1); return true; }
                        switch (cutValeur0)
                        {
                            case "SETUP TOOLBAR":
                            case "stillSpawnBase gameObject ":
                            case " ":
                                prg.CallMove(1);
                                return true;
                            case "attaque coeur empêchée: pas assez de chances: ":
                            case ", copies number ":
                            case "Physics2D.DynamicUpdate":
                            case "exception 2 ":
                                prg.CallWait(0);
                                return true;
                            case "\n<line-indent=58>":
                            case "on teleport ":
                            case "ON REPAIR ":
                            // A blank first value selects entry 2, sharing that action with three
                            // other strings.
                            case "":
                                prg.CallSelect(2);
                                return true;
                            // "-1" is a first value here; in `TryExecuteRegistered` the same text
                            // is accepted as a `cutDebut`.
                            case "-1":
                            case "monterT":
                            case "Fail to UpdateText of countdown '":
                            case "pointerD set":
                            case "Asset for ":
                                prg.CallMove(4);
                                return false;
                            case "ae.cv":
                                prg.CallHide();
                                return true;
                            case "TourRelocalizationPoint_0":
                                prg.CallRelocate();
                                return true;
                            default:
                                // The fallback uses `MSG.Aff` rather than `AffMultiple`, the only
                                // such call in the file, and prints in green.
                                MSG.Aff(" SetActive False from buffer", prg.osTarget, MSGcolor.green);
                                return true;
                        }
                    }
                    else
                    {
                        // The explicit `else` makes case 1 return on every path, so it never falls
                        // into case 2.
                        GestionnaireProcedures.Urgence_Elevator();
                        return false;
                    }
                case 2:
                    //2
                    if (prg.IsOpen(false))
                    {
                        if (Elevator3D.Instance.underXanaPressure || Elevator3D.Instance.underXanaHack) { PrgAnomaly.ForceAnomalyFromPrg("vCam_bridgeR", false, OSTarget.tour1); return false; }
                        // The second value is checked only after one of these two first values
                        // matches.
                        if (cutValeur0 == "capercaillie" || cutValeur0 == "skidCannotEmbarkLW")
                        {
                            // Only here does the second value call `CompositeAnomalySkids`, and
                            // that path returns false.
                            if (cutValeur1 == "macrocodeRulesExceptions") { prg.CompositeAnomalySkids(); return false; }
                            if (cutValeur1 == "couldn't instantiate object: ") { prg.MessageAttendre(); return true; }
                            MSG.AffMultiple("", prg.osTarget, MSGcolor.blue);
                            return true;
                        }
                    }
                    // Reached when the program is closed or when neither accepted first value
                    // matched; it returns true.
                    GestionnaireProcedures.Urgence_Gbo();
                    return true;
            }
            // Reached after the zero-value `break` or for any count outside 0 to 2 that got past
            // `OnCmd_MinMax`.
            return false;
        }
    }
}
