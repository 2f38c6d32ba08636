using UnityEngine;
using UnityEngine.AI;
using IFSCL.Core;
using IFSCL.Core.Sound;
using IFSCL.Core.Interaction;
using DG.Tweening;

namespace IFSCL.Programs
{
    /// <summary>
    /// Declares no members of its own; all behaviour comes from FContentPrefab.
    /// </summary>
    public class FMarabountaPrefab : FContentPrefab
    {
    }
}
