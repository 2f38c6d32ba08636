/*
 * Draws a small clock face and handles pointer input on it. Update turns the hour hand from the
 * abstract game time every frame. While the agenda is waiting, the seconds hand spins one step per
 * frame; otherwise it follows the real-time countdown's seconds. Pointer events forward clicks to
 * the agenda and toggle the hover text, the skip button and the slot highlight. PlayFx and
 * RevertFx animate the border ring on unscaled time.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class ClockMiniature : MonoBehaviour
    {
        public GameObject circleTimeCycle;
        public Transform hoursEquivalentArrow, secondsArrow;
        /// <summary>
        /// Last countdown second drawn, so the seconds hand is only rotated when that value
        /// changes.
        /// </summary>
        private int previousSecondTick;
        public Image clockBorderFill;
        public GameObject hoverInfo;
        public TextMeshProUGUI hoverTXT;
        public Color baseFillColor;
        public bool isAgendaClock;
        public GameObject skipTimeButton, launchButton;
        public const float hoursToDegrees = 30f;
        public const float minutesToDegrees = 6f;
        public const float secondsToDegrees = 6f;
        /// <summary>
        /// Per-frame step counter for the seconds hand while waiting, kept in 0..59.
        /// </summary>
        public float intRo;

        public void OnPointerClick()
        {
            // The lock only blocks agenda clocks; other clocks still forward clicks.
            if (isAgendaClock && StoryConstantList.GetREF(StoryConstantType.menuWaitTimeLocked).IsOn())
                return;

            AgendaDisplay.instance.TryLaunch();
            // Read after TryLaunch, so the label matches the new state: "clockStop" while waiting,
            // else "clockWait".
            hoverTXT.text = MSG.GetWord(AgendaDisplay.instance.isWaitingTime ? "clockStop" : "clockWait");
        }

        public void OnPointerEnter()
        {
            if (isAgendaClock && StoryConstantList.GetREF(StoryConstantType.menuWaitTimeLocked).IsOn())
                return;

            hoverInfo.SetActive(true);

            hoverTXT.text = MSG.GetWord(AgendaDisplay.instance.isWaitingTime ? "clockStop" : "clockWait");

            if (!isAgendaClock)
                return;
            DisplaySkipTimeBtn(true);
            MenuBasePause.pauseInstance.agendaDisplay.DisplayUnitSlotTarget(true);
        }

        public void OnPointerExit()
        {
            hoverInfo.SetActive(false);
            if (isAgendaClock)
                MenuBasePause.pauseInstance.agendaDisplay.DisplayUnitSlotTarget(false);
        }

        private void Start()
        {
            hoverInfo.SetActive(false);
            hoverTXT.text = MSG.GetWord("clockWait");
            clockBorderFill.fillAmount = 0;
        }

        public void PlayFx(float animDuration)
        {
            // Killing running tweens lets a new fill restart from zero instead of racing an older
            // fill or fade.
            clockBorderFill.DOKill();

            clockBorderFill.fillAmount = 0;
            clockBorderFill.color = baseFillColor;
            clockBorderFill.SetTransparency(1);
            // SetUpdate(true) uses unscaled time, so the ring still animates when timeScale is 0;
            // once full, it fades out over 0.6 s.
            clockBorderFill.DOFillAmount(1, animDuration).SetUpdate(true).OnComplete(()
                => clockBorderFill.DOFade(0, 0.6f).SetUpdate(true));
        }

        public void RevertFx()
        {
            clockBorderFill.DOKill();
            clockBorderFill.color = Color.white;
            clockBorderFill.DOFade(0, 0.8f).SetDelay(0.1f).SetUpdate(true);
        }

        public void DisplayTimeCycle(bool onOff)
        {
            if (circleTimeCycle) circleTimeCycle.SetActive(onOff);
        }

        public void Update()
        {
            if (VarG.isQuittingApplication) return;

            // While locked, both hands stay frozen and the skip button stays hidden.
            if (StoryConstantList.GetREF(StoryConstantType.menuWaitTimeLocked).IsOn())
            {
                DisplaySkipTimeBtn(false);
                return;
            }

            // Hour 0 gives 90 degrees and each hour subtracts 30, so hour 3 gives 0 and hour 12
            // gives -270, the same as 90.
            hoursEquivalentArrow.localRotation = Quaternion.Euler(0, 0, TimeManager.ABSTRACT_TIME.GetHourEquivalent() * -hoursToDegrees + 90);
            if (AgendaDisplay.instance.IsWaitingTime())
            {
                // One full turn takes 60 frames, whatever the real elapsed time.
                intRo += 1;
                if (intRo == 60) intRo = 0;
                secondsArrow.localRotation = Quaternion.Euler(0, 0, intRo * -secondsToDegrees + 90);
            }
            else
            {
                if (previousSecondTick != TimeManager.REALTIME_countdowns.Second)
                {
                    // Second 15 gives -90+90 = 0 degrees.
                    secondsArrow.localRotation = Quaternion.Euler(0, 0, TimeManager.REALTIME_countdowns.Second * -secondsToDegrees + 90);
                    previousSecondTick = TimeManager.REALTIME_countdowns.Second;
                }
            }
        }

        public void DisplayLaunchBtn(bool _onOff)
        {
            if (launchButton) launchButton.SetActive(_onOff);
        }

        public void DisplaySkipTimeBtn(bool _onOff)
        {
            if (skipTimeButton) skipTimeButton.SetActive(_onOff);
        }

        void Awake()
        {
            // Hidden until an agenda clock is hovered.
            DisplaySkipTimeBtn(false);
            DisplayTimeCycle(false);
        }
    }
}
