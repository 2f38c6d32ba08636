/*
 * Two coroutines on the partial TowerAttack component keep linked units in an appear state between
 * assaults. The 2023 variant sets a countdown target from the real-time clock, shows the remaining
 * time on a text label, and restarts itself while time remains or infinite waiting is forced;
 * otherwise it disables the component and sets units to wait for the next assault. The other
 * variant waits a configured cooldown, starts a new copy of itself, then teleports the units away.
 */
using IFSCL.RealWorld;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class TowerAttack : MonoBehaviour
    {
        private IEnumerator WaitNext_Assault_2023()
        {
            foreach (RealXanaIA unit in linkedUnits)
            {
                unit.SetCurrentAction(CreatureAction.APPEAR);
            }


            dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddMinutes(  1086 );

            // Hours is only the hour component of the span, so whole days are not shown.
            LINKED_TXT_attackSchedule.text = GetSpanTime_TillNextReuse().Hours.ToString("00") + ":" + GetSpanTime_TillNextReuse().Minutes.ToString("00");
            yield return new WaitForSeconds(5);

            // If this story constant is off, the coroutine ends here and the first countdown stays
            // on the label.
            if (!StoryConstantList.GetREF(StoryConstantType.waitNextAssault_2023).IsOn()) yield break;
            
            dateTime_TillNextReuse = TimeManager.REALTIME_countdowns.AddMinutes( 914 + 8f);

            LINKED_TXT_attackSchedule.text = GetSpanTime_TillNextReuse().Hours.ToString("00") + ":" + GetSpanTime_TillNextReuse().Minutes.ToString("00");
            yield return new WaitForSeconds(500+30);

           yield return null;

            Debug.Log(dateTime_TillNextReuse.CompareTo(System.DateTime.Now));

            Debug.Log("GetSpanTime_TillNextReuse " + GetSpanTime_TillNextReuse());

            // A new instance is started and this one ends, so only one runs at a time.
            if (GetSpanTime_TillNextReuse().CompareTo(System.TimeSpan.Zero) > 0 || RealXanaIA.forceInfiniteWait)
            {
                this.StartCoroutine(this.WaitNext_Assault_2023());
                yield break;
            }

            this.enabled = false;

            foreach (RealXanaIA unit in linkedUnits)
            {
                // The field is set directly here instead of through SetCurrentAction.
                unit.currentAction = CreatureAction.WAIT_NEXT_ASSAULT;
            }
        }


        private IEnumerator WaitNext_Assault()
        {
            foreach (RealXanaIA unit in linkedUnits)
            {
                unit.SetCurrentAction(CreatureAction.APPEAR);
            }
            
            yield return new WaitForSeconds(afterAtkCooldownSec);

            // There is no exit condition, so this cycle repeats after every cooldown.
            this.StartCoroutine(this.WaitNext_Assault());

            foreach (RealXanaIA unit in linkedUnits)
            {
                unit.TeleportAway();
            }
        }
    }
}
