/*
 * Unity component that only stores a per-object waiting time in seconds, defaulting to 2.
 */
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class SneakingMoveObjective : MonoBehaviour
    {
        public float waitingSecondsOnceReached = 2;
    }
}
