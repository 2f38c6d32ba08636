#region Using Directives

using IFSCL.Data;
using IFSCL.Player;
using IFSCL.RealWorld;
using IFSCL.Utils;
using UnityEngine;

#endregion

namespace IFSCL.Programs
{
    /// <summary>
    /// Adds no members; its behaviour comes only from FContentPrefab.
    /// </summary>
    public class FSatControlPrefab : FContentPrefab
    {
    }
}
