/*
 * Declares an FContentPrefab subtype with an empty body, so it only inherits.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class FReboursPrefab : FContentPrefab
    {
        
    }
}
