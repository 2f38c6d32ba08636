/*
 * Handles the typed reboot command. It returns false when the command is not reboot or when the CD
 * reader on the issuing OS does not hold reboot content; otherwise it claims the command. One
 * value, or reboot exe, launches the program and reboot stop stops it.
 */
using IFSCL;
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL
{
public static class PrgRebootCMD
{
        
    
       
    public static bool CheckCMDmultiple(OSTarget fromOs, string[] cmdValues, string cutDebut, string cutValeur0)
    {
        if(cutDebut != "reboot")
        {
            return false;
        }

        PrgReboot reboot = ProgramsF.GetA_SC<PrgReboot>();
        
        if(ProgramsF.GetAByOS<PrgLecteurCD>(fromOs).graph.selectedType != CdContentType.reboot)
        {
            return false;
        }

        switch (cmdValues.Length)
        {
            case 1:
                reboot.Launch();
                return true; 
            case 2:
                switch (cutValeur0)
                {
                    case "stop":
                        reboot.OnCmd_Stop();
                        return true;
                    
                    case "exe":
                        reboot.Launch();
                        return true;
                }

                // An unknown second word, like any count other than one or two values, still
                // returns true without acting.
                break;
        }

        return true;
    }
            
            
      
        
}

}
