/*
 * Team-gathering overlay. Display(true) runs team assembly and changes the game speed unless the
 * call is part of initialisation. It then fills the localised texts, assigns the four member
 * portraits and the optional ally, and starts CallResult, which reveals each portrait's answer in
 * turn before showing the continue button. Continue fades the screen to dark, hides the overlay
 * and fades back. The delays use real time and are shortened when the time scale was above 1 at
 * opening.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using TMPro;

using IFSCL.RealWorld;

namespace IFSCL.UI
{
    public class AssembleTeamOverlay : MonoBehaviour
    {
        public AssembleTeamPortrait[] teamMissionPortraits;
        public AssembleTeamPortrait allyMissionPortrait;

        [Space(10)]
        public GameObject allyContainer;
        public GameObject continueButton;

        [Space(10)]
        public TextMeshProUGUI continueTXT;

        [Space(10)]
        public TextMeshProUGUI titleTXT;
        public TextMeshProUGUI teamTXT;
        public TextMeshProUGUI allyTXT;
        /// <summary>
        /// Overwritten with the current Time.timeScale on every Display call, before the speed
        /// changes, so CallResult reads the speed from before the overlay opened.
        /// </summary>
        public float timeScaleOnStart = 1;

        /// <summary>
        /// Hiding also records the time scale and hides the continue button, so each opening starts
        /// with the button hidden. isInit skips the speed change in both directions.
        /// </summary>
        public void Display(bool _onOff, bool isInit = false)
        {
            timeScaleOnStart = Time.timeScale;
            continueButton.SetActive(false);

            gameObject.SetActive(_onOff);
            if (_onOff)
            {
                MissionTeamAssembler.Rassembler(false, LyokoGuerrier.listeLG, false);
                if (!isInit)
                {
                    // The speed is set to 0 here and back to 1 when the overlay hides, which is
                    // why CallResult and the fades time themselves in real seconds.
                    GameSpeedControl.AdjustSpeedFromCode(0);
                }

                continueTXT.text = MSG.GetWord("continuer").UppercaseFirst();
                titleTXT.text = MSG.GetSentence("gatherTeam").UppercaseFirst();
                teamTXT.text = MSG.GetWord("teamMembers").UppercaseFirst();
                allyTXT.text = MSG.GetWord("temporaryAlly").UppercaseFirst();

                allyContainer.SetActive(VarG.william.CanShowUpInAssembleTeam());
                // The ally portrait is assigned only when the container is shown, so a hidden
                // container keeps whatever portrait it had before.
                if (allyContainer.activeSelf) { allyMissionPortrait.SetLG(VarG.william); }

                // Portraits are filled by array position: index 0 gets Aelita, 1 Odd, 2 Ulrich and
                // 3 Yumi; any entries past the fourth are left unchanged.
                int i = 0;
                foreach (AssembleTeamPortrait port in teamMissionPortraits)
                {
                    switch (i)
                    {
                        case 0: port.SetLG(VarG.aelita);
                            break;
                        case 1: port.SetLG(VarG.odd);
                            break;
                        case 2: port.SetLG(VarG.ulrich);
                            break;
                        case 3: port.SetLG(VarG.yumi);
                            break;
                    }
                    i++;
                }

                CursorManager.Check();
                StartCoroutine(CallResult());
            }
            else
            {
                if (!isInit)
                {
                    GameSpeedControl.AdjustSpeedFromCode(1);
                }
                CameraBrain.AutoCheckMouseLook();
                CursorManager.Check();
            }
        }

        /// <summary>
        /// When the speed at opening is at most 1, the waits are 0.3 s at the start, 0.2 s after
        /// each active portrait and the ally, and 0.2 s before the button. With four active
        /// portraits and the ally, that is 0.3 + 5 × 0.2 + 0.2 = 1.5 s. Above 1, only the first 0.1
        /// s remains and the other waits are zero-length.
        /// </summary>
        public IEnumerator CallResult()
        {
            if (timeScaleOnStart > 1)
            {
                yield return new WaitForSecondsRealtime(0.1f);
            }
            else
            {
                yield return new WaitForSecondsRealtime(0.3f);
            }
            foreach (var port in teamMissionPortraits)
            {
                // Inactive portraits are skipped with no delay.
                if (port.gameObject.activeSelf)
                {
                    port.CallAnswerType();
                    if (timeScaleOnStart > 1)
                    {
                        yield return new WaitForSecondsRealtime(0);
                    }
                    else
                    {
                        yield return new WaitForSecondsRealtime(0.2f);
                    }
                }
            }

            if (allyContainer.activeSelf)
            {
                allyMissionPortrait.CallAnswerType();
                if (timeScaleOnStart > 1)
                {
                    yield return new WaitForSecondsRealtime(0);
                }
                else
                {
                    yield return new WaitForSecondsRealtime(0.2f);
                }
            }

            if (timeScaleOnStart > 1)
            {
                yield return new WaitForSecondsRealtime(0);
            }
            else
            {
                yield return new WaitForSecondsRealtime(0.2f);
            }
            continueButton.SetActive(true);
        }

        public void OnContinueButton()
        {
            // Reads the current time scale, not timeScaleOnStart: the fade lasts 0.1 s above 1 and
            // 0.2 s otherwise.
            if (Time.timeScale > 1)
            {
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0.1f, OnFadeComplete);
            }
            else
            {
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0.2f, OnFadeComplete);
            }
        }

        /// <summary>
        /// Runs when the dark fade-in ends, so the overlay is hidden behind a dark screen before
        /// the 0.2 s fade-out reveals the scene.
        /// </summary>
        public void OnFadeComplete()
        {
            Display(false);
            FadeManager.instance.DoFadeOut(FadeType.Dark, 0.2f);
        }

        /// <summary>
        /// Ignored until CallResult has shown the button, and while any fade is running, so the
        /// continue fade cannot be started twice.
        /// </summary>
        public void OnKeyReturn()
        {
            if (continueButton.activeSelf && !FadeManager.IsFadingScreen())
            {
                OnContinueButton();
            }
        }
    }
}
