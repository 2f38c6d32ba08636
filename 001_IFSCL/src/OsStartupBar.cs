/*
 * Shows a flickering random charge percentage until animation state 6 freezes it, and passes every
 * state to the parent Pupitre.
 */
using System;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;

namespace IFSCL
{
	public class OsStartupBar : MonoBehaviour
	{
		public TextMeshProUGUI chargeTXT;

		public bool stopNums;

		public Pupitre linkedPupitre;

		private void Update()
		{
			if (!stopNums)
			{
				// Integer Range gives 1000 to 9999, so text runs 10 to 99.99; e.g. 4567 becomes
				// 45.67.
				chargeTXT.text = (Mathf.Floor(UnityEngine.Random.Range(1000, 10000)) / 100f).ToString();
			}
		}

		private void Start()
		{
			stopNums = false;
			linkedPupitre = GetComponentInParent<Pupitre>();
		}

		public void AnmOnState(int chargeurState)
		{
			// State 6 freezes the display; OnDisable clears the freeze so the display flickers
			// again when re-enabled.
			if (chargeurState == 6)
			{
				stopNums = true;
				chargeTXT.text = "99,99";
			}
			linkedPupitre.OnNewStartupState(chargeurState);
		}

		private void OnDisable()
		{
			stopNums = false;
		}
	}
}
