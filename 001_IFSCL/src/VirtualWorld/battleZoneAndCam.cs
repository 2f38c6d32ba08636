/*
 * Declares a component type with no members, so attaching it adds no behaviour of its own.
 */
using UnityEngine;

namespace IFSCL.VirtualWorld {
    public class BattleZoneAndCam : MonoBehaviour {
    }
}
