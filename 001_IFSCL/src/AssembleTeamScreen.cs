/*
 * Shows a team-assembly screen that pauses the game, fills its localized labels, binds each
 * portrait to a fixed warrior plus an optional ally, then reveals the portraits one by one before
 * offering a continue button. Display(true) records Time.timeScale before pausing, so CallResult
 * can shorten its delays when the game was running faster than normal. Continuing, by button or
 * Return key, fades to dark; once the fade completes, Display(false) hides the screen, resumes the
 * game and fades back in.
 */
using IFSCL;
using IFSCL.UI;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    /// <summary>
    /// Display what <see cref="LyokoGuerrier"/> are currently part from the mission team and let you update it.
    /// </summary>
    public class AssembleTeamScreen : MonoBehaviour
    {
        /// <summary>
        /// Portrait objects of the <see cref="LyokoGuerrier"/> who are currently in the mission team
        /// </summary>
        public AssembleTeamPortrait[] teamMissionPortraits;


        /// <summary>
        /// Portrait object of a temporary ally
        /// </summary>
        public AssembleTeamPortrait allyMissionPortrait;
        public GameObject allyContainer;

        public GameObject continueButton;

        public TextMeshProUGUI continueTXT;
        public TextMeshProUGUI titleTXT;
        public TextMeshProUGUI teamTXT;
        public TextMeshProUGUI allyTXT;

        /// <summary>
        /// Overwritten on every Display call. A value above 1 shortens the reveal delays in
        /// CallResult.
        /// </summary>
        public float timeScaleOnStart = 1;

        /// <summary>
        /// Transition for display screen
        /// </summary>
        public void Display(bool _onOff, bool isInit = false)
        {
            // Read before the pause below, so on opening it holds the speed in effect beforehand,
            // not 0.
            timeScaleOnStart = Time.timeScale;
            // Stays hidden until CallResult finishes, so OnKeyReturn cannot close the screen
            // mid-reveal.
            continueButton.SetActive(false);
            this.gameObject.SetActive(_onOff);

            if (_onOff)
            {
                //Open screen
                MissionTeamAssembler.Rassembler(false, LyokoGuerrier.listeLG);

                // With isInit the game is neither paused here nor resumed on closing.
                if (!isInit)
                {
                    //Pause
                    GameSpeedControl.AdjustSpeedFromCode(0);
                }

                //Set text
                continueTXT.text = MSG.GetWord("continuer").UppercaseFirst();
                titleTXT.text = MSG.GetSentence("gatherTeam").UppercaseFirst();
                teamTXT.text = MSG.GetWord("teamMembers").UppercaseFirst();
                allyTXT.text = MSG.GetWord("temporaryAlly").UppercaseFirst();

                // The ally portrait is bound only when its container is shown.
                allyContainer.SetActive(VarG.william.CanShowUpInAssembleTeam());
                if (allyContainer.activeSelf)
                    allyMissionPortrait.SetLG(VarG.william);

                // Array position picks the warrior: index 0 gets aelita, 1 odd, 2 ulrich, 3 yumi.
                // Any further portrait gets no warrior set.
                int iCpt = 0;
                foreach (AssembleTeamPortrait item in teamMissionPortraits)
                {
                    switch (iCpt)
                    {
                        case 0:
                            item.SetLG(VarG.aelita);
                            break;
                        case 1:
                            item.SetLG(VarG.odd);
                            break;
                        case 2:
                            item.SetLG(VarG.ulrich);
                            break;
                        case 3:
                            item.SetLG(VarG.yumi);
                            break;
                        default:
                            break;
                    }
                    iCpt++;
                }

                CursorManager.Check();

                // Started after the object is activated above, since a coroutine cannot start on
                // an inactive object.
                StartCoroutine(CallResult());
            }
            else
            {
                // Resumes at speed 1, not at the speed stored in timeScaleOnStart.
                if (!isInit)
                    GameSpeedControl.AdjustSpeedFromCode(1);
                IFSCL.RealWorld.CameraBrain.AutoCheckMouseLook();
                CursorManager.Check();

            }
            
        }

        /// <summary>
        /// Started by clicking 'continue' button.
        /// Close the screen
        /// </summary>
        public void OnContinueButton()
        {
                // The fade to dark lasts 0.1 s above normal speed and 0.2 s otherwise.
                if (Time.timeScale > 1)
                {
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 0.1f, () => OnFadeComplete());
                }
                else
                {
                    FadeManager.instance.DoFadeIn(FadeType.Dark, 0.2f, () => OnFadeComplete());
                }
        }

        /// <summary>
        /// Close the screen
        /// </summary>
        public void OnFadeComplete()
        {
            // Closing runs Display again, so timeScaleOnStart takes the scale current at that
            // moment.
            Display(false);
            FadeManager.instance.DoFadeOut(FadeType.Dark, 0.2f);
        }


        /// <summary>
        /// Display every portrait on screen
        /// </summary>
        public IEnumerator CallResult()
        {
            // Real-time waits are needed because the time scale may be 0 here, and scaled waits
            // would never end. At speed 2 there is a 0.1 s wait and no gaps between portraits. At
            // speed 1 the wait is 0.3 s, then 0.2 s after each portrait.
            yield return new WaitForSecondsRealtime(timeScaleOnStart > 1 ? 0.1f : 0.3f);
            foreach (AssembleTeamPortrait item in teamMissionPortraits)
            {
                // Inactive portraits are skipped and add no delay.
                if (item.gameObject.activeSelf)
                {
                    item.CallAnswerType();
                    yield return new WaitForSecondsRealtime(timeScaleOnStart > 1 ? 0f : 0.2f);
                }
            }
            if (allyContainer.activeSelf)
            {
                allyMissionPortrait.CallAnswerType();
                yield return new WaitForSecondsRealtime(timeScaleOnStart > 1 ? 0f : 0.2f);
            }
            yield return new WaitForSecondsRealtime(timeScaleOnStart > 1 ? 0f : 0.2f);
            continueButton.SetActive(true);
        }

        /// <summary>
        /// Enter key pressed.
        /// Press the continue button.
        /// </summary>
        public void OnKeyReturn()
        {
            // Ignored during a fade, so repeated presses cannot start a second close.
            if (continueButton.activeSelf && !FadeManager.IsFadingScreen())
                OnContinueButton();
        }
    }
}
