/*
 * Shows the team-gathering overlay. Opening it assembles the mission team, fills the localized
 * labels, and fills one portrait per team member plus an optional ally. A real-time coroutine then
 * asks each visible portrait for its answer in turn and finally reveals the continue button.
 * Continue, by click or Return, fades the screen to dark, closes the overlay under the fade and
 * fades back out. Opening and closing set the game speed to 0 and 1, unless the call is flagged as
 * initialisation.
 */
using DG.Tweening;
using IFSCL.RealWorld;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static IFSCL.GameSpeedControl;

namespace IFSCL.UI
{
    public class AssembleTeamOverlay : MonoBehaviour
    {
        public AssembleTeamPortrait[] teamMissionPortraits;
        public AssembleTeamPortrait allyMissionPortrait;
        public GameObject allyContainer;
        public GameObject continueButton;
        public TextMeshProUGUI continueTXT;
        public TextMeshProUGUI titleTXT;
        public TextMeshProUGUI teamTXT;
        public TextMeshProUGUI allyTXT;

        /// <summary>
        /// Time scale captured at the start of every Display call, before the speed is changed.
        /// CallResult reads it to shorten its delays when the game was running faster than normal.
        /// </summary>
        public float timeScaleOnStart = 1;
        public void Display(bool _onOff, bool isInit = false)
        {
            timeScaleOnStart = Time.timeScale;
            continueButton.SetActive(false);
            gameObject.SetActive(_onOff);
            if (_onOff)
            {
                MissionTeamAssembler.Rassembler(false, LyokoGuerrier.listeLG, false);
                if (!isInit) AdjustSpeedFromCode(0);

                continueTXT.text = MSG.GetWord("continuer").UppercaseFirst();
                titleTXT.text = MSG.GetSentence("gatherTeam").UppercaseFirst();
                teamTXT.text = MSG.GetWord("teamMembers").UppercaseFirst();
                allyTXT.text = MSG.GetWord("temporaryAlly").UppercaseFirst();

                // The ally portrait is filled only when its container is shown, so a hidden ally
                // portrait is not refreshed.
                allyContainer.SetActive(VarG.william.CanShowUpInAssembleTeam());

                if (allyContainer.activeSelf)
                    allyMissionPortrait.SetLG(VarG.william);

                // Portraits are matched by position: slots 0 to 3 get the four team members in
                // this order, and any further slots are left unchanged.
                int i = 0;
                foreach (AssembleTeamPortrait p in teamMissionPortraits)
                {
                    switch (i)
                    {
                        case 0:
                            p.SetLG(VarG.aelita);
                            break;
                        case 1:
                            p.SetLG(VarG.odd);
                            break;
                        case 2:
                            p.SetLG(VarG.ulrich);
                            break;
                        case 3:
                            p.SetLG(VarG.yumi);
                            break;
                        default:
                            break;
                    }
                    i++;
                }
                CursorManager.Check();
                StartCoroutine(CallResult());
                return;
            }
            if (!isInit) AdjustSpeedFromCode(1);

            CameraBrain.AutoCheckMouseLook();
            CursorManager.Check();
        }

        public IEnumerator CallResult()
        {
            // All waits use real time, so the sequence keeps going whatever Time.timeScale is. At
            // normal speed, with four active portraits and the ally shown, the button appears
            // after 0.3 + 4 × 0.2 + 0.2 + 0.2 = 1.5 seconds.
            if (timeScaleOnStart > 1)
                yield return new WaitForSecondsRealtime(0.1f);
            else
                yield return new WaitForSecondsRealtime(0.3f);

            foreach (AssembleTeamPortrait portrait in teamMissionPortraits)
            {
                // Inactive portraits are skipped without adding any delay.
                if (portrait.gameObject.activeSelf)
                {
                    portrait.CallAnswerType();
                    
                    if (timeScaleOnStart > 1)
                        yield return new WaitForSecondsRealtime(0);
                    else
                        yield return new WaitForSecondsRealtime(0.2f);
                }
            }
            if (allyContainer.activeSelf)
            {
                allyMissionPortrait.CallAnswerType();
                if (timeScaleOnStart > 1)
                    yield return new WaitForSecondsRealtime(0);
                else
                    yield return new WaitForSecondsRealtime(0.2f);
            }

            if (timeScaleOnStart > 1)
                yield return new WaitForSecondsRealtime(0);
            else
                yield return new WaitForSecondsRealtime(0.2f);

            continueButton.SetActive(true);
        }

        public void OnContinueButton()
        {
            // The fade length follows the current time scale rather than the one recorded at
            // opening; OnFadeComplete is passed as the completion callback.
            if (Time.timeScale > 1f)
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0.1f, OnFadeComplete);
            else
                FadeManager.instance.DoFadeIn(FadeType.Dark, 0.2f, OnFadeComplete);
        }

        public void OnFadeComplete()
        {
            // Hides the overlay and restores game speed through Display, then lifts the dark fade.
            Display(false);
            FadeManager.instance.DoFadeOut(FadeType.Dark, 0.2f);
        }

        public void OnKeyReturn()
        {
            // Ignores Return until the continue button has been revealed and while a fade runs, so
            // a second press cannot start another fade-in.
            if (continueButton.activeSelf && !FadeManager.IsFadingScreen())
            {
                OnContinueButton();
            }
        }
    }
}
