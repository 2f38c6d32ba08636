/*
 * Coroutines that wait a given number of seconds, then either activate the tunnel and reveal the
 * shutters under the named pivot, or call the close-door completion handler.
 */
using UnityEngine;


using System.Collections;

namespace IFSCL.RealWorld {
    public partial class Elevator3D : MonoBehaviour {
        IEnumerator elevatorUp(float _time) {
            yield return new WaitForSeconds(_time);

            tunnel.SetActive(true);

            // Show the MeshRenderer of the shutters attached to the door pivot.
            foreach(DoorEvent lShutterToCache in shutterDoors) {
                if(lShutterToCache.transform.parent.name == "PortesPivot MC") {
                    // Passing true lets the search include inactive children, so the renderer is
                    // found even if its object is disabled.
                    lShutterToCache.GetComponentInChildren<MeshRenderer>(true).enabled = true;
                }
            }
        }
        IEnumerator _OnCloseDoor(float _time) {
            yield return new WaitForSeconds(_time);

            OnCloseDoorEnded();
        }
    }
}
