/*
 * Radial menu with two instances: one inside the pause menu (isMenuVersion) and one used during
 * exploration, each registered by Awake and hidden at once. A static inputEnabled flag gates
 * opening. Check clears it whenever a cutscene, sequence, overlay, popup, fade or player action is
 * active and sets it otherwise, and the On… event hooks clear it directly. ShowAny opens the
 * instance that matches whether the pause menu is visible and refreshes its buttons. Update fades
 * the open menu by mouse distance. Hide and DisableImmediate close both instances, and
 * LoadUtilities restores saved per-button enable states.
 */
using IFSCL.Cutscenes;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Save;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class RadialMenu : MonoBehaviour
    {
        public static RadialMenu instanceInMenu;
        public static RadialMenu instanceInGame;

        /// <summary>
        /// Chooses which static slot Awake fills: instanceInMenu when true, instanceInGame
        /// otherwise.
        /// </summary>
        public bool isMenuVersion;

        /// <summary>
        /// Positions are fixed: index 0 is the mission button, 1 the inventory and 5 the latest
        /// observed item, because Init and the Update… methods address them by index.
        /// </summary>
        public RadialMenuButton[] radialButtons;
        public static bool inputEnabled;

        public CanvasGroup canvasGroup;
        /// <summary>
        /// Matched by name in Init and picked by index elsewhere: 2, 9 and 10 serve as mission
        /// icons and 7 as the default item icon.
        /// </summary>
        public Sprite[] spriteBtn;
        public TextMeshProUGUI hoveredNameTXT;

        public AudioClip sfx_appear;
        public AudioClip sfx_disappear;
        public AudioClip sfx_btnSelect;
        public AudioClip sfx_btnHover;

        public TMP_ColorGradient hl;
        public TMP_ColorGradient hlGrey;
        public TMP_ColorGradient hlRed;

        public RadialMenuShortcuts radialMenuShortcuts;

        public static KeyCode menuKey = KeyCode.Mouse1;
        /// <summary>
        /// Reset to none each time the menu is shown or hidden.
        /// </summary>
        public static RadialButton hoveredButton = RadialButton.none;
        private RectTransform rt;

        public void Awake()
        {
            rt = GetComponent<RectTransform>();

            if (isMenuVersion)
                instanceInMenu = this;
            else
                instanceInGame = this;

            // Deactivated right after registration so the menu starts hidden; ShowContext
            // activates it again.
            gameObject.SetActive(false);
        }

        public void Init()
        {
            DebugLogList.LogRadialMenu("init");

            DisplayText("", grey: true);

            // The order decides which enum each slot of radialButtons gets: slot i takes rb[i], so
            // radialButtons must not hold more than nine entries.
            RadialButton[] rb = new RadialButton[]
            {
                RadialButton.createMission,
                RadialButton.inventory,
                RadialButton.agenda,
                RadialButton.geniusHelp,
                RadialButton.commandsList,
                RadialButton.observeLatestItem,
                RadialButton.leaveInterface,
                RadialButton.fastTravel,
                RadialButton.bugReport,
            };

            var counter = 0;
            foreach (RadialMenuButton t in radialButtons)
            {
                // A slot is set up and activated only if a sprite named exactly like its enum
                // value exists; otherwise this loop leaves it untouched.
                foreach (Sprite t1 in spriteBtn)
                {
                    if (t1.name == rb[counter].ToString())
                    {
                        t.Setup(rb[counter], t1);
                        t.Activer();
                    }
                }

                counter++;
            }

            // Pour initialiser correctement ces boutons au chargement du jeu (quand on est en exploration uniquement.)
            if ((this == instanceInGame)) // on evite ce code pour le instanceInMenu (qui est un prefab!!)
            {
                radialButtons[0].Setup(RadialButton.createMission, spriteBtn[2]); // Bonne version de l'icone en Explo
                EnableButton(RadialButton.observeLatestItem);
                radialButtons[5].Setup(RadialButton.observeLatestItem, spriteBtn[7]); // Icone d'objet par défaut quand il n'y a aucun objet observé
                radialButtons[5].Desactiver(); // On le desactive car il n'y a pas d'objet observé
            }

            // Leaves the menu hidden and transparent, with distance fading off until ShowContext.
            autoDistanceAlpha = false;
            canvasGroup.alpha = 0;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Tuning values for Update's distance fade. The computed ones (dist, mousePos, menuPos,
        /// baseWidth, resultAlpha) are overwritten every frame.
        /// </summary>
        public float distanceDivider = 100;
        public float resultAlpha = 1;
        public float minAlpha = .3f;
        public float dist;
        public float distBonus;
        public bool invertDist;
        public bool autoDistanceAlpha;
        public Vector2 mousePos;
        public Vector2 menuPos;
        public float baseWidth;

        public void Update()
        {
            // Runs only while the menu is shown with autoDistanceAlpha set. Mouse and menu
            // positions are divided by the canvas anchoredPosition scr, and the mouse is also
            // shifted by -1. Example with scr = (960, 540), mouse (1440, 540) and menu at (0, 0):
            // mousePos = (0.5, 0), menuPos = (0, 0), dist = 0.5 / 100 = 0.005 and baseWidth = 2.
            // So alpha = clamp(0.005 + 2 × distBonus, 0, 1) + 0.3. The sum lies between minAlpha
            // and 1 + minAlpha. invertDist flips dist's sign, so the menu then fades as the mouse
            // moves away.
            if (gameObject.activeSelf && rt != null && autoDistanceAlpha)
            {
                if (Camera.main != null && RealWorldCanvas.instance != null)
                {
                    scr = RealWorldCanvas.instance.GetComponent<RectTransform>().anchoredPosition;
                    mousePos = Input.mousePosition;

                    mousePos.x /= scr.x;
                    mousePos.x--;
                    mousePos.y /= scr.y;
                    mousePos.y--;

                    menuPos = new Vector2(rt.anchoredPosition.x / scr.x, rt.anchoredPosition.y / scr.y);
                    baseWidth = 1920f / scr.x;

                    dist = Vector3.Distance(mousePos, menuPos) / distanceDivider;

                    if (invertDist)
                        dist *= -1;

                    resultPlusDist = distBonus * baseWidth; //Ce Bonus est maintenant geré par resolution (on evite d'avoir les menus trop pres a 1080p)
                    resultAlpha = Mathf.Clamp(dist + resultPlusDist, 0f, 1f) + minAlpha;

                    canvasGroup.alpha = resultAlpha;
                }
            }
        }

        /// <summary>
        /// Met a jour l'icône du bouton "objet" en exploration.
        /// </summary>
        public void UpdateLatestObservedItem()
        {
            // The button is enabled with the item's own sprite only while the latest observed item
            // is still in the possessed list. Otherwise it falls back to default icon 7 and is
            // disabled.
            if (InventoryManager.GetPossessedItemList().Contains(MenuBasePause.pauseInstance.inventoryDisplay.latestItemObserved))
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

        /// <summary>
        /// If there's at least one not-read-yet item (in the inventory), set the icon "Inventory" with the small ping decoration icon.
        /// </summary>
        public void UpdateInventoryButton()
        {
            // Passes whether any inventory item still carries the new mark.
            radialButtons[1].SetNewInfoIcon(InventoryManager.IsThereNewMarkItem());
        }

        public void UpdateMissionButton()
        {
            // Uses icon 2 whenever the button is unavailable or not in end-mission mode. In
            // end-mission mode it uses icon 10 when alerts other than classic ones exist, and 9
            // otherwise.
            if (radialButtons[0].indispo)
            {
                radialButtons[0].Setup(RadialButton.createMission, spriteBtn[2]);
            }
            else
            {
                if (radialButtons[0].IsEndMissionButton())
                {
                    if (MissionManager.HasAlertsOtherThanClassic())
                    {
                        radialButtons[0].Setup(RadialButton.createMission, spriteBtn[10]);
                    }
                    else
                    {
                        radialButtons[0].Setup(RadialButton.createMission, spriteBtn[9]);
                    }
                }
                else
                {
                    radialButtons[0].Setup(RadialButton.createMission, spriteBtn[2]);
                }
            }
        }

        public void DisplayText(string txt, bool grey, bool red = false)
        {
            hoveredNameTXT.text = txt;
            // grey takes precedence over red; with both false the default gradient hl is used.
            if (grey)
            {
                hoveredNameTXT.colorGradientPreset = hlGrey;
            }
            else if (red)
            {
                hoveredNameTXT.colorGradientPreset = hlRed;
            }
            else
            {
                hoveredNameTXT.colorGradientPreset = hl;
            }
        }

        public static bool IsDisplayed()
        {
            // True if either instance is active, whatever inputEnabled says.
            return (instanceInGame != null && instanceInGame.gameObject.activeSelf) || (instanceInMenu != null && instanceInMenu.gameObject.activeSelf);
        }

        /// <summary>
        /// Searches the in-game instance's buttons whichever instance this is called on, and
        /// toggles only the first button with that value.
        /// </summary>
        public void DisableButton(RadialButton rb)
        {
            foreach (RadialMenuButton rmb in RadialMenu.instanceInGame.radialButtons)
            {
                if (rmb.radialButton == rb)
                {
                    rmb.Desactiver();
                    break;
                }
            }
        }

        /// <summary>
        /// Same search as DisableButton: in-game buttons, first match only.
        /// </summary>
        public void EnableButton(RadialButton rb)
        {
            foreach (RadialMenuButton rmb in RadialMenu.instanceInGame.radialButtons)
            {
                if (rmb.radialButton == rb)
                {
                    rmb.Activer();
                    break;
                }
            }
        }

        #region Events

        public static void DoEnableInputs(bool _onOff)
        {
            // Until the in-game instance exists nothing happens, not even closing the menus.
            if (instanceInGame == null)
                return;

            // Logs only on an actual change of state, but the flag is rewritten on every call.
            if (inputEnabled != _onOff)
            {
                if (_onOff)
                    DebugLogList.LogRadialMenu("DO ENABLE INPUTS");
                else
                    DebugLogList.LogRadialMenu("DO DISABLE INPUTS");
            }

            // Switching inputs off also closes any open menu at once; switching them on does not
            // open one.
            if (!_onOff)
                DisableImmediate();

            inputEnabled = _onOff;
        }

        public static void DisableImmediate()
        {

            DebugLogList.LogRadialMenu("DisableImmediate");

            if (instanceInGame != null)
                RadialMenu.instanceInGame.DisableImmediateProcess();

            if (instanceInMenu != null)
                RadialMenu.instanceInMenu.DisableImmediateProcess();

        }

        /// <summary>
        /// Distance fading stops first so Update no longer changes the alpha.
        /// </summary>
        public void DisableImmediateProcess()
        {
            autoDistanceAlpha = false;
            canvasGroup.alpha = 0;
            // The closing sound plays only if the menu was visible and the game is neither
            // restarting nor still initialising.
            if (gameObject.activeSelf && (!RAZ.restarting && GameScene.initEnd))
                BanqueSonore.PlayOneShot_Menu(sfx_disappear);

            gameObject.SetActive(false);

            // Called after deactivation so mouse-look and the canvas both see the menu as closed.
            CameraBrain.AutoCheckMouseLook();
            RealWorldCanvas.instance.OnRadialMenuDisabled();
        }

        public static void ShowAny()
        {
            // Ignored before game init ends, during a restart, or while the agenda is waiting on
            // time.
            if (instanceInGame == null || RAZ.restarting || !GameScene.initEnd)
                return;

            if (MenuBasePause.pauseInstance.agendaDisplay.IsWaitingTime())
                return;

            // A visible pause menu selects the menu instance; ShowContext still does nothing
            // unless inputEnabled is set.
            if (MenuBasePause.IsDisplayed())
                instanceInMenu.ShowContext();
            else
                instanceInGame.ShowContext();
        }

        private void ShowContext()
        {
            if (inputEnabled)
            {
                // The menu version moves its shortcuts and their background under the pause menu
                // object.
                if (isMenuVersion)
                {
                    radialMenuShortcuts.radialBg.transform.SetParent(MenuBasePause.pauseInstance.gameObject.transform);
                    radialMenuShortcuts.transform.SetParent(MenuBasePause.pauseInstance.gameObject.transform);
                }

                DebugLogList.LogRadialMenu("Show");
                canvasGroup.alpha = 1;
                autoDistanceAlpha = true;

                gameObject.SetActive(true);

                // Item, inventory and mission icons are refreshed on every opening so they match
                // the current state.
                UpdateLatestObservedItem();
                UpdateInventoryButton();
                UpdateMissionButton();

                CameraBrain.AutoCheckMouseLook();

                foreach (RadialMenuButton rmb in radialButtons)
                    rmb.ClearContent();

                DisplayText("", true);
                hoveredButton = RadialButton.none;

                RealWorldCanvas.instance.OnRadialMenuEnabled();

                BanqueSonore.PlayOneShot_Menu(sfx_appear);

                // Leave-interface is available only while Pupitre.GetCurrentlyUsed() returns a
                // desk.
                if (Pupitre.GetCurrentlyUsed() != null)
                {
                    EnableButton(RadialButton.leaveInterface);
                }
                else
                {
                    DisableButton(RadialButton.leaveInterface);
                }
            }
        }

        /// <summary>
        /// Canvas position divisor and resolution-scaled bonus, both rewritten by Update.
        /// </summary>
        public Vector2 scr;
        public float resultPlusDist;

        /// <summary>
        /// Moves both instances to the same screen point, so whichever one opens appears there.
        /// </summary>
        public static void RadialMenuToScreenPoint(Vector3 _screenPoint)
        {
            if (instanceInGame != null)
                instanceInGame.transform.position = _screenPoint;

            if (instanceInMenu != null)
                instanceInMenu.transform.position = _screenPoint;
        }

        public void OnBgClick()
        {
            Hide();
        }

        /// <summary>
        /// Clears the hover, removes the alerts panel highlight and closes both menus. It then
        /// re-runs Check, so inputs come back on if nothing blocks them.
        /// </summary>
        public static void Hide()
        {
            hoveredButton = RadialButton.none;

            if (RealWorldCanvas.instance && RealWorldCanvas.instance.quickInfoOverlay)
                RealWorldCanvas.instance.quickInfoOverlay.alertsManager.DoHighlightPanel(false);

            DisableImmediate();
            Check();
        }

        public static void Check()
        {
            // Without the real-world canvas nothing changes, and inputEnabled keeps its last
            // value.
            if (RealWorldCanvas.instance == null)
                return;

            DebugLogList.LogRadialMenu("Check");

            // Example: during a cutscene or with a popup open, inputs are switched off and both
            // menus close. When none of these states hold, inputs are switched on.
            if (SystemWorldCanvas.IsLoadingScreenVisible() ||
                CutsceneManager.IsPlayingCutscene() ||
                KnockOutSequence.IsPlaying() ||
                WakeUpSequence.IsPlaying() ||
                WatchingMatchSequence.IsPlaying() ||
                WorkingSequence.IsPlaying() ||
                DiaryWritingSequence.IsPlaying() ||
                JimStorySequence.IsPlaying() ||
                HolovisSequence.IsPlaying() ||
                ShopSequence.IsPlaying() ||
                SocialSequence.IsPlaying() ||
                FadeManager.IsFadingScreen() ||
                RealWorldCanvas.IsAttackAlertNotifierVisible() ||
                RealWorldCanvas.IsAnyOverlayVisible() ||
                RealWorldCanvas.IsSneakingTimeNotifierVisible() ||
                PopupManager.IsTherePopupActivated() ||
                LearningCanvas.IsForceWaitDisplayed() ||
                RealWorldCanvas.IsAssembleTeamOrAlertVisible() ||
                (RealPlayer.instance && RealPlayer.instance.specificAction != RealPlayer.SpecificAction.NONE))
            {
                // Dans ce cas on desactive direct avec la méthode d'en haut (force Désactive) 
                // et on sort de la fonction pour ne pas re-ReActiver ensuite...
                DoEnableInputs(false);
                return;
            }

            // Si toutes les conditions au dessus ne sont pas remplies, on reset le statut a ACTIVER
            DoEnableInputs(true);
        }

        /// <summary>
        /// After switching inputs off, also passes 0 to GameSpeedControl.AdjustSpeedFromCode.
        /// </summary>
        public static void OnCallReport()
        {
            DoEnableInputs(false);
            GameSpeedControl.AdjustSpeedFromCode(0);
        }

        /// <summary>
        /// This handler and the later ones that call DoEnableInputs(false) do only that. Within
        /// this class, inputs are switched back on only through Check.
        /// </summary>
        public static void OnCallKnockout()
        {
            DoEnableInputs(false);
        }

        public static void OnFadeIn()
        {
            DoEnableInputs(false);
        }

        public static void OnSpecificActionStarted()
        {
            DoEnableInputs(false);
        }

        public static void OnCutsceneStarted()
        {
            DoEnableInputs(false);
        }

        /// <summary>
        /// Closes only the in-game instance and leaves inputEnabled unchanged.
        /// </summary>
        public static void OnPauseEnabled()
        {
            RadialMenu.instanceInGame.DisableImmediateProcess();
        }

        public static void OnPopupDisplayed()
        {
            DoEnableInputs(false);
        }

        /// <summary>
        /// Closes the menu instance, then lets Check decide whether in-game inputs return.
        /// </summary>
        public static void OnPauseDisabled()
        {
            RadialMenu.instanceInMenu.DisableImmediateProcess();
            Check();
        }

        public static void OnDisplayInteractionOverlay()
        {
            DoEnableInputs(false);
        }

        public static void OnDisplayGainOverlay()
        {
            DoEnableInputs(false);
        }

        /// <summary>
        /// Re-checks instead of enabling directly, because another blocking state may still be
        /// active.
        /// </summary>
        public static void OnHideGainOverlay()
        {
            Check();
        }

        public static void OnFenlerenWhiteScreenStarts()
        {
            DoEnableInputs(false);
        }

        public static void OnDisplayAttackAlert()
        {
            DoEnableInputs(false);
        }

        public static void OnDisplayPhoneOverlay()
        {
            DoEnableInputs(false);
        }
        #endregion

        #region Save

        /// <summary>
        /// Saved states are keyed by the int value of each button's enum; buttons missing from the
        /// dictionary keep their current state.
        /// </summary>
        public static void LoadUtilities(UtilitiesData data)
        {
            foreach (RadialMenuButton ut in RadialMenu.instanceInGame.radialButtons)
            {
                if (data.radial_buttonsEnableState.TryGetValue((int)ut.radialButton, out var result))
                {
                    if (result)
                        RadialMenu.instanceInGame.EnableButton(ut.radialButton);
                    else
                        RadialMenu.instanceInGame.DisableButton(ut.radialButton);
                }
            }

            // The bug report button is enabled whatever was saved, and EnableButton applies this
            // to the in-game buttons.
            RadialMenu.instanceInMenu.EnableButton(RadialButton.bugReport);
        }
        #endregion

    }
}
