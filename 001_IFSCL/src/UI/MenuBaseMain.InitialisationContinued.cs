/*
 * Switches the main menu between its modes. When simpleReset is false, InitialisationContinued
 * first moves the camera and sets which layouts, option panels and start/back capsules are visible
 * for the new mode. It then calls the base initialisation and refills the chapter list or the save
 * list for that mode. Last, it re-initialises the button groups and tabs. Awake caches the button
 * children and prepares both game layouts before base.Awake runs. OnChallengeUpdated reruns the
 * current mode with simpleReset true, which keeps the visibility and camera as they are but
 * refreshes the lists, buttons and tabs.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using IFSCL.Save;
using Beebyte.Obfuscator;
using CodeStage.AntiCheat.ObscuredTypes;
namespace IFSCL.UI
{
    public partial class MenuBaseMain : MenuBase
    {
        protected override void InitialisationContinued(MenuBaseModes newMainMenuMode, bool simpleReset = false)
        {
            if (!simpleReset)
            {

                // The camera tween starts before any layout is toggled, so it runs while the new
                // layouts appear.
                MoveCam(newMainMenuMode);

                // The two IsCustomMode results drive different things: the first drives
                // layoutCustomGame and the second drives the custom bloc layout.
                bool customMod = IsCustomMode(newMainMenuMode, false);
                bool basicCustom = IsCustomMode(newMainMenuMode, true);
                layoutOverview_container.SetActive(newMainMenuMode == MenuBaseModes.customGameConfig_overview);
                layoutOverviewHelper.Display(newMainMenuMode == MenuBaseModes.customGameConfig_overview);
                layoutCustomGame.Display(customMod, newMainMenuMode);
                layoutBlocsCustom.SetActive(basicCustom);
                layoutMainTiles.SetActive(newMainMenuMode == MenuBaseModes.main);

                // Outside holiday mode the holiday icon is never touched here, so it keeps
                // whatever state it already had.
                if (holidayMode)
                {
                    holidayIconContainer.gameObject.SetActive(newMainMenuMode == MenuBaseModes.main);
                }


                switch (newMainMenuMode)
                {
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.loadStoryGameAuto:
                    case MenuBaseModes.loadCustomGameAuto:
                        layoutGamesaves.Show();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);
                        storyButton.SetActive(true);
                        storyModeOptions.SetActive(false);
                        customModeOptions.SetActive(false);

                        BackOnBaseDESCR();

                        startCapsule.Hide(false);
                        backCapsule.Show();


                        break;

                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.loadNewGame:
                    case MenuBaseModes.storyCarthage:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(true, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);
                        storyButton.SetActive(true);
                        storyModeOptions.SetActive(false);
                        customModeOptions.SetActive(false);


                        BackOnBaseDESCR();

                        startCapsule.Hide(false);
                        backCapsule.Show();

                        break;

                    // Only the custom configuration modes, including overview below, show the
                    // start capsule. Every other branch hides it.
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(false);

                        customButton.SetActive(true);
                        customModeOptions.SetActive(false);

                        startCapsule.Show();
                        backCapsule.Show();
                        break;

                    case MenuBaseModes.customGameConfig_overview:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        layoutLines.SetActive(false);


                        customButton.SetActive(true);
                        customModeOptions.SetActive(false);

                        startCapsule.Show();
                        backCapsule.Show();
                        break;


                    // The main mode is the only one that hides the back capsule, because there is
                    // nothing to return to.
                    case MenuBaseModes.main:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.none);

                        layoutLines.SetActive(false);

                        startCapsule.Hide(false);
                        backCapsule.Hide(false);

                        break;

                    default:
                        layoutGamesaves.Hide();
                        layoutStoryGame.Display(false, MenuBaseModes.none);
                        // Only the default branch turns the line layout on. Every named mode turns
                        // it off.
                        layoutLines.SetActive(true);

                        startCapsule.Hide(false);
                        backCapsule.Show();
                        break;
                }
            }


            // This call and everything after it also run on a simple reset.
            base.InitialisationContinued(newMainMenuMode, simpleReset);
            if (newMainMenuMode == MenuBaseModes.customGameConfig_overview)
            {
                layoutOverviewHelper.OnInit();
            }
            else
            {
                ButtonBloc.idb = 0;

                foreach (ButtonBloc ba in listeButtonBlocsCustom)
                {
                    ba.Initialiser(false);
                }
            }

            if (IsCustomMode(newMainMenuMode, false))
            {
                // The argument tells the custom layout whether it is recalled for the overview or
                // for one of the configuration pages.
                layoutCustomGame.OnInitRecall(newMainMenuMode == MenuBaseModes.customGameConfig_overview);

                layoutCustomGame.layoutChallenges.InitAllButtons();
            }

            ButtonBloc.idb = 0;
            if (newMainMenuMode == MenuBaseModes.loadNewGame
                || newMainMenuMode == MenuBaseModes.storyMain
                || newMainMenuMode == MenuBaseModes.storyCarthage)
                layoutStoryGame.UpdateButtonChapterList(newMainMenuMode);
            else if (newMainMenuMode == MenuBaseModes.loadStoryGame
                || newMainMenuMode == MenuBaseModes.loadCustomGame
                || newMainMenuMode == MenuBaseModes.loadStoryGameAuto
                || newMainMenuMode == MenuBaseModes.loadCustomGameAuto)
            {
                // Each load mode maps to exactly one save type. For example, loadCustomGameAuto
                // gives SaveType.customAuto, so Fill lists only the automatic custom saves. The
                // chosen type stays in selectedSaveType after this call.
                if (newMainMenuMode == MenuBaseModes.loadStoryGame)
                    selectedSaveType = SaveType.story;
                if (newMainMenuMode == MenuBaseModes.loadStoryGameAuto)
                    selectedSaveType = SaveType.storyAuto;
                if (newMainMenuMode == MenuBaseModes.loadCustomGame)
                    selectedSaveType = SaveType.custom;
                if (newMainMenuMode == MenuBaseModes.loadCustomGameAuto)
                    selectedSaveType = SaveType.customAuto;

                layoutGamesaves.Fill(selectedSaveType);
            }

            if (!simpleReset)
            {
                // The flag selector is shown only in the options mode. Like the credits, it is
                // left alone on a simple reset.
                flagsContainer.SetActive(newMainMenuMode == MenuBaseModes.options);
                ManageCredits(newMainMenuMode);
            }

            ButtonBloc.idb = 0;
            foreach (ButtonLine ba in listeButtonMainTiles)
            {
                ba.Initialiser(false);
            }

            // Tabs of both layouts are rebuilt on every call, whatever the mode.
            layoutCustomGame.InitTabs();
            layoutStoryGame.InitTabs();
        }

        public void MoveCam(MenuBaseModes _menuMod)
        {
            // Killing the running tween first stops two quick mode changes from leaving two moves
            // fighting over the position. vcamMoveSpeed is passed as the tween's duration.
            vcamContainer.transform.DOKill();
            if (_menuMod == MenuBaseModes.customGameConfig_overview)
            {
                vcamContainer.transform.DOMove(posCustom, vcamMoveSpeed);
            }
            else
            {
                vcamContainer.transform.DOMove(posStart, vcamMoveSpeed);
            }
        }
        public void ManageCredits(MenuBaseModes newMainMenuMode)
        {
            graphCreditsLoad.gameObject.SetActive(newMainMenuMode == MenuBaseModes.credits);
            // The active state is read back right after it is set, so the text is filled only when
            // the credits are the current mode.
            if (graphCreditsLoad.gameObject.activeSelf)
            {
                graphCreditsLoad.pressKeyToSkip.text = MSG.GetSentence("skipKey");
                // The thanks line is a fixed prefix joined with the localised staff word.
                graphCreditsLoad.thanksSpecialContent.text = "Alex Sample's Console Project, Sam Example " + MSG.GetWord("credits_staffCL");
            }
        }

        public override void Awake()
        {
            // The static instance is assigned before any layout setup, so code that runs during
            // setup can already reach it.
            MainInstance = this;
            isPauseMenu = false;
            UpdateStyle(gameEdition);

            // Passing true also collects buttons on inactive objects, because these layouts start
            // hidden.
            listeButtonBlocsCustom = layoutBlocsCustom.GetComponentsInChildren<ButtonBloc>(true);
            layoutOverviewHelper.OnAwake();
            listeButtonMainTiles = layoutMainTiles.GetComponentsInChildren<ButtonLine>(true);

            layoutCustomGame.Init();
            layoutStoryGame.Init();

            layoutLines.SetActive(true);
            storyModeOptions.SetActive(false);
            storyButton.SetActive(true);
            customModeOptions.SetActive(false);
            customButton.SetActive(true);
            descr.content.SetActive(false);

            // Both capsules start hidden. InitialisationContinued decides later which ones to show
            // for each mode.
            startCapsule.Hide(true);
            backCapsule.Hide(true);

            base.Awake();
            // baseInstance is set again after base.Awake, so this object is the value that
            // remains.
            baseInstance = this;
            VarG.modePause = false;

            // The estimator is optional. Initialisation runs only when one is assigned.
            if (customGameEstimator) customGameEstimator.Initialisation();
        }

        public void SetHolidayDescription()
        {
            // Clearing the group info with a transparent colour and empty text first means no
            // earlier group header stays next to the holiday text.
            descr.SetGroupInfo(false,Color.clear, "");
            descr.SetDescription(MSG.GetSentence("holidayEdition"), true, false, null, true);
        }

        public void OnChallengeUpdated()
        {
            // A simple reset skips the layout and camera changes but refills the saves, chapters,
            // challenge buttons and tabs.
            Initialisation(currentMenuMode, true);
        }

        public static void CrashWarningCheck()
        {
            // The warning is shown at most once per profile. Storing 1 makes the flag true, so
            // later calls skip the popup.
            if (!SavedProfileOptions.crashWarning2_DisplayedOnce.ToBool())
            {
                PopupManager.DisplayWarning(TypePopup.crashWarning);
                SavedProfileOptions.crashWarning2_DisplayedOnce.SetValue(1);
            }

        }
    }
}
