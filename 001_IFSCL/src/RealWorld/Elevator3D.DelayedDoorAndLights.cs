/*
 * Two coroutines run elevator actions after a wait: one tries to open the door, the other tweens
 * the elevator light toward a flicker colour chosen by redLightsEnabled and calls cho when the
 * tween completes.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
        public IEnumerator TryOpenDCdoor_delayed(float _delay)
        {
            yield return new WaitForSeconds(_delay);
            DebugLogList.LogElevator("TryOpenDCdoor_delayed");
            delayedOpenDoor = null;
            TryOpenDoor(false);
        }

        public IEnumerator colorLights(float _time)
        {
            yield return new WaitForSeconds(_time);

            if (redLightsEnabled)
            {
                // Integer Random.Range excludes its maximum, so the duration falls between 400 and
                // 1999 and the loop count between 0 and 4.
                elevatorLight.DOColor(elevatorLight_flickerRED, UnityEngine.Random.Range(400, 2000)).OnComplete(new TweenCallback(cho)).SetLoops(UnityEngine.Random.Range(0, 5));
            }
            else
            {
                // Random.Range(0, 0) returns 0, so the loop count is always 0.
                elevatorLight.DOColor(elevatorLight_flicker, UnityEngine.Random.Range(1000, 2000)).OnComplete(new TweenCallback(cho)).SetLoops(UnityEngine.Random.Range(0, 0));
            }
        }
    }
}
