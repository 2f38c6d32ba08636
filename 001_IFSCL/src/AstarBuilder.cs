/*
 * Component with a flag and a list of additive worlds; on Start it logs an error when
 * waitForAfterScan is set.
 */
using Pathfinding;
using UnityEngine;

namespace IFSCL
{
    public class AstarBuilder : MonoBehaviour
    {
        public bool waitForAfterScan;
        public AdditiveWorld[] loadingWorlds;

        public void Start()
        {
            if (waitForAfterScan)
            {
                Debug.LogError("AfterScan should be called");
            }
        }
    }
}
