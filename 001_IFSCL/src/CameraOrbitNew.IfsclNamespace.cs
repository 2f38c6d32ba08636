/*
 * Makes this object circle the target around a vertical axis, re-aiming at the target whenever a
 * different target is assigned.
 */
using UnityEngine;

namespace IFSCL
{
    public class CameraOrbitNew : MonoBehaviour
    {
        public GameObject target;
        public GameObject lastTarget;
        public float speedMod = 1.0f;
        private Vector3 point;

        void Update()
        {
            if (target != null)
            {
                if (lastTarget != target)
                {
                    point = target.transform.position;
                    transform.LookAt(point);
                    lastTarget = target;
                }

                // The centre is the position saved when the target changed, so later target
                // movement is not followed; the speed is 10 degrees per second times speedMod.
                transform.RotateAround(point,new Vector3(0.0f,0.5f,0.0f), 10.0f * Time.deltaTime * speedMod);
            }
        }
    }
}
