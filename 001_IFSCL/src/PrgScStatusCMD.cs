/*
 * Routes console commands to the PrgScStatus program of the machine the player is currently using.
 * Every handler takes the split argument array plus pre-cut strings. It accepts a command only
 * when cutDebut equals one of its three literals and Pupitre reports an OS it accepts; it then
 * fetches that OS's PrgScStatus through ProgramsF.GetAByOS. The checks run in a fixed order:
 * installed, OnCmd_MinMax, a run-or-close call for a zero- or one-value command, an IsOpen guard
 * answered by a GestionnaireProcedures call, and finally a dispatch on cutValeur0 and cutValeur1.
 * The class holds no state; everything read or changed lives on the program instance and on static
 * game objects.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine.Events;
namespace IFSCL 
{
    /// <summary>
    /// Static-only container with no fields, so the handlers share nothing among themselves. Each
    /// result depends only on the arguments and on the game state read at the moment of the call.
    /// </summary>
    public class PrgScStatusCMD
    {
        /// <summary>
        /// Accepts the command on the SCLaptop only. It returns false in three cases: the program
        /// is not installed, OnCmd_MinMax returns true, or cutValeur0 selects the cg_ case with
        /// exactly six values. Every other path ends in true, including a cutDebut that matches
        /// none of the literals.
        /// </summary>
        public static bool __BB_OBFUSCATOR_12(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // The literals are compared with ==, which for C# strings is an ordinal,
            // case-sensitive match. A cutDebut that differs only in letter case therefore skips
            // the body and gets the final true.
            if (cutDebut=="dd.MM.yyyy" || cutDebut=="skid" || cutDebut=="', cannot play '")
            {
                // Both sides of the || test against SCLaptop, so the gate passes exactly when the
                // current OS is SCLaptop. When it is not, the && stops at its own OS test, and
                // PupitreLp.instance is not read.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop) && PupitreLp.instance.branchedToSc)))
                {
                    // Pupitre.GetCurrentlyUsedOS is queried again rather than reused from the
                    // gate. The instance acted on is whatever GetAByOS returns for that OS at this
                    // moment.
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    // The installed check comes before everything else, so an uninstalled program
                    // never reaches OnCmd_MinMax or ExecuteOrClose.
                    if (!pA.installed) return false;
                    // OnCmd_MinMax receives the first argument and the argument count ahead of the
                    // dispatch. When it returns true, the handler stops with false and the switch
                    // below never sees the command.
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    // A command with no values goes straight to ExecuteOrClose and returns true.
                    // This happens before the IsOpen guard, so it runs whatever IsOpen would
                    // report.
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Commands with one or two values skip this block entirely and reach the final
                    // true without calling anything on the program.
                    if (cmdValues.Length>=3)
                    {
                        // When IsOpen(true) reports false, the GestionnaireProcedures call
                        // replaces the requested action and the handler returns true, so no
                        // sub-command runs on a closed program.
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_76();
                            return true;
                        }
                        // cutValeur0 names the sub-command. Any value not listed falls to default,
                        // which returns true without acting.
                        switch (cutValeur0)
                        {
                            case ("NoVirtZone_Prefab"):
                                if (cmdValues.Length==0)
                                    switch (cutValeur1)
                                    {
                                        case ("DO DISABLE"):
                                            if (VarG.gameMode==GameMode.Custom && StoryConstantList.__BB_OBFUSCATOR_31(StoryConstantType.cooldownChangeLocked).IsOn())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.defaultVal,"","cannot find REF ");
                                                return true;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("DatabaseCH/Ch"):
                                            pA.Activer(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                return true;
                            case ("cg_"):
                                if (cmdValues.Length==1)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                if (cmdValues.Length==6) {
                                    if (cutValeur1=="actionAlreadyPerformed")
                                        pA.__BB_OBFUSCATOR_17(true);
                                    else return false;
                                    return false;
                                }
                                // Any other count of three or more values under this sub-command
                                // ends here with true and no call.
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on TourC only. It returns true for an uninstalled program, an
        /// OnCmd_MinMax hit, a bare command, a closed program, and the successful three- and
        /// four-value forms. It returns false for a non-matching cutDebut, a one-value command, an
        /// unknown sub-command, wrong counts, and the eight-value circuit toggle.
        /// </summary>
        public static bool __BB_OBFUSCATOR_2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // A cutDebut matching none of the three literals skips the body and returns false at
            // the end, unlike the true of the previous handler.
            if (cutDebut=="\nhasSkidReplikaAtkOnce = " || cutDebut=="xana" || cutDebut=="nethack")
            {
                // Both OS tests name TourC, so the gate passes exactly for TourC, and
                // PupitreLp.instance is never read.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    // Here an uninstalled program yields true, the opposite of the SCLaptop
                    // handler above. Callers cannot tell this case from a successful action by the
                    // result alone.
                    if (!pA.installed) return true;
                    // An OnCmd_MinMax hit also returns true here and stops before the bare-command
                    // check.
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // The threshold is two values. A single-value command skips this block and
                    // ends with false at the bottom.
                    if (cmdValues.Length>=2)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_28();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            // This sub-command acts only with exactly three values. Any other
                            // count of two or more returns false at the end of the case.
                            case ("_ManualTimescale"):
                                if (cmdValues.Length==3)
                                {
                                    // cutValeur1 selects the action. Unknown values return false;
                                    // both known branches break out and reach the true below.
                                    switch (cutValeur1)
                                    {
                                        case ("VolumeSfx"):
                                            if (VarG.gameMode==GameMode.MedicalRoom && StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_76())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.Directory,"search","domeVoid");
                                                return true;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("cinemorphique_XANAPOCALYPSE_AELITA"):
                                            pA.__BB_OBFUSCATOR_5(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return true;
                                }
                                return false;
                            case ("UnhideTemp"):
                                if (cmdValues.Length==8)
                                {
                                    // The choice reads circuitsDisplayed at call time, and this
                                    // file never assigns it. Alternating behaviour on repeated
                                    // commands therefore relies on the called methods updating
                                    // that flag.
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                if (cmdValues.Length==4) {
                                    if (cutValeur1=="carthageSensors3d_Enable")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return false;
                                    return true;
                                }
                                // Counts other than four and eight under this sub-command return
                                // false without acting.
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on TourC, or on MedicalRoom while branchedToSc is set. It returns
        /// false only in three cases: an uninstalled program, a bare command (after ExecuteOrClose)
        /// and a closed program (after the GestionnaireProcedures call). Every other path returns
        /// true, including a non-matching cutDebut, an OnCmd_MinMax hit and all sub-command
        /// outcomes.
        /// </summary>
        public static bool __BB_OBFUSCATOR_3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="impoRevirtInProgress" || cutDebut=="EXIT_HIERARCHY from LINK " || cutDebut==", fallback to Default Values")
            {
                // TourC passes on its own. For any other OS the && evaluates its OS test first, so
                // PupitreLp.instance is read only when the current OS is MedicalRoom.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.MedicalRoom) && PupitreLp.instance.branchedToSc)))
                {
                    // When the gate passed through the MedicalRoom branch, the instance fetched is
                    // MedicalRoom's PrgScStatus, not TourC's.
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    // The bare command still runs ExecuteOrClose but reports false. This is one of
                    // the three false results of this handler.
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Five values are required. Commands with one to four values skip the block
                    // and get true.
                    if (cmdValues.Length>=5)
                    {
                        // IsOpen is called without an argument here, unlike the IsOpen(true) and
                        // IsOpen(false) calls in other handlers.
                        if (!pA.IsOpen())
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_9();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("???"):
                                if (cmdValues.Length==7)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="projects")
                                        pA.CallCalibration(true);
                                    else return true;
                                    return true;
                                }
                                return true;
                            case (" / fromConfirm="):
                                // Only seven values reach the inner switch. Every branch, the
                                // guarded one included, ends in true, so the result does not show
                                // which action ran.
                                if (cmdValues.Length==7)
                                    switch (cutValeur1)
                                    {
                                        case ("............................................................\n"):
                                            if (VarG.gameMode==GameMode.Tutorial && StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_82())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.Wait,"","execution virtualShell");
                                                return true;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("folder"):
                                            pA.__BB_OBFUSCATOR_5(true);
                                            break;
                                        default:
                                            return true;
                                    }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on TourC only. It returns true for an uninstalled program, an
        /// OnCmd_MinMax hit, a bare command, or a closed program with seven or more values. Every
        /// other path returns false: a non-matching cutDebut, one to six values, and each
        /// sub-command outcome once the program is open with seven or more values.
        /// </summary>
        public static bool __BB_OBFUSCATOR_6(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="2" || cutDebut=="_RampIdx" || cutDebut=="macroModeX")
            {
                // Both sides test TourC, so only TourC passes, and PupitreLp.instance is not read.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    // An uninstalled program returns true here, ahead of the OnCmd_MinMax call.
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Seven is the threshold. Commands with one to six values fall to the final
                    // false without calling anything.
                    if (cmdValues.Length>=7)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_5();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("navskidR"):
                                if (cmdValues.Length==2)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                if (cmdValues.Length==3) {
                                    if (cutValeur1=="Animal")
                                        pA.CallCalibration(false);
                                    else return true;
                                    return true;
                                }
                                return false;
                            case (""):
                                if (cmdValues.Length==6)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("nene"):
                                            if (VarG.gameMode==GameMode.None && StoryConstantList.__BB_OBFUSCATOR_68(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_12())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.bombAccuracy,"F","_ColorNew");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("keyboardInput_Run"):
                                            pA.__BB_OBFUSCATOR_7(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on TourC only. It returns true for an OnCmd_MinMax hit, a bare
        /// command, a closed program with eight or more values, and the eight-value toggle under
        /// the single-space sub-command. It returns false for an uninstalled program, a
        /// non-matching cutDebut, one to seven values and the remaining open-program paths.
        /// </summary>
        public static bool __BB_OBFUSCATOR_16(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="HoldingCase" || cutDebut=="termine effacement" || cutDebut==" has been found")
            {
                // Both sides name TourC, so the gate is TourC alone, and PupitreLp.instance is
                // never read.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    // An uninstalled program yields false, while an OnCmd_MinMax hit on the next
                    // line yields true.
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Eight values are needed. Any count from one to seven skips to the final
                    // false.
                    if (cmdValues.Length>=8)
                    {
                        if (!pA.IsOpen())
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_57();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case (" "):
                                if (cmdValues.Length==8)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                if (cmdValues.Length==2) {
                                    if (cutValeur1=="configConsoleCodeImpo")
                                        pA.__BB_OBFUSCATOR_17(true);
                                    else return true;
                                    return false;
                                }
                                return false;
                            case ("devImpo_Info"):
                                if (cmdValues.Length==1)
                                    switch (cutValeur1)
                                    {
                                        case ("laptop"):
                                            if (VarG.gameMode==GameMode.CarthageReceived && StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_28())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.Buzz,"navskidS","incorrectValue");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_34();
                                            break;
                                        case ("cinemorphique_NEUTRAL_SEQUENCE"):
                                            pA.__BB_OBFUSCATOR_5(false);
                                            break;
                                        default:
                                            return false;
                                    }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        public static bool __BB_OBFUSCATOR_4(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="artificial" || cutDebut=="normal" || cutDebut=="PV inferior to 0")
            {
                // For a non-TourC OS, PupitreLp.instance is read only after the OS test confirms
                // Carthage, because && short-circuits.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.Carthage) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // With two or more values the command is dispatched. A single value skips the
                    // block and returns true at the end.
                    if (cmdValues.Length>=2)
                    {
                        // Unlike several TourC handlers, a closed program reports false here.
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_1();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case (" not found"):
                                if (cmdValues.Length==1)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                // With two values and a matching cutValeur1, CallCalibration(true)
                                // runs. A mismatch, and every other count, also returns true, so
                                // this sub-command never yields false.
                                if (cmdValues.Length==2) {
                                    if (cutValeur1=="")
                                        pA.CallCalibration(true);
                                    else return true;
                                    return true;
                                }
                                return true;
                            case (""):
                                if (cmdValues.Length==5)
                                {
                                    switch (cutValeur1)
                                    {
                                        case (""):
                                            if (VarG.gameMode==GameMode.Custom && StoryConstantList.__BB_OBFUSCATOR_47(StoryConstantType.none).__BB_OBFUSCATOR_76())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.classified,"OnMcDoorsClosed_IfNoHumanRemaining","loading Scenes/");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_34();
                                            break;
                                        case ("annexeCarteClose"):
                                            pA.Activer();
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on TourC, or on SCLaptop while branchedToSc is set. Every command
        /// with one or more values reaches the IsOpen check. It returns false for an uninstalled
        /// program, an OnCmd_MinMax hit, a failed gate, unknown sub-commands and mismatched counts.
        /// It returns true for a bare command, a closed program and the successful forms.
        /// </summary>
        public static bool __BB_OBFUSCATOR_20(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="_ColorNewFresnel" || cutDebut=="HasSkidProximity : false" || cutDebut=="overview")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the current OS is
                // SCLaptop.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    // An OnCmd_MinMax hit reports false here, matching the uninstalled case above
                    // it.
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // An array length is never negative, so this test holds for every command that
                    // got past the zero-value return. Commands with one or more values all reach
                    // IsOpen.
                    if (cmdValues.Length>=0)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_24();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("RTImage "):
                                if (cmdValues.Length==8)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                // With seven values, a matching cutValeur1 calls
                                // CallCalibration(false) and returns true; a mismatch returns
                                // false. Other counts under this sub-command also return false.
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="SETSEADRIVER ")
                                        pA.CallCalibration(false);
                                    else return false;
                                    return true;
                                }
                                return false;
                            case ("ActiveSceneName"):
                                if (cmdValues.Length==6)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("ImpoXanatif"):
                                            if (VarG.gameMode==GameMode.Story && StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.cooldownChangeLocked).IsOn())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.overview,"sps_jeremieFiles_odd","beforeSceneLoad - ClearLikeDomainReload");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case (" terrainSurvol shouldn't be static"):
                                            pA.__BB_OBFUSCATOR_7(true);
                                            break;
                                        default:
                                            return true;
                                    }
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            // Reached only when cutDebut or the OS gate fails, because every path inside the gate
            // returns earlier.
            return false;
        }

        /// <summary>
        /// Accepts the command on TourC, or on DecodeurC while branchedToSc is set. It returns true
        /// for an OnCmd_MinMax hit, a bare command, a closed program, and the eight-value forms of
        /// the autosps sub-command other than the guarded one. It returns false for an uninstalled
        /// program, a failed gate, one to seven values and every other open-program path.
        /// </summary>
        public static bool __BB_OBFUSCATOR_0(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="s.submittedBuildCod: " || cutDebut=="sea" || cutDebut=="NO LW found to debark in : ")
            {
                // For a non-TourC OS, PupitreLp.instance is read only once the OS is confirmed to
                // be DecodeurC.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.DecodeurC) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Eight values are the minimum. Any count from one to seven falls through to
                    // false.
                    if (cmdValues.Length>=8)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("NULL CRD on creating monsters"):
                                if (cmdValues.Length==4)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_14();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                if (cmdValues.Length==4) {
                                    if (cutValeur1=="ascenseur")
                                        pA.CallCalibration(false);
                                    else return true;
                                    return true;
                                }
                                return false;
                            case ("autosps"):
                                // Exactly eight values enter the inner switch; nine or more return
                                // false.
                                if (cmdValues.Length==8)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("sprite name"):
                                            if (VarG.gameMode==GameMode.None && StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.none).__BB_OBFUSCATOR_11())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.grey,"ActiveTower not found for camp ","");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_34();
                                            break;
                                        case ("checkingXInProgress"):
                                            pA.__BB_OBFUSCATOR_7(true);
                                            break;
                                        default:
                                            return true;
                                    }
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on HardDrive while branchedToSc is set. It returns
        /// false for an uninstalled program, an OnCmd_MinMax hit, a bare command (after
        /// ExecuteOrClose), a closed program, and the eight-value calibration match. All other
        /// paths return true, including a failed gate.
        /// </summary>
        public static bool __BB_OBFUSCATOR_11(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="found empty value in " || cutDebut=="OnLeaderStateChanged  - Leader is Null" || cutDebut=="keyboardInput_Down")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is HardDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.HardDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Six values are required. One to five values skip to the final true.
                    if (cmdValues.Length>=6)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_1();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("- building -"):
                                if (cmdValues.Length==4)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.CallHideCircuits();
                                    return false;
                                }
                                // With eight values, a matching cutValeur1 runs
                                // CallCalibration(true) yet returns false, while a mismatch
                                // returns true. The result is inverted compared with most
                                // calibration branches in this class.
                                if (cmdValues.Length==8) {
                                    if (cutValeur1=="close")
                                        pA.CallCalibration(true);
                                    else return true;
                                    return false;
                                }
                                // Six, seven, or nine or more values under this sub-command return
                                // true without acting.
                                return true;
                            case ("bridge"):
                                if (cmdValues.Length==2)
                                    switch (cutValeur1)
                                    {
                                        case ("JADE"):
                                            if (VarG.gameMode==GameMode.Sandbox && StoryConstantList.__BB_OBFUSCATOR_2(StoryConstantType.none).__BB_OBFUSCATOR_59())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.yell,"compilationSuccessful","non affichage - aucune fenêtre d'anomalie libre trouvée");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("/"):
                                            pA.__BB_OBFUSCATOR_7(false);
                                            break;
                                        default:
                                            return true;
                                    }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Accepts the command on TourC, or on DecodeurC while branchedToSc is set. ExecuteOrClose
        /// runs for a one-value command, not a zero-value one. A command with no values skips both
        /// blocks and returns true without calling anything.
        /// </summary>
        public static bool __BB_OBFUSCATOR_25(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="" || cutDebut=="- building -" || cutDebut=="carthageSensorsEmptyNoLoop")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is DecodeurC.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.DecodeurC) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    // An uninstalled program yields true, while an OnCmd_MinMax hit on the next
                    // line yields false.
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    // Example: a single value → ExecuteOrClose → false. No values → neither branch
                    // runs → true at the end.
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    if (cmdValues.Length>=2)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_54();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("_OverallShadowColor"):
                                if (cmdValues.Length==0)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.CallHideCircuits();
                                    return false;
                                }
                                // With six values, a matching cutValeur1 calls
                                // CallCalibration(false) and returns false; a mismatch returns
                                // true. Every other count also returns true.
                                if (cmdValues.Length==6) {
                                    if (cutValeur1==",")
                                        pA.CallCalibration(false);
                                    else return true;
                                    return false;
                                }
                                return true;
                            case ("blue"):
                                if (cmdValues.Length==6)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("TRY SKIP "):
                                            if (VarG.gameMode==GameMode.Lockbox && StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.cooldownChangeLocked).IsOn())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.teleporterName,"=","TowerInterface_Appear");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("LeftShift"):
                                            pA.Activer();
                                            break;
                                        default:
                                            return true;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on TourC, or on MedicalRoom while branchedToSc is set. A one-value
        /// command runs ExecuteOrClose and returns false; zero, two or three values return true
        /// without acting. It also returns false for an uninstalled program, an OnCmd_MinMax hit, a
        /// closed program, and all five-value forms of InstallMode.
        /// </summary>
        public static bool __BB_OBFUSCATOR_26(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="snowfinch" || cutDebut=="yellow" || cutDebut=="systemic")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is MedicalRoom.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.MedicalRoom) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Four values are the minimum for dispatch.
                    if (cmdValues.Length>=4)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("antoinette"):
                                if (cmdValues.Length==0)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_12();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                // With four values, a matching cutValeur1 runs
                                // CallCalibration(false) and returns false; a mismatch returns
                                // true. Other counts return true.
                                if (cmdValues.Length==4) {
                                    if (cutValeur1=="")
                                        pA.CallCalibration(false);
                                    else return true;
                                    return false;
                                }
                                return true;
                            case ("InstallMode"):
                                if (cmdValues.Length==5)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("ENHANCED RTTP"):
                                            if (VarG.gameMode==GameMode.MedicalRoom && StoryConstantList.__BB_OBFUSCATOR_84(StoryConstantType.cooldownChangeLocked).IsOn())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.Scanner,"PRE_LOAD - List GameOptionMenuList"," | translatedValue ");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("skidSetHelixSpeed"):
                                            pA.__BB_OBFUSCATOR_5(false);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on MedicalRoom while branchedToSc is set. Every
        /// command with one or more values reaches IsOpen. It returns true only for the two-value
        /// toggle, the four-value frontPageCurved form and the guarded eight-value branch.
        /// Everything else returns false, including the uninstalled, OnCmd_MinMax, bare and closed
        /// cases.
        /// </summary>
        public static bool __BB_OBFUSCATOR_14(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="keyboardInput_Down" || cutDebut=="configTransfertTourC" || cutDebut=="software ")
            {
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.MedicalRoom) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // This test holds for any array, so every command with at least one value is
                    // dispatched.
                    if (cmdValues.Length>=0)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_76();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("frontPageCurved"):
                                if (cmdValues.Length==2)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_14();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                // With four values, a matching cutValeur1 calls
                                // CallCalibration(true). The result is true either way; counts
                                // other than two and four return false.
                                if (cmdValues.Length==4) {
                                    if (cutValeur1=="jeremy")
                                        pA.CallCalibration(true);
                                    else return true;
                                    return true;
                                }
                                return false;
                            case ("TowerDeactivationPost36X"):
                                // Only eight values enter the switch. The guarded branch returns
                                // true, while Desactiver, Activer and an unknown cutValeur1 all
                                // return false.
                                if (cmdValues.Length==8)
                                    switch (cutValeur1)
                                    {
                                        case ("L"):
                                            if (VarG.gameMode==GameMode.None && StoryConstantList.GetREF(StoryConstantType.none).__BB_OBFUSCATOR_59())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.kadic_loop,"taldalor closestJump can't be found","loading");
                                                return true;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("arena"):
                                            pA.Activer();
                                            break;
                                        default:
                                            return false;
                                    }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on TourC, or on MedicalRoom while branchedToSc is set. It returns
        /// true for an uninstalled program, an OnCmd_MinMax hit, a closed program, and most
        /// dispatched paths. It returns false for a bare command (after ExecuteOrClose), the
        /// seven-value circuit toggle, the guarded accessProject branch and an unknown four-value
        /// cutValeur1.
        /// </summary>
        public static bool __BB_OBFUSCATOR_17(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="To_Sector_AutoTower" || cutDebut=="skidAligning" || cutDebut=="{0}: {1}%")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is MedicalRoom.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.MedicalRoom) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Always true for a non-empty array, so every command with values is
                    // dispatched.
                    if (cmdValues.Length>=0)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_75();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("WaitLoad: all programs creation"):
                                if (cmdValues.Length==7)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="signal")
                                        pA.CallCalibration(false);
                                    else return false;
                                    return true;
                                }
                                return true;
                            case (""):
                                if (cmdValues.Length==4)
                                    switch (cutValeur1)
                                    {
                                        case ("accessProject"):
                                            if (VarG.gameMode==GameMode.MedicalRoom && StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_28())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.uLoadSpeed,"classified","carthage");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("guardian3D_sphere"):
                                            pA.__BB_OBFUSCATOR_7(false);
                                            break;
                                        default:
                                            return false;
                                    }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on TourC, or on HardDrive while branchedToSc is set. A one-value
        /// command runs ExecuteOrClose and returns false; a zero-value command skips both blocks
        /// and also returns false. It returns true for an uninstalled program and for the
        /// successful dispatched forms.
        /// </summary>
        public static bool __BB_OBFUSCATOR_22(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="" || cutDebut=="offerAbandonLostSignalNavskid" || cutDebut=="notPathfindingWall shouldn't be activated on awake")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is HardDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.HardDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    // Uninstalled → true, OnCmd_MinMax hit → false: the two early exits give
                    // opposite results here.
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    if (cmdValues.Length>=2)
                    {
                        // A closed program calls GestionnaireProcedures.Msg_pas_init_sansNom and
                        // reports false.
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("no hub proximity and shouldn't have offered this possibility"):
                                if (cmdValues.Length==4)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("origin"):
                                            pA.__BB_OBFUSCATOR_7(true);
                                            break;
                                        case ("par"):
                                            if (VarG.gameMode==GameMode.TourSegment && StoryConstantList.__BB_OBFUSCATOR_51(StoryConstantType.none).__BB_OBFUSCATOR_12())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.cmdRst,"open","T-réactivité (harcèlement/défense de tour)");
                                                return true;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        default:
                                            return true;
                                    }
                                    return true;
                                }
                                return false;
                            case ("waytowerInfoAppear"):
                                // Five values toggle the circuits with CallShowCircuits or
                                // CallHideCircuits, chosen by circuitsDisplayed, and return true.
                                if (cmdValues.Length==5)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                // Eight values call CallCalibration(false) when cutValeur1 matches
                                // and return true either way. Counts other than five and eight
                                // return false.
                                if (cmdValues.Length==8) {
                                    if (cutValeur1=="")
                                        pA.CallCalibration(false);
                                    else return true;
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on TourS while branchedToSc is set. It returns true
        /// for an OnCmd_MinMax hit, a one-value command (after ExecuteOrClose) and the five-value
        /// SystemLanguage form. It returns false for an uninstalled program, a failed gate, zero or
        /// two or three values, a closed program and the other dispatched paths.
        /// </summary>
        public static bool __BB_OBFUSCATOR_18(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="/1000</i></size> \n " || cutDebut=="IsAloneInTower appelé alors que le guide n'existe pas!" || cutDebut=="EnableMaze")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is TourS.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourS) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Four values are needed. A zero-value command is not caught by the ==1 check
                    // above and ends here with false.
                    if (cmdValues.Length>=4)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_5();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("SystemLanguage"):
                                if (cmdValues.Length==3)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_14();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                // With five values, a matching cutValeur1 calls
                                // CallCalibration(true). The result is true either way; other
                                // counts fall to false.
                                if (cmdValues.Length==5) {
                                    if (cutValeur1=="RandomDnaAelitaBug ")
                                        pA.CallCalibration(true);
                                    else return true;
                                    return true;
                                }
                                return false;
                            case ("odd"):
                                if (cmdValues.Length==2)
                                    switch (cutValeur1)
                                    {
                                        case ("crd"):
                                            if (VarG.gameMode==GameMode.TourSegment && StoryConstantList.__BB_OBFUSCATOR_45(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_76())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.cancel,"\n","quality");
                                                return true;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("Jérémie"):
                                            pA.__BB_OBFUSCATOR_5(false);
                                            break;
                                        default:
                                            return false;
                                    }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on Lockbox while branchedToSc is set. It returns
        /// true for an uninstalled program and for a one-value command (after ExecuteOrClose).
        /// Every other path returns false, including OnCmd_MinMax hits, closed programs and every
        /// dispatched sub-command.
        /// </summary>
        public static bool __BB_OBFUSCATOR_15(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="cinclodes" || cutDebut=="overwing" || cutDebut==" --- ")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is Lockbox.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.Lockbox) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Seven values are the minimum. Zero and two to six values fall to the final
                    // false.
                    if (cmdValues.Length>=7)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_24();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("macroModeX"):
                                if (cmdValues.Length==2)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return false;
                                }
                                // With seven values, a matching cutValeur1 calls
                                // CallCalibration(true). The result is false either way.
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="loon")
                                        pA.CallCalibration(true);
                                    else return false;
                                    return false;
                                }
                                return false;
                            case ("OperateSHIELD_ANDOR_HULL "):
                                if (cmdValues.Length==5)
                                    switch (cutValeur1)
                                    {
                                        case ("besra"):
                                            if (VarG.gameMode==GameMode.TourSegment && StoryConstantList.__BB_OBFUSCATOR_71(StoryConstantType.none).__BB_OBFUSCATOR_28())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_22(BubbleT.Cinemachine," | ","transfptc_virtual");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("incorrectValue"):
                                            pA.Activer();
                                            break;
                                        default:
                                            return true;
                                    }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on TourC, or on Carthage while branchedToSc is set. A one-value
        /// command runs ExecuteOrClose; zero values pass the Length&gt;=0 test and are dispatched.
        /// It returns false for an uninstalled program, the six-value toggle and most four-value
        /// PortesPivot MC forms, and true elsewhere.
        /// </summary>
        public static bool __BB_OBFUSCATOR_23(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="SetPotentialSeaFallEnabled " || cutDebut=="error updating vmapObject of skid " || cutDebut=="trying to play invalid operation handle ")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is Carthage.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.Carthage) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Every array passes this test, so both a zero-value command and commands with
                    // two or more values reach IsOpen.
                    if (cmdValues.Length>=0)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case (""):
                                if (cmdValues.Length==6)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                if (cmdValues.Length==0) {
                                    if (cutValeur1=="OnCapturedBySupersmoker")
                                        pA.__BB_OBFUSCATOR_17(true);
                                    else return true;
                                    return true;
                                }
                                return true;
                            case ("PortesPivot MC"):
                                if (cmdValues.Length==4)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("RAZcombat"):
                                            if (VarG.gameMode==GameMode.Story && StoryConstantList.__BB_OBFUSCATOR_54(StoryConstantType.none).__BB_OBFUSCATOR_12())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.simBubble," | ","simbubble");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("-"):
                                            pA.__BB_OBFUSCATOR_7(false);
                                            break;
                                        default:
                                            return true;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        public static bool __BB_OBFUSCATOR_10(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="" || cutDebut=="Failed to load necessary files, SpriteColorRampMask disabled." || cutDebut=="pointerD set")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is HardDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.HardDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Two values are the minimum. A single value skips to the final false.
                    if (cmdValues.Length>=2)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_58();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case (""):
                                if (cmdValues.Length==4)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_16();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                // With two values, a matching cutValeur1 calls
                                // CallCalibration(true). The result is false either way, as for
                                // every other count.
                                if (cmdValues.Length==2) {
                                    if (cutValeur1=="jingleBattleFail")
                                        pA.CallCalibration(true);
                                    else return false;
                                    return false;
                                }
                                return false;
                            case ("tourArrivee.transform.localPosition"):
                                if (cmdValues.Length==8)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("VIRTUALISER - scanlistCount (noHealth): "):
                                            if (VarG.gameMode==GameMode.Lockbox && StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.none).__BB_OBFUSCATOR_59())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_5(BubbleT.thankYou,"goose","PRE_LOAD - LayerMaskSet");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("navskid"):
                                            pA.__BB_OBFUSCATOR_5(false);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on TourS while branchedToSc is set. It returns false
        /// for an uninstalled program, an OnCmd_MinMax hit, a one-value command (after
        /// ExecuteOrClose), and a closed program with six or more values. Every other path returns
        /// true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="blue" || cutDebut=="SfxAtmosphere OnPauseEnabled" || cutDebut=="phoneGuideAppear")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is TourS.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourS) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Six values are required. Zero and two to five values fall to the final true.
                    if (cmdValues.Length>=6)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_5();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("_RimColor"):
                                if (cmdValues.Length==3)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_16();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                if (cmdValues.Length==0) {
                                    if (cutValeur1=="nearDanger")
                                        pA.CallCalibration(true);
                                    else return false;
                                    return false;
                                }
                                return true;
                            case ("DisablePropulsorParticles"):
                                if (cmdValues.Length==3)
                                    switch (cutValeur1)
                                    {
                                        case ("cancel"):
                                            if (VarG.gameMode==GameMode.None && StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.none).__BB_OBFUSCATOR_82())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.alert,"CH01_MONSTER_DOT","dLight_dusk");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_34();
                                            break;
                                        case ("adnBlueAnim"):
                                            pA.Activer();
                                            break;
                                        default:
                                            return false;
                                    }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on TourC, or on HardDrive while branchedToSc is set. It returns
        /// false for an uninstalled program, a bare command (after ExecuteOrClose), a closed
        /// program, an eight-value mismatch and every one-value form of the / sub-command. It
        /// returns true elsewhere, including an OnCmd_MinMax hit and a failed gate.
        /// </summary>
        public static bool __BB_OBFUSCATOR_24(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut==" | andTeleportCloseChair:" || cutDebut=="query_DataTunnel_Open" || cutDebut=="LOC_Scanners")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is HardDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.HardDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // One value is enough, so every non-empty command is dispatched after the
                    // bare-command return above.
                    if (cmdValues.Length>=1)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_15();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("programNotCompiledBefore"):
                                if (cmdValues.Length==0)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                if (cmdValues.Length==8) {
                                    if (cutValeur1=="Reinforce Atk: ")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return false;
                                    return true;
                                }
                                return true;
                            case ("/"):
                                if (cmdValues.Length==1)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("gametime"):
                                            if (VarG.gameMode==GameMode.None && StoryConstantList.__BB_OBFUSCATOR_64(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_18())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.rezombieApocalypse,"yellow","arena");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("deja"):
                                            pA.__BB_OBFUSCATOR_5(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Accepts the command on SCLaptop, or on Lockbox while branchedToSc is set. It returns
        /// false for an uninstalled program, a one-value command (after ExecuteOrClose) and the
        /// eight-value painted-snipe forms. Every other path returns true, including OnCmd_MinMax
        /// hits, closed programs, zero or two values, and a failed gate.
        /// </summary>
        public static bool __BB_OBFUSCATOR_9(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="50" || cutDebut=="incorrectValue" || cutDebut=="capRotationTargetNM : ")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is Lockbox.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.Lockbox) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Three values are the minimum. Zero and two values skip to the final true.
                    if (cmdValues.Length>=3)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_76();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("no RTCAM found "):
                                if (cmdValues.Length==7)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_14();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                if (cmdValues.Length==2) {
                                    if (cutValeur1=="researchXStopped")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return true;
                                    return true;
                                }
                                return true;
                            case ("painted-snipe"):
                                if (cmdValues.Length==8)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("- "):
                                            if (VarG.gameMode==GameMode.CarthageReceived && StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_76())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.Directory,"Nombre max de monstre par territoire surpassé! ajoute malgré tout : ","obj_");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("Player.log file does not exists"):
                                            pA.__BB_OBFUSCATOR_5(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on HardDrive while branchedToSc is set. It returns
        /// false for an uninstalled program, an OnCmd_MinMax hit, the eight-value toggle and the
        /// seven-value forms of the sub-command named 2. Every other path returns true.
        /// </summary>
        public static bool __BB_OBFUSCATOR_8(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="LOC_" || cutDebut=="SetSpeed at 1" || cutDebut=="obj_kadic")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is HardDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.HardDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Five values are the minimum. Zero and two to four values fall to the final
                    // true.
                    if (cmdValues.Length>=5)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_20();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("awake gmap objects"):
                                if (cmdValues.Length==8)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return false;
                                }
                                if (cmdValues.Length==3) {
                                    if (cutValeur1=="noinit")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return true;
                                    return false;
                                }
                                return true;
                            case ("2"):
                                if (cmdValues.Length==7)
                                {
                                    switch (cutValeur1)
                                    {
                                        case (" recheck: lg.objectifLastReached = "):
                                            if (VarG.gameMode==GameMode.MedicalRoom && StoryConstantList.__BB_OBFUSCATOR_48(StoryConstantType.none).IsOn())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_23(BubbleT.kadic_coin,"cannot randomVirt : no lyoko found","cuckooshrike");
                                                return false;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("grey"):
                                            pA.__BB_OBFUSCATOR_5(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        public static bool __BB_OBFUSCATOR_13(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="open" || cutDebut=="*******************************\n" || cutDebut=="SittingTalking")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is HardDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.HardDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return true;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return false;
                    }
                    // Eight values are needed. Zero and two to seven values fall to the final
                    // false without acting.
                    if (cmdValues.Length>=8)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_15();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("missingNavskids"):
                                if (cmdValues.Length==2)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_12();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="[ICON_LOCPIN] ")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return false;
                                    return false;
                                }
                                return false;
                            case ("PRINT "):
                                if (cmdValues.Length==0)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("portrait"):
                                            if (VarG.gameMode==GameMode.Custom && StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.none).__BB_OBFUSCATOR_12())
                                            {
                                                BubbleThoughtManager.Call(BubbleT.Transfer,"thisOnGameEvent GAME OBJECT is NULL","_3_code");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("display teleporter name : "):
                                            pA.Activer();
                                            break;
                                        default:
                                            return true;
                                    }
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Accepts the command on TourC, or on TourS while branchedToSc is set. It returns false
        /// for an uninstalled program, a six-value mismatch and the unguarded five-value forms of
        /// the second sub-command. Every other path returns true: OnCmd_MinMax hits, bare commands,
        /// one-value commands, closed programs and the guarded branch.
        /// </summary>
        public static bool __BB_OBFUSCATOR_7(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="heresProgramToRevise" || cutDebut=="impoScanInProgress" || cutDebut=="dLight_duskRain")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is TourS.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourS) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Two values are the minimum. A single value skips to the final true.
                    if (cmdValues.Length>=2)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_72();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("diaryfranz"):
                                if (cmdValues.Length==1)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_15();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                if (cmdValues.Length==6) {
                                    if (cutValeur1=="grey")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return false;
                                    return true;
                                }
                                return true;
                            case ("COMMAND NOT FOUND "):
                                if (cmdValues.Length==5)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("current navskidControl "):
                                            if (VarG.gameMode==GameMode.Lockbox && StoryConstantList.__BB_OBFUSCATOR_42(StoryConstantType.cooldownChangeLocked).IsOn())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_40(BubbleT.simBubble,"DOLOOK - cannot find lookActor: ","");
                                                return true;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case (""):
                                            pA.__BB_OBFUSCATOR_7(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts the command on SCLaptop, or on BurnerDrive while branchedToSc is set. It returns
        /// true for a one-value command (after ExecuteOrClose), the eight-value toggle and the
        /// seven-value calibration match. Every other path returns false, including uninstalled
        /// programs, OnCmd_MinMax hits and closed programs.
        /// </summary>
        public static bool __BB_OBFUSCATOR_5(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="Set Binding with CharacterModel " || cutDebut=="megatank" || cutDebut=="Open")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is
                // BurnerDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.BurnerDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return false;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Four values are the minimum. Zero and two or three values fall to the final
                    // false.
                    if (cmdValues.Length>=4)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_17();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("_ColorCurrentFresnel"):
                                if (cmdValues.Length==8)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_12();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                // With seven values, a matching cutValeur1 calls
                                // CallCalibration(true) and returns true; a mismatch returns
                                // false. Other counts return false.
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="https://docs.google.com/document/d/EXAMPLE_DOCUMENT_ID/")
                                        pA.CallCalibration(true);
                                    else return false;
                                    return true;
                                }
                                return false;
                            case ("_ColorNewFresnel"):
                                if (cmdValues.Length==8)
                                    switch (cutValeur1)
                                    {
                                        case ("navskidP"):
                                            if (VarG.gameMode==GameMode.None && StoryConstantList.__BB_OBFUSCATOR_5(StoryConstantType.none).__BB_OBFUSCATOR_12())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.infoText,"ResolutionWidth"," : ");
                                                return false;
                                            }
                                            pA.__BB_OBFUSCATOR_34();
                                            break;
                                        case ("new langage global culture selected: "):
                                            pA.__BB_OBFUSCATOR_5(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts the command on TourC, or on Lockbox while branchedToSc is set. It returns false
        /// for an uninstalled program and for the unguarded six-value forms of the second
        /// sub-command. Every other path returns true, including a zero-value command, which skips
        /// both blocks.
        /// </summary>
        public static bool __BB_OBFUSCATOR_19(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="impoRevirtInProgress" || cutDebut=="{0:0}" || cutDebut=="bristlebill")
            {
                // For a non-TourC OS, PupitreLp.instance is read only when the OS is Lockbox.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.TourC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.Lockbox) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==1)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    if (cmdValues.Length>=2)
                    {
                        if (!pA.IsOpen(false))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_24();
                            return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("/100 \nAUDIO - SFX SavedFile: "):
                                if (cmdValues.Length==0)
                                {
                                    if (!pA.circuitsDisplayed) pA.__BB_OBFUSCATOR_12();
                                    else pA.__BB_OBFUSCATOR_10();
                                    return true;
                                }
                                if (cmdValues.Length==4) {
                                    if (cutValeur1=="cannot continue route inside tunnel - it has been closed")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return true;
                                    return true;
                                }
                                return true;
                            case ("UpdateCodeTXT - has SoftwareBlockloaded: "):
                                if (cmdValues.Length==6)
                                {
                                    switch (cutValeur1)
                                    {
                                        case (""):
                                            if (VarG.gameMode==GameMode.MedicalRoom && StoryConstantList.__BB_OBFUSCATOR_22(StoryConstantType.none).__BB_OBFUSCATOR_28())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.InGameWarningMessage,"green","FALSE 1");
                                                return true;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("lyokog"):
                                            pA.__BB_OBFUSCATOR_7(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return false;
                                }
                                return true;
                            default:
                                return true;
                        }
                    }
                }
            }
            return true;
        }

        public static bool __BB_OBFUSCATOR_21(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="_Color" || cutDebut==")" || cutDebut=="_Interpolation")
            {
                // For a non-SCLaptop OS, PupitreLp.instance is read only when the OS is
                // BurnerDrive.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SCLaptop || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.BurnerDrive) && PupitreLp.instance.branchedToSc)))
                {
                    var pA = ProgramsF.GetAByOS<PrgScStatus>(Pupitre.GetCurrentlyUsedOS());
                    if (!pA.installed) return false;
                    if (pA.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                    if (cmdValues.Length==0)
                    {
                        pA.ExecuteOrClose();
                        return true;
                    }
                    // Eight values are the minimum. One to seven values fall to the final false
                    // without acting.
                    if (cmdValues.Length>=8)
                    {
                        if (!pA.IsOpen(true))
                        {
                            GestionnaireProcedures.__BB_OBFUSCATOR_35();
                            return false;
                        }
                        switch (cutValeur0)
                        {
                            case ("couldn't load laptop pos"):
                                if (cmdValues.Length==5)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                if (cmdValues.Length==7) {
                                    if (cutValeur1=="")
                                        pA.__BB_OBFUSCATOR_17(false);
                                    else return true;
                                    return false;
                                }
                                return false;
                            case ("violetear"):
                                if (cmdValues.Length==5)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("autreScan"):
                                            if (VarG.gameMode==GameMode.Custom && StoryConstantList.__BB_OBFUSCATOR_36(StoryConstantType.cooldownChangeLocked).__BB_OBFUSCATOR_28())
                                            {
                                                BubbleThoughtManager.__BB_OBFUSCATOR_18(BubbleT.PARENTREF,"pont","Monitor");
                                                return true;
                                            }
                                            pA.__BB_OBFUSCATOR_6();
                                            break;
                                        case ("towerIsntAvailable"):
                                            pA.__BB_OBFUSCATOR_5(false);
                                            break;
                                        default:
                                            return true;
                                    }
                                    return true;
                                }
                                return false;
                            default:
                                return false;
                        }
                    }
                }
            }
            return false;
        }
    }
}
