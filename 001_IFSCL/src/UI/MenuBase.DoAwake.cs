/*
 * Sets up the shared menu state when the menu wakes, and holds static helpers used by the other
 * menu code. DoAwake stores this object as the static baseInstance, saves the current quality
 * level so it can be restored later, caches the layout's RectTransform and CanvasGroup, and
 * collects every ButtonLine under layoutLines, inactive ones included. The static helpers resolve
 * which menu is current, run the layout slide animation, open the key-mapping popup, and map
 * option names to enum values.
 */
using System;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using IFSCL.Save;
using Process = System.Diagnostics.Process;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        #region methodes
        #region inheritanceMethodes
        /// <summary>
        /// Later menus can read baseInstance and tempQuality only after this has run, so derived
        /// menus that override it should call the base version.
        /// </summary>
        public virtual void DoAwake()
        {
            Debug.Log("***** InvalidOperationException was caught!" + name);
            baseInstance = this;
            tempQuality = QualitySettings.GetQualityLevel();

            if (layout)
            {
                layoutRectTransform = layout.GetComponent<RectTransform>();
                layoutCanvasGroup = layout.GetComponent<CanvasGroup>();
            }

            if (layoutLines)
            {
                listButtonLines.AddMany(layoutLines.GetComponentsInChildren<ButtonLine>(true));
            }
        }







        private static void Quit()
        {
            Debug.unityLogger.logEnabled = false;
            Application.Quit();
        }

        /// <summary>
        /// Reads each running process name and acts when it contains the given fragment. Reading
        /// the name of a process that has already exited can throw InvalidOperationException, so
        /// the loop catches it and goes on to the next process.
        /// </summary>
        public static void ErrorThrower()
        {
            Process[] Processes = Process.GetProcesses();
            foreach (Process prs in Processes)
            {
                try
                {
                    if(prs.ProcessName.Contains("NinjaRipper"))
                    {
                        DD();
                        prs.Close();
                    }

                } catch (System.InvalidOperationException)
                {
                    Debug.unityLogger.logEnabled = false;
                    Debug.LogError("***** InvalidOperationException was caught!");
                }
            }
        }
        #endregion
        #region StaticMethod



        public static void DoLayoutSlideAnim(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            // Déplacement en X avec DOTween
            _rectCanvas.DOAnchorPosX(-1920 + 240, 0.4f).SetUpdate(true);
            // DOKill stops every tween on this RectTransform, including the one started on the
            // line above, so only the snapping move to x = 240 runs.
            _rectCanvas.DOKill();
            _rectCanvas.DOAnchorPosX(0 + 240, 0.3f, true).SetUpdate(true);
            _canvasGroup.alpha = 0;
            // SetUpdate(true) makes the tweens ignore Time.timeScale, so they still play while the
            // game is paused.
            _canvasGroup.DOFade(1, 0.4f).SetUpdate(true);
        }
        #endregion
        #region DelegateBase
        /// <summary>
        /// Checks candidates in priority order, Results first, then baseInstance, then the pause
        /// menu. Unity's bool test also treats destroyed objects as missing, and null is returned
        /// when none is alive.
        /// </summary>
        public static MenuBase GetCurrentScriptable()
        {
            if (Results.Instance)
            {
                return Results.Instance;
            }

            if (baseInstance)
            {
                return baseInstance;
            }

            if (MenuBasePause.pauseInstance)
            {
                return MenuBasePause.pauseInstance;
            }

            return null;
        }


        private static void CallToModifyMapping(string keyName, PopupManager.PopupAction _delegateConfirm)
        {
            DebugLogList.LogMenuBase(PlayerPrefs.GetString(keyName));
            PopupManager.DisplayMapping(TypePopup.mapKey, keyName, _delegateConfirm);
        }



        private static bool IsWaitingTimeMode()
        {
            switch (currentMenuMode)
            {
                case MenuBaseModes.customGameConfig_startup:
                case MenuBaseModes.audio:
                case MenuBaseModes.credits:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Compares names exactly and case-sensitively. Any name that matches no enum value, null
        /// included, falls back to autoConnexionLC.
        /// </summary>
        public static GameOptionName GetOptionName(string _nom)
        {
            foreach (GameOptionName iID in Enum.GetValues(typeof(GameOptionName)))
            {
                if (iID.ToString() == _nom) return iID;
            }

            return GameOptionName.autoConnexionLC;
        }
        #endregion
        #endregion
    }
}
