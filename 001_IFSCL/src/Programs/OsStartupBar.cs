/*
 * Fills the text with a random number every frame until the startup animation reports state 6,
 * then freezes it at 99,99. Every state is passed on to the parent Pupitre found in Start.
 */
using IFSCL.RealWorld;
using System.Globalization;
using TMPro;
using UnityEngine;

namespace IFSCL.Programs
{
	public class OsStartupBar : MonoBehaviour
	{
		public TextMeshProUGUI chargeTXT;

		public bool stopNums;

		public Pupitre linkedPupitre;

		private void Start()
		{
			stopNums = false;
			linkedPupitre = GetComponentInParent<Pupitre>();
		}

		public void AnmOnState(int chargeurState)
		{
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

		private void Update()
		{
			if (!stopNums)
			{
				// Integer Random.Range gives 1000 to 9999, so the text shows 10 to 99.99, e.g.
				// 4237 becomes "42.37".
				chargeTXT.text = (Mathf.Floor(Random.Range(1000, 10000)) / 100f).ToString(CultureInfo.InvariantCulture);
			}
		}
	}
}
