/*
 * Each physics step, copies the camera's yaw onto this object while keeping its own pitch and
 * roll; DoRotateManually applies the same turn on demand.
 */
using IFSCL.RealWorld;
using UnityEngine;

public class RotateToFpsCam : MonoBehaviour
{
    /// <summary>
    /// Needs CameraBrain.instance to exist, since there is no check here.
    /// </summary>
    public void DoRotateManually()
    {
        gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.eulerAngles.x, CameraBrain.instance.transform.rotation.eulerAngles.y, gameObject.transform.rotation.eulerAngles.z);
    }

    private void FixedUpdate()
    {
        // Skips the step while the camera is missing or destroyed.
        if (CameraBrain.instance)
            gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.eulerAngles.x, CameraBrain.instance.transform.rotation.eulerAngles.y, gameObject.transform.rotation.eulerAngles.z);
    }
}
