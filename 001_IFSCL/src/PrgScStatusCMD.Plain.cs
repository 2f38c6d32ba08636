/*
 * Handles the scstat terminal command, with its scstatus and scstatut spellings, for the
 * PrgScStatus program. Past the OS check and an installed program, the min/max forms and the bare
 * name are handled first. Longer commands need the window open, then toggle or calibrate the
 * circuits display, or switch the cooldown on or off. A true return means the input was handled
 * here; false, including for unknown subcommands, lets the caller go on.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
namespace IFSCL 
{
    public class PrgScStatusCMD
    {
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut=="scstat" || cutDebut=="scstatus" || cutDebut=="scstatut")
            {
                // The command is only accepted on the supercomputer, or on the laptop while the
                // laptop console is branched to it. Both cases use the program instance of
                // whichever OS is in use.
                if ((Pupitre.GetCurrentlyUsedOS()==OSTarget.SC || ((Pupitre.GetCurrentlyUsedOS()==OSTarget.LP) && PupitreLp.instance.branchedToSc)))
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
                        // On a closed window, every command with two or more words gets the
                        // generic not-initialised message and returns true, even when the
                        // subcommand is unknown.
                        if (!pA.IsOpen())
                        {
                            GestionnaireProcedures.Msg_pas_init_sansNom();
                                return true;
                        }
                        switch (cutValeur0)
                        {
                            case ("circuits"):
                                // "scstat circuits" toggles on circuitsDisplayed: it shows the
                                // circuits when the flag is false and hides them when it is true.
                                if (cmdValues.Length==2)
                                {
                                    if (!pA.circuitsDisplayed) pA.CallShowCircuits();
                                    else pA.CallHideCircuits();
                                    return true;
                                }
                                // With three words, the third must be "calibrate", which calls
                                // CallCalibration(true); any other third word, or four or more
                                // words, returns false.
                                if (cmdValues.Length==3) {
                                    if (cutValeur1=="calibrate")
                                        pA.CallCalibration(true);
                                    else return false;
                                    return true;
                                }
                                return false;
                            case ("cooldown"):
                                if (cmdValues.Length==3)
                                {
                                    switch (cutValeur1)
                                    {
                                        case ("off"):
                                            // In Story mode with the cooldownChangeLocked story
                                            // constant on, "off" shows the iCannotUseThatNow
                                            // thought bubble instead of calling Desactiver, and
                                            // still returns true.
                                            if (VarG.gameMode==GameMode.Story && StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).IsOn())
                                            {
                                                BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow);
                                                return true;
                                            }
                                            pA.Desactiver();
                                            break;
                                        case ("on"):
                                            // "on" calls Activer(true) with no lock check. Only
                                            // "off" and "on" reach the true return below; any
                                            // other word returns false.
                                            pA.Activer(true);
                                            break;
                                        default:
                                            return false;
                                    }
                                    return true;
                                }
                                return false;
                            // Unknown subcommands return false, so the caller may still try other
                            // handlers.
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
