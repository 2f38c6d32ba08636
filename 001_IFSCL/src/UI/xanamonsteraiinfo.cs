/*
 * Shows a debug readout for the AI of the most recently created monster: its name, its current
 * action and a detail line for that action. It also toggles two skip buttons to match the action.
 * DoUpdate re-reads RealUnitUtilities.latestXanaMonsterCreated and rebuilds TXT from scratch on
 * each call, so it must be called repeatedly to stay current. The two click handlers cut the
 * door-forcing or assault cooldowns and post a debug message.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
    public class XanaMonsterAiInfo : MonoBehaviour
    {
        public TextMeshProUGUI TXT;
        public GameObject skip_forceDoor;
        public GameObject skip_assault;

        /// <summary>
        /// Reassigned at the start of every DoUpdate and used only within that call.
        /// </summary>
        private RealXanaIA tempXanaAI;

        public void DoUpdate()
        {
            tempXanaAI = RealUnitUtilities.latestXanaMonsterCreated.xanaAI;
            TXT.text = RealUnitUtilities.latestXanaMonsterCreated.nom + "\n" + tempXanaAI.currentAction;

            switch (tempXanaAI.currentAction)
            {
                case CreatureAction.WAIT_NEXT_ASSAULT:
                    if (RealXanaIA.forceInfiniteWait)
                    {
                        TXT.text += "\n infinite wait";
                    }
                    else if (tempXanaAI.linkedAtk == null)
                    {
                        TXT.text += "\nno tower linked yet";
                    }
                    else
                    {
                        // Each field is zero-padded to at least two digits, so 1 min 5 s 250 ms
                        // prints as 01:05:250; the span is fetched once per field.
                        TXT.text += "\n" + string.Format("<color=white>{0:00}:{1:00}:{2:00}</color>", tempXanaAI.linkedAtk.GetSpanTime_TillNextReuse().Minutes, tempXanaAI.linkedAtk.GetSpanTime_TillNextReuse().Seconds, tempXanaAI.linkedAtk.GetSpanTime_TillNextReuse().Milliseconds);
                    }
                    // While waiting for an assault, only the assault-skip button is offered.
                    skip_forceDoor.SetActive(false);
                    skip_assault.SetActive(true);
                    break;
                case CreatureAction.CHARGE_ATTACK:
                    TXT.text += "\n " + tempXanaAI.currentAtkCharge + "/" + tempXanaAI.currentAtkChargeMax;
                    skip_forceDoor.SetActive(false);
                    skip_assault.SetActive(false);
                    break;
                case CreatureAction.FORCE_DOOR:
                    TXT.text += "\n " + Elevator3D.Instance.doorPressure + " pressure %";
                    skip_forceDoor.SetActive(true);
                    skip_assault.SetActive(false);
                    break;
                case CreatureAction.SEEK_TO_ATTACK:
                    TXT.text += "\n  player in Range = " + tempXanaAI.hasPlayerInRange;
                    TXT.text += "\n  stop seek in = <color=white>" + tempXanaAI.seekToAttackTick + "/20</color>";
                    skip_forceDoor.SetActive(false);
                    skip_assault.SetActive(false);
					break;
				// These actions leave both buttons as the previous call set them.
				case CreatureAction.DISAPPEAR:
				case CreatureAction.HOLD_AFTER_ATTACK:
					break;
                default:

                    break;
            }
        }

		public void OnClick_SkipDoorTime()
		{
			// Writes the pressure directly; the FORCE_DOOR readout then shows 99.
			Elevator3D.Instance.doorPressure = 99;
			MSG.AffDebugInfo("force door cooldown skipped");
		}

        public void OnClick_SkipAssaultTime()
        {
            foreach (TowerAttack tower in TowerAttack.liste)
            {
                // Towers flagged recyclable keep their cooldown; all others are skipped forward.
                if (!tower.recyclable)
                    tower.SKIP_ASSAULT_COOLDOWN();
            }
            MSG.AffDebugInfo("assault cooldown skipped");
        }
	}
}
