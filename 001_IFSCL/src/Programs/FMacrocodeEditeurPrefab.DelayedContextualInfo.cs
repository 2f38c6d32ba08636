/*
 * Waits two seconds, then, if the editor is open with its compilation overlay visible and a
 * software set, recompiles through the nearest compiler before refreshing contextual info.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace IFSCL.Programs
{
    public partial class FMacrocodeEditeurPrefab : FContentPrefab
    {
        IEnumerator Delayed_Update_ContextualInfoC()
        {
            yield return new WaitForSeconds(2f);
            // The graph is configured with the software before Execution runs it.
            if(logicAction.IsOpen(true) && compilationOverlay.gameObject.activeSelf && software != null) { ProgramsF.GetAByClosestOS<PrgMacrocodeCompiler>().graph.Configurer(software);ProgramsF.GetAByClosestOS<PrgMacrocodeCompiler>().Execution(true, false);}
            // Runs even when the condition fails.
            UpdateContextualInfo();
        }
    }
}
