/*
 * Copies the local positions of the inspector-assigned transforms into a shared static list when
 * Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL
{
    public class BiggerTargetConfig : MonoBehaviour
    {

        public static List<Vector3> offsetList = new List<Vector3>();

        public List<Transform> offsetListLOAD = new List<Transform>();
        public void Start()
        {
            // Clearing first drops positions left by an earlier Start, because the static list
            // outlives any single component.
            offsetList.Clear();
            foreach (var offsetTransform in offsetListLOAD)
            {
                offsetList.Add(offsetTransform.localPosition);
            }
        }
    }
}
