/*
 * Coroutines that type lines into the simulation result text one per tenth of a second, and that
 * compile after a two-second delay if the editor still qualifies, then always refresh contextual
 * info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {

        IEnumerator ShowLines(List<string> linesToShow)
        {
            foreach (string line in linesToShow)
            {
                // Text is appended as-is, so each string must carry its own line break.
                simResultTXT.text += line;
                yield return new WaitForSeconds(0.1f);
            }
        }

        IEnumerator DelayedCompilation()
        {
            // Waits two seconds before trying to compile.
            yield return new WaitForSeconds(2f);
            // The checks run after the wait, so closing the editor or overlay during the delay
            // skips compilation.
            if (logicAction.IsOpen(false) && compilationOverlay.gameObject.activeSelf && software != null)
            {
                ProgramsF.GetAByClosestOS<PrgMacrocodeCompiler>().graph.Configurer(software);
                ProgramsF.GetAByClosestOS<PrgMacrocodeCompiler>().Execution(true, true);
            }
            // This runs whether or not compilation happened.
            UpdateContextualInfo();
        }
    }
}
