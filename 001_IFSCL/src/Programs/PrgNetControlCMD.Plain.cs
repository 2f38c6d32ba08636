namespace IFSCL.Programs
{
    /// <summary>
    /// Plain terminal handler of the netcontrol program, written from its caller
    /// (CommandsClassic.ClavierCMD); the only other copy, PrgNetControlCMD.cs, is from an
    /// obfuscated build and stays out of the build. The program is taken from the supercomputer's
    /// console by its config name, and driven through the ProgramsF command members it overrides.
    /// </summary>
    public class PrgNetControlCMD
    {
        /// <summary>
        /// "netcontrol" toggles the window; "netcontrol exe" / "netcontrol stop" start and stop it;
        /// "netcontrol syncfrom web" asks for the web's sync info; min/max go to the window.
        /// False when the word is not ours.
        /// </summary>
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "netcontrol")
            {
                return false;
            }
            ProgramsF prg = ProgramsF.GetAByOS(OSTarget.SC, ProgramConfigName.netControl);
            if (prg == null)
            {
                return false;
            }
            if (prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            if (cmdValues.Length == 1)
            {
                prg.ExecuteOrClose();
                return true;
            }
            if (!prg.IsOpen())
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                if (cutValeur0 == "exe")
                {
                    prg.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "stop")
                {
                    prg.OnCmd_Stop();
                    return true;
                }
            }
            if (cmdValues.Length == 3 && (cutValeur0 == "syncfrom" || cutValeur0 == "synqfrom") && cutValeur1 == "web")
            {
                prg.AskSyncInfoFrom(SyncInfoOrigin.web);
                return true;
            }
            return false;
        }
    }
}
