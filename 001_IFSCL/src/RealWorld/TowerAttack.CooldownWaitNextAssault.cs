/*
 * Coroutine that switches all linked units to waiting, holds them through an eight-minute cooldown
 * on the countdown clock, then sends them back to seeking an attack.
 */
using System;
using System.Collections;
using UnityEngine;
namespace IFSCL.RealWorld
{
	public partial class TowerAttack : MonoBehaviour
	{
		private IEnumerator CooldownWaitNextAssault()
		{
			DebugLogList.LogXanaATK("CooldownWaitNextAssault STARTED");
			foreach (RealXanaIA realXanaIA2 in this.linkedUnits)
			{
				realXanaIA2.SetCurrentAction(CreatureAction.WAIT_NEXT_ASSAULT);
			}
			this.dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddMinutes(8.0);
			// Loops while time remains or the static infinite-wait flag is set.
			while (this.GetSpanTime_TillNextReuse().CompareTo(TimeSpan.Zero) > 0 || RealXanaIA.forceInfiniteWait)
			{
				if (StoryConstantList.GetREF(StoryConstantType.lckXanaTerrestre).IsOn())
				{
					// While lckXanaTerrestre is on, each pass resets the full eight minutes, so
					// the cooldown cannot run out; such passes wait two seconds.
					this.dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddMinutes(8.0);
					yield return new WaitForSeconds(1f);
				}
				yield return new WaitForSeconds(1f);
			}
			DebugLogList.LogXanaATK("CooldownWaitNextAssault COMPLETED");
			foreach (RealXanaIA realXanaIA in this.linkedUnits)
			{
				realXanaIA.SetCurrentAction(CreatureAction.SEEK_TO_ATTACK);
			}
			yield break;
		}
	}
}
