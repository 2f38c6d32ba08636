/*
 * Handles the terminal's CryptoSmasher commands and tells the caller, by its return value, whether
 * the input was taken. CheckCMD first needs ProgramsF.IsUsingScOrBranchedLp and an installed
 * PrgCryptoSmasher. After that, the min/max forms are tried, the bare name opens or closes the
 * program, and two-word commands either point the program at another program or try a numeric
 * value directly. Every input that reaches these branches returns true, even when the value is
 * rejected, so no later handler sees it.
 */
using IFSCL.Programs;

namespace IFSCL
{

    /// <summary>
    /// This script contains the commands available for the CryptoSmasher program in the terminal.
    /// </summary>
    public class PrgCryptoSmasherCMD
    {
        public static bool CheckCMD(string cmd, string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT, int cutValeurX0)
        {
            if (ProgramsF.IsUsingScOrBranchedLp() == false) return false;
            #region crypto
            // The shortest accepted name, "crypto", has six characters, so this test only rules
            // out shorter commands before the switch.
            if(cmd.Length >= 6)
            {
                switch(cutDebut)
                {
                    case "crypto":
                    case "cryptosmasher":
                    case "cryptos":
                        #region case

                        // The instance is always taken through GetA_SC, whichever console is in
                        // use.
                        var prg = ProgramsF.GetA_SC<PrgCryptoSmasher>();
                        if(prg.installed == false) return false;

                        if(prg.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;

                        if(cmdValues.Length == 1) { prg.ExecuteOrClose(); return true; }


                        if(cmdValues.Length >= 2)
                        {
                            if(prg.IsOpen(true))
                            {
                                // Only two-word commands are acted on; three or more words skip
                                // this switch and get the incorrectValue message below.
                                switch(cmdValues.Length)
                                {
                                    case 2:
                                        // The keywords pass the matching program to Configurer:
                                        // PrgWeb, PrgInhibiteurs, PrgReplikaFactoryMap for its
                                        // three aliases, and PrgSeaSensors for its four.
                                        switch(cutValeur0)
                                        {
                                            case "boost":
                                                prg.Boost();
                                                return true;

                                            case "unboost":
                                                prg.PoweringDown();
                                                return true;

                                            case "web":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgWeb>());
                                                return true;

                                            case "inhib":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgInhibiteurs>());
                                                return true;

                                            case "rmap":
                                            case "porte":
                                            case "door":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgReplikaFactoryMap>());
                                                return true;


                                            case "world":
                                            case "monde":
                                            case "rk":
                                            case "replika":
                                                prg.Configurer(ProgramsF.GetA_SC<PrgSeaSensors>());
                                                return true;
                                        }

                                        // Any other word is tried as a value. "crypto 3" passes
                                        // the string "3" (not cutValeurX0) to TryValidateDirect,
                                        // while "crypto -1" or "crypto abc" only print
                                        // incorrectValue; both cases return true.
                                        if (cutValeur0_isINT && cutValeurX0 >= 0)
                                            prg.TryValidateDirect(cutValeur0);
                                        else
                                            MSG.Aff("incorrectValue", prg.osTarget, MSGcolor.grey);

                                        return true;


                                }
                                MSG.Aff("incorrectValue", prg.osTarget, MSGcolor.grey);
                                return true;
                            }
                            else
                            {
                                GestionnaireProcedures.cryptosmasher.Msg_pas_init();
                                return true;
                            }
                        }

                // This is reached only when cmdValues is empty and the min/max check did not take
                // it, which leaves the method returning false.
                break;
                #endregion
                }



            }
            #endregion crypto

            return false;
        }
    }
}
