/*
 * Records whether one program (ProgramsF) is installed on one OS target. Each new instance joins
 * the static list and registers with the Pupitre for its OS. Install and Uninstall flip the
 * installed flag, log the change, refresh PrgRemoteStatus and, when the closest Pupitre runs this
 * OS, move the program's window. The remaining instance methods pass straight through to
 * linkedProgram.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using System.Collections.Generic;

using UnityEngine;

namespace IFSCL
{
    public class ProgramsFRP
    {
        public ProgramsF linkedProgram;
        public OSTarget osTarget;
        public bool installed;
        public static readonly List<ProgramsFRP> liste = new List<ProgramsFRP>();

        public ProgramsFRP(ProgramsF _SCref, OSTarget _osTarget)
        {
            osTarget = _osTarget;
            linkedProgram = _SCref;
            if (!ProgramsFRP.liste.Contains(this))
            {
                ProgramsFRP.liste.Add(this);
            }
            // Registers with the console of this OS, so that GetProgramFRP<T> on that Pupitre can
            // later find this instance.
            Pupitre.GetByOS(osTarget).AddProgram(this);
        }

        public static ProgramsFRP GetP_FRP_ByOS<T>(OSTarget _osTarget)
        {
            return Pupitre.GetByOS(_osTarget).GetProgramFRP<T>();
        }

        public static ProgramsFRP GetA_FRP_ByCurrentOS<T>()
        {
            // The error is logged only in the editor; the lookup below runs either way.
            if (Application.isEditor && Pupitre.GetClosest() == null)
            {
                Debug.LogError("Closest Pupitre is UNKNOWN");
            }
            return Pupitre.GetClosest().GetProgramFRP<T>();
        }

        public void Install(bool direct = false)
        {
            // The guard makes a repeated Install a no-op, so nothing is logged or moved twice.
            if (!installed)
            {
                installed = true;
                DebugLogList.LogInstall("Install_fullRemote " + linkedProgram.GetFenetre_TranslatedName() + " on " + osTarget.ToString());
                PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
                // The window moves only when the closest Pupitre runs this entry's OS, bringing
                // the program onto the console in use.
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.GetClosestOs() == osTarget)
                {
                    linkedProgram.MoveFenetre(Pupitre.GetClosest());
                }
            }
        }

        public void Uninstall(bool direct = false)
        {
            if (installed)
            {
                installed = false;
                DebugLogList.LogInstall("Uninstall_fullRemote  " + linkedProgram.GetFenetre_TranslatedName() + " from " + osTarget.ToString());
                PrgRemoteStatus.OnUpdatePrograms_InstallStatus();
                if (linkedProgram != null && Pupitre.GetClosest() != null && Pupitre.GetClosestOs() == osTarget)
                {
                    // On uninstall the window goes back to the Pupitre of the program's own OS
                    // target.
                    linkedProgram.MoveFenetre(Pupitre.GetByOS(linkedProgram.osTarget));
                }
            }
        }

        public bool IsOpen()
        {
            return linkedProgram.IsOpen(false);
        }

        public string GetFenetre_TranslatedName()
        {
            return linkedProgram.GetFenetre_TranslatedName();
        }

        public string GetFenetre_OriginalName()
        {
            return linkedProgram.GetFenetre_OriginalName();
        }

        public int GetFenetreId()
        {
            return linkedProgram.GetFenetreId();
        }

        public void UpdateSoundMuting()
        {
            linkedProgram.UpdateSoundMuting();
        }

        public static void Raz_FromRestart()
        {
            // Empties the shared registry on restart so that entries from the previous run are
            // dropped.
            ProgramsFRP.liste.Clear();
        }
    }
}
