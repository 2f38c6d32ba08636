/*
 * Forwards an integer from an animation event to the gauge as its current block.
 */
using UnityEngine;

namespace IFSCL.RealWorld.Holosocle
{
	public class HolosocleBarEvent : MonoBehaviour
	{
		public HolosocleUIGauge gauge;

		public void CallIntEvent(int a)
		{
			gauge.AnmSetCurrent(a);
		}
	}
}
