/*
 * Handles the "rmap" console command on the SC operating system by routing it to the installed
 * replika factory map program. Returning false leaves the command to other handlers, and returning
 * true marks it handled, even when only a missing shell connection is reported.
 */
using UnityEngine;
using IFSCL;
using IFSCL.Programs;
using IFSCL.RealWorld;

namespace IFSCL
{
    public class PrgReplikaFactoryMapCMD
    {
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.SC || cutDebut != "rmap")
            {
                return false;
            }
            PrgReplikaFactoryMap prg = ProgramsF.GetA_SC<PrgReplikaFactoryMap>();
            if (!prg.installed)
            {
                return false;
            }
            // This check comes before any argument handling, so while disconnected every rmap form
            // only raises the shell anomaly query.
            if (VarG.replikaParam.superc == null || !VarG.replikaParam.superc.IsShellConnected())
            {
                prg.CompositeAnomalyQuery("query_ReplikaShell_Co");
                return true;
            }
            // If OnCmd_MinMax consumes the argument, nothing below runs.
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            if (cmdValues.Length == 1)
            {
                prg.ExecuteOrClose();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                // For example, "rmap legend" with the map closed only prints the not-initialised
                // message.
                if (!prg.IsOpen(false))
                {
                    GestionnaireProcedures.Msg_pas_init_sansNom();
                    return true;
                }
                if ((cutValeur0 == "legende" || cutValeur0 == "legend") && ProgramsF.GetA_SC<PrgLegendRMap>().installed)
                {
                    ProgramsF.GetAByOS<PrgLegendRMap>(OSTarget.SC).ExecuteOrClose();
                    return true;
                }
                // A warrior on the replika is selected as its portrait's click selects it: made the group
                // leader, and followed by the map.
                if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0) && LyokoGuerrier.GetByName(cutValeur0).IsTranslatedOnReplika())
                {
                    LyokoGuerrier.GetByName(cutValeur0).replikaGuide.SetAsLeaderOrFollower(true);
                    prg.FollowChara(LyokoGuerrier.GetByName(cutValeur0).character);
                    return true;
                }
            }
            // Unrecognised arguments and three or more tokens fall through as unhandled.
            return false;
        }
    }
}
