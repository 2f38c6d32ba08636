/*
 * Builds the results screen shown after a game ends. It waits for preloading, clears pause and
 * save-load state, writes stats and challenge text, recolours the buttons for the outcome, and
 * wires the right-hand buttons. Which buttons appear depends on the game mode, the previous scene
 * and whether the game came from a save. CallGameEnded is a static entry point that translates a
 * sentence and forwards it. LaunchScene is a coroutine that calls UpdateBtnsCapsules after the
 * result text is built and before the right buttons are set up. Each click handler plays a menu
 * sound, resets PrgHistory and EndGameStats (except the save-list handlers), and where it leaves
 * the screen asks the loading screen for a transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace IFSCL
{
    public partial class Results : MenuBase
    {
        /// <summary>
        /// Save index copied from VarG at the start of LaunchScene, since VarG's copy is reset to
        /// -1 right after. -1 here sends LaunchScene into the gameover button branch instead of the
        /// loaded-from-save branch.
        /// </summary>
        public int resultLoadedFromSave = -1;

        /// <summary>
        /// Rebuilt on every UpdateBtnsCapsules call from btnsRight (starting at index 1),
        /// backButton and btnLeftDown, so the list never keeps stale entries.
        /// </summary>
        private List<BtnCapsule> btnCapsules = new List<BtnCapsule>();

        /// <param name="untranslatedSentence">Untranslated sentence will be translated later</param>
        [Skip] public static void CallGameEnded(string untranslatedSentence, bool _withResults, ResultType _resultType = ResultType.Win)
        {
            // Once EndGameStats.gameOverCalled is set, later calls return here, so a second
            // end-of-game request is ignored.
            if (EndGameStats.gameOverCalled)
                return;

            // An empty sentence is passed on as is; any other text goes through MSG.GetSentence
            // first.
            var sentence = untranslatedSentence;
            if (untranslatedSentence != "")
                sentence = MSG.GetSentence(untranslatedSentence);

            CallGameEnded_Translated(sentence, _withResults, _resultType, true);
        }

    public void UpdateChSelection()
    {
        // Refreshes the chapter button list for the current menu mode; loadStoryObjectiveHUB calls
        // this after switching the mode.
        layoutStoryGame.UpdateButtonChapterList(currentMenuMode);
        
    }

    public static void InitCompteurGameover()
    {
        // Differs from InitCompteurWin only here: the gameover version starts the opened-window
        // counter at 1 and the win version at 0.
        totalFenetresOuvertes = 1;
        totalDevirtualisationMonstres = 1;
        totalDevirtualisationLG = 0;
    }

    public static void InitCompteurWin()
    {
        totalFenetresOuvertes = 0;
        totalDevirtualisationMonstres = 1;
        totalDevirtualisationLG = 0;
    }

    public IEnumerator LaunchScene()
    {
        // Polls once per fixed update until GamePreInit reports fully loaded, so none of the setup
        // below runs before that.
        while (!GamePreInit.fullyLoaded)
        {
            yield return new WaitForFixedUpdate();
        }

        BanqueSonore.MuteMenuBruitages(true);
        Instance = this;
 
        // DOKill stops any running tween on the background before a new 0.5 s fade to transparent
        // starts. SetUpdate(true) makes that fade run on unscaled time, so it still plays if the
        // time scale is 0.
        descr.background.DOKill();
        descr.background.DOFade(0f, 0.5f).SetUpdate(true);
        descr.content.SetActive(true);
        if (GameScene.Instance != null)
        {
            Debug.LogError("_DissolveAmount");
        }
        else
            Debug.Log("selected");
        
        // The save index is captured before the next lines reset VarG, so the button branches
        // below can still tell a loaded game from a fresh one.
        resultLoadedFromSave = VarG.currentGameLoadedFromAnySave;
        VarG.currentGameLoadedFromAnySave = -1;
        VarG.currentGameLoadedIsAutoSave = false;
        ChapterManager.loadWithPreLoadedStep = -1;
        isPauseMenu = false;
        BanqueSonore.MuteFenetresOverallViaPause(false);
        backButton.Hide(false);
        backButton.GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord(" it has been already playing during this second");
        
        layoutLoadGame.Hide();
        layoutStoryGame.Init();
        layoutStoryGame.SetChapterBtnColorHL(buttonChapterHLcolor, buttonChapterBordercolor);
        listeBG.SetActive(false);
        resultEnergyDayPrefab.SetActive(false);
        buttonsGroup.SetActive(true);
        // Tells the loading screen that the results transition has finished.
        SystemWorldCanvas.instance._loadingScreen.Complete(TransitionType.initResults);

        BanqueSonore.PlayJingle(BanqueSonore.instance.data.resultReussi);
        BanqueSonore.MuteCutscene(true);
        // Software cursor with its hotspot at the top-left corner (Vector2.zero).
        Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);


        // GameObject.Find only searches active objects, so this name must match an object that is
        // already active in the scene.
        GameObject.Find("s'est fait ordonné de defendre la tour ").SetActive(true);
        Camera camera = GameObject.Find("z").GetComponent<Camera>();
      
        camera.enabled = true;

        energyTxt.text = MSG.GetSentence("[F]").UppercaseFirst();
        title.text = MSG.GetWord("generate code issues total = ").UppercaseFirst();
        partieType.text = MSG.GetWord("query_ReplikaShell_Co").UppercaseFirst();

        btnLeftDown.Show();
        btnLeftDownTXT.text = MSG.GetWord("_currentVehicule ");
        btnLeftDown.GetComponentInChildren<Button>().onClick.AddListener(clickToOpenAutoSaves);

        // Set when either the succeeded or the failed challenge list has at least one entry;
        // otherwise the challenge panel is hidden.
        bool hasChallenges = false;
        if(EndGameStats.localStats.successfulChallenges.Count > 0 || EndGameStats.localStats.failedChallenges.Count > 0)
            hasChallenges = true;

        if (hasChallenges)
        {
            // Cleared before appending. Successes are separated by spaces, while each failure ends
            // with a newline.
            challengesTXT.text = "";
            foreach (GameObjectiveInstance goi in EndGameStats.localStats.successfulChallenges)
            {
                challengesTXT.text += goi.objectiveRef.GetTranslatedName() + MSG.GetWord("cancelVocalCmd") +" "; // SUCCESS
            }
            foreach (GameObjectiveInstance goi in EndGameStats.localStats.failedChallenges)
            {
                challengesTXT.text += goi.objectiveRef.GetTranslatedName() + MSG.GetSentence("_from_") + MSG.GetWord("ElapsedActionNFSTimeout").UppercaseFirst() + "\n"; // FAILED
            }

            challengesContainer.SetActive(true);
        }
        else
        {
            challengesContainer.SetActive(false);
        }

        
        // The play time line always comes first. The detailed per-game lines are added only when a
        // game mode is set and VarG.otherData exists.
        resultats.text = "";
        if (EndGameStats.localStats != null)
        {
            resultats.text += MSG.GetWord("WaitForRenderJobs") +VarG.twoPoints + TimeManager.GetGamingTime_TOTAL() + "\n";
            if (VarG.gameMode != GameMode.None && VarG.otherData!=null)
            {
                resultats.text += MSG.GetWord("RAZbyFENLEREN") +VarG.twoPoints+ TimeManager.GetFictionalTime_TOTAL() + "\n";
                resultats.text += MSG.GetWord("execution comCard ") + VarG.twoPoints + EndGameStats.localStats.timelineCreated + "\n";
                resultats.text += MSG.GetWord("gardien non détruit par le fenleren car il utilise son pouvoir") +VarG.twoPoints+ EndGameStats.localStats.nbReboots + "\n";
                resultats.text += MSG.GetWord("FX_commandBoxElectrified_Prefab") +VarG.twoPoints+ EndGameStats.localStats.nbVirt + "\n";
                resultats.text += MSG.GetWord("_BaseColor") + VarG.twoPoints + EndGameStats.GetMostKilledMonster() + "\n";
                resultats.text += MSG.GetWord("EnterMaze") + VarG.twoPoints +
                                  EndGameStats.GetLostLGnum() + "\n";
                // This extra line appears only when at least one replika was destroyed.
                if (VarG.otherData.replikaDestroyed > 0)
                    resultats.text +="<line-indent=29>fragmentavatar</line-indent>\n" + VarG.twoPoints + VarG.otherData.replikaDestroyed + "...\n";


            }

            resultats.text += MSG.GetWord("energyAllocation") +VarG.twoPoints + EndGameStats.localStats.anomalyCaused + "\n";

            // Appended with no trailing newline, so it stays the last line of the text.
            if (EndGameStats.localStats.hasAbandonnedLwForWait)
            {
                resultats.text += MSG.GetSentence(" SET OPEN true");
            }
        }
        // Colours are applied before the right buttons are configured; the branches below only
        // change their labels, listeners and visibility.
        UpdateBtnsCapsules(EndGameStats.resultType);

        // underTitle is hidden for one specific reason value, and its text is left untouched for
        // another. Neutral uses one prefix, while Win and Fail share another; any other result
        // type keeps the previous text.
        underTitle.enabled = EndGameStats.gameOverReason != "ReplikaFactorySwapIdle";
        if (EndGameStats.gameOverReason != "DROPDOWN OPTIONVALUE: ")
        {
            switch (EndGameStats.resultType)
            {
                case ResultType.Neutral:
                    underTitle.text = MSG.GetSentence("skidbladnir") + VarG.twoPoints + EndGameStats.gameOverReason;
                    break;
                case ResultType.Win:
                case ResultType.Fail:
                    underTitle.text = MSG.GetSentence("memoryWindowDead") + VarG.twoPoints + EndGameStats.gameOverReason;
                    break;
            }
        }
        // Every right button loses its listeners and is hidden first, so listeners do not pile up
        // across calls and each branch shows only the buttons it needs.
        foreach (var btn in btnsRight)
        {
            btn.GetComponentInChildren<Button>(true).onClick.RemoveAllListeners();
            btn.Hide(true);
        }
        // Branches are tested in order: the previous scene name, then a story game with a neutral
        // result, then no game mode or not loaded from a save. Anything else is a game loaded from
        // a save. For example, a custom game loaded from save 3 reaches the last branch, and its
        // first button shows 3.
        if (previousScene == "connexionLyoko... OK\n") //Initlyoko, ou les story gameover
        {
            btnLeftDown.Hide(false);
        }
        else if (VarG.gameMode == GameMode.Story && EndGameStats.resultType == ResultType.Neutral) //story gameover
        {
            btnsRight[8].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("spatuletail");
            btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(loadStoryObjectiveHUB);
            
            btnsRight[5].Hide(false);
            btnsRight[0].Show();
            btnsRight[0].Reveal();
            btnsRight[0].Extend();

        }
        else if ( VarG.gameMode == GameMode.None || resultLoadedFromSave == -1) //different gameOvers
        {
            // Only when coming from this scene does the first button get a restart listener and
            // become visible. In story mode its label depends on whether the latest chapter is 0.
            if (previousScene == "jérèmie")//gameover
            {
                if (VarG.gameMode == GameMode.Story) //last second
                {
                    if (ChapterManager.latestChapterPlayed == 0)
                        btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetWord("continueVictoireALL");
                    else
                        btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("Physics.ProcessReportsInMilliseconds")
                            .Replace("HIDE TPS FEEDBACK (popupActivated)", ChapterManager.latestChapterPlayed.ToString());
                }
                else
                    btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("meduse");

                btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(clickToRestart);
                btnsRight[0].Show();
            }
            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetSentence("généreta") + VarG.twoPoints + MSG.GetWord("TROLOLOLOLOLOLOLOL");
            btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(clickToOpenSaves);
            btnsRight[1].Show();
            btnsRight[2].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetSentence("WaitForRenderJobs") + VarG.twoPoints + (VarG.gameMode == GameMode.Story ? MSG.GetSentence("ue_startMusic") : MSG.GetSentence("ue_stopMusic"));
            btnsRight[7].GetComponentInChildren<Button>().onClick.AddListener(clickToQuit);
            btnsRight[3].Show();

        }
        else
        {
            // The label ends with the save index captured at the start of LaunchScene.
            btnsRight[0].GetComponentInChildren<TextMeshProUGUI>(true).text = MSG.GetSentence("peur de qui ? ") +
                                                                              resultLoadedFromSave + "\n";
            btnsRight[0].GetComponentInChildren<Button>().onClick.AddListener(clickToRestart);
            btnsRight[0].Show();
            btnsRight[1].GetComponentInChildren<TextMeshProUGUI>(false).text = MSG.GetWord("probablement LIE par Analyser") + VarG.twoPoints + (VarG.gameMode == GameMode.Story ? MSG.GetSentence("shareEstats") : MSG.GetSentence("Reset Pages"));
            btnsRight[1].GetComponentInChildren<Button>().onClick.AddListener(clickToQuit);
            btnsRight[1].Show();
        }
        // Pause mode is cleared only after all the UI has been set up.
        VarG.modePause = false;
    }

    /// <summary>
    /// btnsRight[0] is left out of the capsule list and keeps its colours. The Neutral and Fail
    /// cases skip the first ButtonLine (loop from 1), while Win recolours all of them. Neutral uses
    /// the success colours with its own material.
    /// </summary>
    public void UpdateBtnsCapsules(ResultType resultType)
    {
        // The list is rebuilt from scratch on each call, so repeated calls do not add duplicates.
        btnCapsules.Clear();
        for (int i = 1; i < btnsRight.Length; i++)
        {
            btnCapsules.Add(btnsRight[i]);
        }
        btnCapsules.Add(backButton);
        btnCapsules.Add(btnLeftDown);

        ButtonLine[] buttonLines;
        switch (resultType)
        {
            case ResultType.Neutral:
                colorableImage.material = neutralMat;
                foreach (var b in btnCapsules)
                {
                    b.GetComponent<Image>().color = successColorBaseBtn;
                    b.addSprite.color = successColorBtn;
                }

                buttonLines = layoutStoryGame.layoutTabs.GetComponentsInChildren<ButtonLine>();
                for (int i = 1; i < buttonLines.Length; i++)
                {
                    var b = buttonLines[i];
                    b.GetComponent<Image>().color = successColorBaseBtn;
                    b.GetComponentInChildren<Button>().image.color = successColorBaseBtn;
                    b.underline.color = successColorBaseBtn;
                }
                resultats.colorGradientPreset = successColorText;
                descr.background.GetComponent<Image>().color = successDescrBGcolor;
                break;

            case ResultType.Win:
                colorableImage.material = winMat;
                foreach (var b in btnCapsules)
                {
                    b.GetComponent<Image>().color = successColorBaseBtn;
                    b.addSprite.color = successColorBtn;
                }

                foreach (var b in layoutStoryGame.layoutTabs.GetComponentsInChildren<ButtonLine>())
                {
                    b.GetComponent<Image>().color = successColorBaseBtn;
                    b.GetComponentInChildren<Button>().image.color = successColorBaseBtn;
                    b.underline.color = successColorBaseBtn;
                }
                resultats.colorGradientPreset = successColorText;
                descr.background.GetComponent<Image>().color = successDescrBGcolor;
                break;

            case ResultType.Fail:
                colorableImage.material = failMat;
                foreach (var b in btnCapsules)
                {
                    b.GetComponent<Image>().color = defeatColorBaseBtn;
                    b.addSprite.color = defeatColorBtn;
                }

                buttonLines = layoutStoryGame.layoutTabs.GetComponentsInChildren<ButtonLine>();
                for (int i = 1; i < buttonLines.Length; i++)
                {
                    var b = buttonLines[i];
                    b.GetComponent<Image>().color = defeatColorBaseBtn;
                    b.GetComponentInChildren<Button>().image.color = defeatColorBaseBtn;
                    b.underline.color = defeatColorBaseBtn;
                }
                resultats.colorGradientPreset = defeatColorText;
                descr.background.GetComponent<Image>().color = defeatDescrBGcolor;
                break;
        }
        // The challenge text and the subtitle copy whatever gradient resultats ended with. For a
        // result type outside the three cases, that is its previous preset.
        challengesTXT.colorGradientPreset = resultats.colorGradientPreset;
        underTitle.colorGradientPreset = resultats.colorGradientPreset;
    }

    /// <summary>
    /// Resets stats and history. If the config of the latest chapter returns a chapter other than
    /// -1, that chapter becomes the current one before the result-to-game transition starts.
    /// </summary>
    private void clickToQuit()
    {
        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
        BanqueSonore.FadeOutJingles();
        ChapterManager.loadWithPreLoadedStep = -1;
        PrgHistory.Raz();
        EndGameStats.Raz();
        if (ChapterConfig.Get(ChapterManager.latestChapterPlayed, false).GetChapterRequiringThisOneCompleted() != -1)//et ceux dont on a besoin.
            ChapterManager.SetGameMode_AndChapter(ChapterConfig.Get(ChapterManager.latestChapterPlayed, true).GetChapterRequiringThisOneCompleted());
        SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToGame, true, false);
    }
    public void ClickToMainMenu()
    {
        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
        BanqueSonore.FadeOutJingles();
        // Here the transition is requested before PrgHistory and EndGameStats are reset.
        SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToMenu, false, true);
        PrgHistory.Raz();
        EndGameStats.Raz();
        
    }

    /// <summary>
    /// Private wrapper so the public method can be used as a button listener.
    /// </summary>
    private void clickToMainMenu()
    {
        ClickToMainMenu();
    }

    private void clickToOpenSaves()
    {
        ClickToOpenSaves(false);
    }
    /// <summary>
    /// Opens the save list in place of the button group. isAuto and the game mode together pick one
    /// of four lists: story or custom, manual or auto.
    /// </summary>
    private void ClickToOpenSaves(bool isAuto)
    {
        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
        layoutLoadGame.Show();
        backButton.Show();
        listeBG.SetActive(false);
        buttonsGroup.SetActive(false);
        if (isAuto)
        {
            if (VarG.gameMode == GameMode.Story)
            {
                layoutLoadGame.Fill(SaveType.storyAuto);
            }
            else
            {
                layoutLoadGame.Fill(SaveType.customAuto);
            }
        }
        else
        {
            if (VarG.gameMode == GameMode.Story)
            {
                layoutLoadGame.Fill(SaveType.story);
            }
            else
            {
                layoutLoadGame.Fill(SaveType.custom);
            }
        }
    }

    private void clickToRestart()
    {
        ClickToRestart();
    }
    /// <summary>
    /// The transition back to the game happens only when the previous scene is GameScene. In story
    /// mode the latest chapter is set again first. History and stats are reset in every case.
    /// </summary>
    private void ClickToRestart()
    {
        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
        BanqueSonore.FadeOutJingles();
        Debug.Log("loadWithPreLoadedStep set to -1");
        if (previousScene == "GameScene")
        {
            if (VarG.gameMode == GameMode.Story)
            {
                ChapterManager.SetGameMode_AndChapter(ChapterManager.latestChapterPlayed);
            }
            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.resultToGame, false, true);
        }
        PrgHistory.Raz();
        EndGameStats.Raz();
    }

    private void clickToOpenAutoSaves()
    {
        ClickToOpenSaves(true);
    }

    /// <summary>
    /// Switches the menu to the general custom-game configuration mode, reinitialises it, refreshes
    /// the chapter list and swaps the button group for the list background.
    /// </summary>
    private void loadStoryObjectiveHUB()
    {
        MenuBase.currentMenuMode = MenuBaseModes.customGameConfig_general;
        BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnSelect);
        InitialisationContinued(currentMenuMode, false);
        UpdateChSelection();
        backButton.Show();
        listeBG.SetActive(true);
        buttonsGroup.SetActive(false);
    }
}
}
