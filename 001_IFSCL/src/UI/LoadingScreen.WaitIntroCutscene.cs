using System.Collections;
using DG.Tweening;
using UnityEngine;
using IFSCL.Cutscenes;

namespace IFSCL.UI
{
    public partial class LoadingScreen : MonoBehaviour
    {
        private IEnumerator
            Load() //On a new story game, waits for the intro cutscene to start, then fades the Loading Screen out
        {
            // Only a fresh story game that is entering play, at no chapter step and not loaded
            // from a save, waits here; otherwise the screen fades at once.
            if (VarG.gameMode == GameMode.Story && IsTransitionToGame(lastTransitionType) &&
                ChapterManager.currentStep == -1 && VarG.currentGameLoadedFromAnySave == -1 && !CutsceneManager.IsPlayingCutscene())
            {
                SetTextFromGameScene("Wait for intro cutscene to play");
                // Polls once per frame until the cutscene starts, so the screen stays up and hides
                // the scene behind it.
                while (CutsceneManager.IsPlayingCutscene() == false)
                {
                    yield return new WaitForEndOfFrame();
                }

                SetTextFromGameSceneOk("Wait for intro cutscene to play");
            }

            DebugLogList.LogLoadingScreen("Fade Loading Screen out");
            // SetUpdate(true) lets the fade run even when the time scale is zero.
            canvasGroup.DOFade(0, 1f).SetUpdate(true)
                .OnComplete(OnCloseNotFinished); //We do the closing animation, OnCloseNotFinished will be called on finishing
        }
    }
}
