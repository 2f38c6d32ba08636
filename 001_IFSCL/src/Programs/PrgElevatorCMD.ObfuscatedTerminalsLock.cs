/*
 * Dispatches text commands to the PrgElevator instance through four static handlers that share one
 * shape. Each handler returns false unless ProgramsF.IsUsingScOrBranchedLp() holds, accepts only
 * its own three cutDebut keywords, looks up the PrgElevator for the OS given by
 * Pupitre.GetCurrentlyUsedOS(), and lets OnCmd_MinMax and a story-constant check end the command
 * early. After those checks, the number of entries in cmdValues chooses between ExecuteOrClose, a
 * branch keyed on cutValeur0 alone, and a branch keyed on cutValeur0 and cutValeur1. Both keyed
 * branches require _script.IsOpen and divert to PrgAnomaly while Elevator3D.Instance reports
 * underXanaPressure or underXanaHack. No state is held here, so every call reads the shared
 * singletons afresh.
 */
using IFSCL.RealWorld;
using UnityEngine;
using Translations;

namespace IFSCL.Programs
{
public partial class PrgElevatorCMD : MonoBehaviour
{
/// <summary>
/// Handles argument counts 0, 1 and 2, with cutDebut as the command word and cutValeur0 and
/// cutValeur1 as the first two arguments. Any other count, or a cutDebut outside its three
/// keywords, ends at the final return false.
/// </summary>
public static bool __BB_OBFUSCATOR_13(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        
        // This gate runs before any string comparison, so outside that mode no keyword is examined
        // and the handler returns false.
        if (ProgramsF.IsUsingScOrBranchedLp())
        {
            // The == comparisons are exact, ordinal and case-sensitive, so a keyword with
            // different case or extra spaces falls through to return false.
            if (cutDebut == "incorrectValue" || cutDebut == "syncing" || cutDebut == "taldalor")
            {
                // The program instance is resolved on every call from the OS currently in use, so
                // the same command can act on a different PrgElevator after the in-use OS changes.
                PrgElevator _script = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                // OnCmd_MinMax is consulted before the story-constant lock below, so it still gets
                // the chance to consume the command while that lock is active. cmdValues must be
                // non-null here because its Length is read.
                if (_script.OnCmd_MinMax(cutValeur0, cmdValues.Length))return true;
                else if (StoryConstantList.GetREF((StoryConstantType)(-112)).__BB_OBFUSCATOR_18())
                {
                    // When the story constant reports its condition, the command becomes a
                    // composite anomaly and no argument-count branch runs.
                    _script.CompositeAnomaly((AnomalyString)(-16)); return false;
                }

                // With no arguments the command opens or closes the program through ExecuteOrClose
                // instead of requiring it to be open first.
                if (cmdValues.Length == 0)
                {
                    _script.ExecuteOrClose(); return false;
                }
                else if (cmdValues.Length == 1)
                {
                    // Keyed actions run only when IsOpen(true) holds. Otherwise the else branch
                    // reports through GestionnaireProcedures and returns true.
                    if (_script.IsOpen(true))
                    {
                        // While either flag on the Elevator3D singleton is set, the keyword is
                        // ignored and an anomaly is raised instead. Elevator3D.Instance must exist
                        // here.
                        if (Elevator3D.Instance.underXanaPressure ||
                        Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.__BB_OBFUSCATOR_62("_BaseColor", false, (OSTarget)0); ; return false;
                        }

                        // Branches are tested top to bottom and the first group that contains
                        // cutValeur0 wins. Within a group, each value leads to the same call with
                        // the same numeric argument.
                        if (cutValeur0 == ": 0" || cutValeur0 == "carthage" ||
                        cutValeur0 == " UUID = ")
                        { _script.__BB_OBFUSCATOR_3(1); ; return false; }
                        else if (cutValeur0 == ": " || cutValeur0 == "IsTransitioningFROM_Raw = " ||
                        cutValeur0 == "ConfirmBoot" || cutValeur0 == "roadtower")
                        { _script.__BB_OBFUSCATOR_55(1); return true; }
                        else if (cutValeur0 == "tour_control_SansAelita" ||
                            cutValeur0 == "Hopper ne doit pas activer une tour KO" ||
                         cutValeur0 == "AnmOnCloseCompleted Lecteur " || cutValeur0 == "web")
                        {
                            _script.__BB_OBFUSCATOR_3(5); return false;
                        }
                        else if (cutValeur0 == "sps_telephoneMvoices_empty" || cutValeur0 == "ś"
                         || cutValeur0 == "closeIdle" || cutValeur0 == "")
                        { _script.__BB_OBFUSCATOR_38(4); return true; }
                        else if (cutValeur0 == "<color=#AAC0C8FF>")
                        { _script.LockFromCommand(); return false; }
                        else if (cutValeur0 == "shortcut11")
                        { _script.__BB_OBFUSCATOR_42(); ; return false; }
                        else
                        {
                            // Any single argument that no group recognises produces a green
                            // message on the program's osTarget and returns true.
                            MSG.__BB_OBFUSCATOR_17("(S)", _script.osTarget, MSGcolor.green); ; return true;
                        }
                    }
                    else
                    {
                        // Reached when the program is not open, before any keyword is compared.
                        GestionnaireProcedures.__BB_OBFUSCATOR_54(); ; return true;
                    }
                }
                else if (cmdValues.Length == 2)
                {
                    // The two-argument path checks IsOpen with false, unlike the one-argument
                    // path, which passes true.
                    if (_script.IsOpen(false))
                    {
                        if (Elevator3D.Instance.underXanaPressure ||
                        Elevator3D.Instance.underXanaHack)
                        {
                            PrgAnomaly.ExecutionSentence("GetTerritoireDesert", true, (OSTarget)1); ; return true;
                        }

                        // Only these two first-argument values unlock the second-level switch. Any
                        // other first argument skips it and ends at the GestionnaireProcedures
                        // call below.
                        if (cutValeur0 == "</color>" || cutValeur0 == "SETSEADRIVER ")
                        {
                            // The switch on a string compares ordinally, as == does, so cutValeur1
                            // must match a case label exactly.
                            switch (cutValeur1)
                            {
                                case ".********************************************ending*************************************************\nconfig OK\nEnding GestionnaireProcedures\nOpening New Window\n____Done":
                                    { _script.__BB_OBFUSCATOR_61(); return false; }
                                case "OBTAIN MATER CODES":
                                    { _script.__BB_OBFUSCATOR_39(); ; return true; }
                                // An unrecognised second argument prints a yellow message and
                                // returns true, without reaching the GestionnaireProcedures call
                                // below.
                                default:
                                    { MSG.Aff("skimmer", _script.osTarget, MSGcolor.yellow); ; return true; }
                            }
                        }
                    }
                    // Reached when the program is closed or the first argument is not one of the
                    // two accepted values.
                    GestionnaireProcedures.__BB_OBFUSCATOR_37(); return true;
                }
            }
        }
        // Reached when the mode gate fails, cutDebut does not match, or the argument count is not
        // 0, 1 or 2.
        return false;
    }

/// <summary>
/// Handles argument counts 1, 2 and 3, so a count of 1 here plays the role that 0 plays in the
/// first handler. Unlike the others, this handler returns true at its end, so a non-matching
/// cutDebut, or a count outside 1 to 3, returns true while the mode gate holds.
/// </summary>
public static bool __BB_OBFUSCATOR_3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        
        if (ProgramsF.IsUsingScOrBranchedLp())
        {
            // These three command words are checked in the same exact, case-sensitive way as in
            // the other handlers.
            if (cutDebut == "RAYCAST ERROR" || cutDebut == "cycleNumber" ||
            cutDebut == "continuer")
            {
                PrgElevator _script = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                // The lock check reads StoryConstantType.terminalsInputLocked through GetREF. A
                // set lock turns the command into an anomaly and returns false.
                if (_script.OnCmd_MinMax(cutValeur0, cmdValues.Length))return true;
                else if (StoryConstantList.GetREF(StoryConstantType.terminalsInputLocked).__BB_OBFUSCATOR_18())
                {
                    _script.CompositeAnomaly((AnomalyString)(-112)); return false;
                }

                // Each case ends in a return on every path, so no case falls through to the next.
                // Counts not listed leave the switch and reach the return true at the end.
                switch (cmdValues.Length)
                {
                    // A single entry, presumably the command word itself, toggles the program
                    // through ExecuteOrClose and returns true.
                    case 1:
                        { _script.ExecuteOrClose(); ; return true; }
                    case 2:
                        {
                            // Keyed handling needs IsOpen(true). A closed program takes the
                            // GestionnaireProcedures path in the else branch.
                            if (_script.IsOpen(true))
                            {
                                // The Xana check sits before the keyword chain, so no action in
                                // the chain runs while either flag is set.
                                if (Elevator3D.Instance.underXanaPressure ||
                                Elevator3D.Instance.underXanaHack)
                                {
                                    PrgAnomaly.ExecutionSentence("no", true, (OSTarget)0); return false;
                                }

                                // As in the other chains, the first matching group wins, and the
                                // numeric argument sent to the program depends only on which group
                                // matched.
                                if (cutValeur0 == "" || cutValeur0 == "activated" ||
                                 cutValeur0 == "play as one COMPLETE")
                                {
                                    _script.__BB_OBFUSCATOR_74(1); return true;
                                }
                                else if (cutValeur0 == "\n" || cutValeur0 == "gardien" || cutValeur0 == "analyser" ||
                                cutValeur0 == "insideScanner")
                                {
                                    _script.__BB_OBFUSCATOR_3(1); return true;
                                }
                                else if (cutValeur0 == "neuralHeadset" ||
                                cutValeur0 == "sheartail" || cutValeur0 == ">>>>>>>TargetAnyEnemyButAelita" ||
                                cutValeur0 == "tourIndispo")
                                {
                                    _script.__BB_OBFUSCATOR_17(4); return false;
                                }
                                else if (cutValeur0 == "T" || cutValeur0 == " setObjectf null" ||
                                cutValeur0 == "il y a déjà un monstre ou plus attaquant/défendant des tours -> on ne créer pas de monstres pour harceler en prime. if LG close to tower, monster will attack or splitUp" ||
                                cutValeur0 == "" || cutValeur0 == "insert")
                                {
                                    _script.__BB_OBFUSCATOR_3(5); return true;
                                }
                                else if (cutValeur0 == "incorrectValue")
                                { _script.__BB_OBFUSCATOR_33(); return true; }
                                else if (cutValeur0 == "remove alert ")
                                { _script.UnlockFromCommand(); return true; }
                                else
                                {
                                    // Unrecognised first arguments print a green message and still
                                    // return true.
                                    MSG.Aff(" as manual (or rttp) | isStorySkip = ", _script.osTarget,
                             MSGcolor.green); return true;
                                }
                            }
                            else
                            {
                                // Reached only when the program is not open.
                                GestionnaireProcedures.__BB_OBFUSCATOR_17(); return true;
                            }
                        }
                    case 3:
                        {
                            // The three-entry path uses IsOpen(false), and a Xana flag raises an
                            // anomaly and returns true.
                            if (_script.IsOpen(false))
                            {
                                if (Elevator3D.Instance.underXanaPressure ||
                                Elevator3D.Instance.underXanaHack)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_21("[X]", false, (OSTarget)0); return true;
                                }

                                if (cutValeur0 == "" || cutValeur0 == "phalarope")
                                {
                                    // cutValeur1 is examined only after cutValeur0 has matched one
                                    // of the two accepted values. The first case returns true,
                                    // while the second case and the default return false.
                                    switch (cutValeur1)
                                    {
                                        case "contractSignatureComplete":
                                            {

                                                _script.__BB_OBFUSCATOR_99();

                                                return true;
                                            }
                                        case "error on "
                                        :
                                            {
                                                _script.__BB_OBFUSCATOR_113(); return false;
                                            }
                                        default:
                                            {
                                                MSG.__BB_OBFUSCATOR_17("towerPod_", _script.osTarget,
                                             MSGcolor.magenta);
                                                return false;
                                            }
                                    }
                                }
                            }
                            // Reached when the program is closed or the first argument is not
                            // accepted. This path returns false.
                            GestionnaireProcedures.__BB_OBFUSCATOR_1(); return false;
                        }
                }
            }
        }
        else
        {
            // Without the mode gate this handler returns false, like the other three.
            return false;
        }
        // Reached while the mode gate holds but cutDebut does not match or the argument count is
        // outside 1 to 3.
        return true;
    }

