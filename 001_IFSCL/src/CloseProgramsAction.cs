/*
 * Calls ProgramsF.CloseAll with the excluded programs, which default to the terminal alone;
 * outside play mode it does nothing.
 */
using UnityEngine;

namespace IFSCL
{
    [System.Serializable]
    public class CloseProgramsAction
    {
        public ProgramConfigName[] excludes = new ProgramConfigName[] { ProgramConfigName.terminal };

        public void Execution()
        {
            if (!Application.isPlaying) return;

            ProgramsF.CloseAll(excludes);
        }
    }
}
