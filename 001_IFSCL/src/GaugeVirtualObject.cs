/*
 * Animates gauge sprites and percentage text toward a target value, shared across instances
 * through a static list and one static timer. Each gauge adds itself to liste in Start;
 * Initialisation starts TGauge, and RazALL clears the list and stops it. Whenever UpdateTimersFast
 * sees TGauge.IncrementReach() return true, each listed gauge moves one step toward
 * targetPuissance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
	public class GaugeVirtualObject : MonoBehaviour
	{
		public static void UpdateTimersFast()
		{
			if (GaugeVirtualObject.TGauge.IncrementReach())
			{
				using (List<GaugeVirtualObject>.Enumerator enumerator = GaugeVirtualObject.liste.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GaugeVirtualObject gaugeVirtualObject = enumerator.Current;
						gaugeVirtualObject.Animerscannerpower();
					}
				}
			}
		}

		private void Animerscannerpower()
		{
			// Disabled gauges are skipped, so their value holds until a tick arrives while they
			// are active.
			bool inactive = !base.isActiveAndEnabled;
			if (!inactive)
			{
				if (this.targetPuissance > this.currentAvancee)
				{
					this.currentAvancee++;
				}
				else
				{
					if (this.targetPuissance < this.currentAvancee)
					{
						this.currentAvancee--;
					}
				}
				// At 0 the sprite is left as it was. Frame names are zero-based: value 1 shows
				// frame 0, and any value above 100 shows frame 99, e.g. 150 shows frame 99 while
				// the text still reads 150%.
				if (this.currentAvancee > 0)
				{
					int cappedAvancee = this.currentAvancee;
					if (this.currentAvancee > 100)
					{
						cappedAvancee = 100;
					}
					if (this.bigBars)
					{
						this.gauges.sprite = SpriteSheet.GetByName(DataLoader.gaugeL_sp, "sps_gaugeL_" + (cappedAvancee - 1).ToString(), true);
					}
					else
					{
						this.gauges.sprite = SpriteSheet.GetByName(DataLoader.scannerGreen_sp, "sps_scanner_green_" + (cappedAvancee - 1).ToString(), true);
					}
				}
				if (this.pourcentage != null)
				{
					this.pourcentage.text = this.currentAvancee.ToString() + "%";
				}
			}
		}

		private void Start()
		{
			GaugeVirtualObject.liste.Add(this);
		}

		public static void RazALL()
		{
			GaugeVirtualObject.liste.Clear();
			GaugeVirtualObject.TGauge.Stop();
		}

		public static void Initialisation()
		{
			GaugeVirtualObject.TGauge.Start();
		}

		public void UpdateJaugesValue(int NEWtargetPuissance)
		{
			this.targetPuissance = NEWtargetPuissance;
		}

		/// <summary>
		/// Sets the value to 0 at once, without stepping; targetPuissance is untouched, so later
		/// ticks climb back toward it.
		/// </summary>
		public void Raz()
		{
			this.currentAvancee = 0;
			if (this.pourcentage != null)
			{
				this.pourcentage.text = "0%";
			}
			if (this.bigBars)
			{
				this.gauges.sprite = SpriteSheet.GetByName(DataLoader.gaugeL_sp, "sps_gaugeL_0", true);
			}
			else
			{
				this.gauges.sprite = SpriteSheet.GetByName(DataLoader.scannerGreen_sp, "sps_scanner_green_0", true);
			}
		}

		public Image gauges;

		public Text pourcentage;

		public bool bigBars = true;

		private int currentAvancee = 0;

		public int targetPuissance = 0;

		public static MainTimer TGauge = new MainTimer(0.01f);

		public static List<GaugeVirtualObject> liste = new List<GaugeVirtualObject>();
	}
}
