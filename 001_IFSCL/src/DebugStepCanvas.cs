/*
 * Builds a rich-text debug readout of which step containers of the OverScene are active, and which
 * of their descendants carry step-related components, then writes it into a text label. Update
 * starts a coroutine that calls UpdateTXT every half second, and OnDisable clears its handle so
 * Update can start it again. UpdateTXT filters each container's descendants once through
 * CacheStepChildren, stores the result by container name, and formats it with PrintChildren.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Timeline;
using Cinemachine;
using TMPro;
using DG.Tweening;
using System.Linq;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;

namespace IFSCL
{
	public class DebugStepCanvas : MonoBehaviour
	{
		public OverScene overscene;
		public TextMeshProUGUI dbgTexte;
		public Coroutine slowUpdateCC;

		/// <summary>
		/// Keyed by the container's GameObject name, so containers sharing a name share one list.
		/// Entries are only ever added, so children created later never appear.
		/// </summary>
		public Dictionary<string, UnityEngine.Transform[]> cachedTransforms_STEP = new Dictionary<string, UnityEngine.Transform[]>();
		public Dictionary<string, UnityEngine.Transform[]> cachedTransforms_STEPM = new Dictionary<string, UnityEngine.Transform[]>();

		private void Update()
		{
			// The coroutine handle is cleared when the object is disabled, so refreshing restarts
			// once it is enabled again.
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

		public IEnumerator SlowUpdateCC()
		{
			DebugStepCanvas a = this;

			// Tests activeSelf rather than activeInHierarchy, so only this object's own flag ends
			// the loop.
			while (a.gameObject.activeSelf)
			{
				a.UpdateTXT();

				yield return new WaitForSeconds(0.5f);
			}
			Debug.Log("END SLOW UPDATE CC");
		}

		public UnityEngine.Transform[] CacheStepChildren(UnityEngine.Transform[] transformsToFilter)
		{
			List<UnityEngine.Transform> filteredTransforms = new List<UnityEngine.Transform>();

			// The input comes from GetComponentsInChildren(true), which includes the container's
			// own Transform and inactive descendants.
			foreach (Transform child in transformsToFilter)
			{
				// Check if the Transform has any of the components we're interested in
				if (child.GetComponent<OnGameEvent>() != null ||
					child.GetComponent<OnPupitreEvent>() != null ||
					child.GetComponent<OnZoneEvent>() != null ||
					child.GetComponent<CinematicTrigger>() != null ||
					child.GetComponent<Displayable>() != null ||
					child.GetComponent<IE_Override>() != null ||
					child.GetComponent<SimpleTeleportTrigger>() != null ||
					child.GetComponent<TeleportTrigger_Override>() != null ||
					child.GetComponent<ContextualMusic>() != null)
				{
					filteredTransforms.Add(child);
				}
			}

			return filteredTransforms.ToArray();
		}

		public string PrintChildren(UnityEngine.Transform[] filteredChildren)
		{
			string debugDisplay = "";
			foreach (Transform child in filteredChildren)
			{
				// Inactive children are still listed, in grey-blue. Active ones turn yellow only
				// when they are the CutsceneContainer held in CutsceneManager.CONTAINER.
				if (child.gameObject.activeInHierarchy)
				{
					if (child.TryGetComponent<CutsceneContainer>(out CutsceneContainer cc))
					{
						if (CutsceneManager.CONTAINER == cc) { debugDisplay += "\n<color=yellow>" + child.name + "</color>"; }
						else { debugDisplay += "\n" + child.name; }
					}
					else { debugDisplay += "\n" + child.name; }
				}
				else
				{
					debugDisplay += "\n<color=#A7BCC6>" + child.name + "</color>";
				}
			}
			if (filteredChildren.Length == 0) debugDisplay += "\n //no content to display//";
			return debugDisplay;
		}

		private void UpdateTXT()
		{
			string debugStepCanvaz = "";

			foreach (StepContainer step in overscene.stepContainers)
			{
				if (!cachedTransforms_STEP.ContainsKey(step.name))
				{
					cachedTransforms_STEP.Add(step.name, CacheStepChildren(step.gameObject.transform.GetComponentsInChildren<Transform>(true)));
				}
				string sInfo = "";

				// The cache is filled for every step, but only active steps are printed.
				if (step.gameObject.activeInHierarchy)
				{
					// Shows the step id against the number of step containers, so id 3 of 12 reads
					// "STEP 3/12".
					sInfo = "<color=green>STEP " + step.id + "/" + step.overScene.stepContainers.Length + "</color><line-indent=10>"; // cherche a vérifier quel step est en cours
					Transform[] value;
					if (cachedTransforms_STEP.TryGetValue(step.name, out value)) { sInfo += PrintChildren(value); }
					sInfo += "</line-indent>";
					debugStepCanvaz += "\n" + sInfo;
				}

			}

			foreach (StepContainerM stepCanvaz in overscene.stepContainersM)
			{
				if (!cachedTransforms_STEPM.ContainsKey(stepCanvaz.name))
				{
					cachedTransforms_STEPM.Add(stepCanvaz.name, CacheStepChildren(stepCanvaz.gameObject.transform.GetComponentsInChildren<Transform>(true)));
				}
				string sInfo = "";

				string indexesTxt = "";
				int count = 0;
				// Joins indexes with underscores and no trailing one, so indexes 2 and 5 give
				// "2_5". An empty list gives an empty label suffix.
				foreach (int index in stepCanvaz.indexes)
				{
					if (count == stepCanvaz.indexes.Count - 1) indexesTxt += index;
					else indexesTxt += index + "_";
					count++;
				}
				if (stepCanvaz.gameObject.activeInHierarchy)
				{
					sInfo = "<color=green>STEP_M " + indexesTxt + "</color><line-indent=10>"; // cherche a vérifier quel step est en cours
					Transform[] value;
					if (cachedTransforms_STEPM.TryGetValue(stepCanvaz.name, out value)) { sInfo += PrintChildren(value); }
					sInfo += "</line-indent>";
					debugStepCanvaz += "\n" + sInfo;
				}

			}

			// Replaces the whole label on each tick, so the label is empty when no step is active.
			dbgTexte.text = debugStepCanvaz;
		}
	}
}
