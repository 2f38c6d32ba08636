using System.Collections.Generic;
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Plain window content of PrgRemoteStatus, written from its caller; the only other copy,
    /// FRemoteStatusPrefab.cs, is from an obfuscated build and stays out of the build.
    /// One line a remote-capable program of this console, shown while the program is installed,
    /// online while its window is open.
    /// </summary>
    public class FRemoteStatusPrefab : FContentPrefab
    {
        public Animator mainAnm;
        public RemoteStatusLine linePrefab;
        public Transform linesContainer;

        /// <summary>Window ids that have a line, in the order of addedPrgLines.</summary>
        public List<int> addedPrgLinesID = new List<int>();
        public List<RemoteStatusLine> addedPrgLines = new List<RemoteStatusLine>();

        /// <summary>
        /// Makes the lines (once a program) of the console's remote-capable programs and of its
        /// remote programs.
        /// </summary>
        public void Initialisation()
        {
            linePrefab.gameObject.SetActive(false);
            foreach (ProgramsF prg in Pupitre.GetByOS(osTarget).programs)
            {
                if (prg.hasRemoteFeature)
                {
                    AddLine(prg);
                }
            }
            foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
            {
                AddLine(prg.linkedProgram);
            }
        }

        /// <summary>
        /// Shows each line while its program is installed, online while its window is open.
        /// </summary>
        public void UpdateTXT_Temp()
        {
            foreach (ProgramsF prg in Pupitre.GetByOS(osTarget).programs)
            {
                if (prg.hasRemoteFeature)
                {
                    SetLine(prg.GetFenetreId(), prg.installed, prg.IsOpen(false));
                }
            }
            foreach (ProgramsFRP prg in Pupitre.GetByOS(osTarget).programsFRP)
            {
                SetLine(prg.GetFenetreId(), prg.installed, prg.IsOpen());
            }
        }

        public void OnPrgOpenClose()
        {
            UpdateTXT_Temp();
        }

        private void SetLine(int windowID, bool installed, bool open)
        {
            foreach (RemoteStatusLine line in addedPrgLines)
            {
                if (line.windowID == windowID)
                {
                    line.gameObject.SetActive(installed);
                    if (open)
                    {
                        line.SetOnline();
                    }
                    else
                    {
                        line.SetOffline();
                    }
                }
            }
        }

        private void AddLine(ProgramsF prg)
        {
            if (addedPrgLinesID.Contains(prg.GetFenetreId()))
            {
                return;
            }
            RemoteStatusLine line = Instantiate(linePrefab, linesContainer);
            line.Setup(prg.GetFenetre_TranslatedName(), prg.GetFenetreId());
            addedPrgLinesID.Add(prg.GetFenetreId());
            addedPrgLines.Add(line);
            line.gameObject.SetActive(true);
            prg.OpenWindowDelegate -= OnPrgOpenClose;
            prg.OpenWindowDelegate += OnPrgOpenClose;
            prg.CloseWindowDelegate -= OnPrgOpenClose;
            prg.CloseWindowDelegate += OnPrgOpenClose;
        }
    }
}
