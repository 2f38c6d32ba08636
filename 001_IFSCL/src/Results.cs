/*
 * Runs the end-of-game results screen. A static entry point turns an objective and its outcome
 * into a localized reason and records which challenges were completed or not in EndGameStats. It
 * then saves the profile and starts a transition, either to the results view or straight to the
 * menu. In the results scene, the instance recolors its buttons and texts by result type and
 * switches between the results home view, the save-loading layout and chapter selection through
 * InitialisationContinued. Both entry methods return early once EndGameStats.gameOverCalled is
 * set, so later calls are ignored while that flag stays set.
 */
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.U2D;

namespace IFSCL
{
    public partial class Results : MenuBase
    {
        public static Results Instance;

        public TextMeshProUGUI partieType;
        public TextMeshProUGUI resultats;
        public TextMeshProUGUI challengesTXT;

        public BtnCapsule[] btnsRight;
        public BtnCapsule btnLeftDown;
        public TextMeshProUGUI btnLeftDownTXT;

        public Color buttonChapterHLcolor;
        public Color buttonChapterBordercolor;

        public TextMeshProUGUI energyTxt;
        public Transform energyDayContainer;
        public GameObject resultEnergyDayPrefab;

        public Image colorableImage;
        public Material winMat;
        public Material neutralMat;
        public Material failMat;

        public Texture2D cursor;

        public LayoutGamesaves layoutLoadGame;
        public LayoutStoryGame layoutStoryGame;

        public GameObject challengesContainer;

        /// <summary>
        /// Static tallies shared across scenes; Clear sets all three back to zero.
        /// </summary>
        public static int totalFenetresOuvertes;
        public static int totalDevirtualisationMonstres;
        public static int totalDevirtualisationLG;

        /// <summary>
        /// Set to the active scene's name just before the end-of-game transition starts, so it
        /// names the scene the game ended in.
        /// </summary>
        public static string previousScene = "";
        public BtnCapsule backButton;

        public GameObject listeBG;

        public GameObject buttonsGroup;

        public bool gameOverCalled;

        public Color defeatColorBtn;
        public Color successColorBtn;
        public Color defeatColorBaseBtn;
        public Color successColorBaseBtn;
        public TMP_ColorGradient defeatColorText;
        public TMP_ColorGradient successColorText;
        public Color defeatDescrBGcolor;
        public Color successDescrBGcolor;

        /// <summary>
        /// Builds the reason text from the result type. Fail and Win put the failed or succeeded
        /// sentence, a newline, then the objective text, while Neutral uses the objective text
        /// alone. Any other enum value does nothing. The early return skips this text lookup when a
        /// game-over has already been recorded.
        /// </summary>
        public static void CallGameEnded(GameObjective gameObjective, bool _withResults,
            ResultType _resultType, bool _withFadeIn)
        {
            if (EndGameStats.gameOverCalled)
                return;
            if (_resultType == ResultType.Fail)
            {
                CallGameEnded_Translated(
                    MSG.GetSentence("gameOver_objectiveFailed") + "\n" + MSG.GetObjective(gameObjective.ToString()),
                    _withResults, _resultType, _withFadeIn);
            }
            else if (_resultType == ResultType.Win)
            {
                CallGameEnded_Translated(
                    MSG.GetSentence("gameOver_objectiveSucceded") + "\n" + MSG.GetObjective(gameObjective.ToString()),
                    _withResults, _resultType, _withFadeIn);
            }
            else if (_resultType == ResultType.Neutral)
            {
                CallGameEnded_Translated(MSG.GetObjective(gameObjective.ToString()), _withResults, _resultType, _withFadeIn);
            }
        }

        /// <summary>
        /// Resets sounds, program history and end-game stats, then starts the result-to-game
        /// transition. It first switches to the chapter that requires the latest played one, when
        /// the config reports such a chapter.
        /// </summary>
        private void ClickToNextChapter()
        {
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);

            BanqueSonore.FadeOutJingles();
            ChapterManager.loadWithPreLoadedStep = -1;
            PrgHistory.Raz();

            EndGameStats.Raz();

