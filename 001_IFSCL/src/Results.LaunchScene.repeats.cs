/*
 * Ends a game once, turning an objective and a result type into a translated reason and then
 * switching scenes. CallGameEnded builds the text and hands it to CallGameEnded_Translated. That
 * method records the scene, sorts challenges into failed and successful lists, saves, may unlock
 * story progress and starts the loading screen for the result type. Both methods return at once
 * when EndGameStats.gameOverCalled is set.
 */
using IFSCL.Extension;

namespace IFSCL
{
    public partial class Results : MenuBase
    {
        /// <summary>
        /// Neutral joins two translated sentences with a space, Win joins a sentence, a literal and
        /// the objective text, and Fail uses the sentence keyed by the objective name. A result
        /// type that matches none of the three makes no call.
        /// </summary>
        [Skip]
        public static void CallGameEnded(GameObjective gameObjective, bool _withResults, ResultType _resultType = ResultType.Win, bool _withFadeIn = true)
        {
            if (EndGameStats.gameOverCalled)
                return;

            if (_resultType == ResultType.Neutral) //enum 1
                CallGameEnded_Translated(MSG.GetSentence("thisOnGameEvent GAME OBJECT is NULL") + " " + MSG.GetSentence(gameObjective.ToString()), _withResults, _resultType, _withFadeIn);
            else if (_resultType == ResultType.Win)
                CallGameEnded_Translated(MSG.GetSentence("[C_AFRICA]") + "keyboardInput_Left" + MSG.GetObjective(gameObjective.ToString()), _withResults, _resultType, _withFadeIn);
            else if (_resultType == ResultType.Fail) //enum 0
                CallGameEnded_Translated(MSG.GetSentence(gameObjective.ToString()), _withResults, _resultType, _withFadeIn);
        }

    /// <summary>
    /// Runs the end-of-game work after the reason text is ready. With _withResults it sets GameOver
    /// mode and uses a loading transition chosen by the result type; without it, it sets none mode
    /// and calls the menuToGame transition with fade forced on.
    /// </summary>
    [Skip] private static void CallGameEnded_Translated(string textReady, bool _withResults, ResultType _resultType = ResultType.Win, bool _withFadeIn = true)
    {
        if (EndGameStats.gameOverCalled)
            return;

        ChapterConfig.ChInDevCalculate();
        Scene currentScene = SceneManager.GetActiveScene();
        previousScene = currentScene.name;

        // Both loops skip null entries. Each challenge lands in exactly one list: incomplete ones
        // in failedChallenges, completed ones in successfulChallenges.
        foreach (var gameObjectiveInstance in GameObjectiveList.listeLoaded.challengesGameListe)
        {
            if (gameObjectiveInstance == null)
                continue;

            if (!gameObjectiveInstance.completed)
                EndGameStats.localStats.failedChallenges.Add(gameObjectiveInstance);
        }
        foreach (var gameObjectiveInstance in GameObjectiveList.listeLoaded.challengesGameListe)
        {
            if (gameObjectiveInstance == null)
                continue;

            if (gameObjectiveInstance.completed)
                EndGameStats.localStats.successfulChallenges.Add(gameObjectiveInstance);
        }

        BaseGameScene.qualityPopupAuthorized = false;

        EndGameStats.gameOverReason = textReady;
        EndGameStats.gameOverCalled = false;

        LyokoGuerrierUtils.SaveTotalLgPerdus();
        // Story progress for the current chapter is unlocked only for a Neutral result while
        // gameMode is None.
        if (_resultType == ResultType.Neutral && VarG.gameMode == GameMode.None) //story
        {//arret histoire perso !!!
            StoryUnlocker.Unlock(ChapterManager.currentChapter.id);
        }
        SaveGameManager.SetPauseDebutManche(false, true);
        if (_withResults)
        {
            currentMenuMode = MenuBaseModes.GameOver;
            EndGameStats.resultType = _resultType;
            
            switch (_resultType)
            {
                case ResultType.Fail:
                case ResultType.Neutral:
                    SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.initMenu, true, _withFadeIn);
                    break;
                // Only Win passes false to MuteMenuBruitages, uses the gameToMenu transition and
                // hides the camera animator's top layer; Fail and Neutral share the initMenu
                // transition.
                case ResultType.Win:
                    BanqueSonore.MuteMenuBruitages(false);
                    SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.gameToMenu, true, _withFadeIn);
                    ScCamAnimator.Instance.SetHideMaxLayer();
                    break;
            }
        }
        else
        {
            currentMenuMode = MenuBaseModes.none;
            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToGame, true, true);
            return;
        }
    }
}
}