/// <summary>
/// Handles counts 1, 2 and 3 like the previous handler. Here OnCmd_MinMax consuming the command
/// returns false rather than true, and a non-matching command also ends with false.
/// </summary>
public static bool __BB_OBFUSCATOR_27(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (ProgramsF.IsUsingScOrBranchedLp())
        {
            if (cutDebut == "LOC_Cable" || cutDebut == "imgURL found " || cutDebut == " but CONTAINER not found")
            {
                PrgElevator _script = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                if (_script.OnCmd_MinMax(cutValeur0, cmdValues.Length))return false;
                if (StoryConstantList.__BB_OBFUSCATOR_64((StoryConstantType)(-118)).__BB_OBFUSCATOR_18())
                {
                    _script.CompositeAnomaly((AnomalyString)(-98)); return false;
                }

                // Counts other than 1, 2 and 3 leave the switch and return false at the end.
                switch (cmdValues.Length)
                {
                    case 1:
                        { _script.ExecuteOrClose(); ; return false; }
                    case 2:
                        {
                            if (_script.IsOpen(false))
                            {
                                if (Elevator3D.Instance.underXanaPressure ||
                                Elevator3D.Instance.underXanaHack)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_21("RealPlayer", false, (OSTarget)1); return false;
                                }

                                // The chain is evaluated in order. A value that appears in more
                                // than one group is handled by the earliest group, and each group
                                // returns the fixed bool written with it.
                                if (cutValeur0 == "(" || cutValeur0 == "F" ||
                                cutValeur0 == "crow")
                                { _script.__BB_OBFUSCATOR_55(0); return false; }
                                else if (cutValeur0 == "cannot find REF " ||
                                 cutValeur0 == "EyeCatchScreenOverriden" ||
                                cutValeur0 == "" || cutValeur0 == "waytowerInfoAppear")
                                { _script.__BB_OBFUSCATOR_70(1); return false; }
                                else if (cutValeur0 == "obj_superc_shaft" || cutValeur0 == "GraphicsDeviceVendor" ||
                                cutValeur0 == "{0:0000}" || cutValeur0 == "game_restartChapter")
                                { _script.__BB_OBFUSCATOR_88(2); return true; }
                                else if (cutValeur0 == "en" || cutValeur0 == " isKnownFromSC = false" ||
                                cutValeur0 == "clothesS3" || cutValeur0 == "Pouls" ||
                                cutValeur0 == "description")
                                { _script.__BB_OBFUSCATOR_48(0); return true; }
                                else if (cutValeur0 == "territoire")
                                {
                                    _script.__BB_OBFUSCATOR_33(); return true;
                                }
                                else if (cutValeur0 == "{0:0000}")
                                { _script.__BB_OBFUSCATOR_71(); return false; }
                                else
                                {
                                    // Unmatched first arguments print a magenta message and return
                                    // false.
                                    MSG.Aff("macroModeX", _script.osTarget, MSGcolor.magenta); ; return false;
                                }
                            }
                            else
                            {
                                GestionnaireProcedures.__BB_OBFUSCATOR_20(); ; return false;
                            }
                        }
                    case 3:
                        {
                            // The three-entry branch here checks IsOpen(true), whereas this
                            // handler's two-entry branch passes false.
                            if (_script.IsOpen(true))
                            {
                                if (Elevator3D.Instance.underXanaPressure ||
                                Elevator3D.Instance.underXanaHack)
                                {
                                    PrgAnomaly.ExecutionSentence("taldalor", false, (OSTarget)1); return false;
                                }

                                // Only these two first arguments reach the cutValeur1 switch. In
                                // it, the two listed cases return false and only the default
                                // message returns true.
                                if (cutValeur0 == "push black manta to follow supersmoked character after battle" || cutValeur0 == "eject")
                                {
                                    switch (cutValeur1)
                                    {
                                        case "":
                                            {

                                                _script.__BB_OBFUSCATOR_58();

                                                return false;
                                            }
                                        case "disconnected":
                                            {
                                                _script.__BB_OBFUSCATOR_28(); return false;
                                            }
                                        default:
                                            {
                                                MSG.__BB_OBFUSCATOR_17("[NAME]", _script.osTarget, MSGcolor.blue);
                                                return true;
                                            }
                                    }
                                }
                            }
                            // Reached when the program is closed or the first argument is not
                            // accepted.
                            GestionnaireProcedures.__BB_OBFUSCATOR_24(); return false;
                        }
                }

            }
        }
        // Reached when the mode gate fails, cutDebut does not match, or the count is outside 1 to
        // 3.
        return false;
    }