            // A result of -1 means no chapter follows. The chapter and mode are then left as they
            // are, and the transition still runs.
            if (ChapterConfig.Get(ChapterManager.latestChapterPlayed, false).GetChapterRequiringThisOneCompleted() != -1)
            {
                ChapterManager.SetGameMode_AndChapter(ChapterConfig.Get(ChapterManager.latestChapterPlayed, false).GetChapterRequiringThisOneCompleted());
            }

            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToGame, false, true);
        }

        /// <summary>
        /// Both load handlers share ClickToOpenSaves and differ only in the flag, which is true for
        /// the auto-game button.
        /// </summary>
        private void ClickToLoadGame()
        {
            ClickToOpenSaves(false);
        }

        private void ClickToLoadAutoGame()
        {
            ClickToOpenSaves(true);
        }

        private void ClickToChapterSelect()
        {
            ClickToDisplayChapterSelection();
        }

        private void ClickToRestartGame()
        {
            ClickToRestart();
        }

        /// <summary>
        /// Entering storyMain makes InitialisationContinued hide the load layout and show the story
        /// layout. The list background and right-side buttons are then hidden and the back button
        /// shown. OnClickBack reverses each of these steps.
        /// </summary>
        private void ClickToDisplayChapterSelection()
        {
            currentMenuMode = MenuBaseModes.storyMain;
            
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);

            InitialisationContinued(currentMenuMode);
            
            UpdateChSelection();

            backButton.Show();
            
            listeBG.SetActive(false);
            buttonsGroup.SetActive(false);
        }

        /// <summary>
        /// The five load modes show layoutLoadGame. storyMain and storyCarthage show the story
        /// layout and rebuild its chapter list and tabs. Any other mode, such as resultsHome, hides
        /// both layouts.
        /// </summary>
        protected override void InitialisationContinued(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            base.InitialisationContinued(newMainMenuMode, simpleReset);

            // 1. Managing layouts
            if (newMainMenuMode == MenuBaseModes.loadCustomGame
                || newMainMenuMode == MenuBaseModes.loadCustomGameAuto
                || newMainMenuMode == MenuBaseModes.loadStoryGame
                || newMainMenuMode == MenuBaseModes.loadStoryGameAuto
                || newMainMenuMode == MenuBaseModes.loadNewGame)
            {
                layoutLoadGame.Show();
            }
            else
            {
                layoutLoadGame.Hide();
            }

            if (newMainMenuMode == MenuBaseModes.storyMain || newMainMenuMode == MenuBaseModes.storyCarthage)
            {
                layoutStoryGame.Display(true);
                layoutStoryGame.UpdateButtonChapterList(newMainMenuMode);

                layoutStoryGame.InitTabs();
            }
            else
            {
                layoutStoryGame.Display(false);
            }
        }

        /// <summary>
        /// Rebuilds btnCapsules from scratch on each call: the right buttons, then back, then
        /// left-down. Clearing first keeps repeated calls from adding duplicates. Neutral and Win
        /// share the success palette and differ only in the background material. Fail uses the
        /// defeat colors. An unlisted result type changes no colors.
        /// </summary>
        public void SetupBackground(ResultType resultType)
        {
            btnCapsules.Clear();

            foreach (BtnCapsule caps in btnsRight)
            {
                btnCapsules.Add(caps);
            }
            btnCapsules.Add(backButton);
            btnCapsules.Add(btnLeftDown);

            switch (resultType)
            {
                case ResultType.Neutral:
                    colorableImage.material = neutralMat;

                    foreach (BtnCapsule caps in btnCapsules)
                    {
                        caps.GetComponent<Image>().color = successColorBaseBtn;
                        caps.addSprite.color = successColorBtn;
                    }

                    // GetComponentsInChildren skips inactive objects by default, so tabs that are
                    // inactive at this moment keep their old colors.
                    foreach (ButtonLine btn in layoutStoryGame.layoutTabs.GetComponentsInChildren<ButtonLine>())
                    {
                        btn.GetComponent<Image>().color = successColorBaseBtn;

                        btn.GetComponentInChildren<Button>().image.color = successColorBaseBtn;
                        btn.underline.color = successColorBaseBtn;
                    }

                    resultats.colorGradientPreset = successColorText;
                    descr.background.GetComponent<Image>().color = successDescrBGcolor;
                    break;
                case ResultType.Win:
                    colorableImage.material = winMat;

                    foreach (BtnCapsule caps in btnCapsules)
                    {
                        caps.GetComponent<Image>().color = successColorBaseBtn;
                        caps.addSprite.color = successColorBtn;
                    }

                    foreach (ButtonLine btn in layoutStoryGame.layoutTabs.GetComponentsInChildren<ButtonLine>())
                    {
                        btn.GetComponent<Image>().color = successColorBaseBtn;

                        btn.GetComponentInChildren<Button>().image.color = successColorBaseBtn;
                        btn.underline.color = successColorBaseBtn;
                    }

                    resultats.colorGradientPreset = successColorText;
                    descr.background.GetComponent<Image>().color = successDescrBGcolor;
                    break;
                case ResultType.Fail:
                    colorableImage.material = failMat;

                    foreach (BtnCapsule caps in btnCapsules)
                    {
                        caps.GetComponent<Image>().color = defeatColorBaseBtn;
                        caps.addSprite.color = defeatColorBtn;
                    }

                    foreach (ButtonLine btn in layoutStoryGame.layoutTabs.GetComponentsInChildren<ButtonLine>())
                    {
                        btn.GetComponent<Image>().color = defeatColorBaseBtn;

                        btn.GetComponentInChildren<Button>().image.color = defeatColorBaseBtn;
                        btn.underline.color = defeatColorBaseBtn;
                    }

                    resultats.colorGradientPreset = defeatColorText;
                    descr.background.GetComponent<Image>().color = defeatDescrBGcolor;
                    break;
            }

            // Challenge Text
            challengesTXT.colorGradientPreset = resultats.colorGradientPreset;
            // The challenge text and the under-title copy whatever gradient resultats now has, so
            // they follow the result type. For an unlisted type, they copy its previous gradient.
            underTitle.colorGradientPreset = resultats.colorGradientPreset;
        }

        /// <summary>
        /// Order of work: records challenge outcomes, stores the reason and raises the game-over
        /// flag, saves lost-warrior totals and unlocks story progress on a Win in Story mode. It
        /// then saves the settings and profile and finally starts a transition.
        /// </summary>
        private static void CallGameEnded_Translated(string textReady, bool _withResults, ResultType _resultType,
            bool _withFadeIn)
        {
            if (EndGameStats.gameOverCalled)
                return;

            ChapterConfig.ChInDevCalculate();

            Scene scene = SceneManager.GetActiveScene();
            previousScene = scene.name;

            // Two passes over the loaded challenges, both skipping null entries. Incomplete ones
            // are appended to failedChallenges and completed ones to successfulChallenges. Nothing
            // here clears those lists first.
            foreach (GameObjectiveInstance go in GameObjectiveList.listeLoaded.challengesGameListe)
            {
                if (go != null && go.completed == false)
                {
                    EndGameStats.localStats.failedChallenges.Add(go);
                }
            }

            foreach (GameObjectiveInstance go in GameObjectiveList.listeLoaded.challengesGameListe)
            {
                if (go != null && go.completed == true)
                {
                    EndGameStats.localStats.successfulChallenges.Add(go);
                }
            }

            BaseGameScene.qualityPopupAuthorized = false;
            EndGameStats.gameOverReason = textReady;
            // This flag is what both entry points check, so from here on further game-end calls
            // return immediately.
            EndGameStats.gameOverCalled = true;

            LyokoGuerrierUtils.SaveTotalLgPerdus();
            
            if (_resultType == ResultType.Win && VarG.gameMode == GameMode.Story)
            {
                StoryUnlocker.OnCompletingChapter(ChapterManager.currentChapter.id);
            }

            SaveGameManager.SaveSettingsAndProfile(true, false);

            // With results, Win and Neutral use the win-or-neutral transition. Fail mutes menu
            // sound effects, passes true as the second transition argument and plays the game-over
            // camera animation. Without results, the menu mode becomes none and the game-to-menu
            // transition runs with fade-in forced on.
            if (_withResults)
            {
                MenuBase.currentMenuMode = MenuBaseModes.resultsHome;

                EndGameStats.resultType = _resultType;

                if (_resultType == ResultType.Neutral || _resultType == ResultType.Win)
                {
                    SystemWorldCanvas.instance._loadingScreen
                        .Call(TransitionType.gameToResultWinOrNeutral, false, _withFadeIn);
                }
                else if (_resultType == ResultType.Fail)
                {
                    BanqueSonore.MuteMenuBruitages(true);
                    SystemWorldCanvas.instance._loadingScreen
                        .Call(TransitionType.gameToResultGameOver, true, _withFadeIn);
                    ScCamAnimator.Instance.AnimCamGameOver();
                }
            }
            else
            {
                MenuBase.currentMenuMode = MenuBaseModes.none;
                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.gameToMenu, false, true);
            }
        }

        public static void Clear()
        {
            totalFenetresOuvertes = 0;

            totalDevirtualisationMonstres = 0;
            totalDevirtualisationLG = 0;
        }

        /// <summary>
        /// Start hands scene setup to the LaunchScene coroutine.
        /// </summary>
        public override void Start()
        {
            StartCoroutine(LaunchScene());
        }

        /// <summary>
        /// Sets static state as if a story chapter had just been won, defaulting to chapter 1, then
        /// reruns LaunchScene so the results screen can be shown without playing. The FAIL variant
        /// below does the same with a Fail result.
        /// </summary>
        public void DBG_SetStoryModeCh(int lastChapter = 1)
        {
            VarG.gameMode = GameMode.Story;
            EndGameStats.resultType = ResultType.Win;
            ChapterManager.latestChapterPlayed = lastChapter;
            StartCoroutine(LaunchScene());
        }

        public void DBG_SetStoryModeCh_FAIL(int lastChapter = 1)
        {
            VarG.gameMode = GameMode.Story;
            EndGameStats.resultType = ResultType.Fail;
            ChapterManager.latestChapterPlayed = lastChapter;
            StartCoroutine(LaunchScene());
        }

        /// <summary>
        /// Escape is read, and the layout check made, before base.Update runs. OnClickBack is
        /// called only after it. Escape does nothing unless a load or story layout is active.
        /// </summary>
        public override void Update()
        {
            bool goBack = false;
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (layoutLoadGame.gameObject.activeSelf || layoutStoryGame.gameObject.activeSelf)
                {
                    goBack = true;
                }
            }

            base.Update();

            if (goBack)
            {
                OnClickBack();
            }
        }

        /// <summary>
        /// Returns to the results home view: resultsHome hides both layouts, the back button is
        /// hidden, and the list background and button group are shown again.
        /// </summary>
        public void OnClickBack()
        {
            UnityEngine.Debug.Log("OnClickBack");
            BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);

            currentMenuMode = MenuBaseModes.resultsHome;

            InitialisationContinued(currentMenuMode);

            backButton.Hide(false);
            
            listeBG.SetActive(true);

            buttonsGroup.SetActive(true);
        }
    }
}
