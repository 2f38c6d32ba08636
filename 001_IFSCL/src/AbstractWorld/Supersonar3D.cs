/*
 * Moves and rotates a camera pivot through four states: an idle loop, a zoom-in drop, random
 * repositioning and a jitter state. Awake publishes the static instance and switches both motion
 * components off. StartMoveZoom ends in the idle loop by way of duo. While the drop runs,
 * IsZooming makes MovePositionRandom return early.
 */
using System;
using DG.Tweening;
using Reaktion;
using UnityEngine;
using UnityStandardAssets.Utility;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// Camera Control in abstract world
    /// </summary>
    public class Supersonar3D : Camera3D_Manager
    {
        public static Supersonar3D instance;
        public bool IsZooming;
        public Transform pivotCam;
        public AutoMoveAndRotate autoRotate;



        public override void Awake()
        {
            instance = this;
            base.Awake();
            autoRotate.enabled = false;
            jitterMotion.enabled = false;
        }

        /// <summary>
        /// Runs when the zoom drop tween completes, clearing the flag set in StartMoveZoom before
        /// returning to idle.
        /// </summary>
        private void duo()
        {
            IsZooming = false;
            CallIdleLoop();
        }

        /// <summary>
        /// Ranges are min,max pairs read by index; with these defaults a random target has x in
        /// -112..45 and z in -60..60, at y 0.
        /// </summary>
        public float moveDuration = 0.5f;
        public Vector2 moveRangeX = new Vector2(-112, 45);
        public Vector2 moveRangeZ = new Vector2(-60, 60);
        public Vector2 rotateRange = new Vector2(-90, 90);
        public Reaktion.JitterMotion jitterMotion;
        public bool alsoRotateRandom;

        public void MovePositionRandom()
        {
            // Unity's object bool test skips this when no AutoMoveAndRotate is assigned;
            // speed-based means the pivot turns back to zero at 20 degrees per second.
            if (autoRotate)
            {
                autoRotate.enabled = false;
                pivotCam.DOLocalRotate(Vector3.zero, 20f).SetSpeedBased();
            }

            jitterMotion.enabled = false;
            if (IsZooming)
            {
                return;
            }

            pivotCam.DOKill(false);

            pivotCam.DOLocalMove(
                new Vector3(UnityEngine.Random.Range(moveRangeX[0], moveRangeX[1]), 0,
                    UnityEngine.Random.Range(moveRangeZ[0], moveRangeZ[1])), moveDuration, false);

            if (alsoRotateRandom)
            {
                pivotCam.DOLocalRotate(new Vector3(UnityEngine.Random.Range(rotateRange[0], rotateRange[1]),
                    UnityEngine.Random.Range(rotateRange[0], rotateRange[1]),
                    UnityEngine.Random.Range(rotateRange[0], rotateRange[1])), moveDuration);
            }
        }

        public void CallIdleLoop()
        {
            pivotCam.localPosition = new Vector3(0, 0, 0);
            autoRotate.enabled = true;
            jitterMotion.enabled = false;
            // Kills pending tweens so an earlier move cannot pull the pivot away from the reset
            // origin.
            pivotCam.DOKill(false);
        }

        public void StartMoveZoom(float delay)
        {
            autoRotate.enabled = false;
            jitterMotion.enabled = false;
            pivotCam.transform.localRotation = Quaternion.Euler(Vector3.zero);
            IsZooming = true;

            pivotCam.localPosition = new Vector3(0, 295, 0);
            pivotCam.DOKill(false);

            // Example: a delay of 0.5 holds the pivot at height 295 for 0.5 s, then it descends to
            // the origin in 1 s and idles.
            pivotCam.DOLocalMove(new Vector3(0, 0, 0), 1f, false).SetDelay(delay).OnComplete(
                () =>
                {
                    duo();
                });
        }

        public void ZoomResult()
        {
            if (autoRotate)
            {
                autoRotate.enabled = false;
                pivotCam.DOLocalRotate(Vector3.zero, 20f).SetSpeedBased();
            }

            pivotCam.DOKill(false);
            IsZooming = false;
            jitterMotion.enabled = true;
        }
    }
}