/// <summary>
/// Handles counts 0, 1 and 2, like the first handler, but every single-argument outcome returns
/// false.
/// </summary>
public static bool __BB_OBFUSCATOR_17(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
    {
        if (ProgramsF.IsUsingScOrBranchedLp())
        {
            if (cutDebut == "avancer" || cutDebut == "doItem_leave" ||
            cutDebut == "")
            {
                PrgElevator _script = ProgramsF.GetAByOS<PrgElevator>(Pupitre.GetCurrentlyUsedOS());
                if (_script.OnCmd_MinMax(cutValeur0, cmdValues.Length))return true;
                else if (StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.exclusiveWorkLocation).__BB_OBFUSCATOR_82())
                {
                    _script.CompositeAnomaly((AnomalyString)(-68)); return false;
                }

                // With no arguments the program is toggled and false is returned. Counts above 2
                // leave the switch and reach the final return false.
                switch (cmdValues.Length)
                {
                    case 0:
                        { _script.ExecuteOrClose(); ; return false; }
                    case 1:
                        {
                            if (_script.IsOpen(false))
                            {
                                if (Elevator3D.Instance.underXanaPressure ||
                                Elevator3D.Instance.underXanaHack)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_56("cowbird", true, (OSTarget)1); return false;
                                }

                                if (cutValeur0 == "HideHolovis called" || cutValeur0 == "SUPERC/ FermerSc | direct= " ||
                                cutValeur0 == "ieOverride in list is NULL ")
                                { _script.__BB_OBFUSCATOR_48(1); ; return false; }
                                else if (cutValeur0 == "unnamed" ||
                                cutValeur0 == "CreateMonsters_TYPE3" || cutValeur0 == "I" ||
                                cutValeur0 == "fileRecovered")
                                { _script.__BB_OBFUSCATOR_48(0); return false; }
                                else if (cutValeur0 == "{0:0000}" ||
                                cutValeur0 == "MainCameraMENU" || cutValeur0 == ")" ||
                                cutValeur0 == "decryptDejaStart")
                                { _script.__BB_OBFUSCATOR_17(8); return false; }
                                else if (cutValeur0 == "</color> | " ||
                                cutValeur0 == "programStandaloneSecuredDESCR" || cutValeur0 == "logo_" ||
                                cutValeur0 == "lecteurCircuit " || cutValeur0 == "settings")
                                { _script.__BB_OBFUSCATOR_87(3); return false; }
                                else if (cutValeur0 == "")
                                { _script.LockFromCommand(); return false; }
                                else if (cutValeur0 == "energieCase2AnmReverse")
                                { _script.__BB_OBFUSCATOR_71(); return false; }
                                else
                                {
                                    // Any first argument not listed above prints a blue message
                                    // and returns false.
                                    MSG.__BB_OBFUSCATOR_59("II_undefined_instance", _script.osTarget, MSGcolor.blue);
                                    return false;
                                }
                            }
                            else
                            {
                                // Reached when the program is not open.
                                GestionnaireProcedures.__BB_OBFUSCATOR_41(); ; return false;
                            }
                        }
                    case 2:
                        {
                            // The two-entry path also checks IsOpen(false), and a Xana flag here
                            // returns true.
                            if (_script.IsOpen(false))
                            {
                                if (Elevator3D.Instance.underXanaPressure ||
                                Elevator3D.Instance.underXanaHack)
                                {
                                    PrgAnomaly.__BB_OBFUSCATOR_21("Weather", false, (OSTarget)1); return true;
                                }

                                // The cutValeur1 switch runs only for these two first arguments.
                                // Its two named cases return true and its default returns false.
                                if (cutValeur0 == "couldn't find enough SC" || cutValeur0 == "items")
                                {
                                    switch (cutValeur1)
                                    {
                                        case "EmbarquementCadre_Idle":
                                            {

                                                _script.__BB_OBFUSCATOR_61();

                                                return true;
                                            }
                                        case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
                                            { _script.__BB_OBFUSCATOR_39(); return true; }
                                        default:
                                            {
                                                MSG.__BB_OBFUSCATOR_59("skidOnStartupNoDESCR", _script.osTarget,
                                             MSGcolor.magenta);
                                                return false;
                                            }
                                    }
                                }
                            }
                            // A closed program or an unaccepted first argument ends here with
                            // true.
                            GestionnaireProcedures.Msg_pas_init_sansNom(); return true;
                        }
                }
            }
        }
        else
        {
            // Outside the required context this handler returns false, like the other three.
            return false;
        }
        // Reached while the mode gate holds but cutDebut does not match or the count is outside 0
        // to 2.
        return false;
    }
}
}
