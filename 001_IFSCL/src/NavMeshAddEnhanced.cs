/*
 * Navmesh cut that reruns the AstarAerianPaths sweep over all name-matched graphs 0.5 s after the
 * component is enabled or disabled. Any pending run is replaced, so rapid toggles produce a single
 * sweep.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace IFSCL
{
    public class NavmeshAddEnhanced : NavmeshAdd
    {
        Coroutine waitCC;

        public void OnEnable()
        {
            if (waitCC != null)
            {
                StopCoroutine(waitCC);
                waitCC = null;
            }

            waitCC = StartCoroutine(DelayTag());
        }

        public void OnDisable()
        {
            // When disable comes from the object or one of its parents being switched off, no
            // coroutine is started.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (waitCC != null)
            {
                StopCoroutine(waitCC);
                waitCC = null;
            }

            waitCC = StartCoroutine(DelayTag());
        }

        /// <summary>
        /// The delay uses scaled time, so a time scale of 0 postpones the tagging.
        /// </summary>
        public IEnumerator DelayTag()
        {
            yield return new WaitForSeconds(0.5f);
            AstarAerianPaths.TagAerianPathsSuite();
        }
    }
}
