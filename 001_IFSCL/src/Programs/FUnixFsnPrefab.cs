/*
 * Derives from FContentPrefab and declares no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FUnixFsnPrefab : FContentPrefab
    {

    }
}
