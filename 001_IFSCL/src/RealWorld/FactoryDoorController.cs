// A door of the factory (or of the dam): opens and closes through its animator ("open" and "close"
// states); at the end of the move the door reports its new state, as its DoorEvent does: the elevator's
// door hands it to the elevator, the other doors record it themselves.
using System.Collections;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public class FactoryDoorController : MonoBehaviour
    {
        /// <summary>Seconds that the open and close animations last.</summary>
        public const float moveDuration = 1f;

        public OpenCloseStatus currentStatus = OpenCloseStatus.Closed;
        public Animator porteMC;
        public bool isShutter;
        public bool isDamDoor;
        /// <summary>Position of the door in the factory's list of doors.</summary>
        public int orderID;
        /// <summary>True from a call to open or close until the move has ended.</summary>
        public bool hasbeenCalled;

        private Coroutine moveCC;

        /// <summary>The move still to end while the door is opening (null otherwise); the elevator reads it.</summary>
        public Coroutine OpenDoorDelayedCC => currentStatus == OpenCloseStatus.Opening ? moveCC : null;

        /// <summary>The elevator reports that its sliding door has closed: the door stands closed, with no call pending.</summary>
        public void OnPorteCoulissante_CloseDoorEnded()
        {
            currentStatus = OpenCloseStatus.Closed;
            hasbeenCalled = false;
        }

        public void TryOpenDoor(bool skipAnimation = false, bool SkipTransitionAnim = false)
        {
            if (currentStatus == OpenCloseStatus.Open || currentStatus == OpenCloseStatus.Opening)
            {
                return;
            }
            Move(true, skipAnimation, SkipTransitionAnim);
        }

        public void TryCloseDoor(bool skipAnimation = false, bool SkipTransitionAnim = false)
        {
            if (currentStatus == OpenCloseStatus.Closed || currentStatus == OpenCloseStatus.Closing)
            {
                return;
            }
            Move(false, skipAnimation, SkipTransitionAnim);
        }

        /// <summary>Opens a closed or closing door, closes an open or opening one.</summary>
        public void InvertDoorAction()
        {
            if (currentStatus == OpenCloseStatus.Open || currentStatus == OpenCloseStatus.Opening)
            {
                Move(false, false, false);
            }
            else
            {
                Move(true, false, false);
            }
        }

        /// <summary>Like InvertDoorAction, with the skip flags of TryOpenDoor and TryCloseDoor (Elevator3D.TryToggleCurrentDoor).</summary>
        public void TryToggleDoor(bool skipAnimation = false, bool SkipTransitionAnim = false)
        {
            bool isOpen = currentStatus == OpenCloseStatus.Open || currentStatus == OpenCloseStatus.Opening;
            Move(!isOpen, skipAnimation, SkipTransitionAnim);
        }

        /// <summary>Sets the door open (or closed) at once, whatever it was doing.</summary>
        public void TryForceOpenCloseDoor(bool open = true)
        {
            Move(open, true, true);
        }

        /// <summary>Back to a closed door with no call pending.</summary>
        public void ResetRaz()
        {
            if (moveCC != null)
            {
                StopCoroutine(moveCC);
                moveCC = null;
            }
            currentStatus = OpenCloseStatus.Closed;
            hasbeenCalled = false;
            if (porteMC)
            {
                porteMC.Play("close", 0, 1f);
            }
        }

        private void Move(bool open, bool skipAnimation, bool skipTransition)
        {
            if (moveCC != null)
            {
                StopCoroutine(moveCC);
                moveCC = null;
            }
            hasbeenCalled = true;
            currentStatus = open ? OpenCloseStatus.Opening : OpenCloseStatus.Closing;
            if (porteMC)
            {
                porteMC.Play(open ? "open" : "close", 0, skipAnimation ? 1f : 0f);
            }
            if (skipAnimation || !gameObject.activeInHierarchy)
            {
                EndMove(open, skipTransition);
            }
            else
            {
                moveCC = StartCoroutine(EndMoveDelayed(open, skipTransition));
            }
        }

        private IEnumerator EndMoveDelayed(bool open, bool skipTransition)
        {
            yield return new WaitForSeconds(moveDuration);
            moveCC = null;
            EndMove(open, skipTransition);
        }

        private void EndMove(bool open, bool direct)
        {
            if (isDamDoor || Elevator3D.Instance == null || Elevator3D.Instance.dc != this)
            {
                currentStatus = open ? OpenCloseStatus.Open : OpenCloseStatus.Closed;
                hasbeenCalled = false;
            }
            else if (open)
            {
                Elevator3D.Instance.OnOpenDoorEnded(isShutter, direct);
            }
            else
            {
                Elevator3D.Instance.OnCloseDoorEnded(isShutter, direct);
            }
        }
    }
}
