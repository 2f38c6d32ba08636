/*
 * Turns a chair's pivot about its local Y axis between two set angles with DOTween, either
 * snapping at once or animating, and exposes the exit transform's position and rotation.
 */
using DG.Tweening;
using UnityEngine;

namespace IFSCL.RealWorld
{
    // A single person (one-player) chair
    public class Chair : InteractivePupitreBase
    {
        [Header("Chair Specifics")]
        public GameObject localPivot;
        public GameObject leavePos;
        public bool noPupitre;

        public int rotateInAngle = 88;
        public int rotateOutAngle = 167;

        // PLayer position for the FPS mode.
        public Transform fpsPos;

        public Vector3 GetLeavePos()
        {
            return leavePos.transform.position;
        }

        public Quaternion GetLeaveRot()
        {
            return leavePos.transform.rotation;
        }

        public void RotateIn(bool direct)
        {
            // Stops any running tween without jumping it to its end, so the new rotation starts
            // from the current angle and two tweens never fight over the pivot.
            localPivot.transform.DOKill(complete: false);

            if (direct)
            {
                localPivot.transform.localRotation = Quaternion.Euler(0f, rotateInAngle, 0f);
                return;
            }

            // Fixed duration: this takes one second whatever the starting angle.
            localPivot.transform.DOLocalRotate(new Vector3(0f, rotateInAngle, 0f), 1, RotateMode.Fast);
        }

        public void RotateOut(bool direct)
        {
            localPivot.transform.DOKill(complete: false);

            if (direct)
            {
                localPivot.transform.localRotation = Quaternion.Euler(0f, rotateOutAngle, 0f);
                return;
            }

            // SetSpeedBased turns 20 into degrees per second, so turning 80 degrees takes about
            // four seconds.
            localPivot.transform.DOLocalRotate(new Vector3(0f, rotateOutAngle, 0f), 20f, RotateMode.Fast).SetSpeedBased(true);
            
        }
    }
}
