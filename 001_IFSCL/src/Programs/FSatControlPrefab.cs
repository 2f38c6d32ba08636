/*
 * Declares no members, so its behaviour is whatever FContentPrefab provides.
 */
#region Using Directives

using IFSCL.RealWorld;
using UnityEngine;

#endregion

namespace IFSCL.Programs
{
    public class FSatControlPrefab : FContentPrefab
    {
    }
}
