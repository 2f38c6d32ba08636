/*
 * Polls every half second until the rotation target's y matches the Lyoko direction or the
 * turn-to-Lyoko transition ends, then completes the transition.
 */
using UnityEngine;
using IFSCL.VirtualWorld;
using System.Collections;

namespace IFSCL.Skid
{
    public partial class Skidbladnir : SeaVehicle
    {
		IEnumerator AutoPilot_RotateTo() {
			Debug.Log("AutoPilot_RotateTo...");
			while (this.linkedLGuide.lgTransition == LgTransitions.skidAUTO_TurnToLyoko && this.capRotationTarget.y != this.GetLyokoDirection()) {
				yield return new WaitForSeconds(0.5f);
			}
			Debug.Log("AutoPilot_RotateTo Completed -> calling complete");
			// Called on either loop exit, including when the transition changed before the
			// rotation target matched.
			this.CompleteSkidTransition();
		}
    }
}
