/*
 * Runs a remote-status program window that mirrors installs across machines. When it is installed
 * on an OS, it scans the SC pupitre's programs and installs the copy with the same original window
 * name on its own OS for each installed program that has a remote or full-remote feature.
 * Uninstalling it on an OS other than SC removes those copies again. Opening holds the console
 * animation still until the window finishes opening, and static helpers route console commands and
 * refresh the status text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using IFSCL.RealWorld;

namespace IFSCL.Programs
{
    public class PrgRemoteStatus : ProgramsF
    {
        public PrgRemoteStatus(params object[] args) : base(args) { } // ProgramsF.CreateSimple builds each program with Activator.CreateInstance(type, args)
        public FRemoteStatusPrefab graph;
        public ConfigConsoleType configConsole;
        public string textToAdd;
        public List<ProgramsF> etapes = new List<ProgramsF>();

        public override void Install(bool direct)
        {
            // base.Install runs first so that `installed` is already true; otherwise
            // SyncSpecificInstall's guard would return before installing anything.
            base.Install(direct);

            foreach (ProgramsF _program in PupitreSc.instance.programs)
            {
                SyncSpecificInstall(_program, direct);
            }
        }
        public override void Uninstall(bool direct)
        {
            // On SC itself no remote copies are removed, because SC is the source of the programs
            // being mirrored; only the base uninstall runs.
            if (osTarget != OSTarget.SC)
            {
                // Here we want to uninstall through remote the one installed in the pupitre SC...
                // So here we have to manage program installed by storage or RP...

                foreach (ProgramsF af in PupitreSc.instance.programs)
                {
                    // Programs are matched by original window name rather than translated name. If
                    // a program has both feature flags, both the ordinary and the RP lists are
                    // searched.
                    if (af.hasRemoteFeature)
                    {
                        foreach (ProgramsF _program in Pupitre.GetByOS(osTarget).programs)
                        {
                            if (_program.installed && _program.GetFenetre_OriginalName() == af.GetFenetre_OriginalName())
                            {
                                _program.UninstallThroughRemote();
                            }
                        }
                    }
                    if (af.hasFullRemoteFeature)
                    {
                        foreach (ProgramsFRP _program in Pupitre.GetByOS(osTarget).programsFRP)
                        {
                            if (_program.installed && _program.GetFenetre_OriginalName() == af.GetFenetre_OriginalName())
                            {
                                _program.Uninstall(direct);
                            }
                        }
                    }
                }
            }

            // The base uninstall runs last, after the remote copies on this OS have been handled.
            base.Uninstall(direct);
        }
        public override void OnOpenStarted()
        {
            // Starting the clip at normalized time 0 with speed 0 freezes it on its first frame
            // until OnOpenFinished sets the speed back to 1.
            graph.mainAnm.Play("ConsoleCodeAnm", -1, 0f);
            graph.mainAnm.speed = 0.0f;
            graph.Initialisation();
            graph.UpdateTXT_Temp();
        }
        public override void OnOpenFinished()
        {
            graph.mainAnm.speed = 1f;
            PlayOneShot(BanqueSonore.instance.data.consoleCodeInit);

            base.OnOpenFinished();
        }
        public override void OnCloseStarted(bool direct = false)
        {
        }
        public override void OnCloseFinished()
        {
            base.OnCloseFinished();
        }
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            // `graph` is only assigned here, so OnOpenStarted and OnUpdatePrograms_InstallStatus
            // depend on Initialisation having run first.
            graph = fenetreGameObject.GetComponent<FRemoteStatusPrefab>();
        }
        /// <summary>
        /// Does nothing unless both this program and `af` are installed. Only copies that are not
        /// yet installed are installed, so calling it again for the same `af` causes no second
        /// install.
        /// </summary>
        public void SyncSpecificInstall(ProgramsF af, bool direct)
        {
            if (!installed || !af.installed) return;

            // So here we have to manage program installed by storage or RP...
            if (af.hasRemoteFeature)
            {
                foreach (ProgramsF _program in Pupitre.GetByOS(osTarget).programs)
                {
                    if (!_program.installed && _program.GetFenetre_OriginalName() == af.GetFenetre_OriginalName())
                    {
                        DebugLogList.LogInstall("Install through remote installed program in SC on " + osTarget.ToString() + VarG.twoPoints + _program.GetFenetre_TranslatedName());
                        _program.InstallThroughRemote();
                    }
                }
            }
            if (af.hasFullRemoteFeature)
            {
                foreach (ProgramsFRP _program in Pupitre.GetByOS(osTarget).programsFRP)
                {
                    if (!_program.installed && _program.GetFenetre_OriginalName() == af.GetFenetre_OriginalName())
                    {
                        DebugLogList.LogInstall("Install through remote installed program in SC on " + osTarget.ToString() + VarG.twoPoints + _program.GetFenetre_TranslatedName());
                        _program.Install(direct);
                    }
                }
            }
        }

        static public bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
        {
            // Four command aliases reach this program. The instance is always the one on the OS
            // currently in use.
            if (cutDebut == "remotestatus" || cutDebut == "remoteaccess" || cutDebut == "remotecontrol" || cutDebut == "controledistant")
            {
                PrgRemoteStatus s = ProgramsF.GetAByOS<PrgRemoteStatus>(Pupitre.GetCurrentlyUsedOS());

                // A bare command such as "remotestatus" opens or closes the window. With
                // arguments, the first argument and the token count go to OnCmd_MinMax. A false
                // return leaves the command unhandled by this program.
                if (cmdValues.Length == 1)
                {
                    s.ExecuteOrClose();
                    return true;
                }
                else if (s.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
            }
            return false;
        }

        static public void OnUpdatePrograms_InstallStatus()
        {
            // Refreshes the status text on the PC_J, SC and LP instances; each must already have
            // its graph.
            ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.PC_J).graph.UpdateTXT_Temp();
            ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.SC).graph.UpdateTXT_Temp();
            ProgramsF.GetAByOS<PrgRemoteStatus>(OSTarget.LP).graph.UpdateTXT_Temp();
        }
    }
}
