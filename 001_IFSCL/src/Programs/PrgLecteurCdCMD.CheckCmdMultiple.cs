/*
 * Routes a typed "cd" or "cederom" console command to the CD reader program of the console in use,
 * and picks the action from the argument count and the first argument. Before dispatching, it
 * checks an interactive-element override, then the min/max handler, then whether the CD procedure
 * is activated. After that it runs open, close and execute actions, or a sync from the macrocode
 * editor. It returns true once it has dealt with the command, even when that only means showing a
 * message, and false when the command is not a CD command or matches no case.
 */
using Cinemachine;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Timeline;
using UnityEngine.UI;
using static SoundManager;

namespace IFSCL.Programs
{
    public partial class PrgLecteurCdCMD
    {
        /// <summary>
        /// Used to handle multiple names for the same command through a single command
        /// </summary>
        /// <param name="cutDebut">This is the command name</param>
        /// <param name="cutValeur0">Arg0 (raw arg)</param>
        /// <param name="cutValeur1">Arg1</param>
        public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Only these two names are handled here; any other command returns false so other
            // handlers can try it.
            if (cutDebut != "cd" && cutDebut != "cederom") return false;
            // If the reader's interactive element blocks program commands, the command is consumed
            // by returning true, and nothing else runs.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement))
            {
                DebugLogList.LogInteractive("InteractiveElement action overriden");
                return true;
            }
            PrgLecteurCD current = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // OnCmd_MinMax receives the raw first argument and the argument count; when it reports
            // that it acted, processing stops.
            if (current.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }

            // A bare command with no arguments runs or closes the program, and this happens before
            // the activation check, so it works even when the CD procedure is inactive.
            if (cmdValues.Length == 1)
            {
                current.ExecuteOrClose();

                return true; // letting cd module do the rest
            }
            // Every form with arguments needs the CD procedure activated; otherwise a
            // not-initialised message is shown and the command still counts as handled.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.Msg_pas_init_sansNom();
                return true;
            }
            if (cmdValues.Length == 2)
            {
                // English and French aliases share a case; an unknown argument leaves the switch
                // and ends at the final return false.
                switch (cutValeur0)
                {
                    case "exe":
                    case "reset":
                        current.OnCmd_Exe();
                        return true;
                    case "insert":
                    case "inserer":
                    case "close":
                    case "fermer":
                        current.GetLecteur().CallClose();
                        return true; 
                    case "eject":
                    case "ejecter":
                    case "open":
                    case "ouvrir":
                        current.GetLecteur().CallOpen();
                        return true; 
                }
            }

            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "syncfrom" || cutValeur0 == "synqfrom")
                {
                    if (cutValeur1 == "mc" || cutValeur1 == "macrocode" || cutValeur1 == "mcode" || cutValeur1 == "macro")
                    {
                        // The sync is only offered on the pupitre and tutorial targets; other
                        // targets fall through to return false.
                        if (current.osTarget == OSTarget.OS_PUPITRE || current.osTarget == OSTarget.OS_TUT)
                        {
                            var compiler =
                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(current.osTarget);
                            // With no software loaded in the macrocode editor there is nothing to
                            // write, so a query is shown instead.
                            if (compiler.graph.software == null)
                            {
                                current.CompositeAnomalyQuery("query_softwareInEditor");

                                return true;
                            }

                            // A burn or install already running refuses the sync.
                            switch (current.graph.cdAction)
                            {
                                case CdAction.burning:
                                    current.CompositeSentence("cdBurnInProgress", true);
                                    return true;
                                
                                case CdAction.installing:
                                  current.CompositeSentence("softwareInstallInProgress", true); 
                                    return true;
                                
                                default:
                                    // Only a READY_TO_WRITE disc is synced, a blank disc gets a
                                    // query, and any other content type gets the grey
                                    // cannot-be-burned message.
                                    switch (current.graph.selectedType)
                                    {
                                        case CdContentType.NONE:
                                            current.CompositeAnomalyQuery("query_blankCD");
                                            return true;
                                        
                                        case CdContentType.READY_TO_WRITE:
                                            compiler.SyncToCd();
                                            return true;
                                    }
                                    
                                    current.AffSentence("cdCannotBeBurned", MSGcolor.grey); 
                                    return true;
                            }
                            
                        }

                    }
                }
            }

            // Reached for wrong argument counts or unmatched arguments, so the command is reported
            // as not handled.
            return false;
        }
    }
}
