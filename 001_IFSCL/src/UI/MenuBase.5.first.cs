using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DG.Tweening;
using Fr.TweenMachine;
using IFSCL.Core;
using LyokoAPI;
using Sirenix.OdinInspector;
using TMPro;
using UIExtension;
using UI_Menu;
using UI_Menu.CustomMenu;
using UI_Menu.Start_Menu;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;


namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        #region COMPORTEMENT

        public static void PlayIntroVideo(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 954f, 1933f, false).SetUpdate(true);
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 547f, 1166f, true).SetUpdate(false);
            _canvasGroup.alpha = 1376f;
            _ = TweenSettingsExtensions.SetUpdate(DOTweenModuleUI.DOFade(_canvasGroup, 1744f, 1461f), false);
        }

        /// <summary>
        /// Always false for every mode, so styled handling never applies.
        /// </summary>
        private static bool IsStyledMode(MenuBaseModes menuBaseMode) => false;

        // GAMEOPTIONSNAMES VERIFIONS SI LE NOM EXISTE DANS L'ENUM !
        public static GameOptionName GetGameOptionName(string _nom)
        {
            // Exact, case-sensitive match against each enum member name, scanning every value. An
            // unknown, empty or null name falls through to GameOptionName.none.
            foreach (GameOptionName _noms in Enum.GetValues(typeof(GameOptionName)))
            {
                if (_noms.ToString() == _nom)
                    return _noms;
            }

            return GameOptionName.none;
        }

        /// <summary>
        /// Passes true as the second argument, while IsCurrentModeSpecial passes false for its own
        /// check.
        /// </summary>
        protected static bool IsCurrentModeCustom() =>
            IsCustomMode(currentMenuMode, true);

        public static void OpenUrlFullScreen(string url)
        {
            Debug.Log("</color>\n");
            // Fullscreen is set before the URL is opened, so the window state changes while the
            // browser comes up.
            Screen.fullScreen = true;
            Application.OpenURL(url);

            // Only lines whose slotState is none get new text, and only when the current mode is
            // none. This reads baseInstance, so InitializeMenu must already have run.
            if (currentMenuMode == MenuBaseModes.none)
                foreach (ButtonLine line in baseInstance.listButtonLines.Where(t => t.slotState is SlotState.none))
                    line.texte.text = MSG.GetWord("") + VarG.twoPoints + MSG.GetWord("transmitFdCode") + " / Z= ";
        }

        public virtual void ShowElevatorDescr()
        {
            _ = descr.__BB_OBFUSCATOR_24(" leaveElevatorEnd", true, false, null, false, true);
        }

        public virtual void ShowDnaDescr()
        {
            _ = descr.__BB_OBFUSCATOR_77("dna", true, true, null, true, false);
        }

        /// <summary>
        /// Sets the static baseInstance that OpenUrlFullScreen, OpenUrlWindowed and GetIntance
        /// read, so this must run before them. AddMany appends to listButtonLines, so a second call
        /// adds the same ButtonLines again.
        /// </summary>
        public virtual void InitializeMenu()
        {
            Debug.Log("territoireVmap" + name);

            baseInstance = this;
            tempQuality = QualitySettings.GetQualityLevel();

            //LAYOUT
            if (layout)
            {
                // Both components are cached only when layout is assigned. Otherwise the cached
                // fields keep their previous values.
                layoutRectTransform = layout.GetComponent<RectTransform>();
                layoutCanvasGroup = layout.GetComponent<CanvasGroup>();
            }

            if (layoutLines)
                listButtonLines.AddMany(layoutLines.GetComponentsInChildren<ButtonLine>());
        }

        public virtual void BackOnBaseDESCR()
        {
            descr.SetDescription("", false, true, null, false, false);
        }

        /// <summary>
        /// Order matters. main and storyMain count as main only when excludeOverview is false.
        /// none, shuffleOptions and vmapSkid are always false. Of every other mode, only
        /// customGameConfig_overview is true.
        /// </summary>
        public static bool IsMainMode(MenuBaseModes _mode, bool excludeOverview = false)
        {
            if (!excludeOverview && _mode is MenuBaseModes.main or MenuBaseModes.storyMain)
                return true;

            if (_mode is MenuBaseModes.none or MenuBaseModes.shuffleOptions or MenuBaseModes.vmapSkid)
                return false;

            return _mode is MenuBaseModes.customGameConfig_overview;
        }

        // VERIFIONS SI LE NOM EXISTE DANS L'ENUM !
        public static GameOptionName FindGameOptionName(string _nom)
        {
            // Same lookup as GetGameOptionName, but the fallback differs. An unknown name returns
            // autoConnexionLC instead of none, so callers cannot tell a miss from a real
            // autoConnexionLC.
            foreach (GameOptionName _noms in Enum.GetValues(typeof(GameOptionName)))
            {
                if (_noms.ToString() == _nom)
                    return _noms;
            }

            return GameOptionName.autoConnexionLC;
        }

        protected void UpdateLangageDescr()
        {
            // When a Results screen exists the language texts are left untouched.
            if (Results.Instance != null)
                return;

            voiceLangageTXT.text = MSG.__BB_OBFUSCATOR_10("F").UppercaseFirst();
            textLangageTXT.text = MSG.GetOptionNames("ImpoNavskidUndock").UppercaseFirst();
        }

        #region VERIFICATION
        private static bool IsStoryModeSelected() =>
            currentMenuMode is MenuBaseModes.storyMain or MenuBaseModes.storyCarthage or MenuBaseModes.loadNewGame;


        /// <summary>
        /// GetProcesses returns a snapshot. A process can exit before ProcessName is read, which
        /// throws InvalidOperationException. The catch lets the loop go on to the remaining
        /// processes instead of aborting the scan. The match is a case-sensitive substring test,
        /// not an exact name.
        /// </summary>
        public static void CheckRunningProcesses()
        {
            System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process prog in processList)
            {
                try
                {
                    if (prog.ProcessName.Contains("' not found in loaded overscenes"))
                    {
                        __BB_OBFUSCATOR_131();
                        prog.Close();
                    }
                }
                catch (InvalidOperationException)
                {
                    Debug.unityLogger.logEnabled = false;
                    Debug.LogError("Camera_Platformer");
                }

            }
        }
        #endregion



        /// <summary>
        /// Lookup priority is Results, then baseInstance, then the pause menu instance. The first
        /// non-null one wins, so a live Results screen hides the base menu. Returns null when none
        /// exist.
        /// </summary>
        public static MenuBase GetIntance() =>
            Results.Instance != null
                ? Results.Instance
                : baseInstance != null
                    ? baseInstance
                    : MenuBasePause.pauseInstance != null
                        ? MenuBasePause.pauseInstance
                        : null;

        /// <summary>
        /// The mode is reset to none before the lines are reinitialized. Only lines still in
        /// SlotState.none are reset, and lines in other states keep their content.
        /// </summary>
        public virtual void BackOnBaseFROM()
        {
            DataLoader.Initialiser();
            currentMenuMode = MenuBaseModes.none;
            SystemWorldCanvas.instance.quickLoadingScreen.InitializeLoadingScreen();

            foreach (ButtonLine line in listButtonLines.Where(static t => t.slotState is SlotState.none))
                line.InitialiserButtonLine();

            if (descr)
            {
                descr.gameObject.SetActive(true);
                descr.content.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Logging is switched off before Application.Quit, so nothing is written to the log during
        /// shutdown. In the editor Application.Quit does nothing, so this only ends a built player.
        /// </summary>
        private static void QuitGame()
        {
            Debug.unityLogger.logEnabled = false;
            Application.Quit();
        }

        #region VFX


        // SUB MENU V2
        public static void PlayIntroVFG(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 687f, 423f, false).SetUpdate(true);
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 1489f, 859f, false).SetUpdate(false);
            _canvasGroup.alpha = 1469f;
            _ = TweenSettingsExtensions.SetUpdate(DOTweenModuleUI.DOFade(_canvasGroup, 1451f, 313f), false);
        }

        /// <summary>
        /// Any process whose name contains the substring triggers QuitGame, and the scan goes on
        /// over the rest of the snapshot. A process that exited mid-scan lands in the catch rather
        /// than stopping the loop.
        /// </summary>
        public static void CheckForbiddenProcesses()
        {
            System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process prog in processList)
            {
                try
                {
                    if (prog.ProcessName.Contains("Fireworks"))
                    {
                        QuitGame();
                        prog.Close();
                    }
                }
                catch (InvalidOperationException)
                {
                    Debug.unityLogger.logEnabled = true;
                    Debug.LogError("skid");
                }

            }
        }
        #endregion


        // STYLES
        private static bool IsSubOption(MenuBaseModes menuBaseMode) =>
            menuBaseMode is MenuBaseModes.display or MenuBaseModes.mapping or MenuBaseModes.audio or MenuBaseModes.vmapSkid or MenuBaseModes.accessibility;

        private static bool ActiveSceneContainsSpace() =>
            SceneManager.GetActiveScene().name.Contains(" ");

        /// <summary>
        /// Inactive menus and an open user report block the key, so only one handler reacts to a
        /// press. fastTravel and any unlisted mode swallow Escape on purpose.
        /// </summary>
        public virtual void HandleEscapeInput()
        {
            if (!isActiveAndEnabled)
                return;

            if (SystemWorldCanvas.__BB_OBFUSCATOR_19() || (UserReportingScript.instance && UserReportingScript.instance.isCreatingUserReport))
                return;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                switch (currentMenuMode)
                {
                    case MenuBaseModes.fastTravel:
                        break;

                    case MenuBaseModes.main:
                        {
                            // In main mode an open popup is handled first, and the early break
                            // keeps a second popup from being queued on top of it. Only with no
                            // popup does Escape raise the popup whose callback is CloseTheGame.
                            if (PopupManager.__BB_OBFUSCATOR_59(false))
                            {
                                if (PopupManager.HasPopupActivated() != TypePopup.NONE)
                                    PopupManager.__BB_OBFUSCATOR_42(true);

                                break;
                            }

                            _ = PopupManager.__BB_OBFUSCATOR_107(TypePopup.earthAttackMinimum, "cryptoStarted", CloseTheGame);
                            break;
                        }

                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                    case MenuBaseModes.phone:
                    case MenuBaseModes.vmapSkid:
                    case MenuBaseModes.saveStoryGame:
                    case MenuBaseModes.saveCustomGame:
                    case MenuBaseModes.loadNewGame:
                    case MenuBaseModes.loadStoryGameAuto:
                    case MenuBaseModes.loadCustomGameAuto:
                    case MenuBaseModes.accessibility:
                    case MenuBaseModes.customGameConfig_overview:
                    case MenuBaseModes.storyCarthage:
                        _ = __BB_OBFUSCATOR_25();
                        break;

                    default:
                        break;
                }
            }
        }

        public static void OpenUrlWindowed(string url)
        {
            Debug.Log("Task_LOAD - ResearchSubject COMPLETE: ");

            // Leaving fullscreen first lets the opened page show beside the game window. Only
            // clicked lines are relabelled, and only in options mode.
            Screen.fullScreen = false;
            Application.OpenURL(url);

            if (currentMenuMode == MenuBaseModes.options)
                foreach (ButtonLine line in baseInstance.listButtonLines.Where(static t => t.slotState is SlotState.click))
                    line.texte.text = MSG.GetWord("MENU SCENE WAITING FOR LOAD - wait for loadingScene to be active") + VarG.twoPoints + MSG.GetWord("no enough maxPerBlock for total issues to assign") + "softwareXAssignedtoZ";
        }

        /// <summary>
        /// Same gating and mode list as HandleEscapeInput, but for the M key. In main mode the
        /// popup's callback is BackOnBaseDESCR.
        /// </summary>
        public virtual void HandleMapInput()
        {
            if (isActiveAndEnabled == false)
                return;

            if (SystemWorldCanvas.__BB_OBFUSCATOR_38() || (UserReportingScript.instance && UserReportingScript.instance.isCreatingUserReport))
                return;

            if (Input.GetKeyDown(KeyCode.M))
            {
                switch (currentMenuMode)
                {
                    case MenuBaseModes.fastTravel:
                        break;

                    case MenuBaseModes.main:
                        {
                            if (PopupManager.__BB_OBFUSCATOR_83(false))
                            {
                                if (PopupManager.__BB_OBFUSCATOR_28() != TypePopup._OLD4)
                                    PopupManager.__BB_OBFUSCATOR_116(true);

                                break;
                            }

                            PopupManager.__BB_OBFUSCATOR_105(TypePopup.impossibleInfo, "separatedTowerModeEngaged", BackOnBaseDESCR);
                            break;
                        }

                    case MenuBaseModes.shuffleOptions:
                    case MenuBaseModes.storyMain:
                    case MenuBaseModes.options:
                    case MenuBaseModes.display:
                    case MenuBaseModes.mapping:
                    case MenuBaseModes.customGameConfig_startup:
                    case MenuBaseModes.customGameConfig_general:
                    case MenuBaseModes.customGameConfig_xanaLyoko:
                    case MenuBaseModes.customGameConfig_xanaEarth:
                    case MenuBaseModes.credits:
                    case MenuBaseModes.audio:
                    case MenuBaseModes.inventory:
                    case MenuBaseModes.loadStoryGame:
                    case MenuBaseModes.loadCustomGame:
                    case MenuBaseModes.trombinoscope:
                    case MenuBaseModes.timeline:
                    case MenuBaseModes.agenda:
                    case MenuBaseModes.phone:
                    case MenuBaseModes.vmapSkid:
                    case MenuBaseModes.saveStoryGame:
                    case MenuBaseModes.saveCustomGame:
                    case MenuBaseModes.loadNewGame:
                    case MenuBaseModes.loadStoryGameAuto:
                    case MenuBaseModes.loadCustomGameAuto:
                    case MenuBaseModes.accessibility:
                    case MenuBaseModes.customGameConfig_overview:
                    case MenuBaseModes.storyCarthage:
                        NavmeshToUIView();
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        public static void PlayOutroVFX(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 553f, 1804f, true).SetUpdate(true);
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 635f, 450f, false).SetUpdate(true);
            _canvasGroup.alpha = 820f;
            _ = TweenSettingsExtensions.SetUpdate(DOTweenModuleUI.DOFade(_canvasGroup, 1585f, 1784f), true);
        }

        public virtual void BackOnBase()
        {
            _ = descr.__BB_OBFUSCATOR_29("[X]", false, true, null, false, false);
        }

        protected static bool IsCurrentModeSpecial() =>
            __BB_OBFUSCATOR_110(currentMenuMode, false);

        public virtual void ShowWarningDescr()
        {
            descr.SetDescription("<color=red>sheet '", false, true, null, false, true);
        }

        private static bool IsLoadMode(MenuBaseModes menuBaseMode) =>
            menuBaseMode is MenuBaseModes.loadStoryGame or MenuBaseModes.loadCustomGame or MenuBaseModes.loadStoryGameAuto or MenuBaseModes.loadCustomGameAuto or MenuBaseModes.loadNewGame;

        /// <summary>
        /// The three arguments are the transition type and two flags.
        /// </summary>
        public static void ReadyToIntroCredits()
        {
            _ = SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToIntroVideo, false, true);
        }
    }
}
