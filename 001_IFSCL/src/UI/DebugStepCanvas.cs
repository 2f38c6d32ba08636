/*
 * Debug overlay listing the active step containers of an OverScene. Every half second of scaled
 * game time it rebuilds a rich-text report. Each active STEP and STEP_M container gets a green
 * header, followed by its children that carry interaction, event, teleport or music components.
 * Children are coloured by whether they are active and whether they hold the running cutscene
 * container. The filtered children are computed once per container name and cached in two
 * dictionaries, so later changes to the hierarchy are not picked up.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class DebugStepCanvas : MonoBehaviour
    {
        public OverScene overscene;
        public TextMeshProUGUI dbgTexte;
        public Coroutine slowUpdateCC;
        /// <summary>
        /// Keyed by container name, so two containers sharing a name share the first one's cached
        /// child list.
        /// </summary>
        public Dictionary<string, Transform[]> cachedTransforms_STEP = new Dictionary<string, Transform[]>();
        public Dictionary<string, Transform[]> cachedTransforms_STEPM = new Dictionary<string, Transform[]>();

        /// <summary>
        /// Active children are listed plainly, or in yellow when they hold the container currently
        /// set in CutsceneManager. Inactive ones are listed under their own colour tag. An empty
        /// array yields a placeholder line.
        /// </summary>
        public string PrintChildren(Transform[] filteredChildren)
        {
            string rslt = "";
            foreach (Transform _childTransform in filteredChildren)
            {
                if (_childTransform.gameObject.activeInHierarchy)
                {
                    CutsceneContainer containerComp;
                    if (_childTransform.TryGetComponent<CutsceneContainer>(out containerComp))
                    {
                        if (CutsceneManager.CONTAINER == containerComp)
                        {
                            rslt += "\n<color=yellow>" + _childTransform.name + "</color>";
                        }
                        else
                        {
                            rslt += "\n" + _childTransform.name;
                        }
                    }
                    else
                    {
                        rslt += "\n" + _childTransform.name;
                    }
                }
                else
                {
                    rslt += "\n<color=#A7BCC6>" + _childTransform.name + "</color>";
                }
            }
            if (filteredChildren.Length == 0)
                rslt += "\n //no content to display//";
            return rslt;
        }

        /// <summary>
        /// Keeps only transforms that carry at least one of the listed components, in their
        /// original order; a transform with none of them is dropped.
        /// </summary>
        public Transform[] CacheStepChildren(Transform[] transformsToFilter)
        {
            List<Transform> rslt = new List<Transform>();
            foreach (Transform transformTo in transformsToFilter)
            {
                if (transformTo.GetComponent<OnGameEvent>()
                    || transformTo.GetComponent<OnPupitreEvent>()
                    || transformTo.GetComponent<OnZoneEvent>()
                    || transformTo.GetComponent<InteractiveGeneric>()
                    || transformTo.GetComponent<Displayable>()
                    || transformTo.GetComponent<IE_Override>()
                    || transformTo.GetComponent<SimpleTeleportTrigger>()
                    || transformTo.GetComponent<TeleportTrigger_Override>()
                    || transformTo.GetComponent<ContextualMusic>())
                {
                    rslt.Add(transformTo);
                }
            }
            return rslt.ToArray();
        }

        /// <summary>
        /// Starts the refresh loop once. The field is cleared when the object is disabled, so the
        /// loop restarts once it is enabled again.
        /// </summary>
        private void Update()
        {
            if (slowUpdateCC == null)
            {
                Debug.Log("START SLOW UPDATE CC");
                slowUpdateCC = StartCoroutine(SlowUpdateCC());
            }
        }

        private void OnDisable()
        {
            slowUpdateCC = null;
        }

        void UpdateTXT()
        {
            string countStepRead = "";
            foreach (StepContainer stepContainer in overscene.stepContainers)
            {
                if (!cachedTransforms_STEP.ContainsKey(stepContainer.name))
                    cachedTransforms_STEP.Add(stepContainer.name, CacheStepChildren(stepContainer.gameObject.transform.GetComponentsInChildren<Transform>(true)));

                string step_content = "";
                // Inactive containers are still cached but add nothing to the report.
                if (stepContainer.gameObject.activeInHierarchy)
                {
                    // The header shows the container id over the total number of step containers,
                    // such as "STEP 3/7".
                    step_content = "<color=green>STEP " + stepContainer.id + "/" + stepContainer.overScene.stepContainers.Length + "</color><line-indent=10>";

                    Transform[] childTransforms;

                    if (cachedTransforms_STEP.TryGetValue(stepContainer.name, out childTransforms))
                    {
                        step_content += PrintChildren(childTransforms);
                    }
                    step_content += "</line-indent>";
                    countStepRead += "\n" + step_content;
                }
            }
            foreach (StepContainerM stepContainer_M in overscene.stepContainersM)
            {
                if (!cachedTransforms_STEPM.ContainsKey(stepContainer_M.name))
                    cachedTransforms_STEPM.Add(stepContainer_M.name, CacheStepChildren(stepContainer_M.gameObject.transform.GetComponentsInChildren<Transform>(true)));

                string step_M_content = "";
                string active_Indexes_STR = "";
                int j = 0;
                // Joins the indexes with underscores and no trailing one, so 2, 5 and 7 give
                // "2_5_7"; this runs even for inactive containers.
                foreach (int index in stepContainer_M.indexes)
                {
                    if (j == stepContainer_M.indexes.Count - 1)
                        active_Indexes_STR += index;
                    else
                        active_Indexes_STR += index + "_";

                    j++;
                }
                if (stepContainer_M.gameObject.activeInHierarchy)
                {
                    step_M_content = "<color=green>STEP_M " + active_Indexes_STR + "</color><line-indent=10>";

                    Transform[] childTransforms;

                    if (cachedTransforms_STEPM.TryGetValue(stepContainer_M.name, out childTransforms))
                    {
                        step_M_content += PrintChildren(childTransforms);
                    }

                    step_M_content += "</line-indent>";
                    countStepRead += "\n" + step_M_content;
                }
            }

            // The whole text is replaced on every pass, so with no active containers the display
            // is left empty.
            dbgTexte.text = countStepRead;
        }

        public IEnumerator SlowUpdateCC()
        {
            // WaitForSeconds follows Time.timeScale, so the refresh stalls while the scale is 0.
            while (gameObject.activeSelf)
            {
                UpdateTXT();
                yield return new WaitForSeconds(0.5f);
            }
            Debug.Log("END SLOW UPDATE CC");
        }
    }
}
