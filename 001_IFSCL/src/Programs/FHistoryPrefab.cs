/*
 * Content prefab subclass that adds nothing to FContentPrefab.
 */
using System;
using IFSCL.Programs;
using UnityEngine;
using Random = UnityEngine.Random;

namespace IFSCL.Programs
{
    public class FHistoryPrefab
        : FContentPrefab
    {
    }
}
