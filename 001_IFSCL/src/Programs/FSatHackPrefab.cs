/*
 * Declares no members, so its behaviour is whatever FContentPrefab provides.
 */
#region Using Directives


using UnityEngine;
using UnityEngine.UI;

#endregion

namespace IFSCL.Programs
{
    public class FSatHackPrefab : FContentPrefab
    {
    }
}
