/*
 * Holds back an auto-save until the game is settled, then runs the stored delegate. Each fixed
 * update it waits out loading, delayed event actions, overlays, cutscenes, fades and scene loads,
 * then checks locations every half second.
 */
using System.Collections;
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL
{
  public partial class GameSceneTime : MonoBehaviour
  {
    private IEnumerator CallAutoSaveUntilTimePassedCoroutine()
    {
      // Because && binds tighter than ||, story mode only gates the loading-step checks; the other
      // checks apply in every mode.
      while (VarG.gameMode == GameMode.Story && (ChapterManager.GetStepByID(ChapterManager.currentStep).isLoadingStep || ChapterManager.GetStepByID(ChapterManager.currentStep).isLoadingStepEvents) || EventResultAction.delayedEventResultActions.Count > 0 || EventResultAction.delayedEventResultActions.Count > 0 || RealWorldCanvas.IsGainOverlayVisible() || CutsceneManager.IsPlayingCutscene() || EyeCatchScreen.IsDisplayed() ||
             FadeManager.IsFadingScreen() || SceneLoadManager.scenesBeingLoaded.Count != 0)
        yield return new WaitForFixedUpdate();
      // Waits until the camera's latest location and the cached location both equal the freshly
      // read player location.
      while (CameraBrain.instance.latestCamLocation != RealPlayerParametersV2.instance.GetLocationNotCached() || RealPlayerParametersV2.instance.GetLocationCached() != RealPlayerParametersV2.instance.GetLocationNotCached())
        yield return new WaitForSeconds(0.5f);
      this.delegateC?.Invoke();
      // Clears saveData.CallAutoSaveCC once the delegate has run.
      saveData.CallAutoSaveCC = null;
    }
  }
}
