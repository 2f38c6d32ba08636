/*
 * Shared menu behaviour. MenuButtonZwei receives a menu button, its enm action, its id and the
 * input status (enter, left click, right click). It either refreshes the line's label and toggled
 * setting in place or picks a new MenuBaseModes value. That value is passed to Initialisation at
 * the very end. Static helpers find the active menu (results screen first, then the base menu,
 * then the pause menu), map option names to GameOptionName, slide a panel in, open external links
 * and quit. The handler reads currentMenuMode and the pause state, so both must be set before
 * buttons are routed here.
 */
using Beebyte.Obfuscator;
using DG.Tweening;
using IFSCL.Save;
using IFSCL.UI;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        const string R = "ipper";

        const string ja = "Nin";

        /// <summary>
        /// Static handle to the base menu. GetCurrent falls back to it when no results screen
        /// exists. chill2 reads its listButtonLines without a null check, so it must be set before
        /// chill2 runs in main mode.
        /// </summary>
        public static MenuBase baseInstance;

        // layout
        public UnityEngine.UI.RawImage RAWimg;
        public TextMeshProUGUI title, underTitle, voiceLangageTXT, textLangageTXT;

        public MenuDescr descr;
        public Color unselectedIconColor;
        public Menu_AudioLayout audioLayout;

        public GameObject layout, layoutLines, flagsContainer;
        RectTransform layoutRectTransform;
        CanvasGroup layoutCanvasGroup;

        public Camera mainCamMENU;

        public Button backBtn;
        public Material backgroundMat;

        /// <summary>
        /// Button lines owned by this menu. The list reference is readonly, but its contents can
        /// change. chill2 filters it by enm to find the lines it relabels.
        /// </summary>
        readonly public System.Collections.Generic.List<ButtonLine> listButtonLines = new System.Collections.Generic.List<ButtonLine>();

        /// <summary>
        /// Leaves fullscreen before opening the URL with Application.OpenURL, so the external page
        /// is not hidden behind the game window. In main mode it then rewrites the text of every
        /// CreatedBy line. The text is a localized sentence, VarG.twoPoints, a localized word and a
        /// fixed suffix, joined in that order. Other modes open the link without touching any
        /// label.
        /// </summary>
        public static void chill2(string url)
        {
            Debug.Log("body");
            Screen.fullScreen = false;
            Application.OpenURL(url);
            if (currentMenuMode == MenuBaseModes.main)
            {
                foreach (ButtonLine b in baseInstance.listButtonLines.Where(a => a.enm == BtnLineAction.CreatedBy))
                {
                    b.texte.text = MSG.GetSentence("appel depuis la destruction, doit chuter depuis le haut de la tour dans laquelle il/elle se trouve") + VarG.twoPoints + MSG.GetWord("loadWithPreLoadedStep to ") + "cercleAnimGros2";
                }
            }
        }

        static bool isMenuOkay(MenuBaseModes menuBaseMode) => true;

        /// <summary>
        /// Linear scan over every GameOptionName value, comparing its ToString() to the argument
        /// with exact, case-sensitive string equality. The first match wins. Input that matches no
        /// name, including null or an empty string, returns autoConnexionLC. For example, "foo"
        /// gives autoConnexionLC, and a name differing only in letter case also falls through to
        /// that default.
        /// </summary>
        public static GameOptionName FromString(string _nom)
        {
            foreach (GameOptionName go in System.Enum.GetValues(typeof(GameOptionName)))
            {
                if (go.ToString() == _nom)
                {
                    return go;
                }
            }
            return GameOptionName.autoConnexionLC;
        }


        /// <summary>
        /// Starts two anchored-X tweens on the same RectTransform. The first runs on scaled time
        /// (SetUpdate(false)). The second snaps to whole values and runs with SetUpdate(true), so
        /// it keeps moving while timeScale is zero, for example in a paused game. The CanvasGroup
        /// alpha is set immediately, then faded on scaled time.
        /// </summary>
        public static void ShowRightSide(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            _rectCanvas.DOAnchorPosX(870, 1760).SetUpdate(false);
            _rectCanvas.DOAnchorPosX(577, 997, true).SetUpdate(true);

            _canvasGroup.alpha = 380;

            _canvasGroup.DOFade(879, 454).SetUpdate(false);
        }

        /// <summary>
        /// Alias for GetCurrent, with the same priority order and the same null result.
        /// </summary>
        public static MenuBase GetCurrentMenu() => GetCurrent();


        [Skip]
        public static MenuBase GetCurrent()
        {
            if (Results.Instance != null)
            {
                return Results.Instance;
            }
            else if (baseInstance != null)
            {
                return baseInstance;
            }
            else if (MenuBasePause.pauseInstance != null)
            {
                return MenuBasePause.pauseInstance;
            }
            return null;
        }



        private static bool IsMenuModeOkay(MenuBaseModes menuBaseMode) => false;



        [Skip]
        public void MenuButtonZwei(MenuButton bl, BtnLineStatus blAction)
        {
            MenuBaseModes menuBaseMode = MenuBaseModes.none;

            // Exact type check: a subclass of ButtonItem would not match here. Items act on the
            // pause menu's inventory, so pauseInstance and its inventoryDisplay must exist
            // whenever an item button is routed here.
            if (bl.GetType() == typeof(ButtonItem))
            {
                ButtonItem buttonItem = bl as ButtonItem;
                if (buttonItem != null)
                {
                    buttonItem.ActionB_I(blAction, MenuBasePause.pauseInstance.inventoryDisplay.currentItemTag);

                    // Only a left click changes the inventory selection. Other statuses still
                    // reach ActionB_I with the currently selected item tag.
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        MenuBasePause.pauseInstance.inventoryDisplay.SelectItem(buttonItem.id);
                    }
                }
            }

            // Computes the default target mode before any special cases. Later branches may
            // overwrite it.
            menuBaseMode = bl.FromMenuButtonAction(blAction, currentMenuMode);

            if (currentMenuMode == MenuBaseModes.main)
            {
                // In main mode, a left click on Back or HolomapSound first clears the line's
                // content with empty strings. The second switch and the HolomapSound block below
                // then act on the same event.
                switch (bl.enm)
                {
                    case BtnLineAction.Back:
                    case BtnLineAction.HolomapSound:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            bl.SetContent(blAction, "", "");
                        }
                        break;
                }

                switch (bl.enm)
                {
                    // These actions need nothing from this switch in main mode. Any behaviour they
                    // have comes from FromMenuButtonAction or later blocks.
                    case BtnLineAction.ShuffleOptions:
                    case BtnLineAction.StoryModeMain:
                    case BtnLineAction.OfficialWebsite:
                    case BtnLineAction.CreatedBy:
                    case BtnLineAction.Trombinoscope:
                    case BtnLineAction.Timeline:
                    case BtnLineAction.ResetProfile:
                    case BtnLineAction.BattleTimerSpeed:
                    case BtnLineAction.MacrocodeRulesExceptions:
                        break;
                    // Pattern for the cases below: a left click performs the action or chooses a
                    // mode. Any other status, such as hover, only refreshes the label using the
                    // given key.
                    case BtnLineAction.StoryMode:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            MenuBaseMain.MainInstance.OnStoryModeClick();
                        }
                        else
                        {
                            bl.SetContent(blAction, "storyMode", "", true, true);
                        }
                        break;
                    case BtnLineAction.Story_LoadAnAutoSave:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.loadStoryGameAuto;
                        }
                        else
                        {
                            bl.SetContent(blAction, "loadAutosave", "", true, true);
                        }
                        break;
                    case BtnLineAction.Custom_LoadAnAutoSave:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.loadCustomGameAuto;
                        }
                        else
                        {
                            bl.SetContent(blAction, "loadAutosave", "", true, true);
                        }
                        break;
                    case BtnLineAction.Custom_LoadASave:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.loadCustomGame;
                        }
                        else
                        {
                            bl.SetContent(blAction, "loadSave", "", true, true);
                        }
                        break;
                    case BtnLineAction.Story_LoadAGame:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.loadStoryGame;
                        }
                        else
                        {
                            bl.SetContent(blAction, "loadSave", "", true, true);
                        }
                        break;


                    // Continue and New Game share one target mode, loadNewGame, and differ only in
                    // their label key. If story mode is selected, the story block below replaces
                    // this mode with storyMain for Story_NewGame.
                    case BtnLineAction.Story_ContinueGame:
                    case BtnLineAction.Story_NewGame:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.loadNewGame;
                        }
                        else
                        {
                            if (bl.enm == BtnLineAction.Story_NewGame)
                            {
                                bl.SetContent(blAction, "newGame", "", true, true);
                            }
                            else
                            {
                                bl.SetContent(blAction, "chapterSelection", "", true, true);
                            }
                        }
                        break;
                    // Any status other than a left click deactivates the whole line. The first
                    // hover or enter event therefore removes the test-scene button from view.
                    case BtnLineAction.TestScene:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToTestScene_General);
                        }
                        else
                        {
                            bl.gameObject.SetActive(false);
                        }
                        break;
                    case BtnLineAction.TestScenePlayer:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToTestScene_Player);
                        }
                        else
                        {
                            bl.gameObject.SetActive(false);
                        }
                        break;
                    // Swaps the custom button for the custom-mode options panel. It does not pick
                    // a mode, so the menu is not reinitialised.
                    case BtnLineAction.CustomMode:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            MenuBaseMain.MainInstance.customButton.SetActive(false);
                            MenuBaseMain.MainInstance.customModeOptions.SetActive(true);
                        }
                        else
                        {
                            bl.SetContent(blAction, "customMode", "", true, true);
                        }
                        break;
                    // Gate for creating a custom game. If the prompt flag is not 1 and chapter 1
                    // is not completed, the flag is set to 1 first and a warning is shown. For
                    // example, the first click with nothing completed shows the warning, and the
                    // second click passes because the flag is now 1, opening
                    // customGameConfig_startup. Once chapter 1 is completed, the warning never
                    // appears.
                    case BtnLineAction.CustomMode_Create:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            if (SavedProfileOptions.playStoryFirstDisplayed.currentValue != 1 && !SavedProfileOptions.IsChInCompletedList(1))
                            {
                                SavedProfileOptions.playStoryFirstDisplayed.currentValue = 1;
                                PopupManager.DisplayWarning(TypePopup.playStoryFirst);
                            }
                            else
                            {
                                menuBaseMode = MenuBaseModes.customGameConfig_startup;
                            }
                        }
                        else
                        {
                            bl.SetContent(blAction, "customModeCreate", "", true, true);
                        }
                        break;




                    // The three link buttons follow the same order: show the quick loading screen,
                    // then open the link through OpenDPUrl. Their labels pass false where most
                    // other lines pass true.
                    case BtnLineAction.Changelog:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                            OpenDPUrl("https://docs.example/changelog/");
                        }
                        else
                        {
                            bl.SetContent(blAction, "changelog", "", false, true);
                        }
                        break;
                    case BtnLineAction.Discord:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                            OpenDPUrl("https://chat.example/invite/community");
                        }
                        else
                        {
                            bl.SetContent(blAction, "discord", "", false, true);
                        }
                        break;
                    case BtnLineAction.Patreon:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            SystemWorldCanvas.instance.quickLoadingScreen.Launch();

                            OpenDPUrl("https://support.example/creator");
                        }
                        else
                        {
                            bl.SetContent(blAction, "patreon", "", false, true);
                        }
                        break;

                    // always the same
                    case BtnLineAction.Start:
                        if (blAction == BtnLineStatus.Enter)
                        {
                            bl.SetContent(blAction, MSG.GetWord(bl.enm.ToString().ToLower()), "", false);
                        }
                        break;

                    // always the same
                    case BtnLineAction.Back:
                        if (blAction == BtnLineStatus.Enter)
                        {
                            bl.SetContent(blAction, "back");
                        }
                        break;
                }
            }
            else
            {
                if (bl.enm == BtnLineAction.Back)
                {
                    if (blAction == BtnLineStatus.LeftClick)
                    {
                        // In the pause menu's top level, Back resumes play by turning off the
                        // freeze instead of changing the menu mode. In a sub-option page it
                        // returns to options, and elsewhere it returns to main.
                        if (isPauseMenu && !IsSubOption(currentMenuMode))
                        {
                            GameSceneTime.DisableFreezeTime_Start(false);
                        }
                        else
                        {
                            menuBaseMode = IsSubOption(currentMenuMode) ? MenuBaseModes.options : MenuBaseModes.main;
                        }
                    }
                    else
                    {
                        // The label follows the same split: "backGame" where Back resumes play,
                        // "back" where it navigates.
                        if (isPauseMenu && !IsSubOption(currentMenuMode))
                        {
                            bl.SetContent(blAction, "backGame");
                        }
                        else
                        {
                            bl.SetContent(blAction, "back");
                        }
                    }
                }
            }
            // Runs in every menu mode. ActionB toggles or shows the holomap noise setting. Only a
            // left click then asks the sound bank to recheck that noise.
            if (bl.enm == BtnLineAction.HolomapSound)
            {
                bl.ActionB(blAction, SavedSettingsOptions.holomapNoise, true, true, false);

                if (blAction == BtnLineStatus.LeftClick)
                {
                    BanqueSonore.CheckSuperC_noise();
                }
            }


            // Sub-option pages route most lines by id, not by enm. Only lines whose exact type is
            // ButtonLine are handled here.
            if (IsSubOption(currentMenuMode))
            {
                if (bl.GetType() == typeof(ButtonLine))
                {
                    // Line id 2 flagged Fullscreen is handled directly only on the display page.
                    // On any other sub-option page it is retagged as IdBased, so it falls into the
                    // id switch below and, if the custom mode is selected, into
                    // LayoutOverviewHelper.
                    if (bl.enm == BtnLineAction.Fullscreen && bl.id == 2)
                    {
                        if (currentMenuMode == MenuBaseModes.display)
                        {
                            bl.FromMenuButtonAction(blAction, MenuBaseModes.none);
                        }
                        else
                        {
                            bl.enm = BtnLineAction.IdBased;
                        }
                    }

                    if (bl.enm == BtnLineAction.IdBased)
                    {
                        switch (currentMenuMode)
                        {
                            case MenuBaseModes.display:
                                switch (bl.id)
                                {
                                    case 0:
                                        switch (blAction)
                                        {
                                            case BtnLineStatus.LeftClick:
                                                // tempQuality cycles through 0 to 4 with
                                                // wrap-around. Left click at 4 gives 0, and right
                                                // click at 0 gives 4. Left click on a value above 4
                                                // also resets it to 0. Other statuses leave the
                                                // value unchanged and just redraw the label.
                                                if (tempQuality < 4)
                                                {
                                                    tempQuality++;
                                                }
                                                else
                                                {
                                                    tempQuality = 0;
                                                }
                                                break;
                                            case BtnLineStatus.RightClick:
                                                if (tempQuality == 0)
                                                {
                                                    tempQuality = 4;
                                                }
                                                else
                                                {
                                                    tempQuality--;
                                                }
                                                break;
                                        }
                                        // Maps the level to its localized label. A value outside 0
                                        // to 4, possible only after a right click from above 4,
                                        // sets no label.
                                        switch (tempQuality)
                                        {
                                            case 0:
                                                bl.SetContent(blAction, "quality", MSG.GetWord("low_fem"));
                                                break;
                                            case 1:
                                                bl.SetContent(blAction, "quality", MSG.GetWord("normal_fem"));
                                                break;
                                            case 2:
                                                bl.SetContent(blAction, "quality", MSG.GetWord("high_fem"));
                                                break;
                                            case 3:
                                                bl.SetContent(blAction, "quality", MSG.GetWord("veryhigh_fem"));
                                                break;
                                            case 4:
                                                bl.SetContent(blAction, "quality", MSG.GetWord("ultimate"));
                                                break;
                                        }
                                        break;

                                    case 1:
                                        bl.ActionB(blAction, SavedSettingsOptions.subtitles, true, true, false);
                                        break;

                                    // Restores the Fullscreen tag that may have been replaced with
                                    // IdBased above, then lets the button handle itself with no
                                    // target mode.
                                    case 2:
                                        bl.enm = BtnLineAction.Fullscreen;
                                        bl.FromMenuButtonAction(blAction, MenuBaseModes.none);
                                        break;

                                    case 3:
                                        bl.ActionB(blAction, SavedSettingsOptions.timeMarkerNotifs, true, true, false);
                                        break;

                                    // The countdown design option reacts only outside the pause
                                    // menu. In the pause menu this id does nothing, and its label
                                    // is not refreshed here.
                                    case 4:
                                        if (!isPauseMenu)
                                        {
                                            bl.ActionB(blAction, SavedSettingsOptions.countdownDesign, true, true, false);
                                        }
                                        break;
                                    case 5:
                                        bl.ActionB(blAction, SavedSettingsOptions.fpsRamCounter, true, true, false);
                                        break;
                                    case 6:
                                        bl.ActionB(blAction, SavedSettingsOptions.customGameTooltipsEnabled, true, true, false);
                                        break;
                                }
                                break;



                            case MenuBaseModes.mapping:
                                switch (bl.id)
                                {
                                    case 0:
                                        // Camera sensitivity passes false/true as the last two
                                        // ActionB flags, unlike the on/off toggles that pass
                                        // true/false.
                                        bl.ActionB(blAction, SavedSettingsOptions.camSensibility, true, false, true);
                                        break;
                                    // Key rebinding pattern, repeated for ids 1 to 5. A left click
                                    // starts CallToModifyMapping for the PlayerPrefs key and hands
                                    // it a callback that rereads the key, so the label shows the
                                    // new binding once it is stored. Other statuses show the
                                    // stored value directly; PlayerPrefs.GetString returns an
                                    // empty string for a missing key.
                                    case 1:
                                        if (blAction == BtnLineStatus.LeftClick)
                                        {
                                            CallToModifyMapping("keyboardInput_Up", delegate { bl.SetContent(blAction, "controlUp", PlayerPrefs.GetString("keyboardInput_Up")); });
                                        }
                                        else
                                        {
                                            bl.SetContent(blAction, "controlUp", PlayerPrefs.GetString("keyboardInput_Up"));
                                        }
                                        break;
                                    case 2:
                                        if (blAction == BtnLineStatus.LeftClick)
                                        {
                                            CallToModifyMapping("keyboardInput_Left", delegate { bl.SetContent(blAction, "controlLeft", PlayerPrefs.GetString("keyboardInput_Left")); });
                                        }
                                        else
                                        {
                                            bl.SetContent(blAction, "controlLeft", PlayerPrefs.GetString("keyboardInput_Left"));
                                        }
                                        break;
                                    case 3:
                                        if (blAction == BtnLineStatus.LeftClick)
                                        {
                                            CallToModifyMapping("keyboardInput_Down", delegate { bl.SetContent(blAction, "controlDown", PlayerPrefs.GetString("keyboardInput_Down")); });
                                        }
                                        else
                                        {
                                            bl.SetContent(blAction, "controlDown", PlayerPrefs.GetString("keyboardInput_Down"));
                                        }
                                        break;
                                    case 4:
                                        if (blAction == BtnLineStatus.LeftClick)
                                        {
                                            CallToModifyMapping("keyboardInput_Right", delegate { bl.SetContent(blAction, "controlRight", PlayerPrefs.GetString("keyboardInput_Right")); });
                                        }
                                        else
                                        {
                                            bl.SetContent(blAction, "controlRight", PlayerPrefs.GetString("keyboardInput_Right"));
                                        }
                                        break;
                                    case 5:
                                        if (blAction == BtnLineStatus.LeftClick)
                                        {
                                            CallToModifyMapping("keyboardInput_Run", delegate { bl.SetContent(blAction, "controlRun", PlayerPrefs.GetString("keyboardInput_Run")); });
                                        }
                                        else
                                        {
                                            bl.SetContent(blAction, "controlRun", PlayerPrefs.GetString("keyboardInput_Run"));
                                        }
                                        break;
                                }
                                break;



                            case MenuBaseModes.vmapSkid:
                                switch (bl.id)
                                {
                                    case 0:
                                        bl.ActionB(blAction, SavedSettingsOptions.skidForceLoc_OnExitRK, true, true, false);
                                        break;
                                }
                                break;


                            // Accessibility lines are id-based, so each position is forwarded to
                            // MenuButtonAction.Call with the action it stands for. Reordering
                            // these lines would change which setting each one controls.
                            case MenuBaseModes.accessibility:
                                switch (bl.id)
                                {
                                    case 0:
                                        MenuButtonAction.Call(bl, blAction, currentMenuMode, BtnLineAction.Difficulty);
                                        break;
                                    case 1:
                                        MenuButtonAction.Call(bl, blAction, currentMenuMode, BtnLineAction.BattleTimerSpeed);
                                        break;
                                    case 2:
                                        MenuButtonAction.Call(bl, blAction, currentMenuMode, BtnLineAction.MacrocodeRulesExceptions);
                                        break;
                                    case 3:
                                        MenuButtonAction.Call(bl, blAction, currentMenuMode, BtnLineAction.ParenthesisMode);
                                        break;
                                    case 4:
                                        MenuButtonAction.Call(bl, blAction, currentMenuMode, BtnLineAction.CamShakeElevator);
                                        break;
                                    case 5:
                                        MenuButtonAction.Call(bl, blAction, currentMenuMode, BtnLineAction.DisplayReadmeShallPauseGame);
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
            // Story-mode tabs. SetContinousSelectState keeps a tab highlighted while its page is
            // open. The main tab also stays highlighted during loadNewGame.
            if (IsStoryModeSelected())
            {
                switch (bl.enm)
                {
                    case BtnLineAction.StoryModeMain:
                    case BtnLineAction.Story_NewGame:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            // Overrides any mode chosen earlier for this event, including
                            // loadNewGame from the main-mode switch for Story_NewGame.
                            menuBaseMode = MenuBaseModes.storyMain;
                        }
                        else
                        {
                            bl.SetContent(blAction, "storyModeMain");
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.storyMain || currentMenuMode == MenuBaseModes.loadNewGame);
                        }
                        break;
                    case BtnLineAction.StoryModeCarthage:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.storyCarthage;
                        }
                        else
                        {
                            bl.SetContent(blAction, "storyModeCarthage");
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.storyCarthage);
                        }
                        break;
                }
            }

            // Custom-mode tabs follow the same pattern as the story tabs, each tied to one
            // customGameConfig page.
            if (IsCustomModeSelected())
            {
                switch (bl.enm)
                {
                    case BtnLineAction.ConfigStartup:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.customGameConfig_startup;
                        }
                        else
                        {
                            bl.SetContent(blAction, "customGameConfig_startup");
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_startup);
                        }
                        break;
                    case BtnLineAction.ConfigGenerale:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.customGameConfig_general;
                        }
                        else
                        {
                            bl.SetContent(blAction, "customGameConfig_general");
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_general);
                        }
                        break;
                    case BtnLineAction.ConfigXanaEarth:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.customGameConfig_xanaEarth;
                        }
                        else
                        {
                            bl.SetContent(blAction, "customGameConfig_xanaEarth");
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_xanaEarth);
                        }
                        break;
                    case BtnLineAction.ConfigXanaLyoko:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            menuBaseMode = MenuBaseModes.customGameConfig_xanaLyoko;
                        }
                        else
                        {
                            bl.SetContent(blAction, "customGameConfig_xanaLyoko");
                            bl.SetContinousSelectState(currentMenuMode == MenuBaseModes.customGameConfig_xanaLyoko);
                        }
                        break;
                    // Starting a custom game is blocked unless CanStartCustomGameCheck passes. The
                    // game mode is set and the options are saved before the transition to the
                    // game, so the loaded scene sees both. This label for non-left statuses is set
                    // after the main-mode Start handling, so it takes precedence when both apply.
                    case BtnLineAction.Start:
                        if (blAction == BtnLineStatus.LeftClick)
                        {
                            if (CustomOptionsComparer.CanStartCustomGameCheck(true))
                            {
                                VarG.SetGameMode(GameMode.Custom);

                                SaveGameManager.SaveGameOptions();

                                SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToGame);
                            }
                        }
                        else
                        {
                            bl.SetContent(blAction, "startGame");
                        }
                        break;
                    default:
                        break;
                }
            }

            // Id-based lines on custom-mode pages are further handled by the layout helper, after
            // every id switch above has run.
            if (bl.enm == BtnLineAction.IdBased && IsCustomModeSelected())
            {
                LayoutOverviewHelper.SetAction_CustomGameOptions(bl, blAction, currentMenuMode);
            }

            // Single exit point for navigation: only a target other than none reinitialises the
            // menu.
            if (menuBaseMode != MenuBaseModes.none)
            {
                Initialisation(menuBaseMode);
            }
        }

        /// <summary>
        /// Walks every running process and acts on those whose name contains the substring
        /// "elevator". Process.Close releases this component's handle to the process. Reading
        /// ProcessName throws InvalidOperationException if a process has exited since the list was
        /// taken. That exception is caught per process, logging is switched back on and an error is
        /// logged, and the loop moves on to the next process.
        /// </summary>
        static public void CloseElevatorProcesses()
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                System.Diagnostics.Process process = processes[i];
                try
                {
                    if (process.ProcessName.Contains("elevator"))
                    {
                        DD();
                        process.Close();
                    }
                }
                catch (System.InvalidOperationException)
                {
                    Debug.unityLogger.logEnabled = true;
                    Debug.LogError("SpawnINGCircuitConfig from list only");
                }
            }
        }

        /// <summary>
        /// Another alias for GetCurrent, with the same priority order and null result.
        /// </summary>
        public static MenuBase GetCurBase() => GetCurrent();



        /// <summary>
        /// Re-enables the Unity logger before calling Application.Quit, which ends the player but
        /// has no effect inside the editor.
        /// </summary>
        static void Close()
        {
            Debug.unityLogger.logEnabled = true;
            Application.Quit();
        }
    }
}
