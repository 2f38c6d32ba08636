/*
 * Extends FContentPrefab with two UI texts, and switching auto mode turns the auto label white
 * when on and grey when off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
	public class FHoloPrefab : FContentPrefab
	{
		public Text holosystemTXT;
		public Text holosystemAutoTXT;
		/// <summary>
		/// holosystemAutoTXT must be assigned before this runs, or setting its colour throws.
		/// </summary>
		public void OnAutoModeChanged(bool onOff)
		{
			if (onOff)
				this.holosystemAutoTXT.color =  Color . white ;
			else
				this.holosystemAutoTXT.color =  Color . grey ;
		}
		private void On3DChanged()
		{
		}
		public FHoloPrefab()
		{
		}
	}
}
