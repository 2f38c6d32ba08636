using UnityEngine;
using System.Collections;

namespace Pathfinding
{
    public class NavmeshAddEnhanced : NavmeshAdd
    {
        private Coroutine waitCC;

        public IEnumerator DelayTag()
        {
            yield return new WaitForSeconds(0.5f);
            AstarAerianPaths.TagAerianPathsSuite(null);
        }

        public void OnEnable()
        {
            // Cancel the pending request so only the newest re-tag fires.
            if (waitCC != null)
            {
                StopCoroutine(waitCC);
            }
            waitCC = StartCoroutine(DelayTag());
        }

        public void OnDisable()
        {
            // When the object or one of its parents is inactive, StartCoroutine cannot run, so
            // only a component-only disable schedules the re-tag.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            if (waitCC != null)
            {
                StopCoroutine(waitCC);
            }
            waitCC = StartCoroutine(DelayTag());
        }
    }
}
