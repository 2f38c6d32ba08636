/*
 * Start waits three seconds before applying the current objective, and a timed coroutine later
 * repositions the guide and tries enabling AI.
 */
using UnityEngine;
using System.Collections;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        IEnumerator Start()
        {
            yield return new WaitForSeconds(3f);

            SetObjectif(objectif, false);
        }

        IEnumerator RepositionAndTryEnableAI(float _time)
        {
            yield return new WaitForSeconds(_time);

            // Unity's overloaded null check catches a guide destroyed during the wait.
            if (this != null && status != VirtualBuildStatus.inDestruction)
                RepositionAndTryEnableAI();
        }
    }
}
