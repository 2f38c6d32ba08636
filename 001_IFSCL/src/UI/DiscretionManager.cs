/*
 * Keeps the discretion level and ends the game as a failure when it reaches zero. Each change
 * saves the old level, applies the new one and refreshes the menu meter with the old value. It
 * then records a DiscretionStatusAt entry stamped with the realtime countdown.
 */
using System;
using Beebyte.Obfuscator;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RectTransform = UnityEngine.RectTransform;
using UnityEngine.Events;

namespace IFSCL.UI
{
    public class DiscretionManager : UiMeterManager
    {
        public override void SetDirectValue(int a)
        {
            // The old level is kept so the meter visuals can compare it with the new value.
            var b = currentLevel;
            currentLevel = a;
            if (currentLevel == 0)
            {
                Debug.Log("discretion lost");
                Results.CallGameEnded("gameOver_discretion", true, ResultType.Fail);
            }

            UpdateMenuVisuals(this, UiMeterType.Discretion, false, 0, b);
            new DiscretionStatusAt(TimeManager.REALTIME_countdowns, a);
        }

        /// <summary>
        /// The date is ignored; the level goes straight back to 8, the cap Increase uses.
        /// </summary>
        public void TimeMachine_SetSuspicionBackTo(DateTime _dateTime)
        {
            SetDirectValue(8);
        }

        public override void Decrease(int a, bool showNotification = true)
        {
            var b = currentLevel;
            currentLevel -= a;
            // Floor at zero: level 2 minus 5 gives -3, stored as 0. The game then ends, and
            // visuals and the status entry are skipped.
            if (currentLevel < 0) currentLevel = 0;
            if (currentLevel <= 0)
            {
                Debug.Log("discretion lost");
                Results.CallGameEnded("gameOver_discretion", true, ResultType.Fail);
            }
            else
            {
                UpdateMenuVisuals(this, UiMeterType.Discretion, showNotification, -a, b);
                new DiscretionStatusAt(TimeManager.REALTIME_countdowns, a);
            }
        }

        public override void Increase(int a, bool showNotification = true)
        {
            var b = currentLevel;
            currentLevel += a;
            // Cap at 8: level 7 plus 3 stores 8, though the visuals still get the full delta of 3.
            if (currentLevel > 8) currentLevel = 8;
            UpdateMenuVisuals(this, UiMeterType.Discretion, showNotification, a, b);
            new DiscretionStatusAt(TimeManager.REALTIME_countdowns, a);
        }
    }
}
