/*
 * Handles the macrocode console command and passes it to the macrocode editor or compiler for the
 * current OS. A return of true means the command was taken, even when it only shows a message, and
 * false means it was not recognised here. The bare command toggles the editor. Every other form
 * needs the editor to be open.
 */
namespace IFSCL
{
    public static class MacroCMD
    {
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // The SC console is refused before the alias check runs.
            if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
            {
                return false;
            }
            // Accepts only the four aliases, and only on the laptop or Jeremie's PC (the consoles with the editor).
            if (!(cutDebut == "mc") && !(cutDebut == "macrocode") && !(cutDebut == "mcode") && !(cutDebut == "macro") || IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.LP && IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS() != OSTarget.PC_J)
            {
                return false;
            }
            IFSCL.Programs.PrgMacrocodeEditeur editor = ProgramsF.GetAByOS<IFSCL.Programs.PrgMacrocodeEditeur>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS());
            // With no argument, the command just opens or closes the editor.
            if (cmdValues.Length == 1)
            {
                editor.ExecuteOrClose();
                return true;
            }
            if (!editor.IsOpen(true))
            {
                // The command is still counted as handled after this message.
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }
            // The editor can claim the argument first, for any number of values. Only unclaimed
            // commands with exactly one argument go on to the switch.
            if (editor.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            if (cmdValues.Length == 2)
            {
                switch (cutValeur0)
                {
                    case "sim":
                        editor.OnCmd_Exe();
                        return true;
                    case "fd":
                    case "floppydisc":
                    case "disquette":
                        // The disk in the drive is loaded only when the drive is closed. The
                        // command is handled either way.
                        if (IFSCL.RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.interactiveElement.openCloseStatus == OpenCloseStatus.Closed)
                        {
                            editor.Configurer(IFSCL.RealWorld.Pupitre.GetCurrentlyUsed().lecteurFd.currentItem);
                        }
                        return true;
                    case "compiler":
                    case "compilation":
                    case "compile":
                    case "compil":
                        editor.graph.CompileSourceCode();
                        return true;
                    case "exe":
                        // Runs the compiler program for this OS, not the editor.
                        ProgramsF.GetAByOS<IFSCL.Programs.PrgMacrocodeCompiler>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).OnCmd_Exe();
                        return true;
                }
            }
            // Unknown arguments, and unclaimed commands with more than one argument, end here.
            return false;
        }
    }
}
