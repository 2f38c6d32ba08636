/*
 * Drives the countdown window's visuals. It chooses between a basic and a variation layout by
 * reading `variationActive` from the SC `PrgCarthageCountdown` program on every call, and
 * positions the countdown text to match. It also starts the maze countdown timer with a length
 * that depends on difficulty. Pause hooks freeze the video and the first audio source, and a
 * coroutine closes the program after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Programs
{
    public class FCarthageCountdownPrefab : FContentPrefab
    {
        #region Attributes
        
        public UnityEngine.Video.VideoPlayer video;
        public Countdown countdownDisplay;
        public GameObject ensemble_basic;
        public GameObject loadingBarDashed;
        public Animator barretteJauneRouge_Basic;
        public GameObject ensemble_variation;
        public GameObject loadingBar;
        public Animator barretteJauneRouge_Variation;
        public Vector3 countdownPos;
        public Vector3 countdownPos_subNum;
        public Vector3 countdownPosV;
        public Vector3 countdownPosV_subNum;
        #endregion
        
        #region Behaviour
        
        public GameObject GetBarretteJaune()
        {
            // Uses the solid loading bar when the variation is active and the dashed one
            // otherwise.
            return ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).variationActive ? loadingBar : loadingBarDashed;
        }

        public void UpdateCountdownPosToVariation(bool _onOff)
        {
            if(_onOff)
            {
                countdownDisplay.GetComponent<RectTransform>().anchoredPosition = countdownPosV;
                countdownDisplay.timerRandom_TXT.GetComponent<RectTransform>().anchoredPosition = countdownPosV_subNum;
            }
            else
            {
                countdownDisplay.GetComponent<RectTransform>().anchoredPosition = countdownPos;
                countdownDisplay.timerRandom_TXT.GetComponent<RectTransform>().anchoredPosition = countdownPos_subNum;
            }
        }

        public void SetCountdownReady()
        {
            countdownDisplay.Setup(ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC));
            // Integer division sets the timer length: at level 0 it is 360/1+30 = 390, at level 2
            // it is 360/3+30 = 150, and at level 6 it is 360/7+30 = 51+30 = 81.
            VarG.scLyoko.mazeManager.countdownUnit.SetTimer(360/(DifficultyManager.GetLevel()+1)+30, false, true);
        }

        public Animator GetBarretteJauneRouge()
        {
            return !ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).variationActive ? barretteJauneRouge_Basic : barretteJauneRouge_Variation;
        }
        
        private void Start()
        {
            // Triples the animation speed of whichever bar matches the current variation state.
            GetBarretteJauneRouge().speed = 3;
            if(ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).variationActive)
            {
                // Copies the active layout's size so the window fits the layout on display.
                GetComponent<RectTransform>().sizeDelta = this.ensemble_variation.GetComponent<RectTransform>().sizeDelta;
            }
            else
            {
                GetComponent<RectTransform>().sizeDelta = this.ensemble_basic.GetComponent<RectTransform>().sizeDelta;
            }
            this.video.playbackSpeed = 1f;
        }

        public void PauseAudio()
        {
            // All four audio methods act only on index 0 of the inherited `audioSources`, so that
            // entry must exist.
            this.audioSources[0].Pause();
        }

        public void UnPauseAudio()
        {
            this.audioSources[0].UnPause();
        }

        public void PlayAudio()
        {
            this.audioSources[0].Play();
        }

        public void StopAudio()
        {
            this.audioSources[0].Stop();
        }

        public void OnPauseDisabled()
        {
            this.video.playbackSpeed = 1f;
        }

        public void OnPauseEnabled()
        {
            // A speed of 0 freezes the video where it is, and `OnPauseDisabled` sets it back to 1.
            this.video.playbackSpeed = 0f;
        }

        public IEnumerator StartCloseDelay()
        {
            yield return new WaitForSeconds(2);
            // The program is re-checked after the wait, so nothing is closed if it was shut in the
            // meantime.
            if(ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgCarthageCountdown>(OSTarget.SC).CloseWin(false);
            }
            StopCoroutine(StartCloseDelay());
            yield break;
        }
        #endregion
    }
}
