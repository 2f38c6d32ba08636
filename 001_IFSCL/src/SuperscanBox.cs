/*
 * Holds one superscan box's visuals and picks an unused box from a prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class SuperscanBox : MonoBehaviour
    {
        public Animator animator;
        public Image portrait;
        public Image lgBody;

        public static SuperscanBox GetFreeBox(IFSCL.Programs.FSuperscanPrefab ssp)
        {
            foreach (var s in ssp.boxes)
            {
                // Checks the box's own active flag, ignoring whether its parents are active.
                if (s.gameObject.activeSelf == false)
                {
                    return s;
                }
            }
            // Null when every box is active.
            return null;
        }
    }
}
