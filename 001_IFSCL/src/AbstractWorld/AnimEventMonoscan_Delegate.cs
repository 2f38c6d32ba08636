/*
 * Each public method fires its matching UnityEvent, so listeners wired in the inspector can react
 * when the tower-in, tower-out or scan step completes. A null event is skipped.
 */
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.AbstractWorld
{
    public class AnimEventMonoscan_Delegate : MonoBehaviour
    {
        public UnityEvent towerInCompleteEvent;
        public UnityEvent towerOutCompleteEvent;
        public UnityEvent scanCompleteEvent;

        public void OnTowerInComplete()
        {
            towerInCompleteEvent?.Invoke();
        }

        public void OnTowerOutComplete()
        {
            towerOutCompleteEvent?.Invoke();
        }

        public void OnScanComplete()
        {
            scanCompleteEvent?.Invoke();
        }
    }
}
