/*
 * Dispatches split terminal input to the replika factory plan program through a set of static
 * handlers, each answering to its own OS and pair of trigger words. After the gates, each handler
 * fetches the program with ProgramsF.GetA_SC and requires it to be installed and
 * VarG.replikaParam.superc to be present and linked. It then lets OnCmd_MinMax claim the input,
 * runs ExecuteOrClose on a one- or zero-length command, or asks plan.graph to step one floor.
 * Floor limits come from ReplikaFactoryAsset.instance and the current floor from
 * plan.graph.currentFactoryLevel. No handler keeps state between calls, and the bool each branch
 * returns differs from handler to handler.
 */
using IFSCL.AbstractWorld;

namespace IFSCL
{
    /// <summary>
    /// Each static CheckCMD method here is one handler: it receives the already split terminal
    /// input and runs the same sequence of steps, which are an OS gate, a trigger-word gate, an
    /// install check, a shell link check, open or close, and floor moves.
    /// </summary>
    public class PrgReplikaFactoryPlanCMD
    {
        /// <summary>
        /// The check order matters: the OS and trigger-word tests come before the program lookup,
        /// so input meant for other handlers never touches the plan program or the ship link.
        /// </summary>
        public static bool CheckCMDVariant20(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // Any OS other than MAC returns false before the plan program is even looked up, so
            // this path has no side effects.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            // C# string equality is ordinal and case-sensitive. A trigger word that differs in
            // case or spacing fails this gate and returns false.
            if (!(cutDebut == "(R)" || cutDebut == "garibaldi"))
            {
                return false;
            }

            // The plan program is looked up fresh on every call instead of being cached, so a
            // handler always sees its current install and open state.
            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            // An uninstalled plan ends the handler with true and prints nothing; the link and the
            // arguments are never inspected.
            if (!plan.installed)
            {
                return true;
            }
            // The null test must stay ahead of the method call; the short-circuit keeps a missing
            // remote ship from throwing here.
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                // Without a link, the handler reports through CompositeAnomalyQuery and returns
                // true, with no change to the open state or the floor.
                plan.CompositeAnomalyQuery(" </color> | ");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 6)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_17();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 3)
                    {
                        if (cutValeur0 == "OnButtonModuleClick " || cutValeur0 == "load started: TestScene")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "lyokog" || cutValeur0 == "")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            // A numeric target moves the plan only one floor per command, toward
                            // the target. For example, at level 1 with a target of 3, one call
                            // steps to level 2, and the command must be repeated to reach 3.
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return false;
                            }
                        }
                    }
                }
            }
            // Every path without an explicit return ends here with true, including a numeric
            // target that already equals currentFactoryLevel, since neither floor branch then
            // runs.
            return true;
        }
        public static bool CheckCMDVariant21(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // This handler answers only on MAC; any other OS returns false before any lookup.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            // The trigger words are compared exactly; anything else returns false.
            if (!(cutDebut == "SetSkidBtn: " || cutDebut == "white"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true without checking the link.
                return true;
            }
            // This handler tests the link with IsShellConnected. The null test comes first, so a
            // missing superc never reaches the call; on failure it reports through
            // CompositeAnomalyQuery and returns false.
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                plan.CompositeAnomalyQuery("DESCR");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            else if (cmdValues.Length == 1)
            {
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 4)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_58();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 1)
                    {
                        if (cutValeur0 == "activTableauBleu" || cutValeur0 == "', cannot play '")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "" || cutValeur0 == "CG_carteJeremie_")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant11(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // This handler answers only on WINDOWS, and unlike the MAC handlers above, a wrong OS
            // returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            // A trigger word that does not match also returns true here.
            if (!(cutDebut == "s " || cutDebut == "Shaders/Dissolve/SpriteColorDissolveBorderTextureDodge"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // The message is an interpolated string prefixed with Constants.warningSignLetter;
                // after reporting it, the handler returns true.
                plan.CompositeAnomalyQuery($"{Constants.warningSignLetter} query_ReplikaShell_Co");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false and nothing else
                // runs.
                return false;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty cmdValues array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 0)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_24();
                    return false;
                }
                else
                {
                    // On an open plan only four-token commands act on the floors; any other length
                    // reaches the final false.
                    if (cmdValues.Length == 4)
                    {
                        if (cutValeur0 == "fwd" || cutValeur0 == "ReverseOnEnd")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "TourSuperscan3D.instance = NULL" || cutValeur0 == "-end ")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false, and it also covers a target equal
            // to the current floor.
            return false;
        }
        public static bool CheckCMDVariant1(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // This handler answers only on WINDOWS; any other OS returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return false;
            }
            if (!(cutDebut == "SimpleTeleportTrigger OnCallOverridden" || cutDebut == "cEX_fqRetrieveLaptop"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery($"{Constants.warningSignLetter} no link with CO shell");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 5)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_37();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 3)
                    {
                        if (cutValeur0 == "B" || cutValeur0 == "crd")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return false;
                        }
                        else if (cutValeur0 == "obj_parkEgouts_from_egouts" || cutValeur0 == "</color>\n")
                        {
                            plan.graph.__BB_OBFUSCATOR_17();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant2(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS returns true here.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return true;
            }
            // A trigger word that does not match returns true.
            if (!(cutDebut == "$presetDefault" || cutDebut == "sector5anomaly"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // Unlike the gates above, an uninstalled plan returns false in this handler.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                // On a failed or missing link, the handler reports through CompositeAnomalyQuery
                // and returns false.
                plan.CompositeAnomalyQuery("dove");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 8)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_54();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 4)
                    {
                        if (cutValeur0 == "OnWhiteScreen_0" || cutValeur0 == "gallito")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "neutre" || cutValeur0 == "domeBridge")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant7(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; every early gate in this handler returns false, including the install
            // and link checks below.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "_TargetLGuerrier " || cutDebut == "RevertToOriginalPos "))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                // On a failed link, the handler reports through CompositeAnomalyQuery and returns
                // false.
                plan.CompositeAnomalyQuery("CLOSE INTERACTIVE ELEMENT ");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty cmdValues array, not a one-element one, triggers ExecuteOrClose here,
                // and the handler returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 2)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_50();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 0)
                    {
                        if (cutValeur0 == Constants.ShaderUtilities_KERNING_on || cutValeur0 == "navskid")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return false;
                        }
                        else if (cutValeur0 == Constants.SYS04op_scanZones || cutValeur0 == Constants.ecranFinal)
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        /// <summary>
        /// Instances of this type hold no state; all the handlers are static.
        /// </summary>
        public PrgReplikaFactoryPlanCMD()
        {
        }
        public static bool CheckCMDVariant9(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return true;
            }
            if (!(cutDebut == "skidbladnir" || cutDebut == " failed to load."))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                // On a failed link, the handler reports through CompositeAnomalyQuery and returns
                // false.
                plan.CompositeAnomalyQuery("it");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 6)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_76();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 2)
                    {
                        if (cutValeur0 == "carthageSensorsSmaller" || cutValeur0 == "receive")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return false;
                        }
                        else if (cutValeur0 == "valuesError" || cutValeur0 == "trumpeter")
                        {
                            plan.graph.__BB_OBFUSCATOR_17();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant15(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "\nhasGarageAtkOnce = " || cutDebut == "[QUEST]"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                // On a failed link, the handler reports through CompositeAnomalyQuery and returns
                // false.
                plan.CompositeAnomalyQuery("Signal_ReadyToLogin");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 7)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_26();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 3)
                    {
                        if (cutValeur0 == "sub" || cutValeur0 == "Mk4")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "foreach" || cutValeur0 == "grillesConnexionAnimReverse")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant22(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            if (!(cutDebut == "intentionNote" || cutDebut == "click"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // The link is tested with IsShellConnected. On failure the handler reports through
                // CompositeAnomalyQuery and still returns true.
                plan.CompositeAnomalyQuery("dLight_dawn");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 3)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_69();
                    return true;
                }
                else
                {
                    // On an open plan, only seven-token commands act on floors; lengths three to
                    // six or eight and up reach the final true.
                    if (cmdValues.Length == 7)
                    {
                        if (cutValeur0 == "rampant_taldalor" || cutValeur0 == "restore")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return false;
                        }
                        else if (cutValeur0 == "recuperation" || cutValeur0 == Constants.sendItemBroken)
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant3(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return false;
            }
            if (!(cutDebut == "://" || cutDebut == "close"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed IsShellConnected check, the handler reports through
                // CompositeAnomalyQuery and returns false.
                plan.CompositeAnomalyQuery("</color>");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 1)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_28();
                    return false;
                }
                else
                {
                    // Only six-token commands act on the floors of an open plan.
                    if (cmdValues.Length == 6)
                    {
                        if (cutValeur0 == ")" || cutValeur0 == "playerPlayer-prev.logLog file does not exists")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "sector" || cutValeur0 == "")
                        {
                            plan.graph.__BB_OBFUSCATOR_17();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant19(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            // Both trigger words come from Constants rather than literals; a mismatch returns
            // true.
            if (!(cutDebut == Constants.JUST_ARRIVED_ || cutDebut == Constants.OnTriggerEnter_))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery("\n");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 5)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_54();
                    return true;
                }
                else
                {
                    // Only seven-token commands act on the floors; five, six or eight and more
                    // tokens reach the final false.
                    if (cmdValues.Length == 7)
                    {
                        if (cutValeur0 == "no ground collider found" || cutValeur0 == "Transporter Arrival ")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return false;
                        }
                        else if (cutValeur0 == "SetUpcomingColor, newCC (" || cutValeur0 == "_MainColor")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant5(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "circle_" || cutDebut == "customModeCreate"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // The interpolated string has no placeholders, so CompositeAnomalyQuery receives
                // it as written. The handler then returns true.
                plan.CompositeAnomalyQuery($"cannot locate Shell for cache activation");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 5)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_74();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 3)
                    {
                        if (cutValeur0 == "GENERATE NEW TIME MARKER xanaIsAttacking" || cutValeur0 == "overboard")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "FollowOnClick.OnClick - no RtsCamera instance found in this Scene!" || cutValeur0 == "_Color")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant8(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            // One trigger word is Constants.SYS04op_CONFIRM and the other a literal; a mismatch
            // returns true.
            if (!(cutDebut == Constants.SYS04op_CONFIRM || cutDebut == "popup_disappear"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                // On a failed link, the handler reports through CompositeAnomalyQuery and returns
                // false.
                plan.CompositeAnomalyQuery("found ");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 6)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_15();
                    return false;
                }
                else
                {
                    // This narrows the branch above to exactly six tokens; an open plan given
                    // seven or more tokens reaches the final false.
                    if (cmdValues.Length == 6)
                    {
                        if (cutValeur0 == "stint" || cutValeur0 == "anyTimeAssault")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "xanaAI player range: close from player" || cutValeur0 == "carthageSensors3d_Enable")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant23(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return true;
            }
            if (!(cutDebut == "transfert" || cutDebut == "_ColorCurrent"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery("[NUM]");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 1)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_50();
                    return false;
                }
                else
                {
                    // Only six-token commands act on the floors; other lengths on an open plan
                    // reach the final true.
                    if (cmdValues.Length == 6)
                    {
                        if (cutValeur0 == "[X]" || cutValeur0 == " TURN FACE VISIBLE")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "VarG n'a pas eu le temps d'être initialisé" || cutValeur0 == "")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant10(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            if (!(cutDebut == "V" || cutDebut == "ContinueSetAndPlay P6: "))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed IsShellConnected check, the handler reports through
                // CompositeAnomalyQuery and returns false.
                plan.CompositeAnomalyQuery("SetTpsHoveredObject ");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 2)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_66();
                    return true;
                }
                else
                {
                    // Only three-token commands act on the floors of an open plan.
                    if (cmdValues.Length == 3)
                    {
                        // One keyword is Constants.CountManager. A match calls
                        // OnClickBtn_UpperFloor and returns false, while the next pair calls
                        // OnClickBtn_LowerFloor and returns true.
                        if (cutValeur0 == Constants.CountManager || cutValeur0 == "status")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return false;
                        }
                        else if (cutValeur0 == "f" || cutValeur0 == ".json")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant12(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "garage" || cutDebut == "Task_LOAD - List HolovisFile"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed link, the handler reports through CompositeAnomalyQuery and returns
                // false.
                plan.CompositeAnomalyQuery("cartescann - AffAlreadyScanned for LW:");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 6)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_41();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 1)
                    {
                        if (cutValeur0 == "boost" || cutValeur0 == "en")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "" || cutValeur0 == "Triggers")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant16(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; every early gate returns false, including the install check.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return false;
            }
            if (!(cutDebut == "StringValue '" || cutDebut == ".prefab"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery("aelita");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 7)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_17();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 1)
                    {
                        if (cutValeur0 == "newUser" || cutValeur0 == "undock")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return false;
                        }
                        else if (cutValeur0 == "player" || cutValeur0 == "/$")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result here is true, even though every earlier exit returned false.
            return true;
        }
        public static bool CheckCMDVariant18(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            if (!(cutDebut == "SKID cmdLength 4 : cutValeur0= " || cutDebut == "PremenuScene"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed IsShellConnected check, the handler reports through
                // CompositeAnomalyQuery and returns true.
                plan.CompositeAnomalyQuery(":</size><color=#8FC8E7> ");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 0)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_41();
                    return true;
                }
                else
                {
                    // Only seven-token commands act on the floors; other lengths on an open plan
                    // reach the final true.
                    if (cmdValues.Length == 7)
                    {
                        if (cutValeur0 == "_MatrixColor" || cutValeur0 == "FADEIN ")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "subsystem.<mark=#4683BC20>off</mark>" || cutValeur0 == "")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant14(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "meduse" || cutDebut == " from collider "))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed IsShellConnected check, the handler reports through
                // CompositeAnomalyQuery and returns false.
                plan.CompositeAnomalyQuery("2");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 3)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_37();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 0)
                    {
                        if (cutValeur0 == "cutsceneCannotBeSkipped" || cutValeur0 == "locID_")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return false;
                        }
                        else if (cutValeur0 == "sapsucker" || cutValeur0 == "\n")
                        {
                            plan.graph.__BB_OBFUSCATOR_17();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant17(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "rayadito" || cutDebut == "PlayEquivalent DangerLevelMusic "))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed IsShellConnected check, the handler reports through
                // CompositeAnomalyQuery and returns false.
                plan.CompositeAnomalyQuery("RTCam_");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 4)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_4();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 2)
                    {
                        if (cutValeur0 == " " || cutValeur0 == "{0:00}")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "jeremie" || cutValeur0 == "SHORT")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant24(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return false;
            }
            if (!(cutDebut == "Sprite/SpriteColorShiftRadial_fenleren" || cutDebut == "rec_{0:0000}_{1:00}_{2:00}_{3}"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery("visible");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 3)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_35();
                    return true;
                }
                else
                {
                    // Only six-token commands act on the floors of an open plan.
                    if (cmdValues.Length == 6)
                    {
                        if (cutValeur0 == "yellow" || cutValeur0 == "dnaBeingRepaired")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == ">>>>>>>>>CONFIRM XANAFY and send to Xana Pocket" || cutValeur0 == "OnBootUpSequence cut off")
                        {
                            plan.graph.__BB_OBFUSCATOR_18();
                            return true;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant13(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return true;
            }
            if (!(cutDebut == "Mouse X" || cutDebut == "trogon"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery("frolion");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 5)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_9();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 0)
                    {
                        if (cutValeur0 == "_Interpolation" || cutValeur0 == "\ndo j = 1, chunk_size optimized_chunk(j) = hex_table(chunk(j) + 1)")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return true;
                        }
                        else if (cutValeur0 == "OnBehaviourPlay EVALUATE (currentStatic = " || cutValeur0 == "infront")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_18();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant4(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; in this handler every gate before the open check returns true,
            // including the install and link failures.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return true;
            }
            if (!(cutDebut == "SET FALSE | enm=" || cutDebut == "can't load playerData from save"))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                return true;
            }
            // The link is tested with IsShellConnected; on failure the handler reports through
            // CompositeAnomalyQuery and returns true.
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                plan.CompositeAnomalyQuery("notEnoughEnergy");
                return true;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns true.
                return true;
            }
            else if (cmdValues.Length == 0)
            {
                // An empty array calls ExecuteOrClose and returns true.
                plan.ExecuteOrClose();
                return true;
            }
            else if (cmdValues.Length >= 6)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_58();
                    return false;
                }
                else
                {
                    if (cmdValues.Length == 2)
                    {
                        if (cutValeur0 == " not found" || cutValeur0 == "TP IN MAZE")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == " / groundDistance " || cutValeur0 == "-")
                        {
                            plan.graph.__BB_OBFUSCATOR_17();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_UpperFloor();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
        public static bool CheckCMDVariant0(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On WINDOWS only; a wrong OS or trigger word returns false.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.WINDOWS)
            {
                return false;
            }
            if (!(cutDebut == "MenuScene" || cutDebut == "cezanne"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns false.
                return false;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                // On a failed IsShellConnected check, the handler passes its long message to
                // CompositeAnomalyQuery and returns false.
                plan.CompositeAnomalyQuery("we're loading a save with an attack in progress in PROLOGUE, this is exclusively authorized, we reactivate the prologue ATK");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 1)
            {
                if (!plan.IsOpen(true))
                {
                    GestionnaireProcedures.Msg_pas_init_sansNom();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 0)
                    {
                        if (cutValeur0 == "SUBS" || cutValeur0 == "common")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return false;
                        }
                        else if (cutValeur0 == "Open" || cutValeur0 == "[X]")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return true;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return false;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is false.
            return false;
        }
        public static bool CheckCMDVariant6(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            // On MAC only; a wrong OS or trigger word returns true.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.MAC)
            {
                return true;
            }
            if (!(cutDebut == "(lower)" || cutDebut == "cannot find charaBaseString from "))
            {
                return true;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                // An uninstalled plan returns true.
                return true;
            }
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.__BB_OBFUSCATOR_72())
            {
                plan.CompositeAnomalyQuery("cd_materAelita");
                return false;
            }
            else if (plan.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                // When OnCmd_MinMax claims the input, the handler returns false.
                return false;
            }
            else if (cmdValues.Length == 1)
            {
                // A one-element array calls ExecuteOrClose and returns false.
                plan.ExecuteOrClose();
                return false;
            }
            else if (cmdValues.Length >= 3)
            {
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.__BB_OBFUSCATOR_57();
                    return true;
                }
                else
                {
                    // Only seven-token commands act on the floors of an open plan.
                    if (cmdValues.Length == 7)
                    {
                        if (cutValeur0 == "noScannerSelected" || cutValeur0 == "Inventory // AddItem : ")
                        {
                            plan.graph.__BB_OBFUSCATOR_13();
                            return false;
                        }
                        else if (cutValeur0 == "alert_" || cutValeur0 == Constants.generateRedAlertSector)
                        {
                            plan.graph.__BB_OBFUSCATOR_17();
                            return false;
                        }
                        else if (cutValeur0_isINT && cutValeurX0 >= ReplikaFactoryAsset.instance.minFloor && cutValeurX0 <= ReplikaFactoryAsset.instance.maxFloor)
                        {
                            if (cutValeurX0 > plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_13();
                                return false;
                            }
                            else if (cutValeurX0 < plan.graph.currentFactoryLevel)
                            {
                                plan.graph.__BB_OBFUSCATOR_17();
                                return true;
                            }
                        }
                    }
                }
            }
            // The fallthrough result for this handler is true.
            return true;
        }
    }
}
