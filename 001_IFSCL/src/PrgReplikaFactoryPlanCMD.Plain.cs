/*
 * Routes the rplan terminal command to the replika factory floor plan. The handler returns false
 * unless the OS in use is OSTarget.SC, the word matches and PrgReplikaFactoryPlan is installed.
 * Past that point it needs VarG.replikaParam.superc with a connected shell; without one it only
 * reports the query_ReplikaShell_Co anomaly. Floor changes go through the plan's graph buttons and
 * are compared against graph.currentFactoryLevel.
 */
using IFSCL.AbstractWorld;

namespace IFSCL
{
    public class PrgReplikaFactoryPlanCMD
    {
        /// <summary>
        /// The "rplan" and "rplans" command, which is only handled while the supercomputer is in use. With
        /// no argument it opens or closes the floor plan. With one argument it moves the plan up or
        /// down a floor. The return value tells the caller whether this handler took the input.
        /// </summary>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0, string cutValeur1)
        {
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.SC)
            {
                return false;
            }
            if (!(cutDebut == "rplans" || cutDebut == "rplan"))
            {
                return false;
            }

            IFSCL.Programs.PrgReplikaFactoryPlan plan = IFSCL.ProgramsF.GetA_SC<IFSCL.Programs.PrgReplikaFactoryPlan>();
            if (!plan.installed)
            {
                return false;
            }
            // This is checked before the min/max forms and before open/close, so without a
            // connected shell not even a bare "rplan" opens the window; the input still counts as
            // handled.
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                plan.CompositeAnomalyQuery("query_ReplikaShell_Co");
                return true;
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
            //rplan up
            else if (cmdValues.Length >= 2)
            {
                // When the plan is not open, any command with arguments gets the generic
                // not-initialised message and returns true.
                if (!plan.IsOpen(false))
                {
                    GestionnaireProcedures.Msg_pas_init_sansNom();
                    return true;
                }
                else
                {
                    if (cmdValues.Length == 2)
                    {
                        if (cutValeur0 == "up" || cutValeur0 == "haut")
                        {
                            plan.graph.OnClickBtn_UpperFloor();
                            return true;
                        }
                        else if (cutValeur0 == "down" || cutValeur0 == "bas")
                        {
                            plan.graph.OnClickBtn_LowerFloor();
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
                                plan.graph.OnClickBtn_LowerFloor();
                                return true;
                            }
                        }
                    }
                }
            }
            // Unknown words, three or more words, and out-of-range or equal floor numbers all end
            // here, so the caller may try other handlers.
            return false;
        }
    }
}
