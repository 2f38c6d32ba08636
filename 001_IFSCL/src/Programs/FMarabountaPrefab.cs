/*
 * Declares a content prefab type adding no members to FContentPrefab.
 */
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;

namespace IFSCL.Programs
{
    public class FMarabountaPrefab : FContentPrefab
    {
    }
}
