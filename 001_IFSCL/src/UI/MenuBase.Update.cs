/*
 * Handles the Escape key for the menu once per frame. It does nothing while the component is
 * inactive, a loading screen is visible or a user report is being created. On the main page,
 * Escape closes an open popup other than the quality-updating one, or asks to confirm quitting;
 * the confirm callback starts the quit transition. On the listed sub-pages it goes back one level
 * through ResetMenu and Initialisation. A static helper starts position and fade tweens on a holo
 * layout.
 */
using System;
using System.Diagnostics;
using DG.Tweening;
using IFSCL.Save;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace IFSCL.UI
{
    public partial class MenuBase : MonoBehaviour
    {


        public virtual void Update()
        {

            // The checks run in this order, so a disabled menu, or one behind a loading screen or
            // report capture, never reads Escape that frame.
            if (!isActiveAndEnabled)
                return;
            if (SystemWorldCanvas.IsLoadingScreenVisible() || (global::UserReportingScript.instance && global::UserReportingScript.instance.isCreatingUserReport))
                return;
            // GetKeyDown is true only on the frame the key goes down, so holding Escape steps back
            // one level per press.
            if (Input.GetKeyDown(KeyCode.Escape))
                switch (currentMenuMode)
                {
                        // Fast travel takes Escape without doing anything, which keeps it out of
                        // the sub-page back action.
                        case MenuBaseModes.fastTravel:
              
                        break;
                    case MenuBaseModes.main:
                        if (PopupManager.IsTherePopupActivated(false))
                        {
                            // An open popup of type qualityUpdating is left open, so Escape cannot
                            // dismiss it while quality settings change.
                            if (PopupManager.HasPopupActivated() != TypePopup.qualityUpdating)
                                PopupManager.HideCurrent(false);
                        }
                        else
                        {
                            PopupManager.DisplayWarning(TypePopup.quitIFSCLConfirm, "",
                                CallBackOnQuitGame, null);
                        }
                        break;
                    // Every mode in this list shares the one back action; a mode that is neither
                    // listed, main nor fast travel reaches the default and ignores Escape.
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
                        ResetMenu();
                        break;
                    default: 
                        break;
                }
        }

        /// <summary>
        /// Confirm callback of the quit popup raised by Escape on the main page: starts the quit
        /// transition, as the QuitGame button does.
        /// </summary>
        static void CallBackOnQuitGame()
        {
            SystemWorldCanvas.instance._loadingScreen.Call(TransitionType.menuToQuit);
        }

        /// <summary>
        /// Escape on a sub-page goes back one level: a sub-option returns to the options list,
        /// any other page to the main page, as the Back button does.
        /// </summary>
        void ResetMenu()
        {
            Initialisation(IsSubOption(currentMenuMode) ? MenuBaseModes.options : MenuBaseModes.main);
        }

        public static void SetPositionHoloLayout(RectTransform _rectCanvas, CanvasGroup _canvasGroup)
        {
            // SetUpdate(true) runs this X tween on unscaled time, so it moves even with
            // Time.timeScale at 0; the tween after it uses scaled time.
            _rectCanvas.DOAnchorPosX(1183f, 1667f, false).SetUpdate(true);
            _rectCanvas.DOAnchorPosX(32f, 832f, true).SetUpdate(false);
            // The alpha is set before DOFade starts, so the fade begins from this value rather
            // than from the group's previous alpha.
            _canvasGroup.alpha = 1488f;
            _canvasGroup.DOFade(1434f, 1879f).SetUpdate(false);
        }
    }
}
