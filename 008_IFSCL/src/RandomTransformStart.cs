/*
 * Randomize gives the local Z and/or Y rotation, as each flag selects, a random angle within that
 * axis's bounds, keeping the other axes.
 */
using UnityEngine;

public class RandomTransformStart : RandomBehaviour
{
    public float minRotationZ = -360, maxRotationZ = 360;

    public float minRotationY = -360, maxRotationY = 360;

    public bool randomizeRotZ, randomizeRotY;

    public override void Randomize()
    {
        Vector3 euler = transform.localEulerAngles;
        if (randomizeRotZ)
        {
            euler.z = UnityEngine.Random.Range(minRotationZ, maxRotationZ);
        }

        if (randomizeRotY)
        {
            euler.y = UnityEngine.Random.Range(minRotationY, maxRotationY);
        }

        // The Vector3 is a copy, so the edits take effect only once it is assigned back.
        transform.localEulerAngles = euler;
    }
}
