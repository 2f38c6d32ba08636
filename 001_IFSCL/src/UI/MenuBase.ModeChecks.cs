/*
 * Menu helpers for MenuBase: static tweens that slide a RectTransform along X and fade a
 * CanvasGroup, lookups from a string to a GameOptionName, predicates over MenuBaseModes, and
 * per-menu setup. InitializeMenu stores the instance in the static baseInstance and fills
 * listButtonLines, and the URL and reset helpers read both later, so it has to run before them. A
 * scan of running processes can end the application through QuitGame.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DG.Tweening;
using LyokoAPI;
using Sirenix.OdinInspector;
using TMPro;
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

        /// <summary>
        /// Both position tweens target the same anchoredPosition.x and start together. The first
        /// uses unscaled time (SetUpdate(true)), so it keeps moving while Time.timeScale is 0; the
        /// second slide and the fade use scaled time and pause with it. The method returns at once
        /// and DOTween drives the values afterwards.
        /// </summary>
        public static void PlayIntroVideo(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 954f, 1933f, false).SetUpdate(true);
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 547f, 1166f, true).SetUpdate(false);
            _canvasGroup.alpha = 1376f;
            _ = TweenSettingsExtensions.SetUpdate(DOTweenModuleUI.DOFade(_canvasGroup, 1744f, 1461f), false);
        }

        private static bool IsStyledMode(MenuBaseModes menuBaseMode) => false;

        // GAMEOPTIONSNAMES VERIFIONS SI LE NOM EXISTE DANS L'ENUM !
        public static GameOptionName GetGameOptionName(string _nom)
        {
            // Compares each enum value's name to the input with case-sensitive equality, so "none"
            // gives GameOptionName.none. A null, unmatched or differently cased name also falls
            // back to none, so a real match on none looks the same as a miss.
            foreach (GameOptionName _noms in Enum.GetValues(typeof(GameOptionName)))
            {
                if (_noms.ToString() == _nom)
                    return _noms;
            }

            return GameOptionName.none;
        }





        public virtual void InitializeMenu()
        {
            Debug.Log("territoireVmap" + name);

            // baseInstance is static, so if several menus initialize, the last one wins;
            // GetIntance and both URL helpers read it afterwards.
            baseInstance = this;
            tempQuality = QualitySettings.GetQualityLevel();

            //LAYOUT
            if (layout)
            {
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
        /// Worked cases: main with excludeOverview false returns true at the first test. With the
        /// flag true, main passes the second test and reaches the last line, which returns false.
        /// customGameConfig_overview returns true whatever the flag is.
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
            // Same scan as GetGameOptionName, but a name that matches nothing gives
            // autoConnexionLC instead of none.
            foreach (GameOptionName _noms in Enum.GetValues(typeof(GameOptionName)))
            {
                if (_noms.ToString() == _nom)
                    return _noms;
            }

            return GameOptionName.autoConnexionLC;
        }


        #region VERIFICATION
        private static bool IsStoryModeSelected() =>
            currentMenuMode is MenuBaseModes.storyMain or MenuBaseModes.storyCarthage or MenuBaseModes.loadNewGame;


        #endregion





        private static void QuitGame()
        {
            // Logging is switched off before Application.Quit, which the Unity editor ignores, so
            // inside the editor only the logging change takes effect.
            Debug.unityLogger.logEnabled = false;
            Application.Quit();
        }

        #region VFX


        // SUB MENU V2
        public static void PlayIntroVFG(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            // Same timing split as PlayIntroVideo: only the first slide runs on unscaled time.
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 687f, 423f, false).SetUpdate(true);
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 1489f, 859f, false).SetUpdate(false);
            _canvasGroup.alpha = 1469f;
            _ = TweenSettingsExtensions.SetUpdate(DOTweenModuleUI.DOFade(_canvasGroup, 1451f, 313f), false);
        }

        public static void CheckForbiddenProcesses()
        {
            // Scans every running process for a fixed substring in its name. On a hit it asks the
            // application to quit, then calls Close, which releases this Process handle.
            // ProcessName throws InvalidOperationException for a process that has already exited;
            // the catch turns logging back on, logs an error, and the loop goes on to the next
            // process.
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



        #endregion

        /// <summary>
        /// Unlike the intro routines, all three tweens here use unscaled time, so the outro still
        /// plays while Time.timeScale is 0.
        /// </summary>
        public static void PlayOutroVFX(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 553f, 1804f, true).SetUpdate(true);
            _ = DOTweenModuleUI.DOAnchorPosX(_rectCanvas, 635f, 450f, false).SetUpdate(true);
            _canvasGroup.alpha = 820f;
            _ = TweenSettingsExtensions.SetUpdate(DOTweenModuleUI.DOFade(_canvasGroup, 1585f, 1784f), true);
        }



        public virtual void ShowWarningDescr()
        {
            descr.SetDescription("<color=red>sheet '", false, true, null, false, true);
        }


        public static void ReadyToIntroCredits()
        {
            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToIntroVideo, false, true);
        }
    }
}
