/*
 * On Start, clears the shared static offsetList and refills it with the local positions of
 * offsetListLOAD, so the last instance to start decides its content.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld {
    public class BiggerTargetConfig : MonoBehaviour {
        
        public List<Transform> offsetListLOAD = new List<Transform>();
        
        public static List<Vector3> offsetList = new List<Vector3>();
        public void Start() {
            offsetList.Clear();
            foreach (Transform t in offsetListLOAD) {
                offsetList.Add(t.localPosition);
            }
        }
    }
}
