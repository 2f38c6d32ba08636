/*
 * Groups the holosocle gauges, loads or unloads them all when a chip goes in or out, and answers
 * lock queries by gauge index or for all gauges.
 */
using UnityEngine;

namespace IFSCL.RealWorld.Holosocle
{
	public class HolosocleCanvas : MonoBehaviour
	{
		public HolosocleUIGauge[] gauges;

		/// <summary>
		/// Lighting is checked before loading, while a chip is present; on removal, each gauge
		/// checks it in its unload callback once its bar has emptied.
		/// </summary>
		public void OnAddingChip()
		{
			CheckScreenLighting();

			foreach (var t in gauges)
			{
				t.Load();
			}
		}

		public void OnRemovingChip()
		{
			foreach (var t in gauges)
			{
				t.Unload(CheckScreenLighting);
			}
		}

		public void CheckScreenLighting()
		{
			if (HolosocleManager.instance == null) return;

			if (HolosocleManager.instance.panel.lecteurChip.HasCurrentItem())
			{
				HolosocleManager.instance.panel.SetScreenLighting(true);
			}
			else
			{
				HolosocleManager.instance.panel.SetScreenLighting(false);
			}
		}

		public bool LockCRD(int a)
		{
			return gauges[a].LockCRD();
		}

		public bool IsLockOk(int a)
		{
			return gauges[a].currentAnimBlock == gauges[a].lockTarget;
		}

		/// <summary>
		/// All locks are OK only when every gauge sits on its target block with its animator
		/// stopped; an empty array counts as all OK.
		/// </summary>
		public bool IsAllLockOk()
		{
			int nb = 0;

			foreach (var t in gauges)
			{
				if(t.currentAnimBlock == t.lockTarget && t.chargingBar.GetComponent<Animator>().speed == 0)
					nb++;
			}

			return nb == gauges.Length;
		}
	}
}
