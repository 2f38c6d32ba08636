/*
 * Drives an in-game radial menu whose availability hangs on the static inputEnabled flag. Check
 * polls many game states (pause, loading, cutscenes, sequences, overlays, popups, fades, a
 * player-specific action) and disables input if any is active; most On… hooks disable input
 * directly, while the pause-off and gain-overlay-hidden hooks re-run Check. Show opens the menu
 * only while input is enabled and unlocked, then refreshes the mission and latest-item buttons.
 * Hide resets the hover state, hides at once and re-evaluates input, and LoadUtilities applies
 * saved per-button enable states.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using IFSCL.Save;
using IFSCL.RealWorld;

namespace IFSCL.UI
{
    public class RadialMenuV2 : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; LoadUtilities, EnableButton and DisableButton read it without a null
        /// guard, so they require Awake to have run.
        /// </summary>
        public static RadialMenuV2 instance;

        /// <summary>
        /// Order matters: Init pairs each element with the same index of its button-type array, and
        /// UpdateMissionButton and UpdateLatestObservedItem address elements 0 and 5 directly.
        /// </summary>
        public RadialMenuButton[] radialButtons;

        /// <summary>
        /// Written only by DoEnableInputs; Show refuses to open while it is false.
        /// </summary>
        public static bool inputEnabled = false;

        public CanvasGroup canvasGroup;
        /// <summary>
        /// Init finds sprites by matching their names to button enum names, while
        /// UpdateMissionButton and UpdateLatestObservedItem use fixed indices 2, 7, 9 and 10.
        /// </summary>
        public Sprite[] spriteBtn;
        public TextMeshProUGUI hoveredNameTXT;
        
        public bool isUsingMouse0 = false;
        public static RadialButton hoveredButton = RadialButton.none;

        //sound
        public AudioClip sfx_appear, sfx_disappear, sfx_btnSelect, sfx_btnHover;

        //colors
        public TMP_ColorGradient hl, hlGrey, hlRed;

        public static KeyCode menuKey = KeyCode.Mouse1;

        /// <summary>
        /// Second gate checked by Show alongside inputEnabled.
        /// </summary>
        public static bool unlocked = true;


        public static void Check()
        {
            if (RealWorldCanvas.instance == null)
                return;
            DebugLogList.LogRadialMenu("Check");
            // If any blocker is active, input is disabled, which also hides the menu; only when
            // all are clear is input re-enabled.
            if (MenuBasePause.IsDisplayed() || SystemWorldCanvas.IsLoadingScreenVisible() || Cutscenes.CutsceneManager.IsPlayingCutscene() || KnockOutSequence.IsPlaying() || WakeUpSequence.IsPlaying() || WatchingMatchSequence.IsPlaying() || WorkingSequence.IsPlaying() || DiaryWritingSequence.IsDisplayed() || HolovisSequence.IsDisplayed() || ShopSequence.IsDisplayed() || SocialSequence.IsDisplayed() || FadeManager.IsFadingScreen() || RealWorldCanvas.IsAttackAlertNotifierVisible() || RealWorldCanvas.IsAnyOverlayVisible() || RealWorldCanvas.IsSneakingTimeNotifierVisible() || PopupManager.IsTherePopupActivated(false) || LearningCanvas.IsForceWaitDisplayed() || RealWorldCanvas.IsAssembleTeamOrAlertVisible() || (RealPlayerParametersV2.instance != null && RealPlayerParametersV2.instance.specificAction != SpecificPlayerAction.none))
                DoEnableInputs(false);
            else
                DoEnableInputs(true);
        }

        public void Awake()
        {
            RadialMenuV2.instance = this;
            // Starts hidden so it appears only through Show.
            this.gameObject.SetActive(false);
        }

        public void Init()
        {
            DisplayText("", true);
            // Index i walks this nine-entry array in step with radialButtons, so radialButtons
            // must hold no more than nine elements.
            RadialButton[] arrayRadialButton = { RadialButton.createMission, RadialButton.inventory, RadialButton.agenda, RadialButton.geniusHelp, RadialButton.commandsList, RadialButton.observeLatestItem, RadialButton.leaveInterface, RadialButton.fastTravel, RadialButton.bugReport };

            int i=0;
                foreach (RadialMenuButton e in radialButtons)
                {
                    foreach (Sprite s in spriteBtn)
                    {
                        // A button is set up and activated only when a sprite's name equals its
                        // enum name; with no match it keeps whatever state it had.
                        if (s.name == arrayRadialButton[i].ToString())
                        {
                            e.Setup(arrayRadialButton[i], s);
                            e.Activer();
                        }  
                    }
                    i++;
                }
            instance.canvasGroup.alpha = 0;
            instance.gameObject.SetActive(false);
        }

        /// <summary>
        /// Grey takes precedence over red: DisplayText("x", true, true) shows the grey gradient,
        /// and only grey false with red true gives red.
        /// </summary>
        public void DisplayText(string txt, bool grey, bool red = false)
        {
            hoveredNameTXT.text = txt;
            if (grey)
            {
                hoveredNameTXT.colorGradientPreset = hlGrey;
                return;
            }
            if (red)
            {
                hoveredNameTXT.colorGradientPreset = hlRed;
                return;
            }
            hoveredNameTXT.colorGradientPreset = hl;
        }


        public static void OnDisplayAttackAlert()
        {
            DoEnableInputs(false);
        }
        public static void OnPopupDisplayed()
        {
            DoEnableInputs(false);
        }
        public static void OnDisplayGainOverlay()
        {
            DoEnableInputs(false);
        }
        public static void OnDisplayInteractionOverlay()
        {
            DoEnableInputs(false);
        }
        public static void OnDisplayPhoneOverlay()
        {
            DoEnableInputs(false);
        }
        public static void OnCutsceneStarted()
        {
            DoEnableInputs(false);
        }
        public static void OnCallKnockout()
        {
            DoEnableInputs(false);
        }
        public static void OnCallReport()
        {
            DoEnableInputs(false);
            // Beyond blocking the menu, this passes 0 to the game speed control.
            GameSpeedControl.AdjustSpeedFromCode(0);
        }
        public static void OnSpecificActionStarted()
        {
            DoEnableInputs(false);
        }
        public static void OnFadeIn()
        {
            DoEnableInputs(false);
        }
        public static void OnPauseEnabled()
        {
            DoEnableInputs(false);
        }
        /// <summary>
        /// Re-checks rather than enabling outright, because another blocker may still be active
        /// once pause closes.
        /// </summary>
        public static void OnPauseDisabled()
        {
            Check();
        }


        public static void OnHideGainOverlay()
        {
            Check();
        }

        public void OnBgClick()
        {
            Hide();
        }

        public static void OnFenlerenWhiteScreenStarts()
        {
            DoEnableInputs(false);
        }

        public static void Show()
        {
            // Ignored before the scene finishes initialising or during a restart.
            if (instance == null || RAZ.restarting || !GameScene.initEnd)
                return;
            if (inputEnabled && unlocked)
            {
                DebugLogList.LogRadialMenu("Show");
                instance.canvasGroup.alpha = 1;
                instance.gameObject.SetActive(true);
                instance.UpdateLatestObservedItem();
                instance.UpdateMissionButton();
                CameraBrain.AutoCheckMouseLook();
                // Clears leftover content from a previous opening before any hover happens.
                foreach (RadialMenuButton r in instance.radialButtons)
                    r.ClearContent();
                instance.DisplayText("", true);
                hoveredButton = RadialButton.none;
                RealWorldCanvas.instance.OnRadialMenuEnabled();
                BanqueSonore.PlayOneShot_Menu(instance.sfx_appear);
                // The leave-interface button is enabled only while a Pupitre is in use, and
                // disabled otherwise.
                if (Pupitre.GetCurrentlyUsed() != null)
                {
                    EnableButton(RadialButton.leaveInterface);
                    return;
                }
                DisableButton(RadialButton.leaveInterface);
            }
        }

        public static void Hide()
        {
            hoveredButton = RadialButton.none;
            DisableImmediate();
            // Check runs after hiding so the input flag reflects the current game state instead of
            // staying as it was.
            Check();
        }

        public static void DisableImmediate()
        {
            if (instance == null)
                return;
            DebugLogList.LogRadialMenu("DisableImmediate");
            instance.canvasGroup.alpha = 0;
            // The disappear sound plays only if the menu was actually visible and the scene is
            // neither restarting nor still initialising.
            if (instance.gameObject.activeSelf && !RAZ.restarting && GameScene.initEnd)
                BanqueSonore.PlayOneShot_Menu(instance.sfx_disappear);
            instance.gameObject.SetActive(false);
            CameraBrain.AutoCheckMouseLook();
            RealWorldCanvas.instance.OnRadialMenuDisabled();
        }

        public static void LoadUtilities(UtilitiesData data)
        {
            foreach (RadialMenuButton r in instance.radialButtons)
            {
                // Buttons absent from the saved dictionary keep their current state.
                if (data.radial_buttonsEnableState.TryGetValue((int)r.radialButton, out bool state))
                {
                    if (state)
                    {
                        EnableButton(r.radialButton);
                    }
                    else
                    {
                        DisableButton(r.radialButton);
                    }
                }
            }
        }

        /// <summary>
        /// Used in normal mode while the player is controling the game ( neither on map, computer, pause ... )
        /// </summary>
        public static void DoEnableInputs(bool _onOff)
        {
            if (RadialMenuV2.instance == null)
                return;
            // Logs only on an actual change of state.
            if (RadialMenuV2.inputEnabled != _onOff)
            {
                if (_onOff)
                    DebugLogList.LogRadialMenu("DO ENABLE");
                if (!_onOff)
                    DebugLogList.LogRadialMenu("DO DISABLE");
            }
            // Disabling always hides the menu, even when input was already off; enabling never
            // shows it.
            if (!_onOff)
                RadialMenuV2.DisableImmediate();
            RadialMenuV2.inputEnabled = _onOff;
        }

        public static bool IsDisplayed()
        {
            return (instance != null && instance.gameObject.activeSelf);
        }


        #region functions

        public void UpdateMissionButton()
        {
            // The first button always keeps the createMission type; only its sprite changes: in
            // end-mission mode, sprite 10 when alerts other than lockdown exist, otherwise 9, and
            // sprite 2 when not in end-mission mode.
            if (radialButtons[0].IsEndMissionButton())
            {
                if (MissionManager.HasAlertsOtherThanLockdown())
                {
                    radialButtons[0].Setup(RadialButton.createMission, spriteBtn[10]);
                    return;
                }
                radialButtons[0].Setup(RadialButton.createMission, spriteBtn[9]);
                return;
            }
            radialButtons[0].Setup(RadialButton.createMission, spriteBtn[2]);
        }

        public void UpdateLatestObservedItem()
        {
            // When the last item observed in the pause inventory is still possessed, its sprite is
            // shown and the button activated; otherwise placeholder sprite 7 is shown and the
            // button deactivated.
            if (IFSCL.RealWorld.Inventory.InventoryManager.GetPossessedItemList().Contains(MenuBasePause.pauseInstance.inventoryDisplay.latestItemObserved))
            {
                radialButtons[5].Setup(RadialButton.observeLatestItem, MenuBasePause.pauseInstance.inventoryDisplay.latestItemObserved.item.itemSprite);
                radialButtons[5].Activer();
            }
            else
            {
                radialButtons[5].Setup(RadialButton.observeLatestItem, spriteBtn[7]);
                radialButtons[5].Desactiver();
            }
        }

        public static void RadialMenuToScreenPoint(Vector3 _screenPoint)
        {
            if (instance == null) { return; }
            instance.transform.position = _screenPoint;
        }

        /// <summary>
        /// Acts on the first button of that type only.
        /// </summary>
        public static void DisableButton(RadialButton rb)
        {
            foreach (RadialMenuButton r in instance.radialButtons)
                if (r.radialButton == rb)
                { r.Desactiver(); return; }
        }
        public static void EnableButton(RadialButton rb)
        {
            foreach (RadialMenuButton r in instance.radialButtons)
                if (r.radialButton == rb)
                { r.Activer(); return; }
        }
        /// <summary>
        /// Returns the negation of indispo for the first matching button, and true when no button
        /// has that type.
        /// </summary>
        public bool IsButtonEnabled(RadialButton rb)
        {
            foreach (RadialMenuButton r in instance.radialButtons)
                if (r.radialButton == rb)
                    return !r.indispo;
            return true;
        }
        #endregion
    }
}
