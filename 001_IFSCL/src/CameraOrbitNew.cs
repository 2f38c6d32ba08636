/*
 * Circles this object around its target's position every frame about the vertical axis, at a rate
 * scaled by speedMod.
 */
using UnityEngine;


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
                // The orbit centre is captured only when the target changes, so later target
                // movement doesn't shift it.
                point = target.transform.position;

                transform.LookAt(point);

                lastTarget = target;
            }

            transform.RotateAround(point, new Vector3(0.0f, 0.5f, 0.0f), 10.0f * Time.deltaTime * speedMod);
        }
    }
}
