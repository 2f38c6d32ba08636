/*
 * Macrocode debugger content prefab that adds nothing to FContentPrefab.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class FMacrocodeDebuggerPrefab : FContentPrefab
    {

    }
}
