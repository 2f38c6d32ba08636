/*
 * Shows or hides the assigned mesh renderer with even odds each time it is randomized.
 */
using System;
using UnityEngine;

public class RandomEnableStart : RandomBehaviour
{
    public MeshRenderer meshRenderer;
    public override void Randomize()
    {
        // Integer Range excludes the max, so r is 0 or 1.
        int r = UnityEngine.Random.Range(0, 2);
        if (r == 0)
        {
            if (meshRenderer)
                meshRenderer.enabled = false;
        }
        else
        {
            if (meshRenderer)
                meshRenderer.enabled = true;
        }
    }
}
