/*
 * Sets up and drives the menu screen's shared state: static fields record whether this is the
 * pause menu and which mode is showing. Start loads data, resets the mode to none and prepares
 * button lines and the description panel. IFSCLQuitAttempt handles a back request as a chain of
 * early exits: popups are dealt with first, then sub-options return to options and custom modes to
 * main, and only then do the pause menu or main menu take over. Helpers set the subtitle from the
 * mode, play a short slide-in, and map option names to enum values.
 */
using System;
using System.Linq;
using DG.Tweening;
using IFSCL.Save;
using TMPro;
using Translations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {
        #region VAR
        /// <summary>
        /// Static, so every MenuBase instance shares it; it decides how a back request ends and
        /// whether the back sound plays.
        /// </summary>
        public static bool isPauseMenu = false;

        static readonly BtnLineAction[] optionLines = new BtnLineAction[]
        {
            BtnLineAction.Audio,
            BtnLineAction.Mapping,
            BtnLineAction.Display,
            BtnLineAction.Accessibility,
            BtnLineAction.VmapSkid,
            BtnLineAction.ScreenFolder,
            BtnLineAction.DataSecurity,
            BtnLineAction.ResetProfile,
            BtnLineAction.ResetOptions
        };

        /// <summary>
        /// Shared current mode; Start resets it to none, and SetUnderTitle and IFSCLQuitAttempt
        /// branch on it.
        /// </summary>
        public static MenuBaseModes currentMenuMode = MenuBaseModes.none;
        static readonly bool hasRawImageFade = true;
        public static int tempQuality = 1;
        #endregion VAR
        #region INIT

        public virtual void Start()
        {
            DataLoader.Initialiser();
            currentMenuMode = MenuBaseModes.none;
            SystemWorldCanvas.instance.quickLoadingScreen.Initialisation();

            // Null entries in listButtonLines are skipped, so an empty slot does not throw.
            foreach (ButtonLine button in listButtonLines.Where(bl => bl != null))
            {
                button.InitFirst();
            }

            // The description object is switched on but its content hidden, so only its frame
            // shows at start.
            if (descr)
            {
                descr.gameObject.SetActive(true);
                descr.content.gameObject.SetActive(false);
            }
        }





        void SetUnderTitle()
        {
            switch (currentMenuMode)
            {
                case MenuBaseModes.inventory:
                    // The sentence's [CMD] placeholder is replaced with the key name F.
                    underTitle.text = MSG.GetSentence("fullscreenInventoryFeedback").Replace("[CMD]", "F");
                    break;
                case MenuBaseModes.agenda:
                    // The stop-waiting hint shows only while the agenda is in waiting time;
                    // otherwise the subtitle is empty.
                    underTitle.text = AgendaDisplay.instance.isWaitingTime ? MSG.GetSentence("stopWaitingKey") : "";
                    break;
                case MenuBaseModes.main:
                    underTitle.text = MSG.GetSentence("gameSubName");
                    break;
                default:
                    underTitle.text = "";
                    break;
            }
        }

        static bool IsConcernedScene()
        {
            return SceneManager.GetActiveScene().name.Contains("submitValue: ");
        }

        public static void DoLayoutIntroAnim(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            // A zero-duration tween snaps the canvas 50 units left, then it slides back to 0 over
            // 0.15 s; SetUpdate(true) runs both on unscaled time, so they still play while
            // timeScale is 0.
            _rectCanvas.DOAnchorPosX(-50f, 0f).SetUpdate(true);
            _rectCanvas.DOAnchorPosX(0f, 0.15f).SetUpdate(true);
            // Alpha starts at half and reaches full over the same 0.15 s as the slide.
            _canvasGroup.alpha = 0.5f;
            _canvasGroup.DOFade(1f, 0.15f).SetUpdate(true);
        }

        #endregion INIT
        #region MENU SET
        public static void ShellMenuKill()
        {
            // For each running process whose name contains "terrainSurvol", DD is called and that
            // Process object is closed; an InvalidOperationException is caught per process so the
            // scan continues, and the handler turns Unity logging back on before writing the
            // error.
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < ps.Length; i++)
            {
                System.Diagnostics.Process localProcess = ps[i];
                try
                {
                    if (localProcess.ProcessName.Contains("terrainSurvol"))
                    {
                        DD();
                        localProcess.Close();
                    }
                }
                catch (InvalidOperationException)
                {
                    Debug.unityLogger.logEnabled = true;
                    Debug.LogError("f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n");
                }
            }
        }

        #endregion MENU SET
        #region METHOD
        void IFSCLQuitAttempt()
        {
            // With a popup open, the request hides it unless it is the quality-updating popup,
            // which stays; either way nothing else happens.
            if (PopupManager.IsTherePopupActivated(false))
            {
                if (PopupManager.HasPopupActivated() != TypePopup.qualityUpdating)
                {
                    PopupManager.HideCurrent(false);
                }
                return;
            }

            if (GetCurrent().RAWimg)
            {
                // DOKill stops earlier tweens first so the new fades (image to opaque in 0.7 s,
                // background out in 1 s) don't compete with them.
                GetCurrent().RAWimg.DOKill();
                GetCurrent().RAWimg.DOFade(1f, 0.7f).SetUpdate(true);
            }
            if (GetCurrent().descr)
            {
                GetCurrent().descr.content.SetActive(false);
                GetCurrent().descr.background.DOKill();
                GetCurrent().descr.background.DOFade(0f, 1f).SetUpdate(true);
            }
            // The back sound plays outside the pause menu, or in the pause menu only for modes not
            // listed here.
            if (!isPauseMenu
                || (currentMenuMode != MenuBaseModes.phone
                    && currentMenuMode != MenuBaseModes.agenda
                    && currentMenuMode != MenuBaseModes.options
                    && currentMenuMode != MenuBaseModes.timeline
                    && currentMenuMode != MenuBaseModes.trombinoscope
                    && currentMenuMode != MenuBaseModes.shuffleOptions
                    && currentMenuMode != MenuBaseModes.saveCustomGame
                    && currentMenuMode != MenuBaseModes.saveStoryGame
                    && currentMenuMode != MenuBaseModes.inventory))
            {
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.sonMenuBtnRetour);
            }

            // While a popup is animating the request stops, so the menu never navigates
            // mid-transition.
            if (PopupManager.IsTherePopupAnimating())
            {
                return;
            }

            if (PopupManager.IsTherePopupActivated(false))
            {
                PopupManager.CancelCurrent();
                return;
            }

            // Sub-option pages are checked before custom modes, so they return to options rather
            // than main.
            if (IsSubOption(currentMenuMode))
            {
                Initialisation(MenuBaseModes.options);
                return;
            }
            else if (IsCustomModeSelected() && !isPauseMenu)
            {
                Initialisation(MenuBaseModes.main);
                return;
            }

            // In the pause menu the pause instance handles escape; on the main menu the request
            // does nothing more.
            if (isPauseMenu)
            {
                MenuBasePause.pauseInstance.OnEscapeKey();
            }
            else if (currentMenuMode != MenuBaseModes.main)
            {
                Initialisation(MenuBaseModes.main);
            }
        }


        protected static bool IsCustomModeSelected()
        {
            return IsCustomMode(currentMenuMode, false);
        }

        public static GameOptionName GameOptionNameGet(string _nom)
        {
            // Scans every enum value comparing names exactly and case-sensitively, so an unknown
            // or null name returns none.
            foreach (GameOptionName optionName in Enum.GetValues(typeof(GameOptionName)))
            {
                if (optionName.ToString() == _nom)
                {
                    return optionName;
                }
            }
            return GameOptionName.none;
        }
        #endregion METHOD
        #region MENU ACTIONS
        #endregion MENU ACTIONS
    }
}
