/*
 * Holds one column of a physical locker. The column shuffles its lockers onto its pivot points and
 * forwards sub-locker openings to the nearest PhysicalLocker above it.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class PhysicalLockerColumn : MonoBehaviour
    {
        public GameObject[] lockers;
        public Transform[] pivotPoints;

        [UsedImplicitly]
        public void OnAnySubLockerOpened()
        {
            // GetComponentInParent also checks this object itself, then searches upward.
            GetComponentInParent<PhysicalLocker>().OnAnySubLockerOpened();
        }

        public void Randomize()
        {
            // Fisher–Yates shuffle: for 3 lockers, i=2 swaps with an index in 0..2, then i=1 swaps
            // with 0 or 1, so every order is equally likely.
            for (int i = lockers.Length - 1; i > 0; i--)
            {
                int rndIndex = Random.Range(0, i + 1);
                (lockers[i], lockers[rndIndex]) = (lockers[rndIndex], lockers[i]);
            }

            // pivotPoints must have at least as many entries as lockers. Each locker is moved onto
            // its pivot and parented to it, so it follows that pivot afterwards.
            for (int i=0; i<lockers.Length; i++)
            {
                lockers[i].transform.position = pivotPoints[i].position;
                lockers[i].transform.rotation = pivotPoints[i].rotation;
                lockers[i].transform.SetParent(pivotPoints[i]);
            }
        }
    }
}
