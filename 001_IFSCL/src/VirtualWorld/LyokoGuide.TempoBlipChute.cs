using System.Collections;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
	public partial class LyokoGuide : LyokoElement
	{
		#region Chute

		//après le délai, affiche le signal de chute si la chute est toujours en cours
		private IEnumerator TempoBlipChute(float _time)
		{
			// WaitForSeconds uses scaled time, so a zero time scale stalls this wait.
			yield return new WaitForSeconds(_time);

			// Rechecked after the wait because the guide may have been destroyed, reset or landed
			// meanwhile.
			if (status != default(VirtualBuildStatus) && status != VirtualBuildStatus.inDestruction && T_chute.IsRunning())
				fx_BlipChute.SetActive(true);
		}

		#endregion
	}
}
