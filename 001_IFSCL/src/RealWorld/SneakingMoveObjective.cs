/*
 * Data-only component holding a wait time in seconds, 2 by default.
 */
using UnityEngine;

namespace IFSCL.RealWorld {
    public class SneakingMoveObjective : MonoBehaviour {
        public float waitingSecondsOnceReached = 2f;
    }
}
