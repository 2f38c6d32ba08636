/*
 * Copies the local positions of the assigned transforms into a shared static list when the
 * component starts.
 */
using System.Collections.Generic;

using UnityEngine;

namespace IFSCL
{
    public class BackToSurfaceTargetConfig : MonoBehaviour
    {

        public List<Transform> offsetListLOAD = new List<Transform>();
        public static List<Vector3> offsetList = new List<Vector3>();
        public void Start()
        {
            // Clearing makes the last instance to start replace, not add to, earlier offsets.
            offsetList.Clear();
            foreach (Transform i in offsetListLOAD)
            {
                offsetList.Add(i.localPosition);
            }
        }
    }
}
