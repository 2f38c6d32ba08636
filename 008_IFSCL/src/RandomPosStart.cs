/*
 * Moves this object onto the position and rotation of one randomly picked transform from the
 * array.
 */
using System;
using UnityEngine;

public class RandomPosStart : RandomBehaviour
{
    public Transform[] posArray;
    public override void Randomize()
    {
        // The exclusive upper bound keeps r a valid index; with an empty array r is 0 and the
        // lookup throws.
        int r = UnityEngine.Random.Range(0, posArray.Length);
        transform.position = posArray[r].position;
        transform.rotation = posArray[r].rotation;
    }
}
