/*
 * On Awake, moves this object under the loaded elevator-interior location and zeroes its local
 * position.
 */
using UnityEngine;

namespace IFSCL.RealWorld {
    public class ParentToElevator : MonoBehaviour {
        public void Awake() {
            transform.SetParent(LocManager.GetInLoadedList(LocationProperty.kadic_elevatorInterior).transform);
            transform.localPosition = Vector3.zero;
        }
    }
}
