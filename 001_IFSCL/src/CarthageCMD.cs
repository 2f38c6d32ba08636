/*
 * Routes two fifth-sector terminal commands to their supercomputer programs. The first word picks
 * the program and an optional second word picks the action. Every matched command returns true,
 * even when it only prints an error.
 */
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL.Programs
{
    /// <summary>
    /// The terminal's fifth-sector commands that have a program here, tried by
    /// CommandsClassic.ClavierCMD (see the "carthage" page of the readme): "transp" and
    /// "transp.exe" for the transporter, "tunnel", "tunnel.sectorName", "tunnel.exe" and
    /// "tunnel.stop" for the tunnel, both on the supercomputer (SC). Any other line is left to the
    /// next handler.
    /// </summary>
    public static class CarthageCMD
    {
        /// <summary>
        /// Only parts, main and arg1 are read. The other parameters are not used here.
        /// </summary>
        public static bool CheckCMD(string[] parts, string main, string arg1, string arg2, string arg3, bool isNum1, bool isNum2, bool isNum3, bool isNum4, int val1, int val2, int val3, int val4)
        {
            switch (main)
            {
                case "transp":
                    {
                        PrgTransporteur prg = ProgramsF.GetAByOS<PrgTransporteur>(OSTarget.SC);
                        // OnCmd_MinMax is tried first with the argument and the word count. If it
                        // consumes the line, nothing else runs.
                        if (prg.OnCmd_MinMax(arg1, parts.Length))
                        {
                            return true;
                        }
                        // With one part, ExecuteOrClose runs. Two parts need a recognised second
                        // word. Anything else, including three or more parts, prints
                        // incorrectValue in grey.
                        if (parts.Length == 1)
                        {
                            prg.ExecuteOrClose();
                        }
                        else if (parts.Length == 2 && arg1 == "exe")
                        {
                            prg.OnCmd_Exe();
                        }
                        else
                        {
                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
                        // Returning true even after the error message tells the caller the line
                        // was handled, so no later handler sees it.
                        return true;
                    }
                case "tunnel":
                    {
                        PrgCarthageTunnel prg = ProgramsF.GetAByOS<PrgCarthageTunnel>(OSTarget.SC);
                        if (prg.OnCmd_MinMax(arg1, parts.Length))
                        {
                            return true;
                        }
                        if (parts.Length == 1)
                        {
                            prg.ExecuteOrClose();
                        }
                        else if (parts.Length == 2 && arg1 == "exe")
                        {
                            prg.OnCmd_Exe();
                        }
                        else if (parts.Length == 2 && arg1 == "stop")
                        {
                            prg.OnCmd_Stop();
                        }
                        else if (parts.Length == 2 && Territoire.IsATerritoire(arg1, true, true))
                        {
                            prg.SelectTunnel(Territoire.GetByName(arg1));
                        }
                        else
                        {
                            MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
                        return true;
                    }
                default:
                    return false;
            }
        }
    }
}
