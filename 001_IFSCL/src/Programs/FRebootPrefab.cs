/*
 * Adds one Animator reference, MainAnm, to the FContentPrefab base prefab.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class FRebootPrefab : FContentPrefab
    {
        public Animator MainAnm;
    }
}
